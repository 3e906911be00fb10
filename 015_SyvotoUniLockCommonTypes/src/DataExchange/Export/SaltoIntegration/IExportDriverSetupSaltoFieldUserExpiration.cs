/*
 * A user expiration Salto field pairs its single expiration function with a settable Standard,
 * Deactivated or KeyEditor value.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
    public interface IExportDriverSetupSaltoFieldUserExpiration : IExportDriverSetupSaltoFieldBase
    {
        SaltoFunctionTypeUserExpiration Function { get; }

        SaltoUserExpirationType UserExpiration { get; set; }
    }
}
