/*
 * Creates a WMI instance from a WMIObject by calling its class's static Create method. Insert
 * loads the class named by ObjectName in the ObjectScope namespace, copies the writable WMIField
 * properties into Create's input parameters and invokes the method. Any exception is traced and
 * turns into a false result. The three management objects are disposed in finally, whether or not
 * the call succeeds.
 */
using System.Management;

namespace Syvoto.SharedLibrary.Win32.WMI
{
    using Tracing;
    using System.Diagnostics;
    using System;

    public class WMIInsert
    {
        #region Constructors
        public WMIInsert()
        {
        }
        #endregion Constructors

        public bool Insert(WMIObject ObjectToInsert)
        {
            ManagementClass WmiObj = null;
            ManagementBaseObject Params = null;
            ManagementBaseObject Retval = null;
            bool bRetVal = false;
            
            try
            {
                WmiObj = new ManagementClass(ObjectToInsert.ObjectScope, ObjectToInsert.ObjectName, null);

                Params = WmiObj.GetMethodParameters(WMIPutConst.CREATE_OPERATION);
                foreach (WMIQueryValue value in ObjectToInsert.CreateValueList())
                {
                    // Only fields not marked IsReadOnly become input parameters, and each property
                    // name must match a Create parameter name.
                    if (value.ReadOnly == false)
                    {
                        Params[value.ClassMemberName] = value.Value;
                    }
                }
                
                Retval = WmiObj.InvokeMethod(WMIPutConst.CREATE_OPERATION, Params, null);
                // The call succeeds only when the out-parameter ReturnValue unboxes as UInt32 and
                // equals 0. Any other code gives false, and a value of another type throws and is
                // caught below.
                bRetVal = ((UInt32)Retval[WMIPutConst.RETURN_VALUE] == WMIPutConst.RETURN_VALUE_SUCCESS);  
            }
            catch(Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error,
                    5,
                    "WMIInsert::Insert  Exception  {0}  -  Insert operation failed on object {1}",
                    ex.Message, ObjectToInsert.ObjectName);
            }
            finally
            {
                if (Retval != null)
                {
                    Retval.Dispose();
                    Retval = null;
                }

                if (Params != null)
                {
                    Params.Dispose();
                    Params = null;
                }

                if (WmiObj != null)
                {
                    WmiObj.Dispose();
                    WmiObj = null;
                }
            }

            return bRetVal;
        }
    }
}
