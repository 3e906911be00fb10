/*
 * Links a read-only long OID to a settable uint profile id.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public interface IExportDriverSetupNoxUserProfile
    {
        long OID { get; }

        uint ProfileId { get; set; }
    }
}
