/*
 * Holds one SIA account's number, encryption setup and event originator, built from raw values or
 * from a configured account plus the driver setup's originator. All properties have private
 * setters, so a setup is fixed after construction.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter.Sia;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Sia
{
	public class ExportAccountSetupSia
	{
		public ExportAccountSetupSia(long accountNumber, string encryptionKey, SiaEventOriginator eventOriginator)
		{
			AccountNumber = accountNumber;
			// The key string is wrapped once here, so each account setup gets its own
			// EncryptionSetupSia instance.
			Encryption = new EncryptionSetupSia(encryptionKey);
			EventOriginator = eventOriginator;
		}

		/// <summary>
		/// The account's number and key, with the event originator the setup chooses.
		/// </summary>
		public ExportAccountSetupSia(ExportDriverSetupSiaAccount account, IExportDriverSetupSia setup)
			: this(account.AccountNumber, account.EncryptionKey, setup.EventOriginator)
		{
		}

		public long AccountNumber
		{
			get;
			private set;
		}

		public EncryptionSetupSia Encryption
		{
			get;
			private set;
		}

		public SiaEventOriginator EventOriginator
		{
			get;
			private set;
		}
	}
}
