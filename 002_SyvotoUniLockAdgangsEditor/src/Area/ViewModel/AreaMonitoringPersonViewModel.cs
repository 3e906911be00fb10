using System;
using System.Collections.Generic;
using System.Drawing;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;

namespace Syvoto.UniLock.AdgangsEditor.Area.ViewModel
{
    /// <summary>
    /// One person in an area monitoring grid: the person, the areas the person is in and the last
    /// passage. The grids bind to the properties by name.
    /// </summary>
    public class AreaMonitoringPersonViewModel
    {
        public LDAreaMonitoringPerson SourceObject { get; set; }

        public long OID { get; set; }

        public string Name { get; set; }

        public string AreaNames { get; set; }

        public string EventPassbackMessage { get; set; }

        public long EventCauseOID { get; set; }

        public string EventCauseName { get; set; }

        public DateTime EventTime { get; set; }

        public DateTime? StayExpirationTime { get; set; }

        public List<long> AsociatedCameras { get; set; } = new List<long>();

        /// <summary>
        /// Empty when the stay has no expiry time.
        /// </summary>
        public string StayExpirationTimeDisplayValue
        {
            get { return StayExpirationTime.HasValue ? StayExpirationTime.Value.ToString("yyyy-MM-dd  HH:mm") : string.Empty; }
        }

        /// <summary>
        /// The camera icon is shown only when a camera is associated with the last passage's control point.
        /// </summary>
        public Image CameraImage
        {
            get { return AsociatedCameras != null && AsociatedCameras.Count > 0 ? Resources.Security_Camera_icon16 : null; }
        }

        /// <summary>
        /// Time and control point of the last passage; the time leads, so the text sorts by time.
        /// Empty before any passage is known.
        /// </summary>
        public string LastEventFullDescription
        {
            get { return EventCauseName == null ? string.Empty : string.Format("{0:yyyy-MM-dd  HH:mm}  {1}", EventTime, EventCauseName); }
        }
    }
}
