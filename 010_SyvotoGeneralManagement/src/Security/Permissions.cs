/*
 * Probes at construction which code access permissions the running assembly holds, and renders the
 * results as Danish status text. PermissionChecker creates one Permission object per tracked
 * PermissionEnum value. Each Permission demands its matching .NET permission in its own
 * constructor and remembers whether the demand succeeded; on failure it also keeps the permission
 * type named by the SecurityException. After all probes the checker folds the results into
 * AllGranted and, only when zone identity is granted, reads the security zone from the assembly's
 * host evidence. All results are fixed at construction and nothing is re-checked later.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security;
using System.Data.SqlClient;
using System.Net;
using System.Security.Permissions;
using System.Security.Policy;
using System.Text;

namespace Syvoto.General.Management.Security
{
	public class PermissionChecker
	{
		#region - Private -
		/// <summary>
		/// Set as the constructor's last step, after all probes and the zone lookup have run.
		/// </summary>
		private readonly bool m_Initalized;
		/// <summary>
		/// Starts true and is only ever cleared, by TestPermissions, when a probe failed.
		/// </summary>
		private bool m_AllGranted = true;
		private readonly SecurityZone m_SecurityZone = SecurityZone.NoZone;
		/// <summary>
		/// Keyed by permission kind, so each kind is probed once; adding the same key twice in the
		/// constructor would throw ArgumentException.
		/// </summary>
		private readonly Dictionary<PermissionEnum, Permission> m_PermissionList = new Dictionary<PermissionEnum, Permission>();
		#endregion
		#region - Ctor -
		public PermissionChecker()
		{
			m_PermissionList.Add(PermissionEnum.Execution, new Permission(PermissionEnum.Execution));
			m_PermissionList.Add(PermissionEnum.UserInterface, new Permission(PermissionEnum.UserInterface));
			m_PermissionList.Add(PermissionEnum.Assertion, new Permission(PermissionEnum.Assertion));
			m_PermissionList.Add(PermissionEnum.ControlThread, new Permission(PermissionEnum.ControlThread));
			m_PermissionList.Add(PermissionEnum.ControlPolicy, new Permission(PermissionEnum.ControlPolicy));
			m_PermissionList.Add(PermissionEnum.SerializationFormatter, new Permission(PermissionEnum.SerializationFormatter));
			m_PermissionList.Add(PermissionEnum.RemotingConfiguration, new Permission(PermissionEnum.RemotingConfiguration));
			m_PermissionList.Add(PermissionEnum.Security, new Permission(PermissionEnum.Security));
			m_PermissionList.Add(PermissionEnum.ZoneIdentity, new Permission(PermissionEnum.ZoneIdentity));
			m_PermissionList.Add(PermissionEnum.Registry, new Permission(PermissionEnum.Registry));
			m_PermissionList.Add(PermissionEnum.FileIO, new Permission(PermissionEnum.FileIO));
			m_PermissionList.Add(PermissionEnum.FileDialog, new Permission(PermissionEnum.FileDialog));
			m_PermissionList.Add(PermissionEnum.Enviroment, new Permission(PermissionEnum.Enviroment));
			m_PermissionList.Add(PermissionEnum.Dns, new Permission(PermissionEnum.Dns));
			m_PermissionList.Add(PermissionEnum.Sql, new Permission(PermissionEnum.Sql));

			TestPermissions();

			// The zone is only read when the ZoneIdentity demand succeeded. Otherwise it stays
			// NoZone, and Zone reports the not-found text.
			if (CheckPermissionGranted(PermissionEnum.ZoneIdentity)) m_SecurityZone = GetSecurityZone();

			m_Initalized = true;
		}

		#endregion		
		#region - Public Properties -
		public bool AllGranted
		{
			get
			{
				return m_AllGranted;
			}
		}
		/// <summary>
		/// Gives one line per tracked permission in dictionary order, each as 'Type...OK' or
		/// 'Type...Fejlet (message)', as built by Permission.ToString.
		/// </summary>
		public string AllInfo
		{
			get
			{
				if (m_Initalized)
				{
					var info = new StringBuilder();
					foreach (var permission in m_PermissionList.Values)
					{
						info.AppendLine(permission.ToString());
					}
					return info.ToString();
				}
				return "Klassen er ikke korrekt initaliseret";
			}
		}
		/// <summary>
		/// Maps NoZone, which comes from a failed or skipped lookup, to a fixed Danish not-found
		/// text, and any other zone to its enum name.
		/// </summary>
		public string Zone
		{
			get
			{
				var returnZone = "Ikke fundet";
				if (m_SecurityZone != SecurityZone.NoZone) returnZone = m_SecurityZone.ToString();
				return returnZone;
			}
		}
		#endregion
		#region - Public Methods -
		/// <summary>
		/// Returns false instead of throwing for a kind that was not added in the constructor. A
		/// true result comes only from a tracked kind whose demand succeeded.
		/// </summary>
		public bool CheckPermissionGranted(PermissionEnum permission)
		{
			bool retVal = false;
			try
			{
				Permission realPermission;
				if (m_PermissionList.TryGetValue(permission, out realPermission))
				{
					retVal = realPermission.Granted;
				}
			}
			catch
			{
			}
			return retVal;
		}

		/// <summary>
		/// Unlike AllInfo, lists only the permissions whose demand failed, one line each, so an
		/// empty string means every probe succeeded.
		/// </summary>
		public override string ToString()
		{
			if (m_Initalized)
			{
				var info = new StringBuilder();
				foreach (var permission in m_PermissionList.Values)
				{
					if (!permission.Granted)
					{
						info.AppendLine(string.Format("{0} rettigheder ikke opnået", permission.Type));
					}
				}
				return info.ToString();
			}
			return "Klassen er ikke korrekt initaliseret";
		}

		/// <summary>
		/// Static lookup of a Danish explanation for each kind, independent of any probe. Security
		/// and Assertion share the same text, and an unlisted value yields 'Ukendt: ' followed by
		/// its name.
		/// </summary>
		public static string Description(PermissionEnum Type)
		{
			var str = string.Empty;
			switch (Type)
			{
				case PermissionEnum.Security:
					str = "Check af rettigheder.";
					break;
				case PermissionEnum.Execution:
					str = "Rettighed til at eksekvere programmet.";
					break;
				case PermissionEnum.Assertion:
					str = "Check af rettigheder.";
					break;
				case PermissionEnum.ControlThread:
					str = "Rettigheder til at eksekvere tråde.";
					break;
				case PermissionEnum.ControlPolicy:
					str = "Ændring af de gældende rettigheder.";
					break;
				case PermissionEnum.SerializationFormatter:
					str = "Sende data serielt (Klient <-> server).";
					break;
				case PermissionEnum.RemotingConfiguration:
					str = "Fjernstyring af programmer.";
					break;
				case PermissionEnum.Enviroment:
					str = "Check af systemvariabler.";
					break;
				case PermissionEnum.FileDialog:
					str = "Valg af filer ved hjælp af en fildialog.";
					break;
				case PermissionEnum.FileIO:
					str = "Læsning og skrivning af filer lokalt.";
					break;
				case PermissionEnum.Registry:
					str = "Læsning  og skrivning i registreringsdatabasen.";
					break;
				case PermissionEnum.UserInterface:
					str = "Skrivning til skærmen.";
					break;
				case PermissionEnum.Dns:
					str = "Læsning af DNS adresser.";
					break;
				case PermissionEnum.Sql:
					str = "Læsning  og skrivning i database.";
					break;
				case PermissionEnum.ZoneIdentity:
					str = "Check af programmets sikkerheds zone.";
					break;

				default:
					str = string.Format("Ukendt: {0}", Type.ToString());
					break;
			}
			return str;
		}
		#endregion
		#region - Private Methods -
		/// <summary>
		/// Any single failed probe clears m_AllGranted; with all fifteen granted it stays true.
		/// </summary>
		private void TestPermissions()
		{
			foreach (var permission in m_PermissionList.Values)
			{
				if (!permission.Granted) m_AllGranted = false;
			}
		}

		/// <summary>
		/// Walks the host evidence of the executing assembly and takes the first Zone entry,
		/// skipping any other evidence items. If no item is a Zone, or reading the evidence throws,
		/// NoZone is returned.
		/// </summary>
		private SecurityZone GetSecurityZone()
		{
			var retVal = SecurityZone.NoZone;

			try
			{
				var zoneEnum = Assembly.GetExecutingAssembly().Evidence.GetHostEnumerator();
				while (zoneEnum.MoveNext())
				{
					var realZone = zoneEnum.Current as Zone;
					if (realZone == null) continue;
					retVal = realZone.SecurityZone;
					break;
				}
			}
			catch{}
			return retVal;
		}

		#endregion
	}

	/// <summary>
	/// Wraps one code access permission of the kind given to the constructor, and holds the outcome
	/// of demanding it.
	/// </summary>
	class Permission
	{
		#region - Private Fields -
		private readonly PermissionEnum m_Type;
		private readonly CodeAccessPermission m_Permission;
		/// <summary>
		/// False until Check succeeds; it stays false if the demand throws a SecurityException.
		/// </summary>
		private bool m_Granted;
		private string m_Message = string.Empty;
		#endregion
		public Permission(PermissionEnum type)
		{
			m_Type = type;
			switch (m_Type)
			{
				case PermissionEnum.Security:
					// With AllFlags, this kind counts as granted only when every security
					// permission flag is held, not just one.
					m_Permission = new SecurityPermission(SecurityPermissionFlag.AllFlags);
					break;
				case PermissionEnum.Execution:
					m_Permission = new SecurityPermission(SecurityPermissionFlag.Execution);
					break;
				case PermissionEnum.Assertion:
					m_Permission = new SecurityPermission(SecurityPermissionFlag.Assertion);
					break;
				case PermissionEnum.ControlThread:
					m_Permission = new SecurityPermission(SecurityPermissionFlag.ControlThread);
					break;
				case PermissionEnum.ControlPolicy:
					m_Permission = new SecurityPermission(SecurityPermissionFlag.ControlPolicy);
					break;
				case PermissionEnum.SerializationFormatter:
					m_Permission = new SecurityPermission(SecurityPermissionFlag.SerializationFormatter);
					break;
				case PermissionEnum.RemotingConfiguration:
					m_Permission = new SecurityPermission(SecurityPermissionFlag.RemotingConfiguration);
					break;
				case PermissionEnum.Enviroment:
					m_Permission = new EnvironmentPermission(PermissionState.Unrestricted);
					break;
				case PermissionEnum.FileDialog:
					m_Permission = new FileDialogPermission(PermissionState.Unrestricted);
					break;
				case PermissionEnum.FileIO:
					m_Permission = new FileIOPermission(PermissionState.Unrestricted);
					break;
				case PermissionEnum.Registry:
					m_Permission = new RegistryPermission(PermissionState.Unrestricted);
					break;
				case PermissionEnum.UserInterface:
					m_Permission = new UIPermission(UIPermissionWindow.SafeTopLevelWindows);
					break;
				case PermissionEnum.Dns:
					m_Permission = new DnsPermission(PermissionState.Unrestricted);
					break;
				case PermissionEnum.Sql:
					m_Permission = new SqlClientPermission(PermissionState.Unrestricted);
					break;
				case PermissionEnum.ZoneIdentity:
					m_Permission = new ZoneIdentityPermission(PermissionState.Unrestricted);
					break;
				default:
					// Any value without a case fails construction here, before a demand is tried.
					throw new ArgumentException(string.Format("Ukendt type {0}", m_Type));
			}
			Check();
		}
		#region - Public Properties -
		public bool Granted { get { return m_Granted; } }
		public string Message { get { return m_Message; } }
		public string Type { get { return m_Type.ToString(); } }


		#endregion
		#region - Public Methods -
		public override string ToString()
		{
			var info = new StringBuilder();
			var linkStr = (Granted) ? "OK" : "Fejlet";
			info.AppendFormat("{0}...{1}", m_Type.ToString(), linkStr);
			if (!Granted) info.AppendFormat(" ({0})", Message);
			return info.ToString();
		}
		#endregion
		#region - Private Methods -
		/// <summary>
		/// Demand checks the permission against the callers on the stack. Only SecurityException is
		/// caught, so any other exception propagates out of the Permission constructor.
		/// </summary>
		private void Check()
		{
			try
			{
				m_Permission.Demand();
				m_Granted = true;
			}
			catch (SecurityException exception)
			{
				m_Granted = false;
				m_Message = GetExceptionMessage(exception);
			}
		}

		/// <summary>
		/// Yields 'Type = ' plus the missing permission type. It returns an empty string when the
		/// exception names no type or when reading the type fails.
		/// </summary>
		private string GetExceptionMessage(SecurityException se)
		{
			var retVal = string.Empty;
			try
			{
				if (se.PermissionType != null)
				{
					retVal += string.Format("Type = {0}", se.PermissionType);
				}
			}
			catch
			{
			}
			return retVal;
		}

		#endregion
	}
}
