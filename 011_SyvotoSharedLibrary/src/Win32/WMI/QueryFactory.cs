/*
 * Turns WMI property names into WMIQueryValue entries, one per name in the same order, each
 * starting with a null Value, no Error flag and ReadOnly false.
 */
using System.Collections.Generic;

namespace Syvoto.SharedLibrary.Win32.WMI
{
    public static class QueryFactory
    {

        public static List<WMIQueryValue> CreateQueryValueList(params string[] Values)
        {
            List<WMIQueryValue> list = new List<WMIQueryValue>();

            foreach (string value in Values)
            {
                list.Add(new WMIQueryValue(value));
            }

            return list;
        }
    }
}
