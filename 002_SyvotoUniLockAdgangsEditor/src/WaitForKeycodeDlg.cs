using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Waits for a key to be presented at a control point's reader: the log is asked every
    /// second for key readings at the control point after LastLogNumber. OK with m_KeyCodes when
    /// one is read, Abort when none came within the waiting time, Cancel when the operator stops.
    /// </summary>
    public partial class WaitForKeycodeDlg : Form
    {
        private const int WaitSeconds = 60;

        public long m_KPunktOID;
        public List<uint> m_KeyCodes = new List<uint>();

        private int m_SecondsLeft;

        public WaitForKeycodeDlg()
        {
            InitializeComponent();
        }

        public string KPunktName { get; set; }

        public long LastLogNumber { get; set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_SecondsLeft = WaitSeconds;
            progressBar.Maximum = WaitSeconds;
            UpdateText();
            timer.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            timer.Stop();
            base.OnFormClosing(e);
        }

        private void UpdateText()
        {
            lblInfo.Text = string.Format("Hold nøglen til læseren ved '{0}'. Venter {1} sekunder endnu.", KPunktName, m_SecondsLeft);
            progressBar.Value = WaitSeconds - m_SecondsLeft;
        }

        private void TimerTick(object sender, EventArgs e)
        {
            timer.Stop();
            try
            {
                List<uint> keyCodes;
                if (ULServiceClient.UniqueInstance.Data.GetKeyDataFromLog(out keyCodes, LastLogNumber, m_KPunktOID).IsOk && keyCodes != null && keyCodes.Count > 0)
                {
                    m_KeyCodes = keyCodes;
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarning("WaitForKeycodeDlg::TimerTick  {0}", ex.Message);
            }

            if (--m_SecondsLeft <= 0)
            {
                DialogResult = DialogResult.Abort;
                Close();
                return;
            }
            UpdateText();
            timer.Start();
        }
    }
}
