// Stand-in for the Xceed Grid library (not served by any registry): reading a data source
// (DataTable, DataView, DataSet with a member, IList, IListSource) into the list and the fields
// the grid binds to.
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.Grid.DataSources
{
    internal static class DataSourceReader
    {
        public static IList GetList(object dataSource, string dataMember)
        {
            return ListBindingHelper.GetList(dataSource, dataMember) as IList;
        }

        public static PropertyDescriptorCollection GetFields(object dataSource, string dataMember)
        {
            return ListBindingHelper.GetListItemProperties(dataSource, dataMember, null);
        }
    }
}
