/*
 * Holds nine independent boolean flags that callers set and read, with no other behaviour; every
 * flag starts false.
 */
using System.Data.SqlTypes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine
{
    public class LocalitySaveResult
    {
        /// <summary>
        /// Each new instance goes through Clear, so any flag a caller never sets stays false.
        /// </summary>
        public LocalitySaveResult()
        {
            this.Clear();
        }

        /// <summary>
        /// Clear is private, so flags are reset only at construction; a reused instance keeps
        /// whatever flags were last set.
        /// </summary>
        private void Clear()
        {
            PollingTypeChanged = false;
            ConnectionTypeChanged = false;
            ModemConnectionChanged = false;
            LocalityTypeChanged = false;
            MoveToOtherThread = false;
            ConnectionChanged = false;
            LocalityChanged = false;
            StartNewThread = false;
            PollingActiveChanged = false;
        }
        public bool PollingTypeChanged { get; set; }
        public bool ConnectionTypeChanged { get; set; }
        public bool ModemConnectionChanged { get; set; }
        public bool LocalityTypeChanged { get; set; }
        public bool MoveToOtherThread { get; set; }
        public bool ConnectionChanged { get; set; }
        public bool LocalityChanged { get; set; }
        public bool StartNewThread { get; set; }
        public bool PollingActiveChanged { get; set; }
    }


}
