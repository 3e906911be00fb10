/*
 * Marks a property so that WMIObject.SetValue routes its value to CustomCastValue instead of
 * assigning it directly.
 */
using System;

namespace Syvoto.SharedLibrary.Win32.WMI.ComponentModel
{
    [AttributeUsage(AttributeTargets.Property, Inherited=false, AllowMultiple=false)]
    public sealed class CustomConversionAttribute : Attribute
    {
        public CustomConversionAttribute()
        {
        }
    }
}
