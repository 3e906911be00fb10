/*
 * Records timestamps for the stages of one communication exchange, plus timed free-text notes, and
 * renders them all as a single log line. The creation time is fixed at construction; callers set
 * every other timestamp. A timestamp counts as unset while it equals DateTime.MinValue, which is
 * also the DateTime default, so untouched properties are left out of ToString. Notes added through
 * AddText accumulate in a private buffer that is appended after all timestamps.
 */
using System;
using System.Text;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler
{
    internal class ComTimeLogger
    {
        /// <summary>
        /// Holds the text added by AddText; nothing clears it, so notes accumulate for the whole
        /// lifetime of the instance.
        /// </summary>
        private readonly StringBuilder m_Text;

        public ComTimeLogger()
        {
            CreateTime = DateTime.Now;
            m_Text = new StringBuilder();
            Clear();
        }

        /// <summary>
        /// Resets six of the stage timestamps to the unset marker; the other three are not touched
        /// here and keep their default, which already equals MinValue.
        /// </summary>
        private void Clear()
        {
            TransmitTime = DateTime.MinValue;
            ReceivedTime = DateTime.MinValue;
            StartTime = DateTime.MinValue;
            HandlingDoneTime = DateTime.MinValue;
            AbortedTime = DateTime.MinValue;
            StopTime = DateTime.MinValue;
        }

        public DateTime CreateTime { get; private set; }
        public DateTime StartTime { get; set; }
        public DateTime TransmitTime { get; set; }
        public DateTime ReceivedTime { get; set; }
        public DateTime HandlingDoneTime { get; set; }
        public DateTime AbortedTime { get; set; }
        public DateTime StopTime { get; set; }
        public DateTime DataStringEndReached { get; set; }
        public DateTime PacketWithChecksumErrorReceived { get; set; }
        public DateTime WaitTime { get; set; }

        /// <summary>
        /// Emits fields in a fixed stage order, whatever order they were set in, each followed by
        /// ", ", and Created always appears first.
        /// </summary>
        public override string ToString()
        {
            StringBuilder message = new StringBuilder();
            message.Append(string.Format("Created: {0}, ", GetTime(CreateTime)));
            if (StartTime != DateTime.MinValue)
            {
                message.Append(string.Format("Start: {0}, ", GetTime(StartTime)));
            }
            if (TransmitTime != DateTime.MinValue)
            {
                message.Append(string.Format("Transmit: {0}, ", GetTime(TransmitTime)));
            }
            if (WaitTime != DateTime.MinValue)
            {
                message.Append(string.Format("Wait: {0}, ", GetTime(WaitTime)));
            }
            if (ReceivedTime != DateTime.MinValue)
            {
                message.Append(string.Format("Receive: {0}, ", GetTime(ReceivedTime)));
            }
            if (HandlingDoneTime != DateTime.MinValue)
            {
                message.Append(string.Format("Handling Done: {0}, ", GetTime(HandlingDoneTime)));
            }
            if (DataStringEndReached != DateTime.MinValue)
            {
                message.Append(string.Format("Data string end reached: {0}, ", GetTime(DataStringEndReached)));
            }
            if (PacketWithChecksumErrorReceived != DateTime.MinValue)
            {
                message.Append(string.Format("Packet With Checksum Error: {0}, ", GetTime(PacketWithChecksumErrorReceived)));
            }
            if (AbortedTime != DateTime.MinValue)
            {
                message.Append(string.Format("Aborted: {0}, ", GetTime(AbortedTime)));
            }
            if (StopTime != DateTime.MinValue)
            {
                message.Append(string.Format("Stop: {0}, ", GetTime(StopTime)));
            }
            if (m_Text.Length > 0)
            {
                message.Append(m_Text);
            }
            return message.ToString();
        }

        /// <summary>
        /// Appends zero-padded milliseconds to the culture-dependent default DateTime text, which
        /// stops at seconds; a time with 7 ms gives that text followed by ".007".
        /// </summary>
        private string GetTime(DateTime time)
        {
            return string.Format("{0}.{1}", time, time.Millisecond.ToString("D3"));
        }

        /// <summary>
        /// Adds "time, text" with nothing after it, so the next call's time starts directly after
        /// this text.
        /// </summary>
        public void AddText(DateTime now, string text)
        {
            m_Text.Append(string.Format("{0}, {1}", GetTime(now), text));
        }
    }
}
