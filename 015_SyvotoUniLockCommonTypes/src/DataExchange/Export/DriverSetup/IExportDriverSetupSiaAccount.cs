/*
 * A SIA account setting with a long account number and a string encryption key, convertible to a
 * resource mapping and a selection.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public interface IExportDriverSetupSiaAccount: IExchangeConvertResourceMapping
    {
        long AccountNumber { get; set; }

        string EncryptionKey { get; set; }
    }
}
