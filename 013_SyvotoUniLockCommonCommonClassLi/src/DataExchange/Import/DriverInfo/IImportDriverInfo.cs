using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo;
using Syvoto.UniLock.Common.Types.DataExchange.Import;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.DriverInfo
{
    /// <summary>
    /// The descriptor of an import driver: an exchange driver descriptor with its import channel
    /// type.
    /// </summary>
    public interface IImportDriverInfo : IExchangeDriverInfo
    {
        ImportChannelType ChannelType { get; }
    }
}
