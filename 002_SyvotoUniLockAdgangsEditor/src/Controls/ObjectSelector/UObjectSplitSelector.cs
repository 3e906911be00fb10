/*
 * Builds the selector's whole control tree in code and hands its controls to a view object, which
 * then drives them. The constructor nests two SplitContainers: the outer one holds the
 * selected-objects grid panel on the left and the inner container on the right, and the inner one
 * holds the column of transfer buttons on its left and the available-objects grid panel on its
 * right. InitView is the only way to attach a view. It first clears every control reference on the
 * old view, then gives the same controls to the new one.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector
{
    /// <summary>
    /// The object selector (selected objects, transfer buttons, available objects) with movable
    /// splitters: the selected objects on the left of SelectedObjectsSplitContainer, the transfer
    /// buttons and the available objects in AvaiableObjectsSplitContainer on its right. The view
    /// given to InitView drives the controls, as with UObjectSelector.
    /// </summary>
    public class UObjectSplitSelector : UserControl, IObjectSelector
    {
        /// <summary>
        /// The controls are created once for each instance and never replaced; InitView changes
        /// only which view holds references to them.
        /// </summary>
        private readonly Label m_SelectedLabel = new Label { AutoSize = true, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Button m_SelectedJumpButton = new Button { Size = new Size(24, 24) };
        private readonly ULXceedGrid m_SelectedGrid = new ULXceedGrid { Dock = DockStyle.Fill };
        private readonly Label m_AvailableLabel = new Label { AutoSize = true, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Button m_AvailableJumpButton = new Button { Size = new Size(24, 24) };
        private readonly ULXceedGrid m_AvailableGrid = new ULXceedGrid { Dock = DockStyle.Fill };
        /// <summary>
        /// The arrow texts point toward the list each button feeds in this layout: '&lt;' toward
        /// the selected objects on the left, '&gt;' toward the available objects on the right.
        /// </summary>
        private readonly Button m_AddButton = new Button { Size = new Size(32, 24), Text = "<" };
        private readonly Label m_AddLabel = new Label { AutoSize = true };
        private readonly Button m_RemoveButton = new Button { Size = new Size(32, 24), Text = ">" };
        private readonly Label m_RemoveLabel = new Label { AutoSize = true };
        private readonly Button m_UpwardButton = new Button { Size = new Size(32, 24), Text = "^" };
        private readonly Button m_DownwardButton = new Button { Size = new Size(32, 24), Text = "v" };

        public UObjectSplitSelector()
        {
            // FixedPanel.Panel1 keeps the transfer column at its width when the control is
            // resized, so only the available grid grows; the 48-pixel splitter distance leaves
            // room for the 32-pixel buttons inside the panel's 4-pixel side padding.
            AvaiableObjectsSplitContainer = new SplitContainer
            {
                Name = "AvaiableObjectsSplitContainer",
                Dock = DockStyle.Fill,
                FixedPanel = FixedPanel.Panel1,
                SplitterDistance = 48
            };
            SelectedObjectsSplitContainer = new SplitContainer
            {
                Name = "SelectedObjectsSplitContainer",
                Dock = DockStyle.Fill
            };

            // The outer Panel1 gets the selected grid panel and the inner container goes into the
            // outer Panel2, so the finished order from left to right is selected grid, transfer
            // buttons, available grid.
            SelectedObjectsSplitContainer.Panel1.Controls.Add(CreateGridPanel(m_SelectedLabel, m_SelectedJumpButton, m_SelectedGrid));
            AvaiableObjectsSplitContainer.Panel1.Controls.Add(CreateTransferPanel());
            AvaiableObjectsSplitContainer.Panel2.Controls.Add(CreateGridPanel(m_AvailableLabel, m_AvailableJumpButton, m_AvailableGrid));
            SelectedObjectsSplitContainer.Panel2.Controls.Add(AvaiableObjectsSplitContainer);
            Controls.Add(SelectedObjectsSplitContainer);
            // This is only a starting size; the containers are docked to Fill and resize with the
            // control.
            Size = new Size(420, 210);
        }

        /// <summary>Hidden from the designer; set only through InitView.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IObjectSelectorViewBase View { get; private set; }

        /// <summary>Splits the selected objects from the transfer buttons and available objects.</summary>
        [Browsable(false)]
        public SplitContainer SelectedObjectsSplitContainer { get; }

        /// <summary>Splits the transfer buttons from the available objects.</summary>
        [Browsable(false)]
        public SplitContainer AvaiableObjectsSplitContainer { get; }

        /// <summary>
        /// Passing null detaches the current view and leaves none attached; passing the view
        /// already attached clears its references and then sets them again.
        /// </summary>
        public void InitView(IObjectSelectorViewBase view)
        {
            // The previous view lets go of the controls first, so only the new one drives them.
            if (View != null)
            {
                View.SelectedLabel = null;
                View.SelectedJumpButton = null;
                View.SelectedGrid = null;
                View.RemoveButton = null;
                View.RemoveLabel = null;
                View.SelectedUpwardButton = null;
                View.SelectedDownwardButton = null;

                View.AvailableLabel = null;
                View.AvailableJumpButton = null;
                View.AvailableGrid = null;
                View.AddButton = null;
                View.AddLabel = null;
            }

            View = view;

            if (View != null)
            {
                // Only the selected side gets the upward and downward buttons, so only the
                // selected list has controls for its order.
                View.SelectedLabel = m_SelectedLabel;
                View.SelectedJumpButton = m_SelectedJumpButton;
                View.SelectedGrid = m_SelectedGrid;
                View.AvailableGrid = m_AvailableGrid;
                View.RemoveButton = m_RemoveButton;
                View.RemoveLabel = m_RemoveLabel;
                View.SelectedUpwardButton = m_UpwardButton;
                View.SelectedDownwardButton = m_DownwardButton;

                View.AvailableLabel = m_AvailableLabel;
                View.AvailableJumpButton = m_AvailableJumpButton;
                View.AddButton = m_AddButton;
                View.AddLabel = m_AddLabel;
            }
        }

        private static Control CreateGridPanel(Label label, Button jumpButton, ULXceedGrid grid)
        {
            // Two columns: the label takes all spare width and the jump button only its own width.
            // Two rows: the label row sizes to its content and the grid row takes the rest of the
            // height.
            var panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            panel.ColumnStyles.Add(new ColumnStyle());
            panel.RowStyles.Add(new RowStyle());
            panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            panel.Controls.Add(label, 0, 0);
            panel.Controls.Add(jumpButton, 1, 0);
            panel.Controls.Add(grid, 0, 1);
            // The grid spans both columns, so it lies under both the label and the button.
            panel.SetColumnSpan(grid, 2);
            return panel;
        }

        private Control CreateTransferPanel()
        {
            // TopDown with WrapContents false keeps all six controls in a single column even when
            // the panel is too short for them; the top padding is 24 pixels.
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, Padding = new Padding(4, 24, 4, 4) };
            // The AddRange order is the stacking order: add, its label, remove, its label, then up
            // and down.
            panel.Controls.AddRange(new Control[] { m_AddButton, m_AddLabel, m_RemoveButton, m_RemoveLabel, m_UpwardButton, m_DownwardButton });
            return panel;
        }
    }
}
