/*
 * Shows the PC clock beside the first camera's clock and warns when they differ by more than one
 * minute. Reading and setting the camera clock are left to the host through the GetCameraTime and
 * SetCameraTime events, which carry the camera's manufacturer id. Populate copies both times from
 * the view model, then CheckTime either starts a one-second timer that keeps the PC time current
 * or puts '-' in both boxes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.Model;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.DalvaZo.Onvif;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    public partial class TimeSyncOnvif : UserControl
    {
        public TimeSyncOnvif()
        {
            InitializeComponent();
            InitializeTimer();
        }

        public event Action<string> GetCameraTime;
        public event Action<string> SetCameraTime;

        public void EnaleAllControls(bool enable)
        {
            gbInfoOnvif.Enabled = enable;
        }

        public void ClearAllControls()
        {
            tbPcTime.Text = tbCameraTime.Text = string.Empty;
        }

        public void Populate(IVideoServerViewModel viewModel)
        {
            try
            {
                // All control updates run inside the action given to SafeInvoker.Call, and any
                // exception reaching this catch is discarded.
                SafeInvoker.Call(new Action(() =>
                {
                    if (viewModel != null && viewModel.SelectedVideoServer != null && viewModel.SelectedVideoServer.CamerasInUse != null && viewModel.SelectedVideoServer.CamerasInUse.Any())
                    {
                        m_ManufacturId = viewModel.SelectedVideoServer.CamerasInUse.FirstOrDefault().ManufacturID;

                        tbPcTime.Text = viewModel.SelectedVideoServer.CamerasInUse.Any() ? (viewModel.SelectedVideoServer.CamerasInUse.FirstOrDefault() as VideoCameraOnvif).PcTime : string.Empty;
                        tbCameraTime.Text = viewModel.SelectedVideoServer.CamerasInUse.Any() ? (viewModel.SelectedVideoServer.CamerasInUse.FirstOrDefault() as VideoCameraOnvif).CameraTime : string.Empty;

                        // An empty camera time asks the host to fetch it; CheckTime then uses
                        // whatever the box holds at that point.
                        if (tbCameraTime.Text == string.Empty && GetCameraTime != null)
                            GetCameraTime(m_ManufacturId);

                        CheckTime();
                    }
                }), this);
            }
            catch (Exception)
            {
            }
        }
        
        private void SetCameraTimeClick(object sender, EventArgs e)
        {
            // Setting is offered only while the PC time is neither blank nor '-'.
            if (tbPcTime.Text != string.Empty && tbPcTime.Text != NO_VALID_TIME && SetCameraTime != null)
                SetCameraTime(m_ManufacturId);
        }

        private void UpdateCameraTimeClick(object sender, EventArgs e)
        {
            if (GetCameraTime != null)
                GetCameraTime(m_ManufacturId);
        }

        private void InitializeTimer()
        {
            m_Timer = new Timer();
            m_Timer.Interval = 1000;
            m_Timer.Tick += TimerTick;
        }

        private void TimerTick(object sender, EventArgs e)
        {
            // A '-' left by CheckTime is not overwritten.
            if (tbPcTime.Text != NO_VALID_TIME && tbPcTime.Text != string.Empty)
                tbPcTime.Text = PollerTime.GetLocalDateTimeAsString();
        }

        private void CheckTime()
        {
            // With PC time 12:00:00 the window is 11:59:00 to 12:01:00, so a camera at 12:01:30
            // shows the warning. Both texts are parsed with Convert.ToDateTime.
            TimeSpan t = new TimeSpan(0, 1, 0);
            if (tbPcTime.Text != string.Empty && tbCameraTime.Text != string.Empty && tbPcTime.Text != NO_VALID_TIME && tbCameraTime.Text != NO_VALID_TIME)
            {
                DateTime installPc = Convert.ToDateTime(tbPcTime.Text);
                DateTime camera = Convert.ToDateTime(tbCameraTime.Text);

                DateTime min = installPc.Subtract(t);
                DateTime max = installPc.Add(t);

                lbTimeSynkronWarning.Visible = camera > max || camera < min;

                m_Timer.Start();

                btSetCameraTime.Enabled = true;
            }
            else
            {
                // A missing time on either side resets both to '-' and stops the clock.
                tbCameraTime.Text = tbPcTime.Text = NO_VALID_TIME;

                lbTimeSynkronWarning.Visible = false;
                m_Timer.Stop();
                
                btSetCameraTime.Enabled = false;
            }
        }

        private string m_ManufacturId;

        private Timer m_Timer;
        const string NO_VALID_TIME = "-";
    }
}
