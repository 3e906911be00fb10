namespace Syvoto.SharedLibrary.CommonTypes
{
    public static class SharedDefinitions
    {
        /// <summary>
        /// XML namespace of the shared data contracts.
        /// </summary>
        public const string XmlNamespace = "http://syvoto.dk/datacontracts/2010/02/03";
    }
}
