/*
 * Builds the setup panel that matches a data-exchange driver setup. Create picks CreateForExport
 * or CreateForImport from the setup's exchange type. Each of those switches on the channel type
 * and builds the concrete panel with the same host, object type, setup values and parent, and most
 * of them also pass viewDirty. A null setup, the SyvotoLog export channel and the Syvoto import
 * channel return null instead of a panel, and any type without a case throws
 * ArgumentOutOfRangeException.
 */
using System;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.ChannelPanels;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Factories
{
	public static class ExchangeChannelPanelFactory
	{
		/// <summary>
		/// Callers must handle a null return, which comes back both for a null setup and for
		/// channel types that get no panel.
		/// </summary>
		public static ISPExchangeChannel Create(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ExchangeDriverSetup exchangeDriverSetup, Control parent, IViewDirty viewDirty)
		{
			if(exchangeDriverSetup == null)
			{
				return null;
			}

			switch(exchangeDriverSetup.Info.Id.ExchangeType)
			{
				case DataExchangeType.Export:
					// Relies on an Export setup being an ExportDriverSetup; otherwise the as-cast
					// yields null and reading ChannelType in CreateForExport throws
					// NullReferenceException.
					return CreateForExport(host, objectType, setupValues, exchangeDriverSetup as ExportDriverSetup, parent, viewDirty);

				case DataExchangeType.Import:
					return CreateForImport(host, objectType, setupValues, exchangeDriverSetup as ImportDriverSetup, parent, viewDirty);

				default:
					// Any exchange type other than Export or Import ends here, so a new exchange
					// type needs its own case above.
					throw new ArgumentOutOfRangeException(string.Format("ExchangeChannelPanelFactory::Create  Type = {0}", exchangeDriverSetup.Info.Id.ExchangeType));
			}
		}

		private static ISPExportChannel CreateForExport(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ExportDriverSetup exportDriverSetup, Control parent, IViewDirty viewDirty)
		{
			switch(exportDriverSetup.ChannelType)
			{
				// No panel is built for this channel, so the caller gets null just as it does for
				// a null setup.
				case ExportChannelType.SyvotoLog:
					return null;

				case ExportChannelType.SyvotoEmployeesValues:
					// Only these two Syvoto value panels are given auto-size with GrowAndShrink,
					// so they fit their content; the factory sets no sizing on the other panels.
					return new SPExportOfDataSyvotoLogsValues(host, objectType, setupValues, exportDriverSetup, parent, viewDirty)
					{
						AutoSizeMode = AutoSizeMode.GrowAndShrink,
						AutoSize = true
					};

				case ExportChannelType.SyvotoObjectValues:
					return new SPExportOfDataSyvotoObjects(host, objectType, setupValues, exportDriverSetup, parent, viewDirty)
					{
						AutoSizeMode = AutoSizeMode.GrowAndShrink,
						AutoSize = true
					};

				case ExportChannelType.Nortec:
					return new SPExportChannelNortec(host, objectType, setupValues, exportDriverSetup, parent, viewDirty);

				case ExportChannelType.TransactionRegistration:
					// The two registration panels are built without viewDirty.
					return new SPExportOfDataTransactionRegistration(host, objectType, setupValues, exportDriverSetup, parent);

				case ExportChannelType.AccessRegistration:
					return new SPExportOfDataAccessRegistration(host, objectType, setupValues, exportDriverSetup, parent);

				case ExportChannelType.Salto:
					return new SPExportOfDataSalto(host, objectType, setupValues, exportDriverSetup, parent, viewDirty);

				case ExportChannelType.Nox:
					return new SPExportChannelNox(host, objectType, setupValues, exportDriverSetup, parent, viewDirty);

				case ExportChannelType.Sia:
					return new SPExportChannelSia(host, objectType, setupValues, exportDriverSetup, parent, viewDirty);

				default:
					// Reached by any ExportChannelType without a case, including integers cast to
					// the enum that match no named member.
					throw new ArgumentOutOfRangeException(string.Format("ExchangeChannelPanelFactory::CreateForExport  Type = {0}", exportDriverSetup.ChannelType));
			}
		}

		/// <summary>
		/// Works like CreateForExport for import setups; importDriverSetup must be non-null because
		/// ChannelType is read with no check.
		/// </summary>
		private static ISPImportChannel CreateForImport(UIBase host, UniLockObjectType objectType, SetupValues setupValues, ImportDriverSetup importDriverSetup, Control parent, IViewDirty viewDirty)
		{
			switch(importDriverSetup.ChannelType)
			{
				case ImportChannelType.Syvoto:
					return null;

				case ImportChannelType.File:
					// The File and WebService panels, like the registration exports, are built
					// without viewDirty.
					return new SPImportChannelFile(host, objectType, setupValues, importDriverSetup, parent);

				case ImportChannelType.WebService:
					return new SPImportChannelWebservice(host, objectType, setupValues, importDriverSetup, parent);

				case ImportChannelType.MsExchangeServer:
					return new SPImportChannelMsExchangeServer(host, objectType, setupValues, importDriverSetup, parent, viewDirty);

				case ImportChannelType.Conventus:
					return new SPImportChannelConventus(host, objectType, setupValues, importDriverSetup, parent, viewDirty);

				case ImportChannelType.Winkas:
					return new SPImportChannelWinkas(host, objectType, setupValues, importDriverSetup, parent, viewDirty);

				case ImportChannelType.ActiveDirectory:
					return new SPImportChannelActiveDirectory(host, objectType, setupValues, importDriverSetup, parent, viewDirty);

				case ImportChannelType.Pronestor:
					return new SPImportChannelPronestor(host, objectType, setupValues, importDriverSetup, parent, viewDirty);

				default:
					throw new ArgumentOutOfRangeException(string.Format("ExchangeChannelPanelFactory::CreateForImport  Type = {0}", importDriverSetup.ChannelType));
			}
		}
	}
}
