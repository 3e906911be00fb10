/*
 * Manages Windows services through the WMI Win32_Service class on the default scope. Each public
 * call binds a new ManagementObject to Win32_Service.Name='<name>' and disposes it before
 * returning, so no state is shared between calls. The call then either invokes a Win32_Service
 * method and maps its numeric ReturnValue onto the ReturnValue enum, or reads one property and
 * maps its text onto StartMode, ServiceState, a bool, an int or a string. NotFoundException
 * decides when a failure means the service does not exist.
 */
using System;
using System.Management;

namespace Syvoto.SharedLibrary.Win32.WMI
{
    public static class WMIService
    {
        /// <summary>
        /// GetStartMode maps WMI's StartMode text onto these members, and ChangeStartMode sends the
        /// member name as text.
        /// </summary>
        public enum StartMode
        {
            Boot,
            System,
            Automatic,
            Manual,
            Disabled
        }
        /// <summary>
        /// GetState maps WMI's State text, which has spaced forms such as "Start Pending", onto
        /// these members.
        /// </summary>
        public enum ServiceState
        {
            Running,
            Stopped,
            Paused,
            StartPending,
            StopPending,
            ContinuePending,
            PausePending
        }

        /// <summary>
        /// Numbered to match the uint codes of Win32_Service methods, so GetReturnValue can parse a
        /// code's decimal text straight into a member. ServiceNotFound takes the next value, 0x19,
        /// and is produced here when the service does not exist.
        /// </summary>
        public enum ReturnValue
        {
            ReturnValueUnknown = -1, // no WMI call made yet
            Success = 0x0,
            NotSupported = 0x1,
            AccessDenied = 0x2,
            DependentServicesRunning = 0x3,
            InvalidServiceControl = 0x4,
            ServiceCannotAcceptControl = 0x5,
            ServiceNotActive = 0x6,
            ServiceRequestTimeout = 0x7,
            UnknownFailure = 0x8,
            PathNotFound = 0x9,
            ServiceAlreadyRunning = 0xA,
            ServiceDatabaseLocked = 0xB,
            ServiceDependencyDeleted = 0xC,
            ServiceDependencyFailure = 0xD,
            ServiceDisabled = 0xE,
            ServiceLogonFailure = 0xF,
            ServiceMarkedForDeletion = 0x10,
            ServiceNoThread = 0x11,
            StatusCircularDependency = 0x12,
            StatusDuplicateName = 0x13,
            StatusInvalidName = 0x14,
            StatusInvalidParameter = 0x15,
            StatusInvalidServiceAccount = 0x16,
            StatusServiceExists = 0x17,
            ServiceAlreadyPaused = 0x18,
            ServiceNotFound //0x19
        }

        /// <summary>
        /// These one-line wrappers each invoke the Win32_Service method of the matching name with
        /// no input parameters. They return its code, or ServiceNotFound when the service is
        /// missing.
        /// </summary>
        public static ReturnValue UninstallService(string serviceName)
        {
            return DoInvokeMethod(serviceName, Method.Delete, null, null);
        }

        public static ReturnValue InterrogateService(string serviceName)
        {
            return DoInvokeMethod(serviceName, Method.InterrogateService, null, null);
        }

        public static ReturnValue StartService(string serviceName)
        {
            return DoInvokeMethod(serviceName, Method.StartService, null, null);
        }

        public static ReturnValue StopService(string serviceName)
        {
            return DoInvokeMethod(serviceName, Method.StopService, null, null);
        }

        public static ReturnValue ResumeService(string serviceName)
        {
            return DoInvokeMethod(serviceName, Method.ResumeService, null, null);
        }

        public static ReturnValue PauseService(string serviceName)
        {
            return DoInvokeMethod(serviceName, Method.PauseService, null, null);
        }

