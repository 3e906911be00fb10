/*
 * Names the web service receivers, with Unknown at 0 and three kinds numbered 1 to 3.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers 
{
    public enum ExportWebserviceTypes
    {
        Unknown,

        Nortec,

        Conventus,

        UniLock,
    }
}
