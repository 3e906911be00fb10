/*
 * Pairs a WMI property name with the value read for it. Error marks a failed read, ReadOnly keeps
 * the entry out of WMIInsert's Create parameters, and IsValid requires a non-empty name.
 */
namespace Syvoto.SharedLibrary.Win32.WMI
{
    public class WMIQueryValue
    {
        public WMIQueryValue(string ClassMember)
        {
            ClassMemberName = ClassMember;
            Error = false;
            Value = null;
            ReadOnly = false;
        }

        public string ClassMemberName{get;set;}
        public object Value
        {
            get;
            internal set;
        }
        
        public bool Error
        {
            get;
            internal set;
        }

        public bool ReadOnly
        {
            get;
            internal set;
        }

        public bool IsValid
        {
            get
            {
                return string.IsNullOrEmpty(ClassMemberName) == false;
            }
        }   
    }
}
