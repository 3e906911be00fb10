namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module
{
    /// <summary>
    /// An export handler of one driver setup.
    /// </summary>
    public interface IExportHandlerBase
    {
        /// <summary>
        /// True when the handler has a setup and the setup is active.
        /// </summary>
        bool Active { get; }
    }
}
