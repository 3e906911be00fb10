/*
 * Names three post-maintenance jobs, each sending an entire category of tables or calendars.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    public enum PostMaintenancejob
    {
        SendAllTimeTables,
        SendAllSecurityLevelTimeTables,
        SendAllSpecialDayCalendars
    }
}
