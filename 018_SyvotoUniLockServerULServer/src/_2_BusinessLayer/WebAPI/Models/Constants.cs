namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models
{
    /// <summary>
    /// XML namespaces the DTO files name their data contracts with; the REST one.
    /// </summary>
    public static class Constants
    {
        public const string DTO_NAMESPACE = WebAPIConstants.RESTXMLNAMESPACE;
        public const string SlinggNamespace = WebAPIConstants.RESTXMLNAMESPACE;
    }
}
