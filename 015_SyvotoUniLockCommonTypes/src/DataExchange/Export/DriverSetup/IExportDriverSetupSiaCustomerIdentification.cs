/*
 * Holds the available accounts, the Guid of the primary one, and the per-gateway account mappings
 * as a separate list.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
	public interface IExportDriverSetupSiaCustomerIdentification
	{
		List<ExportDriverSetupSiaAccount> AvailableAccounts { get; set; }

		Guid PrimaryAccountGuid { get; set; }

		List<ExportDriverSetupSiaCustomerId> MappedAccounts { get; set; }
	}
}
