/*
 * Builds one outgoing SIA message per instance, carrying a message type, an account setup, a
 * timestamp and, for data messages only, formatted log data. The three factory methods differ in
 * message type and in how each non-OK write outcome (timeout, unable to acknowledge, not
 * acknowledged, none) maps to a WriteReturnCodesEnum value. The private constructor means the
 * factories are the only way to create one. Each instance counts as exactly one task, and the OK
 * result, receiver number and account prefix are fixed for every message.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Sia
{
	public class DriverSpecificFormatSia : DriverSpecificFormatData
	{
		#region constructor

		/// <summary>
		/// Data message for one log entry: a timeout or no outcome is treated as AssumeExportOk,
		/// while both acknowledge failures ask for RetryExport; Data is formatted from the account
		/// number, event originator and log entry.
		/// </summary>
		public static DriverSpecificFormatSia Dcs(ExportTaskLog task, ExportAccountSetupSia accountSetup, DateTime timestamp)
		{
			return new DriverSpecificFormatSia(
			    SiaMessageType.Dcs,
			    accountSetup,
			    timestamp,
			    WriteReturnCodesEnum.AssumeExportOk,
			    WriteReturnCodesEnum.RetryExport,
			    WriteReturnCodesEnum.RetryExport,
			    WriteReturnCodesEnum.AssumeExportOk
			    )
			       {
			           Data = FormatUtilSia.FormatData(accountSetup.AccountNumber, accountSetup.EventOriginator, task.LogEntry)
			       };
		}

		/// <summary>
		/// Representing Null messages according to SIAv2 standard.
		/// </summary>
		public static DriverSpecificFormatSia Null(ExportAccountSetupSia accountSetup, DateTime timestamp)
		{
			// Every non-OK outcome maps to EncryptionError, and Data stays null because no data is
			// set here.
			return new DriverSpecificFormatSia(
			    SiaMessageType.Null,
			    accountSetup,
			    timestamp,
			    WriteReturnCodesEnum.EncryptionError,
			    WriteReturnCodesEnum.EncryptionError,
			    WriteReturnCodesEnum.EncryptionError,
			    WriteReturnCodesEnum.EncryptionError
			    );
		}

		/// <summary>
		/// Representing Null messages according to SIAv2 standard when validating the connection.
		/// </summary>
		/// <param name="accountSetup">The account setup with the settings to validate against.</param>
		/// <param name="timestamp">The timestamp to connect with the event</param>
		public static DriverSpecificFormatSia Validate(ExportAccountSetupSia accountSetup, DateTime timestamp)
		{
			// Same Null message type as the link test but with different outcome mapping: timeout
			// AssumeExportOk, unable to acknowledge EncryptionError, not acknowledged and none
			// RetryExport.
			return new DriverSpecificFormatSia(
				SiaMessageType.Null,
				accountSetup,
				timestamp,
				WriteReturnCodesEnum.AssumeExportOk,
				WriteReturnCodesEnum.EncryptionError,
				WriteReturnCodesEnum.RetryExport,
				WriteReturnCodesEnum.RetryExport
				);
		}

		/// <summary>
		/// Parameter order is timeout, unable, not-acknowledge, none; the factories pass their
		/// arguments in this order, so reordering here silently swaps outcome mappings.
		/// </summary>
		DriverSpecificFormatSia(
			SiaMessageType type,
			ExportAccountSetupSia accountSetup,
		    DateTime timestamp,
	        WriteReturnCodesEnum timeoutResult,
	        WriteReturnCodesEnum unableAcknowledgeResult,
	        WriteReturnCodesEnum notAcknowledgeResult,
	        WriteReturnCodesEnum noneResult)
			: base("Sia", null, DriverSpecificFormatType.Task)
		{
			Type = type;
			AccountSetup = accountSetup;
			Timestamp = timestamp;

			TimeoutResult = timeoutResult;
			NotAcknowledgeResult = notAcknowledgeResult;
			UnableAcknowledgeResult = unableAcknowledgeResult;
			NoneResult = noneResult;
		}

		#endregion

		public override int CountTasks
		{
			// One message is one task regardless of its type or data.
			get { return 1; }
		}

		public ExportAccountSetupSia AccountSetup
		{
			get;
			private set;
		}

		public SiaMessageType Type
		{
			get;
			private set;
		}

		public string ReceiverNumber
		{
			// Fixed for every message; no factory varies it.
			get { return "R0"; }
		}

		public string AccountPrefix
		{
			get { return "L0"; }
		}

		public string Data
		{
			get;
			private set;
		}

		public DateTime Timestamp
		{
			get;
			private set;
		}

		public WriteReturnCodesEnum OkResult
		{
			// Only the failure outcomes vary per factory; success always maps to ExportOk.
			get { return WriteReturnCodesEnum.ExportOk; }
		}

		public WriteReturnCodesEnum TimeoutResult
		{
			get;
			private set;
		}

		public WriteReturnCodesEnum UnableAcknowledgeResult
		{
			get;
			private set;
		}

		public WriteReturnCodesEnum NotAcknowledgeResult
		{
			get;
			private set;
		}

		public WriteReturnCodesEnum NoneResult
		{
			get;
			private set;
		}
	}
}
