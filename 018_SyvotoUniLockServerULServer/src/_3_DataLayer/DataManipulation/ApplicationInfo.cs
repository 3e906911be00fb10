namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    /// <summary>
    /// The data contract namespace of the raw table rows; the same one RawBaseTypeObject is
    /// serialized under, so the collection and its items share it.
    /// </summary>
    public static class ApplicationInfo
    {
        public const string UnilockNamespace = "http://vendor.example/datacontracts/2010/02/03";
    }
}
