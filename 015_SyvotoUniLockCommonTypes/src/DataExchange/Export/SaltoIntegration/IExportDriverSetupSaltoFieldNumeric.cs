/*
 * A numeric Salto field pairs a numeric function, such as a period or its unit, with a settable
 * int.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
    public interface IExportDriverSetupSaltoFieldNumeric : IExportDriverSetupSaltoFieldBase
    {
        SaltoFunctionTypeNumeric Function { get; }

        int Number { get; set; }
    }
}
