/*
 * Looks up a timetable by OID, returning it through an out parameter alongside a bool.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public interface ITimeTableLoader
    {
        bool GetTimeTable(long oid, out Timetable timeTable);
    }
}
