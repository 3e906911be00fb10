/*
 * Runs WQL queries through System.Management and reads property values out of the results.
 * GetObjectCollection returns the raw collection. QueryGetListForObjectCollection and QueryGetList
 * copy named properties into WMIQueryValue entries, giving an entry Error and a null Value when
 * reading its property throws. GetWmiValueFromPath reads one property of one object addressed by
 * path.
 */
namespace Syvoto.SharedLibrary.Win32.WMI
{
    using System.Collections.Generic;
    using System.Management;

    public static class WMIQuery
    {
        #region Static Functions

        public static ManagementObjectCollection GetObjectCollection(string WQLQuery)
        {
            return GetObjectCollection(WQLQuery, null);
        }

        /// <summary>
        /// An empty Scope uses the searcher's default scope; otherwise Scope is a namespace path.
        /// The query runs inside Get, and the caller owns the returned collection and should
        /// dispose it.
        /// </summary>
        public static ManagementObjectCollection GetObjectCollection(string WQLQuery, string Scope)
        {
            ManagementObjectCollection objCollection = null;
            ObjectQuery query = new ObjectQuery(WQLQuery);
            using (ManagementObjectSearcher searcher = string.IsNullOrEmpty(Scope) ? 
                                                new ManagementObjectSearcher(query) : 
                                                new ManagementObjectSearcher(Scope, WQLQuery))
            {
                objCollection = searcher.Get();
            }

            return objCollection;
        }
        #endregion Static Functions

        /// <summary>
        /// Returns one list per result object, each holding fresh entries for the names in
        /// ValueList, in order. For example, names {"Name","Size"} over three results give three
        /// lists of two entries each. With no names, no query runs and the returned list is empty.
        /// </summary>
        public static List<List<WMIQueryValue>> QueryGetListForObjectCollection(string Wql,
            string Scope, params string[] ValueList)
        {
            List<List<WMIQueryValue>> list = new List<List<WMIQueryValue>>();
            if (ValueList.Length > 0)
            {
                ObjectQuery usbObjectQuery = new ObjectQuery
                    (Wql);
                using (ManagementObjectSearcher usbObjectSearcher = new ManagementObjectSearcher
                    (new ManagementScope(new ManagementPath(Scope)), usbObjectQuery))
                {
                    foreach (ManagementObject obj in usbObjectSearcher.Get())
                    {
                        List<WMIQueryValue> valueList = QueryFactory.CreateQueryValueList(ValueList);
                        for (int i = 0; i < valueList.Count; i++)
                        {
                            try
                            {
                                // An entry with a null name keeps a null Value and no Error. A
                                // name the WMI class lacks makes the indexer throw, which marks
                                // only that entry as failed.
                                if (valueList[i].ClassMemberName != null)
                                {
                                    valueList[i].Value = obj[valueList[i].ClassMemberName];
                                }
                            }
                            catch (System.Exception)
                            {
                                //Something went wrong
                                valueList[i].Value = null;
                                valueList[i].Error = true;
                            }
                        }

                        list.Add(valueList);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Fills the caller's entries in place, and every result object overwrites the same
        /// entries, so the values left are those of the last result; with no results they stay
        /// unchanged. Returns false only for an empty ValueList, and true even when nothing
        /// matched.
        /// </summary>
        public static bool QueryGetList(string WQLQuery, string Scope, ref List<WMIQueryValue> ValueList)
        {
            bool bRetVal = false;
            if (ValueList.Count > 0)
            {
                ObjectQuery objectQuery = new ObjectQuery(WQLQuery);
                using (ManagementObjectSearcher objectSearcher = new ManagementObjectSearcher(new ManagementScope(
                    new ManagementPath(Scope)), objectQuery))
                {
                    foreach (ManagementObject obj in objectSearcher.Get())
                    {
                        for (int i = 0; i < ValueList.Count; i++)
                        {
                            try
                            {
                                ValueList[i].Value = obj[ValueList[i].ClassMemberName];
                            }
                            catch (System.Exception)
                            {
                                //Something went wrong
                                ValueList[i].Value = null;
                                ValueList[i].Error = true;
                            }
                        }
                    }
                }
                bRetVal = true;
            }

            return bRetVal;
        }

        /// <summary>
        /// Binds to the single object at ObjectPath inside Scope and returns one raw property
        /// value. The object is fetched on the first property access, so a bad path or property
        /// name throws there.
        /// </summary>
        public static object GetWmiValueFromPath(string Scope,string ObjectPath,string ObjectProperty)
        {
            object propValue = null;
            
            ManagementScope scope = new ManagementScope(Scope);
            ManagementPath path = new ManagementPath(ObjectPath);
            using (ManagementObject wmiObject = new ManagementObject(scope, path, null))
            {
                propValue = wmiObject[ObjectProperty];
            }

            return propValue;
        }
    }
}
