/*
 * A master data Salto field pairs a function such as first or last name with a settable
 * MasterDataFieldNumber.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
    public interface IExportDriverSetupSaltoFieldMasterData : IExportDriverSetupSaltoFieldBase
    {
        SaltoFunctionTypeMasterData Function { get; }

        MasterDataFieldNumber MasterDataField { get; set; }
    }
}
