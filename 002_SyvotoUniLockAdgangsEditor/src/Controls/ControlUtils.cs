/*
 * Keeps a change-tracking pair for each input control: each Populate overload writes the loaded
 * value into both the control and its Tag, and the matching IsDirty overload compares the
 * control's current value with that Tag. Populate must run first for IsDirty to mean anything. A
 * control whose Tag was never set is compared against a default (false, empty text, index -1), or,
 * for NumericUpDown and DateTimePicker, always counts as dirty. Init fills a combo box's items
 * without touching Tag, so Populate should follow it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor.Controls
{
    /// <summary>
    /// Populates input controls with a loaded value and tells whether the operator has changed it
    /// since. The loaded value is kept in the control's Tag.
    /// </summary>
    public static class ControlUtils
    {
        public static void Init<TItem>(this ComboBox comboBox, IEnumerable<TItem> items)
        {
            // BeginUpdate stops a repaint for each added item; the finally runs EndUpdate even if
            // enumerating items throws.
            comboBox.BeginUpdate();
            try
            {
                comboBox.Items.Clear();
                foreach (TItem item in items)
                {
                    comboBox.Items.Add(item);
                }
            }
            finally
            {
                comboBox.EndUpdate();
            }
        }

        public static void Populate(this CheckBox checkBox, bool value)
        {
            // The assignment chains right to left: Checked gets value, then Tag gets the same
            // bool, boxed.
            checkBox.Tag = checkBox.Checked = value;
        }

        public static void Populate(this RadioButton radioButton, bool value)
        {
            radioButton.Tag = radioButton.Checked = value;
        }

        public static void Populate(this TextBox textBox, string value)
        {
            // Null becomes an empty string in both places, which matches the empty-string fallback
            // in IsDirty.
            textBox.Tag = textBox.Text = value ?? string.Empty;
        }

        public static void Populate(this NumericUpDown numericUpDown, decimal value)
        {
            // Setting Value throws when value lies outside Minimum..Maximum, and then Tag is not
            // set.
            numericUpDown.Tag = numericUpDown.Value = value;
        }

        /// <summary>
        /// Selects the item at the index; -1 leaves nothing selected.
        /// </summary>
        public static void Populate(this ComboBox comboBox, int index)
        {
            comboBox.SelectedIndex = index;
            // Tag holds the index the control actually reports, which IsDirty later compares
            // against.
            comboBox.Tag = comboBox.SelectedIndex;
        }

        /// <summary>
        /// Selects the first item that matches; with none, the item at defaultIndex.
        /// </summary>
        public static void Populate<TItem>(this ComboBox comboBox, Func<TItem, bool> match, int defaultIndex = -1)
        {
            // OfType skips items that are not TItem, and only the first match counts when several
            // items match.
            TItem found = comboBox.Items.OfType<TItem>().FirstOrDefault(match);
            comboBox.Populate(found != null ? comboBox.Items.IndexOf(found) : defaultIndex);
        }

        public static bool IsDirty(this CheckBox checkBox)
        {
            return checkBox.Checked != ((checkBox.Tag as bool?) ?? false);
        }

        public static bool IsDirty(this RadioButton radioButton)
        {
            return radioButton.Checked != ((radioButton.Tag as bool?) ?? false);
        }

        public static bool IsDirty(this TextBox textBox)
        {
            return textBox.Text != ((textBox.Tag as string) ?? string.Empty);
        }

        public static bool IsDirty(this NumericUpDown numericUpDown)
        {
            // A Tag that is not a decimal means the control was never populated, and that counts
            // as dirty whatever its value.
            return !(numericUpDown.Tag is decimal loaded) || numericUpDown.Value != loaded;
        }

        public static bool IsDirty(this ComboBox comboBox)
        {
            // Without a populated Tag the fallback is -1, so an unpopulated combo box is dirty
            // only when something is selected.
            return comboBox.SelectedIndex != ((comboBox.Tag as int?) ?? -1);
        }

        public static bool IsDirty(this DateTimePicker dateTimePicker)
        {
            // DateTime equality compares ticks, so a picker that shows the same minute but holds
            // different seconds reads as dirty.
            return !(dateTimePicker.Tag is DateTime loaded) || dateTimePicker.Value != loaded;
        }
    }
}
