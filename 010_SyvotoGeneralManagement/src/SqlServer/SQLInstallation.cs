using System;
using System.Linq;
using System.Text;
using System.Management;
using System.Diagnostics;
using System.ServiceProcess;
using Syvoto.SharedLibrary.Win32.WMI;

namespace Syvoto.General.Management.SqlServer
{
	/// <summary>
	/// This class represents an installed SQL-Server instance.
	/// </summary>
	public class SQLInstallation
	{
		/// <summary>
		/// Gets the name of the server instance, as displayed in the Windows-Services.
		/// </summary>
		public string ServiceName { get; private set; }

		/// <summary>
		/// Gets or sets the name of the server instance. This is also the instance-name of the SQL-Server.
		/// </summary>
		public string DisplayName { get; private set; }

		/// <summary>
		/// Gets or sets the location of the SQL-Server executable.
		/// </summary>
		public string ExecutionPath { get; private set; }

		/// <summary>
		/// Gets or sets the current mode for the executing Windows-Service.
		/// </summary>
		public SqlServerServiceState State { get; private set; }

		/// <summary>
		/// Gets the start mode of the Windows-Service.
		/// </summary>
		public SqlServerInstanceStartMode StartMode { get; private set; }

		public SqlServerVariant Variant { get; set; }

		public string Edition { get; set; }

		internal SQLInstallation(ManagementObject wmiObject)
		{
			// ToString throws when a WMI property is null.
			ServiceName = wmiObject["ServiceName"].ToString();
			DisplayName = wmiObject["DisplayName"].ToString();
			ExecutionPath = wmiObject["BinaryPath"].ToString();
			object oState = wmiObject["State"];
			// State and StartMode are read as WMI integers and cast straight to the enums, so enum
			// values must match those numbers.
			State = (SqlServerServiceState)Convert.ToInt32(oState);
			object oStartMode = wmiObject["StartMode"];
			StartMode = (SqlServerInstanceStartMode)Convert.ToInt32(oStartMode);
		}

		public ServiceController GetService()
		{
			// Null when no service has this exact name; the comparison is case sensitive.
			return ServiceController.GetServices().SingleOrDefault(n => n.ServiceName == ServiceName);
		}

		/// <summary>
		/// Starts the SQL-Server instance.
		/// <example> This sample code shows how to start a SQL-Server instance.
		/// <code>
		/// SQLInstallation inst;
		/// inst.StartService();
		/// </code>
		/// </example>
		/// </summary>
		public void StartService(bool waitOnStateChange = false)
		{
			try
			{
				ServiceController serviceCtlr = GetService();
				if (serviceCtlr != null)
					serviceCtlr.Start();

				if (waitOnStateChange && serviceCtlr != null)
				{
					//avoid waiting forever
					Stopwatch st = new Stopwatch();
					st.Start();
					// Waits at most 10 seconds for Running, polling every 20 ms.
					while (serviceCtlr.Status != ServiceControllerStatus.Running && st.ElapsedMilliseconds < 10000)
					{
						Trace.TraceInformation("Start sql server: {0} - {1}", serviceCtlr.Status, st.ElapsedMilliseconds);
						System.Threading.Thread.Sleep(20);
						serviceCtlr.Refresh();
					}
					st.Stop();

					// A fixed 5 second pause follows, even after a timeout; the method does not
					// report whether the service came up.
					System.Threading.Thread.Sleep(5000);
				}
			}
			catch (InvalidOperationException ex)
			{
				Trace.TraceError(ex.Message);
			}
		}

		/// <summary>
		/// Stops the SQL-Server instance.
		/// <example> This sample code shows how to stop a SQL-Server instance.
		/// <code>
		/// SQLInstallation inst;
		/// inst.StopService();
		/// </code>
		/// </example>
		/// </summary>
		public void StopService()
		{
			try
			{
				ServiceController serviceCtlr = GetService();
				if (serviceCtlr != null)
					serviceCtlr.Stop();
			}
			catch (Exception ex)
			{
				Trace.TraceError(ex.Message);
			}
		}

		/// <summary>
		/// Changes the start mode of this windows service
		/// </summary>
		/// <returns></returns>
		public bool ChangeStartMode(SqlServerInstanceStartMode StartMode)
		{
			bool success = false;

			// Backslash and quote are escaped because the name is placed inside a quoted WQL
			// string.
			string escapedServiceName = (ServiceName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");

			StringBuilder strQuery = new StringBuilder();
			strQuery.Append("SELECT * FROM Win32_Service WHERE Name = ");
			strQuery.AppendFormat("'{0}'", escapedServiceName);

			var col = WMIQuery.GetObjectCollection(strQuery.ToString());

			// The enum member name is what WMI ChangeStartMode receives, so the names must match
			// the WMI start mode strings.
			string str = Enum.GetName(typeof(SqlServerInstanceStartMode), StartMode);

			lock (col.SyncRoot)
			{
				try
				{
					foreach (ManagementObject obj in col)
					{
						obj.InvokeMethod("ChangeStartMode", new object[] { str });

						// True when the method was invoked on at least one match, whatever code
						// WMI returned; false when nothing matched.
						success = true;
					}
				}
				catch (Exception ex)
				{
					Trace.TraceError(ex.Message);
					success = false;
				}

				return success;
			}
		}
	}
}