        /// <summary>
        /// Unlike the wrappers, this one supplies an input parameter: StartMode is set to the enum
        /// member's name, so StartMode.Automatic is sent as "Automatic". Any failure, including a
        /// missing service, comes out as an exception rather than as ServiceNotFound.
        /// </summary>
        public static ReturnValue ChangeStartMode(string serviceName, StartMode startMode)
        {
            // Get the method
            string methodName = GetMethodName(Method.ChangeStartMode);

            using (ManagementObject managementObject = GetManagementObject(serviceName))
            {
                //Obtain method parameters
                ManagementBaseObject managementParams = managementObject.GetMethodParameters(methodName);

                // Fill in input parameter values
                managementParams[GetPropertyName(Property.StartMode)] = startMode.ToString();

                try
                {
                    return GetReturnValue(managementObject.InvokeMethod(methodName, managementParams, null));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        // Actually, the WMI interface does provide a way how to check, whether the service exists:
        // you just have to set the name of the service wrongly... and you can actualy tell the difference.
        // If the service with the desired name doesn't exists, the WMI will report, that the 
        // "Reference to the service points to the missing object Win32_Service (Name="MyService")"
        // (the message will be localized of course, but errCode will be different)
        // if it (the WMI) can get access to the service of that name and the service control dispatcher 
        // doesn't recognise it as valid service name, the message will be 
        // "System.Management.ManagementException: Not Found "
        // (localized)

        public static bool IsServiceInstalled(string serviceName)
        {
            // Probes for the service by invoking InterrogateService and ignoring its code. A code
            // such as ServiceNotActive still counts as installed, since only exceptions are
            // inspected: a not-found failure gives false, and any other exception is rethrown.
            using (ManagementObject managementObject = GetManagementObject(serviceName))
            {
                try
                {
                    managementObject.InvokeMethod(GetMethodName(Method.InterrogateService), null, null);
                    return true;
                }
                catch (Exception ex)
                {
                    if (NotFoundException(ex))
                    {
                        return false;
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Trims the State text and maps it through GetState, so unrecognised text yields Stopped.
        /// A missing service, or a null State, throws from the property read.
        /// </summary>
        public static ServiceState GetServiceState(string serviceName)
        {
            string stateString = string.Empty;
            ServiceState state = ServiceState.Stopped;

            using (ManagementObject managementObject = GetManagementObject(serviceName))
            {
                try
                {
                    state = GetState(managementObject.Properties[GetPropertyName(Property.State)].Value.ToString().Trim());
                    return state;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Trims the StartMode text and maps it through GetStartMode; unknown text yields Disabled,
        /// and a missing service throws.
        /// </summary>
        public static StartMode GetServiceStartMode(string serviceName)
        {
            string startmodeString = string.Empty;
            StartMode startmode = StartMode.Disabled;

            using (ManagementObject managementObject = GetManagementObject(serviceName))
            {
                try
                {
                    startmode = GetStartMode(managementObject.Properties[GetPropertyName(Property.StartMode)].Value.ToString().Trim());
                    return startmode;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Parses AcceptStop as a Boolean. Any failure, including a missing service, gives false,
        /// so false does not show that the service exists.
        /// </summary>
        public static bool CanStop(string serviceName)
        {
            using (ManagementObject managementObject = GetManagementObject(serviceName))
            {
                try
                {
                    return Boolean.Parse(managementObject.Properties[GetPropertyName(Property.AcceptStop)].Value.ToString());
                }
                catch
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Works the same way as CanStop, but reads AcceptPause.
        /// </summary>
        public static bool CanPauseAndContinue(string serviceName)
        {
            using (ManagementObject managementObject = GetManagementObject(serviceName))
            {
                try
                {
                    return Boolean.Parse(managementObject.Properties[GetPropertyName(Property.AcceptPause)].Value.ToString());
                }
                catch
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Any failure, including a missing service, returns 0, so 0 alone does not tell a stopped
        /// service from an absent one.
        /// </summary>
        public static int GetProcessId(string serviceName)
        {
            using (ManagementObject managementObject = GetManagementObject(serviceName))
            {
                try
                {
                    return Int32.Parse(managementObject.Properties[GetPropertyName(Property.ProcessId)].Value.ToString());
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Returns the PathName text, or an empty string on any failure.
        /// </summary>
        public static string GetPath(string serviceName)
        {
            using (ManagementObject managementObject = GetManagementObject(serviceName))
            {
                try
                {
                    return managementObject.Properties[GetPropertyName(Property.PathName)].Value.ToString();
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// An exception counts as "not found" in three cases: its message, lower-cased and trimmed,
        /// is exactly "not found"; its hash code equals a fixed value; or it is a
        /// ManagementException with ErrorCode ManagementStatus.NotFound. Only the ErrorCode test is
        /// independent of the message text.
        /// </summary>
        private static bool NotFoundException(Exception ex)
        {
            return (ex.Message.ToLower().Trim() == "not found" || (ex.GetHashCode() == 0x0273e403)
                || (ex is ManagementException && ((ManagementException)ex).ErrorCode == ManagementStatus.NotFound));
        }

        /// <summary>
        /// Each Method member maps to the Win32_Service method of identical spelling, and a value
        /// outside the enum gives an empty name.
        /// </summary>
        private static string GetMethodName(Method method)
        {
            string methodName = string.Empty;

            switch (method)
            {
                case Method.StartService:
                    methodName = "StartService";
                    break;
                case Method.StopService:
                    methodName = "StopService";
                    break;
                case Method.PauseService:
                    methodName = "PauseService";
                    break;
                case Method.ResumeService:
                    methodName = "ResumeService";
                    break;
                case Method.InterrogateService:
                    methodName = "InterrogateService";
                    break;
                case Method.UserControlService:
                    methodName = "UserControlService";
                    break;
                case Method.Create:
                    methodName = "Create";
                    break;
                case Method.Change:
                    methodName = "Change";
                    break;
                case Method.ChangeStartMode:
                    methodName = "ChangeStartMode";
                    break;
                case Method.Delete:
                    methodName = "Delete";
                    break;
                case Method.GetSecurityDescriptor:
                    methodName = "GetSecurityDescriptor";
                    break;
                case Method.SetSecurityDescriptor:
                    methodName = "SetSecurityDescriptor";
                    break;
            }

            return methodName;
        }
        /// <summary>
        /// Each Property member maps to the Win32_Service property of identical spelling, so the
        /// strings must not follow renames of the enum members.
        /// </summary>
        private static string GetPropertyName(Property property)
        {
            string propertyName = string.Empty;

            switch (property)
            {
                case Property.State:
                    propertyName = "State";
                    break;
                case Property.StartMode:
                    propertyName = "StartMode";
                    break;
                case Property.AcceptStop:
                    propertyName = "AcceptStop";
                    break;
                case Property.AcceptPause:
                    propertyName = "AcceptPause";
                    break;
                case Property.ProcessId:
                    propertyName = "ProcessId";
                    break;
                case Property.PathName:
                    propertyName = "PathName";
                    break;
                case Property.ReturnValue:
                    propertyName = "ReturnValue";
                    break;
            }

            return propertyName;
        }

        private static ServiceState GetState(string stateName)
        {
            ServiceState state = ServiceState.Stopped;

            switch (stateName)
            {
                case "Running":
                    state = ServiceState.Running;
                    break;
                case "Stopped":
                    state = ServiceState.Stopped;
                    break;
                case "Paused":
                    state = ServiceState.Paused;
                    break;
                case "Start Pending":
                    state = ServiceState.StartPending;
                    break;
                case "Stop Pending":
                    state = ServiceState.StopPending;
                    break;
                case "Continue Pending":
                    state = ServiceState.ContinuePending;
                    break;
                case "Pause Pending":
                    state = ServiceState.PausePending;
                    break;
            }

            return state;
        }

        /// <summary>
        /// WMI reports automatic services as "Auto", which maps to StartMode.Automatic; unknown
        /// text falls back to Disabled.
        /// </summary>
        private static StartMode GetStartMode(string startModeName)
        {
            StartMode startMode = StartMode.Disabled;

            switch (startModeName)
            {
                case "Boot":
                    startMode = StartMode.Boot;
                    break;
                case "System":
                    startMode = StartMode.System;
                    break;
                case "Auto":
                    startMode = StartMode.Automatic;
                    break;
                case "Manual":
                    startMode = StartMode.Manual;
                    break;
                case "Disabled":
                    startMode = StartMode.Disabled;
                    break;
            }
            return startMode;
        }

        /// <summary>
        /// Every member has a case in GetMethodName; a new member needs one too, or its method name
        /// comes out empty.
        /// </summary>
        private enum Method
        {
            StartService,
            StopService,
            PauseService,
            ResumeService,
            InterrogateService,
            UserControlService,
            Create,
            Change,
            ChangeStartMode,
            Delete,
            GetSecurityDescriptor,
            SetSecurityDescriptor
        }

        private enum Property
        {
            AcceptStop,
            AcceptPause,
            ProcessId,
            PathName,
            ReturnValue,
            StartMode,
            State
        }

        /// <summary>
        /// Escapes backslashes and then single quotes so the name stays inside the quoted key. For
        /// example, a\b'c becomes Win32_Service.Name='a\\b\'c'.
        /// </summary>
        private static string GetServicePath(string serviceName)
        {
            string escapedName = (serviceName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
            return "Win32_Service.Name='" + escapedName + "'";
        }

        /// <summary>
        /// The object is created unbound; WMI fetches the service only when a property is read or a
        /// method is invoked, which is where a missing service shows up.
        /// </summary>
        private static ManagementObject GetManagementObject(string serviceName)
        {
            return new ManagementObject(new ManagementPath(GetServicePath(serviceName)));
        }

        /// <summary>
        /// Turns the out-parameter ReturnValue into decimal text and parses it, so 2 becomes "2"
        /// and then AccessDenied. A code with no named member still parses, as an unnamed enum
        /// value.
        /// </summary>
        private static ReturnValue GetReturnValue(ManagementBaseObject outParams)
        {
            return (ReturnValue)Enum.Parse(typeof(ReturnValue), outParams[GetPropertyName(Property.ReturnValue)].ToString());
        }

        /// <summary>
        /// Every caller passes null for inParameters and options. A not-found failure becomes
        /// ServiceNotFound, and other exceptions propagate.
        /// </summary>
        private static ReturnValue DoInvokeMethod(string serviceName, Method method, ManagementBaseObject inParameters = null, InvokeMethodOptions options = null)
        {
            using (ManagementObject managementObject = GetManagementObject(serviceName))
            {
                try
                {
                    return GetReturnValue(managementObject.InvokeMethod(GetMethodName(method), inParameters, options));
                }
                catch (Exception ex)
                {
                    if (NotFoundException(ex))
                    {
                        return ReturnValue.ServiceNotFound;
                    }
                    throw ex;
                }
            }
        }
    }
}
