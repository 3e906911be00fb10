/*
 * Base for import handlers, exposing only a read-only Active flag.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import
{
    public interface IImportHandlerBase
    {
        bool Active { get; }
    }
}
