/*
 * Looks up WMIQueryValue entries by property name in lists such as those WMIQuery and WMIObject
 * build. GetValueObject returns the single matching entry and GetValue returns its Value, and
 * either gives null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.SharedLibrary.Win32.WMI
{
    public static class WMIQueryValueExtensions
    {
        public static object GetValue(this List<WMIQueryValue> List, WMIQueryValue QueryValue)
        {
            object retValue = null;
            
            WMIQueryValue objValue = GetValueObject(List, QueryValue);

            if (objValue != null)
            {
                retValue = objValue.Value;
            }

            return retValue;
        }

        public static object GetValue(this List<WMIQueryValue> List, string Name)
        {
            object retValue = null;
            WMIQueryValue objValue = GetValueObject(List, Name);
            if (objValue != null)
            {
                retValue = objValue.Value;
            }

            return retValue;
        }

        public static WMIQueryValue GetValueObject(this List<WMIQueryValue> List, WMIQueryValue QueryValue)
        {
            WMIQueryValue retObject = null;
            try
            {
                // SingleOrDefault throws when two entries share a name, and the catch turns that
                // into null, as it does for a null list. So duplicate names look the same as a
                // missing one, and GetValue also returns null for an entry whose Value is null.
                retObject = List.SingleOrDefault<WMIQueryValue>((value) => { return value.ClassMemberName == QueryValue.ClassMemberName; });
            }
            catch (Exception)
            {
            }

            return retObject;
        }

        public static WMIQueryValue GetValueObject(this List<WMIQueryValue> List, string Name)
        {
            WMIQueryValue retObject = null;
            try
            {
                // Same as the overload above, but matches on a plain name; a null Name matches an
                // entry whose ClassMemberName is null.
                retObject = List.SingleOrDefault<WMIQueryValue>((value) => { return value.ClassMemberName == Name; });
            }
            catch (Exception)
            {
            }

            return retObject;
        }
    }
}
