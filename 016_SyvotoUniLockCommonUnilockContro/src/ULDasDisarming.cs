/*
 * Edits the two disarm options of a dbAlarmSetup through two check boxes, and shows an optional
 * annotation icon with a tooltip. Populate copies the record's flags into the boxes and into each
 * box's Tag, and HasContentChanged compares against that Tag; Collect writes the boxes back into a
 * record. A CheckedChanged on either box goes to NotifyContentChanged. The icon shows only while
 * the control is enabled and AnnotationVisble is set, so both of those setters re-run
 * SetAnnotationVisibility.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockControls.EditControl;

namespace Syvoto.UniLock.Common.UnilockControls
{
    public partial class ULDasDisarming : EditControlBase
    {
        private bool m_AnnotationVisible;



        public ULDasDisarming()
        {
            InitializeComponent();
            m_AnnotationVisible = false;
        }

        /// <summary>
        /// Hides the base Enabled so that enabling or disabling through this type also refreshes
        /// the icon; a call made through a base-class reference sets only base.Enabled and leaves
        /// the icon unchanged.
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                SetAnnotationVisibility();
            }
        }

        public Image AnnotationIcon
        {
            get { return pb_Annotation.Image; }
            set { pb_Annotation.Image = value; }
        }

        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string AnnotationText
        {
            get { return tt_DasDisarming.GetToolTip(pb_Annotation); }
            set { tt_DasDisarming.SetToolTip(pb_Annotation, value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AnnotationVisble
        {
            get { return m_AnnotationVisible; }
            set
            {
                m_AnnotationVisible = value;
                SetAnnotationVisibility();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Locked
        {
            // Reports locked only when both boxes are disabled; the setter always changes both
            // boxes together.
            get { return !cb_DisarmByKeyAndPin.Enabled && !cb_DisarmByMasterKeysOnly.Enabled; }
            set { cb_DisarmByKeyAndPin.Enabled = cb_DisarmByMasterKeysOnly.Enabled = !value; }
        }

        public override void Populate<T>(params T[] content)
        {
            try
            {
                dbAlarmSetup dbAlarmSetup = GetFirst<dbAlarmSetup, T>(content);
                if (dbAlarmSetup != null)
                {
                    Populating = true;
                    // Tag keeps the loaded value as the baseline for HasContentChanged. Setting
                    // Checked raises CheckedChanged while Populating is still true; the finally
                    // block clears the flag even when no record is found or an assignment throws.
                    cb_DisarmByKeyAndPin.Tag = cb_DisarmByKeyAndPin.Checked = dbAlarmSetup.DisarmByKeyAndPin;
                    cb_DisarmByMasterKeysOnly.Tag = cb_DisarmByMasterKeysOnly.Checked = dbAlarmSetup.DisarmByMasterKeysOnly;
                }
            }
            finally
            {
                Populating = false;
            }
        }

        public override void Collect<T>(params T[] content)
        {
            dbAlarmSetup dbAlarmSetup = GetFirst<dbAlarmSetup, T>(content);
            if (dbAlarmSetup != null)
            {
                dbAlarmSetup.DisarmByKeyAndPin = cb_DisarmByKeyAndPin.Checked;
                dbAlarmSetup.DisarmByMasterKeysOnly = cb_DisarmByMasterKeysOnly.Checked;
            }
        }

        public override bool HasContentChanged()
        {
            // Before any Populate the Tag is null, so Equals(false, null) is false and a change is
            // reported. Collect does not update Tag, so edits still count as changes until the
            // next Populate.
            if (!Equals(cb_DisarmByKeyAndPin.Checked, cb_DisarmByKeyAndPin.Tag))
                return true;

            if (!Equals(cb_DisarmByMasterKeysOnly.Checked, cb_DisarmByMasterKeysOnly.Tag))
                return true;

            return false;
        }

        private void UiDisarmByKeyAndPinChanged(object sender, EventArgs e)
        {
            NotifyContentChanged(e);
        }

        private void UiDisarmByMasterKeysOnlyChanged(object sender, EventArgs e)
        {
            NotifyContentChanged(e);
        }

        private void SetAnnotationVisibility()
        {
            pb_Annotation.Visible = Enabled && m_AnnotationVisible;
        }
    }
}
