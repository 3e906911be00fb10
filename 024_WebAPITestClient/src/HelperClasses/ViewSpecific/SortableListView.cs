using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace WebAPITestClient.HelperClasses.ViewSpecific
{
    /// <summary>
    /// A list view that sorts its items by a column when the column's header is clicked; a second
    /// click on the same column reverses the order.
    /// </summary>
    public class SortableListView : ListView
    {
        private string m_SortPath;
        private ListSortDirection m_SortDirection;

        public SortableListView()
        {
            AddHandler(GridViewColumnHeader.ClickEvent, new RoutedEventHandler(OnColumnHeaderClick));
        }

        private void OnColumnHeaderClick(object sender, RoutedEventArgs e)
        {
            var header = e.OriginalSource as GridViewColumnHeader;
            var path = ((header?.Column?.DisplayMemberBinding as Binding)?.Path?.Path) ?? header?.Column?.Header as string;
            if (path == null)
            {
                return;
            }
            m_SortDirection = path == m_SortPath && m_SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            m_SortPath = path;
            Items.SortDescriptions.Clear();
            Items.SortDescriptions.Add(new SortDescription(path, m_SortDirection));
        }
    }
}
