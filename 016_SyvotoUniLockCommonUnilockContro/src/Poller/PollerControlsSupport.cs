/*
 * Keeps Windows Forms controls in step with poller state. LocationInfo copies the text of five
 * labels into a struct and can write it back later. PollerControlsUpdater holds static setters,
 * most of which write to a control only when the new value differs from the current one. Public
 * delegate fields wrap these setters so ShowPollerInfo can hand them to SafeInvoker.Call, which it
 * does when it maps a PLPollingStatus onto the polled, checked and action labels.
 */
using System;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary;
using System.Drawing;

using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.UnilockControls.Poller
{
    #region LocationInfo Class
    /// <summary>
    /// Because this is a struct, calling FillFromLabels on a copy (for example one read out of a
    /// collection) leaves the stored value unchanged. The fields stay null until FillFromLabels
    /// runs, so calling FillToLabels first writes null text to each label.
    /// </summary>
    public struct LocationInfo
    {
   
        #region Data Members
        string m_LastAction;
        string m_LastCheckSecs;
        string m_LastPollingSecs;
        string m_LastPolled;
        string m_LastChecked;
        #endregion

        #region Methods
        /// <summary>
        /// The parameters come in a different order from the assignments, but each label is matched
        /// to the field with its own name.
        /// </summary>
        public void FillFromLabels(Label lastChecked, Label lastPolled, Label lastAction, Label lastCheckSecs, Label lastPollingSecs)
        {
            m_LastAction = lastAction.Text;
            m_LastCheckSecs = lastCheckSecs.Text;
            m_LastPollingSecs = lastPollingSecs.Text;
            m_LastPolled = lastPolled.Text;
            m_LastChecked = lastChecked.Text;
        }

        public void FillToLabels(Label lastChecked, Label lastPolled, Label lastAction, Label lastCheckSecs, Label lastPollingSecs)
        {
            lastAction.Text = m_LastAction;
            lastCheckSecs.Text = m_LastCheckSecs;
            lastPollingSecs.Text = m_LastPollingSecs;
            lastPolled.Text = m_LastPolled;
            lastChecked.Text = m_LastChecked;
        }
        #endregion
    }
    #endregion LocationInfo Class

    public static class PollerControlsUpdater
    {
        #region Action Members
        /// <summary>
        /// These fields are public and not readonly, so assigning another method to one changes
        /// what ShowPollerInfo invokes through SafeInvoker.Call.
        /// </summary>
        public static Action<Label, string> FuncUpdateLabel = UpdateLabel;
        public static Action<Label, string, bool> FuncUpdateLabelWithOnlineColorChange = UpdateLabelWithOnlineColorChange;
        public static Action<TextBoxBase, string> FuncUpdateTextBox = UpdateText;
        public static Action<TextBoxBase, string, Color> FuncUpdateTextBoxWithForeColor = UpdateTextWithForeColor;
        public static Action<CheckBox, bool> FuncUpdateCheckBox = UpdateCheckbox;
        public static Action<StatusIndicator, PLOnlineStatus> FuncUpdateStatusIndicator = UpdateStatusIndicator;
        public static Action<StatusIndicator, IOPortStatus> FuncUpdateStatusIndicatorForPort = UpdateStatusIndicatorForPort;
        public static Action<Control, bool> FuncEnableControl = EnableControl;
        public static Action<Control, Color> FuncChangeControlForeColor = ChangeForeColor;
        public static Action<Control, Color> FuncChangeControlBackColor = ChangeBackColor;
        public static Action<Control, Color, Color> FuncChangeControlColorProfile = ChangeControlColors;
        #endregion

        #region Control Updater
        /// <summary>
        /// The text is assigned only when the string differs, so repeated polls with the same value
        /// leave the label untouched.
        /// </summary>
        public static void UpdateLabel(Label lb, string text)
        {
            if (text != lb.Text)
            {
                lb.Text = text;
            }
        }

        public static void UpdateLabelWithColor(Label lb, string text, Color color)
        {
            if (text != lb.Text)
            {
                lb.Text = text;
            }
            if (color != lb.ForeColor)
            {
                lb.ForeColor = color;
            }
        }

        public static void UpdateLabelWithOnlineColorChange(Label lb, string text, bool offline)
        {
            if (text != lb.Text)
            {
                lb.Text = text;
            }
            // Unlike the text, the colour is assigned on every call: offline true gives Red, and
            // false gives the system text colour.
            lb.ForeColor = offline ? Color.Red : SystemColors.ControlText;
        }

        public static void UpdateText(TextBoxBase box, string Text)
        {
            if (Text != box.Text)
            {
                box.Text = Text;
            }
        }

        /// <summary>
        /// This Label overload assigns without comparing first. FuncUpdateTextBox binds to the
        /// TextBoxBase overload instead, because that is what its delegate type requires.
        /// </summary>
        public static void UpdateText(Label label, string labelText)
        {
            label.Text = labelText;
        }

        /// <summary>
        /// Both values are set on every call, colour first and then text, with no equality check.
        /// </summary>
        public static void UpdateTextWithForeColor(TextBoxBase textControl, string textboxText, Color foreColor)
        {
            textControl.ForeColor = foreColor;
            textControl.Text = textboxText;
        }

        public static void UpdateTextWithForeColor(Label label, string labelText, Color foreColor)
        {
            label.ForeColor = foreColor;
            label.Text = labelText;
        }

        public static void UpdateCheckbox(CheckBox cb, bool isChecked)
        {
            if (isChecked != cb.Checked)
            {
                cb.Checked = isChecked;
            }
        }

        public static void UpdateStatusIndicatorForPort(StatusIndicator indicator, Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus status)
        {
            // Only ReaderPort indicators accept a port status; any other indicator type ignores
            // the call.
            if ((indicator.Type == IndicatorType.ReaderPort) && (status != indicator.Status))
            {
                indicator.Status = status;}
        }

        public static void UpdateStatusIndicator(StatusIndicator indicator, PLOnlineStatus status)
        {
            // Only NodeStatus indicators are updated, and status.Value is compared with the
            // indicator's current NodeStatus.
            if (indicator.Type == IndicatorType.NodeStatus && status.Value != indicator.NodeStatus)
            {
               indicator.NodeStatus= status.Value;
            }
        }
        
        public static void EnableControl(Control ctrl, bool enable)
        {
            ctrl.Enabled = enable;
        }

        #endregion

        #region Control Color Updater
        public static void ChangeForeColor(Control Ctrl, Color ForeColor)
        {
            Ctrl.ForeColor = ForeColor;
        }

        public static void ChangeBackColor(Control Ctrl, Color BackColor)
        {
            Ctrl.BackColor = BackColor;
        }

        public static void ChangeControlColors(Control Ctrl, Color ForeColor, Color BackColor)
        {
            Ctrl.ForeColor = ForeColor;
            Ctrl.BackColor = BackColor;
        }
        #endregion

        #region Global Updater Functions
        /// <summary>
        /// A null status does nothing. The polled and checked labels are handled only for OIDs of
        /// type PollerLocalSubscriber, while the action label is handled for any type.
        /// </summary>
        public static void ShowPollerInfo(PLPollingStatus pollingStatus, Label lbLastPolled, Label lbLastChecked, Label lbAction)
        {
            if (pollingStatus != null)
            {
                if (UniLockOID.GetTypeFromOID(pollingStatus.OID) == UniLockObjectType.PollerLocalSubscriber)
                {
                    // The label is refreshed while polling is active, or once to fill a blank
                    // label. For example, when Polling is false, the label is empty and LastPolled
                    // is non-empty, the value is shown; on later calls the label is no longer
                    // empty, so it keeps that value until polling resumes.
                    if (pollingStatus.Polling || (string.IsNullOrEmpty(lbLastPolled.Text) && !string.IsNullOrEmpty(pollingStatus.LastPolled)))
                    {
                        SafeInvoker.Call(FuncUpdateLabelWithOnlineColorChange, lbLastPolled, lbLastPolled, pollingStatus.LastPolled, pollingStatus.LastPolledIsOffLine);
                    }

                    if (pollingStatus.Checking || (string.IsNullOrEmpty(lbLastChecked.Text) && !string.IsNullOrEmpty(pollingStatus.LastChecked)))
                    {
                        SafeInvoker.Call(FuncUpdateLabel, lbLastChecked, lbLastChecked, pollingStatus.LastChecked);
                    }
                }

                // This runs even when Polling and Checking are both false. UpdateLabel still skips
                // the write when the action text is unchanged.
                SafeInvoker.Call(FuncUpdateLabel, lbAction, lbAction, pollingStatus.PollingAction);
            }
        }

        /// <summary>
        /// This setter has no delegate field, but it follows the same compare-then-set pattern as
        /// the others.
        /// </summary>
        public static void UpdateRadioButton(RadioButton rButton, bool Checked)
        {
            if (rButton.Checked != Checked)
            {
                rButton.Checked = Checked;
            }
        }
        #endregion
    }
}
