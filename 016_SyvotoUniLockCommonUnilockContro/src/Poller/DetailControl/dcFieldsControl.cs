using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    /// <summary>
    /// Base of the detail panels that show a polled object as rows of caption and value inside a
    /// titled group. Updates may come from any thread; they are run on the panel's own thread.
    /// </summary>
    public abstract class dcFieldsControl : UserControl, IDWDetailsControl
    {
        private readonly GroupBox m_Group = new GroupBox { Dock = DockStyle.Fill, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
        private readonly TableLayoutPanel m_Table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
        private readonly List<Label> m_Values = new List<Label>();
        private readonly Dictionary<Control, Label> m_Captions = new Dictionary<Control, Label>();

        protected dcFieldsControl(string title)
        {
            DoubleBuffered = true;
            m_Group.Text = title;
            m_Table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            m_Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            m_Group.Controls.Add(m_Table);
            Controls.Add(m_Group);
            Size = new Size(260, 140);
        }

        protected string Title
        {
            get { return m_Group.Text; }
            set { m_Group.Text = value; }
        }

        /// <summary>Adds a row and returns the label its value is shown in.</summary>
        protected Label AddField(string caption)
        {
            var value = new Label { AutoSize = true, Margin = new Padding(3, 2, 3, 2) };
            AddRow(caption, value);
            m_Values.Add(value);
            return value;
        }

        /// <summary>Adds a row holding the given control in the value column.</summary>
        protected T AddRow<T>(string caption, T control) where T : Control
        {
            var captionLabel = new Label { Text = caption, AutoSize = true, Margin = new Padding(3, 2, 3, 2) };
            m_Table.Controls.Add(captionLabel);
            m_Table.Controls.Add(control);
            m_Captions[control] = captionLabel;
            return control;
        }

        /// <summary>Shows or hides the row the given value control is in.</summary>
        protected void SetRowVisible(Control value, bool visible)
        {
            value.Visible = visible;
            Label caption;
            if (m_Captions.TryGetValue(value, out caption))
                caption.Visible = visible;
        }

        /// <summary>Runs the action on the panel's thread; failures are traced, not thrown.</summary>
        protected void RunOnUi(Action action)
        {
            try
            {
                if (InvokeRequired)
                    BeginInvoke(action);
                else
                    action();
            }
            catch (Exception exp)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exp.ToString()));
            }
        }

        protected static string FormatTime(DateTime time)
        {
            return time == DateTime.MinValue ? string.Empty : time.ToString("yyyy-MM-dd HH:mm:ss");
        }

        protected static string FormatSpan(TimeSpan span)
        {
            return string.Format("{0}d {1:D2}:{2:D2}:{3:D2}", span.Days, span.Hours, span.Minutes, span.Seconds);
        }

        public abstract void UpdateControls(PLPollerObject pollingObject);

        public virtual void ClearControls()
        {
            RunOnUi(() => m_Values.ForEach(v => v.Text = string.Empty));
        }

        bool IDWDetailsControl.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        bool IDWDetailsControl.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }
    }
}
