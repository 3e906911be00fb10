/*
 * A read-only display record of a level event, built by ULEventFactory. It holds its key plus the
 * day, time and security-level texts.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Forms.EventForms
{
    public class ULLevelEventInfo : IULEventInfo
    {
        public ULLevelEventInfo (ULEventKey key, string day, string time, string level)
        {
            Key = key;
            Day = day;
            Time = time;
            Level = level;
        }

        public ULEventKey Key { get; private set; }

        public string Day { get; private set; }

        public string Time { get; private set; }

        public string Level { get; private set; }
    }
}
