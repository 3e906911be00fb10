/*
 * Fills eleven caption-and-value rows of the base field panel from a PLControlPoint; the rows
 * appear in the order the constructor adds them. An update for any other object type returns at
 * once and keeps the previous values.
 */
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    /// <summary>
    /// The control point's own state as the poller last read it: ID, software, clock, security
    /// level, door and lock, log and key counts and the RAM module.
    /// </summary>
    public sealed class dcControlPointInfo : dcFieldsControl
    {
        private readonly Label m_IdNumber;
        private readonly Label m_Software;
        private readonly Label m_LocalTime;
        private readonly Label m_SecurityLevel;
        private readonly Label m_Door;
        private readonly Label m_DoorLocked;
        private readonly Label m_DoorOpenTime;
        private readonly Label m_Logs;
        private readonly Label m_Keys;
        private readonly Label m_RamModule;
        private readonly Label m_LastChecked;

        public dcControlPointInfo()
            : base("Kontrolpunkt")
        {
            m_IdNumber = AddField("ID-nummer:");
            m_Software = AddField("Software:");
            m_LocalTime = AddField("Kontrolpunktets tid:");
            m_SecurityLevel = AddField("Sikringsniveau:");
            m_Door = AddField("Dør:");
            m_DoorLocked = AddField("Lås:");
            m_DoorOpenTime = AddField("Døråbningstid:");
            m_Logs = AddField("Logninger:");
            m_Keys = AddField("Nøgler:");
            m_RamModule = AddField("RAM-modul:");
            m_LastChecked = AddField("Sidst checket:");
        }

        public override void UpdateControls(PLPollerObject pollingObject)
        {
            var controlPoint = pollingObject as PLControlPoint;
            if (controlPoint == null)
                return;
            // Off the panel's thread this runs later, through BeginInvoke, and reads the control
            // point's values at that time, not at the call.
            RunOnUi(() =>
            {
                m_IdNumber.Text = controlPoint.IdNumberHexString;
                // A null Software leaves the row blank, because a Label shows a null Text as
                // empty.
                m_Software.Text = controlPoint.Software?.ToString();
                // FormatTime shows an unset time (DateTime.MinValue) as blank and any other time
                // as yyyy-MM-dd HH:mm:ss.
                m_LocalTime.Text = FormatTime(controlPoint.ControlPointLocalTime);
                m_SecurityLevel.Text = controlPoint.CurrentSecurityLevel;
                m_Door.Text = controlPoint.DoorStatusText;
                // The door and lock rows also take their colour from the control point, so each
                // state shows in colour as well as text.
                m_Door.ForeColor = controlPoint.DoorStatusColor;
                m_DoorLocked.Text = controlPoint.DoorLockedStatusText;
                m_DoorLocked.ForeColor = controlPoint.DoorLockedStatusColor;
                m_DoorOpenTime.Text = controlPoint.DoorOpenTime;
                // Used count over maximum: 120 logs out of 2000 shows as "120 / 2000".
                m_Logs.Text = string.Format("{0} / {1}", controlPoint.LogCount, controlPoint.LogCountMax);
                m_Keys.Text = string.Format("{0} / {1}", controlPoint.KeyCount, controlPoint.KeyCountMax);
                // The text comes from the assembly's resources, not from the control point.
                m_RamModule.Text = controlPoint.IsRamModuleInstalled
                    ? Properties.Resources.ControlPoints_RamModuleInstalled
                    : Properties.Resources.ControlPoints_RamModuleMissing;
                m_LastChecked.Text = FormatTime(controlPoint.LastUpdateControlPointCheck);
            });
        }
    }
}
