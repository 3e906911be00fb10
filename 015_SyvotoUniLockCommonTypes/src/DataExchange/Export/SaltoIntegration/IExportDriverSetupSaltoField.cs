/*
 * A Salto field whose function is the base enum, whose only value is None (0).
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
    public interface IExportDriverSetupSaltoField : IExportDriverSetupSaltoFieldBase
    {
        SaltoFunctionTypeBase Function { get; }
    }
}
