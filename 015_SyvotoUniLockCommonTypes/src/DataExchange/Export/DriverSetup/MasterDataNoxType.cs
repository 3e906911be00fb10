using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public enum MasterDataNoxType
    {
        Field1 = 0,
        // Other spellings that callers use for the members above.
        Info = Field1,
    }
}
