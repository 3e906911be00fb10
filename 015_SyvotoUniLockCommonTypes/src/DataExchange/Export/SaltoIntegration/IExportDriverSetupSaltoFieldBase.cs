/*
 * Every Salto field exposes CategoryAndFunction as an int, its category and a validity check.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
    public interface IExportDriverSetupSaltoFieldBase
    {
        int CategoryAndFunction { get; }

        SaltoCategoryType Category { get; }

        bool IsValid();
    }
}
