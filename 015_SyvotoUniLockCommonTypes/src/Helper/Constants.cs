namespace Syvoto.UniLock.Common.Types.Helper
{
    /// <summary>
    /// Names the contract files give the shared XML namespace of the data and service contracts.
    /// </summary>
    public static class Constants
    {
        public const string DataContractNameSpaceString = Globals.XmlNamespace;
        public const string DataContractNamespace = Globals.XmlNamespace;
        public const string SYVOTO_NAMESPACE = Globals.XmlNamespace;
        public const string ServiceContractNamespace = Globals.XmlNamespace;
    }
}
