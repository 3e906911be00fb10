/*
 * This abstract base mirrors a WMI class, and reflection over public properties tagged
 * WMIFieldAttribute drives the data flow in both directions. CreateValueList reads the tagged
 * properties into WMIQueryValue entries, which WMIInsert uses. SetValue writes a queried value
 * back into the matching property, or hands it to the subclass's CustomCastValue.
 * GetObjectQueryList returns the tagged property names. ObjectName and ObjectScope give the WMI
 * class and the namespace path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Win32.WMI.ComponentModel;

namespace Syvoto.SharedLibrary.Win32.WMI
{
    public abstract class WMIObject
    {
        #region Constructors
        protected WMIObject(string WmiObjectName, string WmiObjectScope)
        {
            ObjectName = WmiObjectName;
            ObjectScope = WmiObjectScope;
        }
        #endregion Constructors

        public string ObjectName
        {
            get;
            internal set;
        }

        public string ObjectScope
        {
            get;
            internal set;
        }

        /// <summary>
        /// Builds one entry per public instance property that carries WMIFieldAttribute (inherited
        /// tags count). Each entry is named after the property and holds its current value and the
        /// attribute's IsReadOnly flag. When IsEnum reports true, the value goes through
        /// Convert.ToUInt32, so an enum member whose underlying value is 2 is sent as 2u rather
        /// than as its name.
        /// </summary>
        internal List<WMIQueryValue> CreateValueList()
        {
            //We obtain all public properties
            PropertyInfo[] properties = GetType().GetProperties(BindingFlags.Instance | 
                                                                BindingFlags.Public);
            //We filter out all the non-field properties
            PropertyInfo[] fields = properties.Where(n => n.IsDefined(typeof(WMIFieldAttribute),true)).ToArray();
            List<WMIQueryValue> ValueList = new List<WMIQueryValue>(fields.Length);
            foreach (PropertyInfo field in fields)
            {
                object value = field.GetValue(this, null);

                if (value.IsEnum())
                {
                    value = Convert.ToUInt32(value);
                }

                bool isReadOnlyField = false;
                object[] attributeList = field.GetCustomAttributes(typeof(WMIFieldAttribute), true);
                if (attributeList.Length > 0)
                {
                    isReadOnlyField = (attributeList[0] as WMIFieldAttribute).IsReadOnly;
                }

                ValueList.Add(new WMIQueryValue(field.Name) { 
                    Value = value,
                    ReadOnly = isReadOnlyField});
            }

            return ValueList;
        }

        /// <summary>
        /// Writes one queried value into the public instance property named by ClassMemberName.
        /// Entries with an empty name, and names that match no property, are ignored without error.
        /// A matching property without WMIFieldAttribute throws InvalidOperationException.
        /// </summary>
        protected void SetValue(WMIQueryValue WmiValue)
        {
            if (WmiValue.IsValid == true)
            {
                PropertyInfo info = GetType().GetProperty(WmiValue.ClassMemberName, BindingFlags.Instance | 
                                                                                    BindingFlags.Public);
                if (info != null)
                {
                    if (!info.IsDefined(typeof(WMIFieldAttribute), true))
                    {
                        throw new InvalidOperationException("Setting value on field {0} for {1} is not allowed! " +
                                                            "The Property must be marked as a WMIField");
                    }

                    //Need specialized conversion function for the inheriting class
                    //This is for custom conversion needs on the Inherit class attribute
                    if (info.IsDefined(typeof(CustomConversionAttribute), true))
                    {
                        this.CustomCastValue(WmiValue);
                    }
                    else   //Simpler else we do a direct SetValue onto the property
                    {
                        // Direct assignment does no conversion, so the WMI value's runtime type
                        // must be assignable to the property type, or reflection throws
                        // ArgumentException.
                        info.SetValue(this, WmiValue.Value, null);
                    }
                }
            }
        }

        /// <summary>
        /// SetValue calls this only for properties marked CustomConversionAttribute; the override
        /// must convert WmiValue.Value and assign the property itself.
        /// </summary>
        protected abstract void CustomCastValue(WMIQueryValue WmiValue);

        /// <summary>
        /// Passes the runtime type, so each subclass gets its own tagged property names.
        /// </summary>
        public string[] GetObjectQueryList()
        {
            return GetObjectQueryList(this.GetType());
        }

        /// <summary>
        /// The type must be a class strictly derived from WMIObject; WMIObject itself fails,
        /// because IsSubclassOf is false for the same type. Names come out in reflection's property
        /// order, which the runtime does not guarantee.
        /// </summary>
        public static string[] GetObjectQueryList(Type WmiObjectType)
        {
            if (WmiObjectType.IsClass == false)
            {
                throw new ArgumentException("Error the supplied type given is not of base WMIObject", "WmiObjectType");
            }

            if (WmiObjectType.IsSubclassOf(typeof(WMIObject)) == false)
            {
                throw new ArgumentException("Error the supplied type given is not of base WMIObject", "WmiObjectType");
            }

            PropertyInfo[] properties = WmiObjectType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            List<PropertyInfo> fields = properties.Where(n => n.IsDefined(typeof(WMIFieldAttribute), true)).ToList();

            string[] arrayList = new string[fields.Count];
            for (int iIndx = 0; iIndx < fields.Count; iIndx++)
            {
                arrayList[iIndx] = fields[iIndx].Name;
            }

            return arrayList;
        }
    }
}
