// Stand-in for the Xceed Grid library (not served by any registry): reading a data source
// (DataSet with a table name, DataTable, DataView, IList, IListSource) into the list of items and
// the fields the grid binds to.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace Xceed.Grid.DataSources
{
    internal static class DataSourceReader
    {
        public static IList GetList(object dataSource, string dataMember)
        {
            switch (dataSource)
            {
                case null:
                    return null;
                case DataSet dataSet:
                    string table = string.IsNullOrEmpty(dataMember) ? null : dataMember.Split('.')[0];
                    if (table == null)
                    {
                        return dataSet.Tables.Count > 0 ? dataSet.Tables[0].DefaultView : null;
                    }

                    return dataSet.Tables.Contains(table) ? dataSet.Tables[table].DefaultView : null;
                case DataTable dataTable:
                    return dataTable.DefaultView;
            }

            if (!string.IsNullOrEmpty(dataMember))
            {
                PropertyDescriptor member = TypeDescriptor.GetProperties(dataSource).Find(dataMember, true);
                if (member != null)
                {
                    return GetList(member.GetValue(dataSource), null);
                }
            }

            if (dataSource is IListSource listSource)
            {
                return listSource.GetList();
            }

            return dataSource as IList;
        }

        /// <summary>The fields shown as columns: related lists (DataRelations, list properties) are left to detail grids.</summary>
        public static PropertyDescriptorCollection GetFields(IList list)
        {
            PropertyDescriptor[] fields = GetAllFields(list).Cast<PropertyDescriptor>()
                .Where(p => p.PropertyType == typeof(byte[]) || !typeof(IList).IsAssignableFrom(p.PropertyType)).ToArray();
            return new PropertyDescriptorCollection(fields);
        }

        private static PropertyDescriptorCollection GetAllFields(IList list)
        {
            if (list is ITypedList typed)
            {
                return typed.GetItemProperties(null);
            }

            Type itemType = list?.GetType().GetInterfaces()
                .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IList<>))
                .Select(i => i.GetGenericArguments()[0]).FirstOrDefault();
            if (itemType != null && itemType != typeof(object))
            {
                return TypeDescriptor.GetProperties(itemType);
            }

            return list != null && list.Count > 0 ? TypeDescriptor.GetProperties(list[0]) : new PropertyDescriptorCollection(null);
        }
    }
}
