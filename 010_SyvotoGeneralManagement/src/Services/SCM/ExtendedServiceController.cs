/*
 * Reads the configuration and state of one Windows service through WMI's Win32_Service class and
 * can change the service's start mode. Setting ServiceName, which the constructor does, runs
 * QueryWMIProvider. That method fills ExecutionPath, Type, StartMode, Status, Account and Title
 * from a single WQL query and marks the object valid. These values are a snapshot, refreshed only
 * when ServiceName is set to a different name. The StartMode setter writes back through
 * InvokeOnService, which finds the service with the same query and calls a Win32_Service method on
 * it.
 */
namespace Syvoto.General.Management.Services.SCM
{
    using System;
    using System.Collections.Generic;
    using System.Management;
    using System.ServiceProcess;

    using Syvoto.SharedLibrary;
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.SharedLibrary.Win32.WMI;
    using Syvoto.SharedLibrary.Tracing;

    public class ExtendedServiceController 
    {
        #region WMI configuration
        public const string WIN32_SERVICE_SCOPE = "\\root\\cimv2";

        /// <summary>
        /// The {0} placeholder is filled with the service name through string.Format, so both the
        /// read query and InvokeOnService select the instance whose Name equals that text.
        /// </summary>
        public const string QUERY_SERVICE_WQL = "SELECT * FROM Win32_Service WHERE Name = \"{0}\"";

        public const string METHOD_WIN32_SERVICE__ChangeStartMode = "ChangeStartMode";
        #endregion

        #region Private attributes
        private string m_strSystemName;

        /// <summary>
        /// Holds the start mode last read from WMI or last written successfully. QueryWMIProvider
        /// assigns it directly, so reading the current mode does not call ChangeStartMode.
        /// </summary>
        private SystemServiceStartMode m_startMode;

        #endregion

        #region properties

        /// <summary>
        /// Stays false until QueryWMIProvider has run. It is then set to true whether or not each
        /// individual property could be read.
        /// </summary>
        public Boolean IsValid { get; private set; }

        public string ExecutionPath { get; private set; }

        public ServiceType Type { get; private set; }

        public SystemServiceControllerStatus Status { get; private set; }

        public string Title { get; private set; }

        public string Account { get; private set; }

        public SystemServiceStartMode StartMode
        {
            get { return m_startMode; }
            set
            {
                // Only a different value reaches WMI. The cached mode changes only when
                // ChangeStartMode returns 0, which Win32_Service uses for success. Any other
                // return code, a null result or an exception leaves the old value, so reading the
                // property back shows whether the change took effect.
                if (value != m_startMode)
                {
                    try
                    {
                        object oResult = InvokeOnService(METHOD_WIN32_SERVICE__ChangeStartMode, value.GetName());
                        if (oResult != null && Convert.ToUInt16(oResult) == 0)
                        {
                            m_startMode = value;
                        }
                    }
                    catch (Exception oError)
                    {
                        SyvotoTrace.Tracer.TraceCritical("ExtendedServiceController::StartMode  Exception  {0}", oError.ToString());
                    }
                }
            }
        }

