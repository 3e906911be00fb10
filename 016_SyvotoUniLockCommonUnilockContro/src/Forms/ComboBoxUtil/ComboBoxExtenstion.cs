/*
 * Extension methods for a WinForms ComboBox that find items by type, read the selected item's
 * data, and refill the items or the bound data source while trying to keep the current selection.
 * InitItems works on the Items collection. InitDataSource works through data binding. Both end by
 * storing the resulting SelectedIndex in Tag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil
{
    public static class ComboBoxExtenstion
    {
        /// <summary>
        /// Cast&lt;TItem&gt; throws InvalidCastException if any item is of another type. When no
        /// item matches, List.FindIndex returns -1.
        /// </summary>
        public static int FindItemIndex<TItem>(this ComboBox comboBox, System.Predicate<TItem> match) {
            return comboBox.Items.Cast<TItem>().ToList().FindIndex(match);
        }

        public static TItem FindItem<TItem>(this ComboBox comboBox, System.Func<TItem, bool> predicate)
        {
            // When no item matches, FirstOrDefault returns default(TItem), which is null for class
            // items.
            return comboBox.Items.Cast<TItem>().FirstOrDefault(predicate);
        }

        /// <summary>
        /// The data of the selected item through getData; with no item (or one of another type)
        /// selected, getData gets null, and e.g. ComboBoxItemData.GetData gives its default.
        /// </summary>
        public static TData SelectedValue<TItem, TData>(this ComboBox comboBox, System.Func<TItem, TData> getData)
        {
            return getData(comboBox.SelectedItem is TItem item ? item : default(TItem));
        }

        public static void InitItems<TItem>(this ComboBox comboBox, IEnumerable<TItem> items, System.Func<TItem, System.Predicate<TItem>> selectedItemPredicate = null) {
            System.Predicate<TItem> predicate = null;

            // The old selection is turned into a predicate before Clear, because after clearing
            // there is no selected item left to compare against.
            if (selectedItemPredicate != null && comboBox.SelectedIndex >= 0) {
                predicate = selectedItemPredicate((TItem)comboBox.SelectedItem);
            }
            
            comboBox.Items.Clear();
            comboBox.Items.AddRange(items.Cast<object>().ToArray());

            if (comboBox.Items.Count < 1)  {
                comboBox.SelectedIndex = -1;
            }
            else if (predicate == null) {         
                comboBox.SelectedIndex = 0;
            } else {
                // If nothing in the new items matches the old selection, FindIndex gives -1 and
                // the box is left with no selection.
                comboBox.SelectedIndex = comboBox.FindItemIndex(predicate);
            }

            comboBox.Tag = comboBox.SelectedIndex;            
        }

        public static void InitDataSource<TItem>(this ComboBox comboBox, IEnumerable<TItem> items, string displayMember, string valueMember) {
            var selectedValue = comboBox.SelectedValue;
            comboBox.DataSource = null;
            comboBox.DisplayMember = displayMember;
            comboBox.ValueMember = valueMember;
            // DataSource accepts an IList or an IListSource directly. Any other enumerable, such
            // as a lazy LINQ query, is first copied into a List.
            comboBox.DataSource = items is System.Collections.IList || items is System.ComponentModel.IListSource ? (object)items : items.ToList();

            // The value saved before the rebind is put back, so a refresh keeps the user's choice
            // when that value is still in the new list.
            if (selectedValue != null) {
                comboBox.SelectedValue = selectedValue;
            }

            comboBox.Tag = comboBox.SelectedIndex;
        }
    }
}
