/*
 * One operator profile. It has a read-only type and config flag, a settable uint id and string
 * user code, and checks for a valid id and a present code.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public interface IExportDriverSetupNoxOperatorProfile
    {
        NoxOperatorProfileType ProfileType { get; }

        uint ProfileId { get; set; }

        string UserCode { get; set; }

        bool AllowConfig { get; }

        bool IsProfileIdValid();

        bool IsUserCodePresent();
    }
}
