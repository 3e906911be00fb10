/*
 * Wraps the four checksums a polled control point reports as serializable CheckSum members for the
 * web layer: operations status, key table, security-level timetable, and timetable with
 * special-day calendar.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    using System.Runtime.Serialization;

    using Common.Types.PollerClientCommunication;

    [DataContract(Name = @"CheckSums", Namespace = "")]
    public class CheckSums
    {
        /// <summary>
        /// Each member is built from the matching checksum field of the control point. The Drift
        /// member carries ChecksumOperationsStatus.
        /// </summary>
        public CheckSums(PLControlPoint cp)
        {
            this.Drift = new CheckSum(cp.ChecksumOperationsStatus);
            this.Keys = new CheckSum(cp.ChecksumKeyTable);
            this.SecurityLevelTimeTable = new CheckSum(cp.ChecksumSecLevelTimetable);
            this.TimeTableAndSpecialdayCalendar = new CheckSum(cp.ChecksumTimeNSpecCalendar);
        }

        /// <summary>
        /// Gives each member a default CheckSum so that none of them is null. The empty Door uses
        /// this to keep the same shape as a real door.
        /// </summary>
        public CheckSums()
        {
            this.Drift = new CheckSum();
            this.Keys = new CheckSum();
            this.SecurityLevelTimeTable = new CheckSum();
            this.TimeTableAndSpecialdayCalendar = new CheckSum();
        }

        [DataMember(Name = @"Drift", Order = 1)]
        public CheckSum Drift { get; set; }

        [DataMember(Name = @"Keys", Order = 2)]
        public CheckSum Keys { get; set; }

        [DataMember(Name = @"SecurityLevelTimeTable", Order = 3)]
        public CheckSum SecurityLevelTimeTable { get; set; }

        [DataMember(Name = @"TimeTableAndSpecialdayCalendar", Order = 4)]
        public CheckSum TimeTableAndSpecialdayCalendar { get; set; }
    }
}
