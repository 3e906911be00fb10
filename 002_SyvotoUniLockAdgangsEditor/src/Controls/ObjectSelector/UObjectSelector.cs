/*
 * Hosts a two-grid picker layout and hands its designer-built grids, buttons and labels to an
 * attached view object that drives them. InitView first clears every control slot on any previous
 * view, then fills the same slots on the new view and sets the two outer column widths from values
 * that view supplies. Passing null only detaches.
 */
using System.ComponentModel;

using System.Windows.Forms;

using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector {
    public partial class UObjectSelector : UserControl, IObjectSelector {
        /// <summary>
        /// Hidden from designer serialization so the runtime view is never written into designer
        /// code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IObjectSelectorViewBase View { get; private set; }

        #region Constructor
        public UObjectSelector() {
            InitializeComponent();
        }
        #endregion

        public void InitView(IObjectSelectorViewBase view) {
            // Clearing first means a replaced view no longer holds references to this control's
            // children.
            if (View != null) {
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

            if (View != null) {
                View.SelectedLabel = lblSelectedObjects;
                View.SelectedJumpButton = btnJumpToSelected;
                View.SelectedGrid = ulxgSelectedObjects;
                View.AvailableGrid = ulxgAvailableObjects;
                View.RemoveButton = btnRemove;
                View.RemoveLabel = lblRemove;
                View.SelectedUpwardButton = btnUpward;
                View.SelectedDownwardButton = btnDownward;

                View.AvailableLabel = lblAvailableObjects;
                View.AvailableJumpButton = btnJumpToAvailable;
                View.AddButton = btnAdd;
                View.AddLabel = lblAdd;

                // Columns 0 and last start as 50% each; both become Absolute with the view's
                // widths, while the middle auto-sized transfer column keeps its size.
                ColumnStyle c1 = tableLayoutPanel1.ColumnStyles[0];
                ColumnStyle c2 = tableLayoutPanel1.ColumnStyles[tableLayoutPanel1.ColumnCount - 1];
                c2.SizeType = c1.SizeType = SizeType.Absolute;

                c1.Width = View.SelectedObjectWidth;
                c2.Width = View.AvailableObjectWidth;
            }
        }
    }
}
