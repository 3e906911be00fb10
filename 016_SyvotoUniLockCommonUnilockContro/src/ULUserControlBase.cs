/*
 * Base class for user controls, with a protected constructor, a helper that runs a delegate on a
 * control's UI thread, and a recursive routine that blanks the text of nested controls and resets
 * StatusIndicator controls.
 */
using System;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls
{
    public partial class ULUserControlBase : UserControl
    {
        protected ULUserControlBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Control.Invoke runs the delegate on the thread that owns the control and waits for it;
        /// already on that thread, DynamicInvoke calls it directly with the same arguments.
        /// </summary>
        public static void Call(Delegate d, Control control, object[] data)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(d, data);
            }
            else
            {
                d.DynamicInvoke(data);
            }
        }

        /// <summary>
        /// Empty hook that derived controls override.
        /// </summary>
        public virtual void ClearControls()
        {
        }

        //for a given control will traverse all other controls in panels etc... and clear what needs to be cleared
        public void ClearAllControls(Control C)
        {
            if (C == null) return;
            foreach (Control item in C.Controls)
            {
                // A control with children is only descended into, and its own Text is left as it
                // is.
                if (item.HasChildren)
                {
                    ClearAllControls(item);
                    continue;
                }
                if (item is StatusIndicator)
                {
                    StatusIndicator statusIndicator = item as StatusIndicator;
                    // Node status indicators fall back to NODE_ERROR, and all other indicators to
                    // IGNORE.
                    if (statusIndicator.Type == IndicatorType.NodeStatus) 
                        statusIndicator.NodeStatus = ULNodeStatus.NODE_ERROR;
                    else
                        statusIndicator.Status = IOPortStatus.IGNORE;
                    continue;
                }
                item.Text = string.Empty;
            }
        }
    }
}
