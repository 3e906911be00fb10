/*
 * Shows a site's call state and counters from any polled object that implements IPLCallInfo, in
 * ten value rows and a reset button row. The button only raises ResetCallStatistics; the handler
 * must do the reset, and the counters change once a later UpdateControls brings new values.
 * ConnectionType renames the group.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    /// <summary>
    /// The calls the poller makes to a site that is called rather than polled all the time: the
    /// last and next call and the call counters, which "Nulstil" asks to reset
    /// (ResetCallStatistics).
    /// </summary>
    public sealed class dcLocalityCallInfo : dcFieldsControl
    {
        private readonly Label m_Status;
        private readonly Label m_LastCall;
        private readonly Label m_LastDuration;
        private readonly Label m_NextCall;
        private readonly Label m_NextTry;
        private readonly Label m_Period;
        private readonly Label m_Pause;
        private readonly Label m_CallsTotal;
        private readonly Label m_CallsFailed;
        private readonly Label m_CallsDisconnected;
        /// <summary>
        /// Starts at Ethernet, but the group keeps the title passed to the base constructor until
        /// ConnectionType is first set, even when it is set to Ethernet.
        /// </summary>
        private TimedLocalityConnectionMethod m_ConnectionType = TimedLocalityConnectionMethod.Ethernet;

        public dcLocalityCallInfo()
            : base("Opkald")
        {
            m_Status = AddField("Status:");
            m_LastCall = AddField("Sidste opkald:");
            m_LastDuration = AddField("Varighed (s):");
            m_NextCall = AddField("Næste opkald:");
            m_NextTry = AddField("Næste forsøg:");
            m_Period = AddField("Opkaldsperiode:");
            m_Pause = AddField("Pause:");
            m_CallsTotal = AddField("Opkald i alt:");
            m_CallsFailed = AddField("Mislykkede:");
            m_CallsDisconnected = AddField("Afbrudte:");
            // The button sits in the value column with an empty caption. It is not one of the
            // value labels, so ClearControls leaves it as it is.
            var reset = AddRow(string.Empty, new Button { Text = "Nulstil", AutoSize = true });
            // With no handler attached a click does nothing.
            reset.Click += (sender, e) => ResetCallStatistics?.Invoke();
            Height = 260;
        }

        /// <summary>Raised when the user asks for the call counters to be reset.</summary>
        public event Action ResetCallStatistics;

        /// <summary>How the site is called; it names the group.</summary>
        [DefaultValue(TimedLocalityConnectionMethod.Ethernet)]
        public TimedLocalityConnectionMethod ConnectionType
        {
            get { return m_ConnectionType; }
            set
            {
                m_ConnectionType = value;
                // RS232Modem and EthernetModemCV17 each get their own title; every other method
                // gets the network title.
                Title = value == TimedLocalityConnectionMethod.RS232Modem ? "Opkald via modem"
                      : value == TimedLocalityConnectionMethod.EthernetModemCV17 ? "Opkald via CV17" : "Opkald via netværk";
            }
        }

        /// <summary>How the poller reaches the site.</summary>
        public PollingMethod LocalityPollingType { get; set; }

        public override void UpdateControls(PLPollerObject pollingObject)
        {
            var call = pollingObject as IPLCallInfo;
            // Without call information the update is skipped, and the rows keep their earlier
            // values.
            if (call == null || call.CallConnectionInfo == null)
                return;
            PLCallInfo info = call.CallConnectionInfo;
            RunOnUi(() =>
            {
                m_Status.Text = info.CallStatusText;
                m_LastCall.Text = FormatTime(info.LastCallTime);
                // The duration is shown as a plain number; the caption gives seconds as the unit.
                m_LastDuration.Text = info.LastCallDuration.ToString();
                // FormatTime shows unset call times (DateTime.MinValue) as blank.
                m_NextCall.Text = FormatTime(info.NextCall);
                m_NextTry.Text = FormatTime(info.NextTry);
                m_Period.Text = info.CallPeriod;
                m_Pause.Text = info.Pause;
                m_CallsTotal.Text = info.CallsTotal;
                m_CallsFailed.Text = info.CallFailed;
                m_CallsDisconnected.Text = info.CallDisconnected;
            });
        }
    }
}
