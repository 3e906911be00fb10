/*
 * Abstract, stateless base for import setup types implementing IImportSetup.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    public abstract class ImportSetup : IImportSetup
    {
        protected ImportSetup()
        {
        }
    }
}
