/*
 * A read-only display record of a time event, built by ULEventFactory.NewEventInfo. It holds its
 * key plus the start and stop day and time texts. Each instance also carries an arrow image taken
 * from the project resources.
 */
using System.Drawing;
using Syvoto.UniLock.Common.UnilockControls.Properties;

namespace Syvoto.UniLock.Common.UnilockControls.Forms.EventForms
{
    public class ULTimeEventInfo : IULEventInfo
    {
        public ULTimeEventInfo(ULEventKey key, string startDay, string startTime, string stopDay, string stopTime)
        {
            Key = key;
            StartDay = startDay;
            StartTime = startTime;            
            Arrow = Resources.Blue_Arrow_Right_16_d_p;
            StopDay = stopDay;
            StopTime = stopTime;
        }

        public ULEventKey Key { get; private set; }

        public string StartDay { get; private set; }

        public string StartTime { get; private set; }

        public Image Arrow { get; private set; }

        public string StopDay { get; private set; }

        public string StopTime { get; private set; }
    }
}
