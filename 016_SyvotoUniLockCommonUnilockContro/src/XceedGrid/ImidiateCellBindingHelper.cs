/*
 * Pushes values from an in-place cell editor into its grid cell on every edit, not only when
 * editing ends. When the CellEditorManager activates an editor control, the cell is remembered and
 * a change handler matching the control's type is attached; deactivation detaches it and forgets
 * the cell. Each handler writes the control's current value (checked state, text, numeric or date
 * value, selected combo value, or the value passed by INotifyValueChanged) to that cell's Value.
 * Dispose unhooks from the manager and also runs when the manager itself is disposed.
 */
using System;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    public class ImidiateCellBindingHelper : IDisposable
    {
        private Cell m_ActiveCell;
        private CellEditorManager m_CellEditorManager;

        public ImidiateCellBindingHelper(CellEditorManager cellEditorManager)
        {
            m_CellEditorManager = cellEditorManager;

            m_CellEditorManager.ActivatingControl += CellEditorManager_ActivatingControl;
            m_CellEditorManager.DeactivatingControl += CellEditorManager_DeactivatingControl;
            m_CellEditorManager.Disposed += CellEditorManager_Disposed;
        }

        public void Dispose()
        {
            // The null check makes Dispose repeatable: the manager's Disposed handler and an
            // explicit call can both run it, and the second call does nothing.
            if (m_CellEditorManager != null)
            {
                m_CellEditorManager.Disposed -= CellEditorManager_Disposed;
                m_CellEditorManager.ActivatingControl -= CellEditorManager_ActivatingControl;
                m_CellEditorManager.DeactivatingControl -= CellEditorManager_DeactivatingControl;
                m_CellEditorManager = null;
            }
        }

        private void CellEditorManager_Disposed(object sender, EventArgs e)
        {
            // Releases the subscriptions when the manager goes away, even if the owner never calls
            // Dispose.
            Dispose();
        }

        private void CellEditorManager_ActivatingControl(object sender, CellEditorEventArgs e)
        {
            // Stored before any handler is attached, since every handler writes to m_ActiveCell.
            m_ActiveCell = e.Cell;

            // The case list here is the same one used in CellEditorManager_DeactivatingControl, so
            // each subscription made on activation is removed on deactivation.
            new TypeSwitch()
                .Case<WinCheckBox>((WinCheckBox winCheckBox) =>
                {
                    winCheckBox.CheckedChanged += WinCheckBox_CheckedChanged;
                })
                .Case<WinTextBox>((WinTextBox winTextBox) => 
                {
                    winTextBox.TextChanged += WinTextBox_TextChanged;
                })
                .Case<WinComboBox>((WinComboBox winComboBox) =>
                {
                    winComboBox.SelectedValueChanged += WinComboBox_SelectedValueChanged;
                })
                .Case<WinDatePicker>((WinDatePicker winDatePicker) =>
                {
                    winDatePicker.ValueChanged += WinDatePicker_ValueChanged;
                })
                .Case<WinNumericTextBox>((WinNumericTextBox winNumericTextBox) => 
                {
                    winNumericTextBox.ValueChanged += WinNumericTextBox_ValueChanged;
                })
                .Case<INotifyValueChanged>((INotifyValueChanged iNotifyValueChanged) =>
                {
                    iNotifyValueChanged.ValueChanged += INotifyValueChanged_ValueChanged;
                })
                .Switch(e.Control);
        }

        private void CellEditorManager_DeactivatingControl(object sender, CellEditorEventArgs e)
        {
            new TypeSwitch()
                .Case<WinCheckBox>((WinCheckBox winCheckBox) =>
                {
                    winCheckBox.CheckedChanged -= WinCheckBox_CheckedChanged;
                })
                .Case<WinTextBox>((WinTextBox winTextBox) =>
                {
                    winTextBox.TextChanged -= WinTextBox_TextChanged;
                })
                .Case<WinComboBox>((WinComboBox winComboBox) =>
                {
                    winComboBox.SelectedValueChanged -= WinComboBox_SelectedValueChanged;
                })
                .Case<WinDatePicker>((WinDatePicker winDatePicker) =>
                {
                    winDatePicker.ValueChanged -= WinDatePicker_ValueChanged;
                })
                .Case<WinNumericTextBox>((WinNumericTextBox winNumericTextBox) =>
                {
                    winNumericTextBox.ValueChanged -= WinNumericTextBox_ValueChanged;
                })
                .Case<INotifyValueChanged>((INotifyValueChanged iNotifyValueChanged) =>
                {
                    iNotifyValueChanged.ValueChanged -= INotifyValueChanged_ValueChanged;
                })
                .Switch(e.Control);

            // Cleared only after the editor's handlers have been detached.
            m_ActiveCell = null;
        }

        private void WinCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Each handler casts the sender to the control type it was attached for in the
            // matching TypeSwitch case.
            m_ActiveCell.Value = ((WinCheckBox)sender).Checked;
        }

        private void WinTextBox_TextChanged(object sender, EventArgs e)
        {
            m_ActiveCell.Value = ((WinTextBox)sender).Text;
        }

        private void WinNumericTextBox_ValueChanged(object sender, EventArgs e)
        {
            m_ActiveCell.Value = ((WinNumericTextBox)sender).Value;
        }

        private void WinDatePicker_ValueChanged(object sender, EventArgs e)
        {
            m_ActiveCell.Value = ((WinDatePicker)sender).Value;
        }

        private void WinComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Writes SelectedValue, the combo's value member rather than its displayed text.
            m_ActiveCell.Value = ((WinComboBox)sender).SelectedValue;
        }

        private void INotifyValueChanged_ValueChanged(object newValue)
        {
            // The new value arrives as the event argument, so no sender cast is needed.
            m_ActiveCell.Value = newValue;
        }
    }
}
