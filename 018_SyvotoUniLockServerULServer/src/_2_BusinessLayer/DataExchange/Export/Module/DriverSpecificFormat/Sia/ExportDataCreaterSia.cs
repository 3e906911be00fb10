/*
 * Turns queued export tasks into SIA messages, picking accounts from ExportAccountSetupsSia. A log
 * task resolves a gateway OID, directly from its locality or through a control point lookup, and
 * uses that gateway's mapped account, otherwise the primary account. A link test task yields one
 * Null message per configured account, and any other task type throws. GenerateValidateData yields
 * one Validate message per account. Both methods are iterators, so the queue is drained only as
 * the caller enumerates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Sia;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Sia
{

	public class ExportDataCreaterSia : ExportDataCreater
	{

		readonly IPollerObjectsFinder m_PollerObjectsFinder;
		readonly ExportAccountSetupsSia m_AccountSetups;

		public ExportDataCreaterSia(IPollerObjectsFinder pollerObjectsFinder, ExportAccountSetupsSia accountSetups)
		{
			m_PollerObjectsFinder = pollerObjectsFinder;
			m_AccountSetups = accountSetups;
		}

		#region ExportDataCreater Members

		public override IEnumerable<IDriverSpecificFormat> GenerateData(ITaskQueue tasks)
		{
			// Tasks are dequeued lazily during enumeration; if a later task throws, messages
			// already yielded have been handed out and their tasks are gone from the queue.
			while (tasks.Count > 0)
			{
				IExportTask taskData = tasks.Dequeue();

				if (taskData is ExportTaskLog)
				{
					ExportTaskLog taskLog = taskData as ExportTaskLog;

					long gatewayOid;
					if (GetGatewayOid(taskLog, out gatewayOid))
					{
						// Use specified account for this log

						ExportAccountSetupSia accountSetup;
						// Mapped account first, then primary; if neither exists the log task is
						// dropped without any message.
						if (m_AccountSetups.GetMappedAccount(gatewayOid, out accountSetup))
						{
							// DateTime.Now is local time, read when the message is produced rather
							// than when the task was queued.
							yield return DriverSpecificFormatSia.Dcs(taskLog, accountSetup, DateTime.Now);
						}
						else if (m_AccountSetups.GetPrimaryAccount(out accountSetup))
						{
							yield return
							    DriverSpecificFormatSia.Dcs(
							        taskLog,
							        accountSetup,
							        DateTime.Now
							    );
						}
					}
					else
					{
						// Use primary account for logs that are not from gateways

						ExportAccountSetupSia accountSetup;
						// Logs with no gateway OID, including a null log entry or a failed control
						// point lookup, go to the primary account or are dropped.
						if (m_AccountSetups.GetPrimaryAccount(out accountSetup))
						{
							yield return
							    DriverSpecificFormatSia.Dcs(
							        taskLog,
							        accountSetup,
							        DateTime.Now
							    );
						}
					}

				}
				else if (taskData is ExportTaskSiaLinkTest)
				{
					// Includes the primary account too; with no accounts configured a link test
					// produces nothing.
					foreach (ExportAccountSetupSia account in m_AccountSetups.AccountSetups)
					{
						yield return DriverSpecificFormatSia.Null(account, DateTime.Now);
					}
				}
				else
				{
					// Thrown from inside the iterator, so it surfaces at the caller's MoveNext.
					throw new ArgumentOutOfRangeException(String.Format("TaskConverterSia cant handle {0}", taskData.GetType()));
				}
			}
		}

		public override IEnumerable<IDriverSpecificFormat> GenerateValidateData()
		{
			// One connection check per account; with no accounts nothing is validated.
			foreach (ExportAccountSetupSia accountSetup in m_AccountSetups.AccountSetups)
			{
				yield return DriverSpecificFormatSia.Validate(accountSetup, DateTime.Now);
			}
		}

		#endregion

		/// <summary>
		/// Locality takes precedence over control point; e.g. LocalityOid null, ControlPointOid 42,
		/// lookup finds locality OID 7: the result is 7 and true.
		/// </summary>
		bool GetGatewayOid(ExportTaskLog taskLog, out long gatewayOid)
		{
			gatewayOid = 0;

			if (taskLog == null)
				return false;

			if (taskLog.LogEntry == null)
				return false;

			if (taskLog.LogEntry.LocalityOid.HasValue)
			{
				gatewayOid = taskLog.LogEntry.LocalityOid.Value;
			}
			else if (taskLog.LogEntry.ControlPointOid.HasValue)
			{
				long controlPointOid = taskLog.LogEntry.ControlPointOid.Value;
				global::Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.ILocality locality;
				global::Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint.LDControlPoint cpoint;
				// If the lookup fails, gatewayOid stays 0 and the method returns false.
				if (m_PollerObjectsFinder.GetControlUnitAndLocality(controlPointOid, out cpoint, out locality))
				{
					gatewayOid = locality.OID;
				}
			}

			// Zero means no gateway, so an OID of 0 can never select a mapped account.
			return gatewayOid != 0;
		}
	}
}
