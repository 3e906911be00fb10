/*
 * Marks a property as a WMI field. WMIObject reflects over the marked properties to build value
 * lists and query names, and IsReadOnly keeps a field out of WMIInsert's Create parameters.
 */
using System;
using System.ComponentModel;

namespace Syvoto.SharedLibrary.Win32.WMI.ComponentModel
{
    [global::System.AttributeUsage(global::System.AttributeTargets.Property,
        Inherited = true, AllowMultiple = false)]
    public sealed class WMIFieldAttribute : Attribute
    {
        public WMIFieldAttribute()
        {
            Description = null;
        }
        public string Description { get; set; }

        public bool IsReadOnly
        {
            get;
            set;
        }
    }
}
