/*
 * Lists a PLControlPoint's ports in a three-column list view, inputs first and then outputs, and
 * lets the user activate or deactivate the selected output port. Each item's Tag is true for an
 * input, and its first subitem's Tag holds the IOPort. SelectedOutputPort reads both to enable the
 * buttons and to find the port number that TriggerPort reports. UpdateControls rebuilds the list
 * on the control's thread and keeps the selection by position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    /// <summary>
    /// The control point's input and output ports with their state (and the inputs' counters).
    /// An output port that is selected can be activated or deactivated, which raises TriggerPort.
    /// </summary>
    public sealed class dcControlPointPorts : UserControl, IDWDetailsControl
    {
        /// <summary>
        /// With MultiSelect off at most one item is selected, which SelectedOutputPort relies on
        /// when it reads only the first. HideSelection off keeps the selection visible while a
        /// button has focus.
        /// </summary>
        private readonly ListView m_Ports = new ListView { Name = "lv_Ports", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        /// <summary>
        /// Both buttons start disabled and are enabled only while an output port is selected.
        /// </summary>
        private readonly Button m_Activate = new Button { Name = "b_ActivatePort", Text = "Aktivér udgang", AutoSize = true, Enabled = false };
        private readonly Button m_Deactivate = new Button { Name = "b_DeactivatePort", Text = "Deaktivér udgang", AutoSize = true, Enabled = false };

        public dcControlPointPorts()
        {
            DoubleBuffered = true;
            m_Ports.Columns.Add("Port", 90);
            m_Ports.Columns.Add("Tilstand", 150);
            m_Ports.Columns.Add("Tæller", 70);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.Add(m_Activate);
            buttons.Controls.Add(m_Deactivate);
            var group = new GroupBox { Text = "Porte", Dock = DockStyle.Fill };
            group.Controls.Add(m_Ports);
            group.Controls.Add(buttons);
            Controls.Add(group);
            Size = new Size(340, 240);

            // The buttons follow every selection change, including the one UpdateControls makes
            // when it restores the selection.
            m_Ports.SelectedIndexChanged += (sender, e) => m_Activate.Enabled = m_Deactivate.Enabled = SelectedOutputPort != null;
            m_Activate.Click += (sender, e) => OnTriggerPort(true);
            m_Deactivate.Click += (sender, e) => OnTriggerPort(false);
        }

        /// <summary>Port number (1-based) and true to activate, false to deactivate.</summary>
        public event Action<ushort, bool> TriggerPort;

        private IOPort SelectedOutputPort
        {
            get
            {
                if (m_Ports.SelectedItems.Count == 0)
                    return null;
                var item = m_Ports.SelectedItems[0];
                // Item.Tag is the input flag set in AddPorts, so an input port yields null and
                // leaves the buttons disabled.
                return (bool)item.Tag ? null : (IOPort)item.SubItems[0].Tag;
            }
        }

        private void OnTriggerPort(bool activate)
        {
            IOPort port = SelectedOutputPort;
            // Nothing is raised without a selected output port or without a subscriber. The port
            // number is cast to ushort.
            if (port != null)
                TriggerPort?.Invoke((ushort)port.PortNo, activate);
        }

        public void UpdateControls(PLPollerObject pollingObject)
        {
            var controlPoint = pollingObject as PLControlPoint;
            if (controlPoint == null)
                return;
            RunOnUi(() =>
            {
                // The selection is saved as a position before the list is cleared. If the port
                // lists changed, the item now at that position is selected; a position past the
                // new end selects nothing.
                int selected = m_Ports.SelectedIndices.Count > 0 ? m_Ports.SelectedIndices[0] : -1;
                // BeginUpdate and EndUpdate keep the list from repainting between clearing and
                // refilling it.
                m_Ports.BeginUpdate();
                m_Ports.Items.Clear();
                AddPorts(controlPoint.InputPorts, true);
                AddPorts(controlPoint.OutputPorts, false);
                if (selected >= 0 && selected < m_Ports.Items.Count)
                    m_Ports.Items[selected].Selected = true;
                m_Ports.EndUpdate();
            });
        }

        private void AddPorts(IEnumerable<IOPort> ports, bool input)
        {
            // A null port list adds no items.
            if (ports == null)
                return;
            foreach (IOPort port in ports)
            {
                var item = new ListViewItem(string.Format("{0} {1}", input ? "Indgang" : "Udgang", port.PortNo)) { Tag = input };
                item.SubItems[0].Tag = port;
                item.SubItems.Add(port.Description);
                // A port without a counter gets an empty cell in the counter column.
                item.SubItems.Add(port.HasCounter ? port.Counter.ToString() : string.Empty);
                m_Ports.Items.Add(item);
            }
        }

        public void ClearControls()
        {
            RunOnUi(() => m_Ports.Items.Clear());
        }

        /// <summary>
        /// Off the control's thread the action is queued with BeginInvoke and runs later; on the
        /// control's thread it runs at once.
        /// </summary>
        private void RunOnUi(Action action)
        {
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }
    }
}
