/*
 * Turns forced security level handling on or off with a checkbox and hosts two child editors, each
 * tied to a setup by its SetupId. Populate and Collect move the enabled flag to and from the first
 * dbKPunkt and hand each child the dbForcedSecurityLevelSetup whose SetupId matches its own.
 * Checkbox changes re-enable the child panel and comment, update the annotation icon and raise
 * ContentChanged, and child changes bubble up through the same event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockControls.EditControl;

namespace Syvoto.UniLock.Common.UnilockControls.ForcedSecurityLevel
{
    public partial class ULForcedSecurityLevel : EditControlBase
    {
        public ULForcedSecurityLevel()
        {
            InitializeComponent();
            // Checked is already false, so no CheckedChanged fires here, and SetEnabling must be
            // called directly to disable the panel and comment.
            PopulateEnabled(false);
            SetEnabling();

            // Overrides the designer's 500 ms so the annotation tooltip shows almost at once.
            tt_ForcedSecurityLevel.InitialDelay = 1;

            // Only children present after InitializeComponent are subscribed, and each child
            // change is relayed as this control's ContentChanged.
            foreach (var editControl in flp_ForcedSecurityLevel.Controls.OfType<IEditControl>())
            {
                editControl.ContentChanged += UiOnContentChanged;
            }
        }
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string AnnotationText
        {
            get { return this.tt_ForcedSecurityLevel.GetToolTip(this.pb_Annotation); }
            set { this.tt_ForcedSecurityLevel.SetToolTip(this.pb_Annotation, value); }
        }
        public Image AnnotationIcon
        {
            get { return this.pb_Annotation.Image; }
            set { this.pb_Annotation.Image = value; }
        }
        /// <summary>
        /// The flag is held separately because the icon shows only when both this flag and the
        /// checkbox are set. It is hidden from designer serialization, so it is not written into
        /// designer code.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public bool AnnotationVisble
        {
            get { return m_AnnotationVisible; }
            set 
            { 
                m_AnnotationVisible = value; 
                SetAnnotationVisibility();
            }
        }

        #region IDataContractInput
        public override void Populate<T>(params T[] content)
        {
            try
            {
                var dbKPt = GetFirst<dbKPunkt, T>(content);
                if (dbKPt != null)
                {
                    Populating = true;
                    // Changing Checked here raises UiOnEnabledChanged, so panel enabling and the
                    // annotation follow the loaded value.
                    PopulateEnabled(dbKPt.ForcedSecurityLevelEnabled);
                }

                foreach (var fslControl in this.flp_ForcedSecurityLevel.Controls.OfType<ForcedSecurityLevel>())
                {
                    // Setups are matched by SetupId, which the designer sets to 0 and 1. A child
                    // with no matching setup receives null.
                    var dbFPLSetup = GetAll<dbForcedSecurityLevelSetup, T>(content)
                                    .FirstOrDefault(f => f.SetupId == fslControl.SetupId);
                    fslControl.Populate(dbFPLSetup);
                }
            }
            finally
            {
                Populating = false;
            }
        }
        public override void Collect<T>(params T[] content)
        {
            var dbKPt = GetFirst<dbKPunkt, T>(content);
            if (dbKPt != null)
            {
                dbKPt.ForcedSecurityLevelEnabled = this.cb_Enabled.Checked;
            }
            foreach (var fslControl in this.flp_ForcedSecurityLevel.Controls.OfType<ForcedSecurityLevel>())
            {
                var dbFPLSetup = GetAll<dbForcedSecurityLevelSetup, T>(content)
                                .FirstOrDefault(f => f.SetupId == fslControl.SetupId);
                fslControl.Collect<dbForcedSecurityLevelSetup>(dbFPLSetup);
            }
        }
        public override bool HasContentChanged()
        {
            // Tag holds the last populated bool, so this compares against the loaded state. Any
            // stops at the first changed child.
            if (!Equals(this.cb_Enabled.Checked, this.cb_Enabled.Tag)) return true;
            return this.flp_ForcedSecurityLevel.Controls.OfType<IEditControl>().Any(c => c.HasContentChanged());
        }
        #endregion

        #region Events
        private void UiOnEnabledChanged(object sender, System.EventArgs e)
        {
            SetEnabling();
            SetAnnotationVisibility();
            NotifyContentChanged(e);
        }
        private void UiOnContentChanged(object sender, System.EventArgs e)
        {
            NotifyContentChanged(e);
        }
        #endregion

        #region CommonCode
        private void PopulateEnabled(bool enabled)
        {
            this.cb_Enabled.Tag = this.cb_Enabled.Checked = enabled;
        }
        private void SetAnnotationVisibility()
        {
            this.pb_Annotation.Visible = this.cb_Enabled.Checked && m_AnnotationVisible;
        }
        private void SetEnabling()
        {
            this.l_Comment.Enabled = this.flp_ForcedSecurityLevel.Enabled = this.cb_Enabled.Checked;
        }
        #endregion

        #region Private Variables

        private bool m_AnnotationVisible;
        #endregion
    }
}
