/*
 * Indexes SIA account setups by gateway OID, with the primary account under the reserved key -1.
 * The constructor resolves the primary GUID and each gateway mapping against the available
 * accounts, keeping only those that match. Lookups return false with a null setup when a key is
 * absent.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Sia
{
	public class ExportAccountSetupsSia
	{
		/// <summary>
		/// Reserved key for the primary account; a mapped account whose GatewayOid is also -1 would
		/// make Dictionary.Add throw.
		/// </summary>
		const long PRIMARY_GATEWAY_OID = -1;

		readonly Dictionary<long, ExportAccountSetupSia> m_AccountSetups;

		public ExportAccountSetupsSia(IExportDriverSetupSia setup)
		{
			m_AccountSetups = new Dictionary<long, ExportAccountSetupSia>();

			// If no available account has the primary GUID, no primary entry exists and
			// GetPrimaryAccount returns false.
			ExportDriverSetupSiaAccount primaryAccount = setup.AvailableAccounts.FirstOrDefault(a => a.Guid == setup.PrimaryAccountGuid);
			if (primaryAccount != null)
			{
				m_AccountSetups.Add(PRIMARY_GATEWAY_OID, new ExportAccountSetupSia(primaryAccount, setup));
			}

			foreach (ExportDriverSetupSiaCustomerId mappedAccount in setup.MappedAccounts)
			{
				// A mapping whose account GUID matches no available account is skipped silently.
				ExportDriverSetupSiaAccount available = setup.AvailableAccounts.FirstOrDefault(a => a.Guid == mappedAccount.AccountGuid);
				if (available != null)
				{
					// A duplicate GatewayOid in MappedAccounts makes Add throw ArgumentException,
					// aborting construction.
					m_AccountSetups.Add(mappedAccount.GatewayOid, new ExportAccountSetupSia(available, setup));
				}
			}
		}

		public IEnumerable<ExportAccountSetupSia> AccountSetups
		{
			get
			{
				return m_AccountSetups.Values;
			}
		}

		public bool ContainsGatewayOid(long gatewayOid)
		{
			return m_AccountSetups.ContainsKey(gatewayOid);
		}

		public bool GetPrimaryAccount(out ExportAccountSetupSia accountSetup)
		{
			return GetMappedAccount(PRIMARY_GATEWAY_OID, out accountSetup);
		}

		public bool GetMappedAccount(long gatewayOid, out ExportAccountSetupSia accountSetup)
		{
			// Returns false with a null setup when the key is absent.
			if (ContainsGatewayOid(gatewayOid))
			{
				accountSetup = m_AccountSetups[gatewayOid];
				return true;
			}

			accountSetup = null;
			return false;
		}
	}
}
