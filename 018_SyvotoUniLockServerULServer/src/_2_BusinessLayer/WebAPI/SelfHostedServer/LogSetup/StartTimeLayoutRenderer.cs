using System;
using NLog.LayoutRenderers;
using System.Text;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer.LogSetup
{
    /// <summary>
    /// The name must match the one registered in ConfigNLog and used as "${StartTime:...}" in file
    /// names.
    /// </summary>
    [LayoutRenderer("StartTime")]
    public class StartTimeLayoutRenderer : DateLayoutRenderer
    {
        /// <summary>
        /// Renders nothing while the timestamp is DateTime.MinValue, that is after close; the file
        /// name then lacks its date part.
        /// </summary>
        protected override void Append(StringBuilder builder, NLog.LogEventInfo logEvent)
        {
            // Writes the ML string when called
            if (Timestamp != DateTime.MinValue)
            {
                builder.Append(Timestamp.ToString(Format, Culture));
            }
        }

        /// <summary>
        /// The number of days after which the timestamp is renewed (Day Limit Rolling)
        /// </summary>
        public long Limit { get; set; }

        /// <summary>
        /// Gets or sets the timestamp.
        /// </summary>
        public DateTime Timestamp
        {
            // Reading the value rolls it forward once Limit whole days have passed since the
            // stored time. With Limit 1, the file name date changes 24 hours after start, not at
            // midnight.
            get
            {
                // Limit 0 or below renews on every read, so the date always follows the current
                // UTC day.
                if (DateTime.UtcNow.Subtract(m_timestamp).Days >= Limit)
                {
                    m_timestamp = DateTime.UtcNow;
                }
                return m_timestamp;
            }

            set
            {
                // Sets the new ML timestamp
                m_timestamp = value;
            }
        }

        /// <summary>
        /// Static, so every instance and both file targets share one timestamp; closing any one
        /// resets it for all.
        /// </summary>
        private static DateTime m_timestamp;

        /// <summary>
        /// This is applied before the first message in appended to the layout renderer to the target.
        /// </summary>
        protected override void InitializeLayoutRenderer()
        {
            // The start time is taken in UTC and the date formatting is switched to UTC to match.
            base.InitializeLayoutRenderer();

            Timestamp = DateTime.UtcNow;
            UniversalTime = true;
        }

        /// <summary>
        /// This is applied after the last message has been appended to the layout renderer to the target.
        /// </summary>
        protected override void CloseLayoutRenderer()
        {
            // Reset to MinValue, so the getter sees a long-elapsed span and renews to now on the
            // next read.
            Timestamp = DateTime.MinValue;
            base.CloseLayoutRenderer();
        }
    }
}
