/*
 * Shows a USB locality's detail panel built by InitializeComponent, with poller timings and double
 * buffering on, and forwards the online-status control's polling toggle through
 * NotifyChangePollingState.
 */
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Interfaces;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality
{
    public sealed partial class DWLocalityUSB : DWLocalityBase
    {
        public DWLocalityUSB()
        {
            InitializeComponent();
            uc_PollingStatus.PollerTimingsVisible = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = true;
            UpdatingWindow = false;            
        }
        /// <summary>
        /// Wired in InitializeComponent to uc_OnlineStatus.ChangePollingState; passes the flag on
        /// unchanged.
        /// </summary>
        private void UIOnChangePollingState(bool pollingState)
        {
            NotifyChangePollingState(pollingState);
        }
        
    }
}
