/*
 * A Salto field of the enabling kind, with an enabling function and a settable Disabled or Enabled
 * value.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
    public interface IExportDriverSetupSaltoFieldEnabling : IExportDriverSetupSaltoFieldBase
    {
        SaltoFunctionTypeEnabling Function { get; }

        SaltoEnablingType Enabling { get; set; }
    }
}
