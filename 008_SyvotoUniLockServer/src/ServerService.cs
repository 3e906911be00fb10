/*
 * Hosts the UniLock poller as a Windows service. Main hands a ServerService to the service
 * runtime, and OnStart logs unhandled exceptions, starts ServerController and then registers a
 * custom control handler with HID device-interface notifications. That handler sends stop and
 * shutdown controls to handle cleanup and stop the service, and sends device-arrival events to the
 * poller engine. OnStop and OnShutdown pass straight to ServerController.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.ComponentModel;
using System.Reflection;

using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Logging;
using Syvoto.SharedLibrary.Win32.USB;
using Syvoto.UniLock.Server.ULServer;
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UsbDriver;
using Syvoto.UniLock.Common.CommonClassLib.Poller.Service;

namespace Syvoto.UniLock.Server
{
public class ServerService : ServiceBase
{
private System.ComponentModel.Container components = null;
/// <summary>
/// Kept in a field so the delegate stays reachable for as long as native code may call it.
/// </summary>
private Win32USB.ServiceControlHandlerEx myCallback;
/// <summary>
/// Zero means no registration is active. UnregisterHandles resets it, so a second stop skips the
/// unregister call.
/// </summary>
private IntPtr deviceEventHandle;

public ServerService()
{
InitializeComponent();
}



// The main entry point for the process
static void Main()
{      
try 
{
SystemLog.Application = "UniLock Poller Service";
SystemLog.Enabled = true;

ServiceBase.Run(new ServiceBase[] {new ServerService()});
} 
catch (Exception ex) 
{
// Startup failures are written to both the system log and the critical trace. Main then returns
// and the process ends.
string msg = "ServerService::Main - UniLock Poller Service failed to start: " + ex.Message;

SystemLog.Exception(ex, true);
SyvotoTrace.Tracer.TraceEvent(TraceEventType.Critical, 0, msg);
}
}

/// <summary>
/// Setting CanShutdown to true lets the runtime call OnShutdown at system shutdown.
/// </summary>
private void InitializeComponent()
{
this.CanShutdown = true;
this.ServiceName = PollerServiceWatch.POLLER_SERVICE_NAME;
}


protected override void Dispose(bool disposing)
{
if (disposing && components != null) 
{
components.Dispose();
}

base.Dispose(disposing);
}

protected override void OnStart(string[] args)
{      
try 
{  
// Handle Unhandled exceptions on this thread
AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

// Init server components
ServerController.Start(false, true, false);

// Register request handler for USB device insertion and removal 
RegisterMessageHandler();

SyvotoTrace.Tracer.TraceEvent(TraceEventType.Information, 0, "ServerService::OnStart - Start done ...");
}
catch (Exception ex)
{
// Each logging call has its own try block, so if one of them fails the other still runs and
// OnStart returns without throwing.
try
{
SystemLog.Exception(ex, true);
}
catch (Exception)
{
// ignore exceptions
}

try
{
SyvotoTrace.Tracer.TraceEvent(TraceEventType.Critical, 0, String.Format("UniLock Poller Service failed to start: {0}", ex.Message));
}
catch (Exception)
{
// ignore exceptions
}
}
}

private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
{
// Stays empty when the thrown object is not an Exception.
string errorMsg = String.Empty;

Exception ex = e.ExceptionObject as Exception;
if (ex != null)
{
errorMsg = ex.Message;
}

SyvotoTrace.Tracer.TraceEvent(TraceEventType.Critical, 0, String.Format("Unhandled exception in Poller service: {0}", errorMsg));
}

protected override void OnStop()
{
ServerController.Stop(SystemStopReason.ServiceNotStarted, true);
}

protected override void OnShutdown()
{
ServerController.Shutdown();
}

/// <summary>
/// Register callback function for USB device insertion or removal
/// </summary>
private void RegisterMessageHandler()
{
// Service control handler
myCallback = new Win32USB.ServiceControlHandlerEx(ServiceControlHandler);

// Retrieve handle to the service status structure
Win32USB.RegisterServiceCtrlHandlerEx(this.ServiceName, myCallback, IntPtr.Zero);

// Without a service status handle there is nothing to register notifications against, so device
// events are skipped.
if (ServiceHandle == IntPtr.Zero)
return;

// Register for device events
Win32USB.DEV_BROADCAST_DEVICEINTERFACE deviceBroadcastHeader = new Win32USB.DEV_BROADCAST_DEVICEINTERFACE();
// The marshalled size is written into dbcc_size and also sizes the unmanaged buffer below.
int size = Marshal.SizeOf(deviceBroadcastHeader);

deviceBroadcastHeader.dbcc_size = size;
deviceBroadcastHeader.dbcc_devicetype = Win32USB.DBT_DEVTYP_DEVICEINTERFACE;
deviceBroadcastHeader.dbcc_name = 0;
// Limits notifications to devices in the HID interface class.
deviceBroadcastHeader.dbcc_classguid = USBDeviceID.HidClassGuid;

IntPtr deviceBroadcastHeaderHandle = new IntPtr();
deviceBroadcastHeaderHandle = Marshal.AllocHGlobal(size);

// Copies the managed struct into the unmanaged buffer that the registration call reads.
Marshal.StructureToPtr(deviceBroadcastHeader, deviceBroadcastHeaderHandle, true);

// The service status handle is the notification recipient, so device events arrive at
// ServiceControlHandler rather than a window.
deviceEventHandle = Win32USB.RegisterDeviceNotification(ServiceHandle, deviceBroadcastHeaderHandle, 541);
}

/// <summary>
/// Handler, which is called when there we need to process device insertion or removal notifications.
/// </summary>
/// <param name="control">A service control code.</param>
/// <param name="eventType">Type of service event that has occurred.</param>
/// <param name="eventData"></param>
/// <param name="context">Pointer to a context structure.</param>
/// <returns></returns>
private int ServiceControlHandler(int control, int eventType, IntPtr eventData, IntPtr context)
{
// Every exception is traced and the handler always returns 0.
try
{
// Stop and shutdown are checked before device events.
if (IsServiceStopping(control))
{
HandleServiceStopping();
}
else if (control == Win32USB.SERVICE_CONTROL_DEVICEEVENT)
{
HandleUSBConnection(eventType);
}
}
catch (Exception ex)
{
SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, 0, "ServerService.ServiceControlHandler failed: " + ex.Message);
}

return 0;
}

private static void HandleUSBConnection(int eventType)
{
// Only arrival is acted on; removal and all other event types fall through with no effect.
switch (eventType)
{
case Win32USB.DBT_DEVICEARRIVAL:
// Trigger immediate polling if we get USB device arrival event
if (ServerController.ServerComponents.BizManager != null && ServerController.ServerComponents.BizManager.IsEngineAvailable)
{
ServerController.ServerComponents.BizManager.Engine.USBDeviceArrived();
SyvotoTrace.Tracer.TraceInformation(DebugInfo.GetMethodInfo("USB device arrived"));
}
else
SyvotoTrace.Tracer.TraceInformation(DebugInfo.GetMethodInfo("USB device arrived, but Poller engine was not ready"));
break;
}
}

private void HandleServiceStopping()
{
// Notifications are unregistered before Stop so no device event is handled during teardown.
UnregisterHandles();
Stop();
}

private static bool IsServiceStopping(int control)
{
return control == Win32USB.SERVICE_CONTROL_STOP || control == Win32USB.SERVICE_CONTROL_SHUTDOWN;
}

private void UnregisterHandles()
{
if (deviceEventHandle != IntPtr.Zero)
{
Win32USB.UnregisterDeviceNotification(deviceEventHandle);
deviceEventHandle = IntPtr.Zero;
}
}
}
}
