/*
 * Lends this control's two-grid resource picker layout to an IObjectSelectorViewBase, which gets
 * the selected and available grids, labels and buttons through InitView. Any earlier view has its
 * control references set to null before the new one is wired in, so two views never keep hold of
 * these controls. Passing null only detaches the current view.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector
{
    public partial class UExternalResourceSelector : UserControl, IObjectSelector
    {
        public UExternalResourceSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden keeps the designer from writing this runtime-only reference into
        /// InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IObjectSelectorViewBase View { get; private set; }

        public void InitView(IObjectSelectorViewBase view)
        {
            // The jump buttons and the add and remove labels are reset here too, and stay null
            // afterwards because nothing below assigns them.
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
                View.AvailableReloadButton = null;
                View.AvailableReloadLabel = null;
            }

            View = view;

            if (View != null)
            {
                View.SelectedLabel = lSelectedResources;
                View.SelectedGrid = ulxgSelectedResources;
                View.AvailableGrid = ulxgAvailableResources;
                View.RemoveButton = bRemove;
                View.SelectedUpwardButton = bUpward;
                View.SelectedDownwardButton = bDownward;
                View.AvailableLabel = lAvailableResources;
                View.AddButton = bAdd;
                View.AvailableReloadButton = bAvailableReload;
                View.AvailableReloadLabel = lAvailableReloadStatus;
            }
        }
    }
}