        public String ServiceName
        {
            get { return m_strSystemName; }
            set
            {
                // The service is re-queried only when the name changes, so assigning the same name
                // again does not refresh the snapshot. Because the field starts as null,
                // constructing with a null name skips the query and IsValid stays false.
                if (m_strSystemName != value)
                {
                    m_strSystemName = value;
                    QueryWMIProvider();
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedServiceController"/> class.
        /// </summary>
        /// <param name="ServiceSystemName">Name of the service system.</param>
        public ExtendedServiceController(string ServiceSystemName)
        {
            ServiceName = ServiceSystemName;
        }
        #endregion

        #region Service Control

        /// <summary>
        /// Execute a WMI Command.
        /// Using param object[] as out and in parameters
        /// </summary>
        /// <param name="MethodName">Name of the method.</param>
        /// <param name="Params">The Parameters.</param>
        /// <returns>Object.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private object InvokeOnService(string MethodName, params object[] Params)
        {
            object oResult = null;
            try
            {
                ManagementObjectCollection objectCollection = WMIQuery.GetObjectCollection(
                    string.Format(QUERY_SERVICE_WQL, this.m_strSystemName), WIN32_SERVICE_SCOPE);
                // The method is invoked only when exactly one instance matches. Zero or several
                // matches leave the result null, and so does any exception, which is traced and
                // not rethrown.
                if (objectCollection.Count == 1)
                {
                    foreach (ManagementObject instance in objectCollection)
                    {
                        // The return value of the WMI method becomes the result, for example the
                        // numeric code that the StartMode setter compares with 0.
                        oResult = instance.InvokeMethod(MethodName, Params);
                    }
                }
            }
            catch (Exception oError)
            {
                SyvotoTrace.Tracer.TraceCritical("ExtendedServiceController::InvokeOnService  Exception  {0}", oError.ToString());
            }

            return oResult;
        }

        /// <summary>
        /// Queries the WMI provider.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes"), 
         System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void QueryWMIProvider()
        {
            List<WMIQueryValue> values = QueryFactory.CreateQueryValueList("PathName", "ServiceType",  "StartMode" , "State" , "StartName", "Caption" );
            
            // QueryGetList fills the list passed by ref. Each entry is then read with
            // GetValueObject, and a property whose entry has Error set keeps its previous value.
            WMIQuery.QueryGetList(string.Format( QUERY_SERVICE_WQL, this.m_strSystemName ), WIN32_SERVICE_SCOPE, ref values );
            
            var objectInfo  = values.GetValueObject("PathName");
            if( !objectInfo.Error )
                this.ExecutionPath = objectInfo.Value.ToString();

            objectInfo = values.GetValueObject("ServiceType");
            if (!objectInfo.Error)
            {
                // Matching uses the lower-cased WMI text, so "Own Process" becomes "own process"
                // and maps to Win32OwnProcess. Text with no matching case leaves Type unchanged,
                // which on the first query is the enum default.
                switch (objectInfo.Value.ToString().ToLower())
                {
                    case "kernel driver": this.Type = ServiceType.KernelDriver; break;
                    case "file system driver": this.Type = ServiceType.FileSystemDriver; break;
                    case "adapter": this.Type = ServiceType.Adapter; break;
                    case "recognizer driver": this.Type = ServiceType.RecognizerDriver; break;
                    case "own process": this.Type = ServiceType.Win32OwnProcess; break;
                    case "share process": this.Type = ServiceType.Win32ShareProcess; break;
                    case "interactive process": this.Type = ServiceType.InteractiveProcess; break;
                    default:
                        break;
                }
            }
            
            objectInfo = values.GetValueObject("StartMode");
            SystemServiceStartMode startMode;
            // The parsed mode is stored in the field rather than through StartMode, so no
            // ChangeStartMode call is made. A value that cannot be parsed keeps the previous mode.
            if (!objectInfo.Error && EnumExtensions.TryGetParsedEnumValue<SystemServiceStartMode>(objectInfo.Value.ToString(), out startMode))
                this.m_startMode = startMode;

            objectInfo = values.GetValueObject("State");
            if (!objectInfo.Error)
            {
                // Uses the same lower-cased mapping as the service type; for instance "Stop
                // Pending" maps to StopPending.
                switch (objectInfo.Value.ToString().ToLower())
                {
                    case "stopped": this.Status = SystemServiceControllerStatus.Stopped; break;
                    case "start pending": this.Status = SystemServiceControllerStatus.StartPending; break;
                    case "stop pending": this.Status = SystemServiceControllerStatus.StopPending; break;
                    case "running": this.Status = SystemServiceControllerStatus.Running; break;
                    case "continue pending": this.Status = SystemServiceControllerStatus.ContinuePending; break;
                    case "pause pending": this.Status = SystemServiceControllerStatus.PausePending; break;
                    case "paused": this.Status = SystemServiceControllerStatus.Paused; break;
                    case "unknown": this.Status = SystemServiceControllerStatus.Unknown; break;
                    default: break;
                }
            }

            objectInfo = values.GetValueObject("StartName");
            if (!objectInfo.Error)
                this.Account = objectInfo.Value.ToString();

            objectInfo = values.GetValueObject("Caption");
            if (!objectInfo.Error)
                this.Title = objectInfo.Value.ToString();

            this.IsValid = true;
        }

        /// <summary>
        /// Determines whether the service is in any of the wanted states.
        /// </summary>
        /// <param name="WantedState">The wanted states.</param>
        public Boolean IsInState(params SystemServiceControllerStatus[] WantedState)
        {
            Boolean val = false;
            // The loop body is empty: the iterator ORs in each comparison, and the condition stops
            // at the first match. With Status Running and arguments (Stopped, Running), val
            // becomes true at the second element. An empty argument list returns false.
            for (int i = 0; i < WantedState.Length && !val; val |= (this.Status == WantedState[i]), i++) { }
            return val;
        }

        /// <summary>
        /// Determines whether the service has any of the given start modes.
        /// </summary>
        /// <param name="StartModes">The start modes.</param>
        public Boolean IsInStartMode(params SystemServiceStartMode[] StartModes)
        {
            Boolean val = false;
            // Uses the same early-stopping scan, compared against the cached StartMode.
            for (int i = 0; i < StartModes.Length && !val; val |= (this.StartMode == StartModes[i]), i++) { }
            return val;
        }

        #endregion
    }
}
