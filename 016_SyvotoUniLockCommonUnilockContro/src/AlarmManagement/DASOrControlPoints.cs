/*
 * Offers a two-way choice between showing DAS and showing control points, and reports it through
 * the public rbClicked callback. The control points choice is reported as UniLockObjectType.Area,
 * both on change and through SelectedObjectType. When neither button is checked,
 * SelectedObjectType returns None.
 */
using System;
using System.Windows.Forms;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls.AlarmManagement
{
    public partial class DASOrControlPoints : UserControl
    {
        public Action<Object, UniLockObjectType> rbClicked;

        public UniLockObjectType SelectedObjectType { get { return GetSelectedObjectType(); } }

        public DASOrControlPoints(UniLockObjectType startupType = UniLockObjectType.DAS)
        {
            InitializeComponent();

            // A startup type of None leaves both buttons unchecked; any type other than DAS or
            // None checks control points, so Area yields Area when read back.
            rbShowDAS.Checked = startupType == UniLockObjectType.DAS;
            rbShowControlPoints.Checked = startupType != UniLockObjectType.DAS && startupType != UniLockObjectType.None;

            RaiseClickedEvent(this, startupType);
        }

        private UniLockObjectType GetSelectedObjectType()
        {
            if (rbShowDAS.Checked)
                return UniLockObjectType.DAS;
            else if (rbShowControlPoints.Checked)
                return UniLockObjectType.Area;
            else
                return UniLockObjectType.None;
        }

        /// <summary>
        /// Set type as selected when a radiobutton is clickt. 
        /// Raise event, so that the app knows whats happening
        /// </summary>
        private void RbCheckedChanged(Object Sender, EventArgs e)
        {
            // Both buttons fire on a switch, one unchecking and one checking; only the newly
            // checked one raises rbClicked, so each switch reports once.
            if(Sender is RadioButton)
            {
                var tmp = Sender as RadioButton;
                if (tmp.Checked)
                {
                    if (tmp == rbShowDAS)
                        RaiseClickedEvent(Sender, UniLockObjectType.DAS);
                    else
                        RaiseClickedEvent(Sender, UniLockObjectType.Area);
                }
            }
        }

        private void RaiseClickedEvent( Object Sender, UniLockObjectType objectType)
        {
            if (rbClicked != null)
                this.rbClicked(Sender, objectType);
        }
    }
}
