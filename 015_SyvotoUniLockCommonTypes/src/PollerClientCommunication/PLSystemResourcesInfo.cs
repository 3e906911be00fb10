/*
 * Immutable snapshot of drive and database space figures plus backup drive states, sent as a data
 * contract. Numeric and flag values are stored as given, behind private setters. The three drive
 * names are kept raw in readonly fields and are replaced by the DRIVE_NOT_FOUND resource text only
 * at read time, when they are null or empty. Since the raw fields are the serialized members, that
 * substitution happens on whichever side reads the properties.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[KnownType(typeof(PLSystemResourcesInfo))]
	public class PLSystemResourcesInfo
	{
		/// <summary>
		/// All twenty values are assigned once here; the private setters and readonly fields leave
		/// no public way to change them afterwards.
		/// </summary>
		public PLSystemResourcesInfo(int warningLevelDatabaseSpaceAvailablePercent, double warningLevelDriveSpaceAvailableBytes,
			string driveName, double driveTotalSize, double driveSpaceUsed, double driveSpaceAvailable, bool driveSpaceLow,
			double databaseSizeLimit, double dataDbSpaceUsed, double dataDbSpaceAvailable,
			bool dataDbSpaceLow, double logDbSpaceUsed, double logDbSpaceAvailable, bool logDbSpaceLow,
			string backupSourceDriveName, bool backupSourceDriveSpaceLow, double backupSourceDriveSpaceAvailable,
			string backupTargetDriveName, bool backupTargetDriveSpaceLow, double backupTargetDriveSpaceAvailable)
		{
			WarningLevelDatabaseSpaceAvailablePercent = warningLevelDatabaseSpaceAvailablePercent;
			WarningLevelDriveSpaceAvailableBytes = warningLevelDriveSpaceAvailableBytes;
			m_DriveName = driveName;
			DriveTotalSize = driveTotalSize;
			DriveSpaceUsed = driveSpaceUsed;
			DriveSpaceAvailable = driveSpaceAvailable;
			DriveSpaceLow = driveSpaceLow;
			DatabaseSizeLimit = databaseSizeLimit;
			DataDbSpaceUsed = dataDbSpaceUsed;
			DataDbSpaceAvailable = dataDbSpaceAvailable;
			DataDbSpaceLow = dataDbSpaceLow;
			LogDbSpaceUsed = logDbSpaceUsed;
			LogDbSpaceAvailable = logDbSpaceAvailable;
			LogDbSpaceLow = logDbSpaceLow;

			m_BackupSourceDriveName = backupSourceDriveName;
			BackupSourceDriveSpaceLow = backupSourceDriveSpaceLow;
			BackupSourceDriveSpaceAvailable = backupSourceDriveSpaceAvailable;
			m_BackupTargetDriveName = backupTargetDriveName;
			BackupTargetDriveSpaceLow = backupTargetDriveSpaceLow;
			BackupTargetDriveSpaceAvailable = backupTargetDriveSpaceAvailable;
		}

		/// <summary>
		/// Copies through the public properties, so a null or empty drive name becomes real text in
		/// the copy. For example, a source with m_DriveName = null gives a copy whose m_DriveName
		/// holds the resource string, no longer null or empty. A null source throws when its first
		/// property is read.
		/// </summary>
		public PLSystemResourcesInfo(PLSystemResourcesInfo source)
			: this(source.WarningLevelDatabaseSpaceAvailablePercent, source.WarningLevelDriveSpaceAvailableBytes,
			source.DriveName, source.DriveTotalSize, source.DriveSpaceUsed, source.DriveSpaceAvailable, source.DriveSpaceLow,
			source.DatabaseSizeLimit, source.DataDbSpaceUsed, source.DataDbSpaceAvailable,
			source.DataDbSpaceLow, source.LogDbSpaceUsed, source.LogDbSpaceAvailable,
			source.LogDbSpaceLow, source.BackupSourceDriveName, source.BackupSourceDriveSpaceLow,
			source.BackupSourceDriveSpaceAvailable, source.BackupTargetDriveName,
			source.BackupTargetDriveSpaceLow, source.BackupTargetDriveSpaceAvailable)
		{
		}

		[DataMember]
		public int WarningLevelDatabaseSpaceAvailablePercent { get; private set; }

		[DataMember]
		public double WarningLevelDriveSpaceAvailableBytes { get; private set; }

		/// <summary>
		/// The raw name is the serialized member; DriveName below is not serialized and derives its
		/// value from it.
		/// </summary>
		[DataMember]
		private readonly string m_DriveName;
		public string DriveName
		{
			get
			{
				// A null or empty m_DriveName reads as UnilockResources.DRIVE_NOT_FOUND; any other
				// value is returned unchanged.
				return (string.IsNullOrEmpty(m_DriveName) ? UnilockResources.DRIVE_NOT_FOUND : m_DriveName);
			}
		}

		[DataMember]
		public double DriveTotalSize { get; private set; }

		[DataMember]
		public double DriveSpaceUsed { get; private set; }

		[DataMember]
		public double DriveSpaceAvailable { get; private set; }

		[DataMember]
		public bool DriveSpaceLow { get; private set; }

		[DataMember]
		public double DatabaseSizeLimit { get; private set; }

		[DataMember]
		public double DataDbSpaceUsed { get; private set; }

		[DataMember]
		public double DataDbSpaceAvailable { get; private set; }

		[DataMember]
		public bool DataDbSpaceLow { get; private set; }

		[DataMember]
		public double LogDbSpaceUsed { get; private set; }

		[DataMember]
		public double LogDbSpaceAvailable { get; private set; }

		[DataMember]
		public bool LogDbSpaceLow { get; private set; }

		/// <summary>
		/// Serialized raw like m_DriveName, with the same placeholder rule applied on read.
		/// </summary>
		[DataMember]
		private readonly string m_BackupSourceDriveName;
		public string BackupSourceDriveName
		{
			get
			{
				return (string.IsNullOrEmpty(m_BackupSourceDriveName) ? UnilockResources.DRIVE_NOT_FOUND : m_BackupSourceDriveName);
			}
		}

		[DataMember]
		public bool BackupSourceDriveSpaceLow { get; private set; }

		[DataMember]
		public double BackupSourceDriveSpaceAvailable { get; private set; }

		/// <summary>
		/// Serialized raw and read through BackupTargetDriveName with the same placeholder
		/// substitution.
		/// </summary>
		[DataMember]
		private readonly string m_BackupTargetDriveName;
		public string BackupTargetDriveName
		{
			get
			{
				return (string.IsNullOrEmpty(m_BackupTargetDriveName) ? UnilockResources.DRIVE_NOT_FOUND : m_BackupTargetDriveName);
			}
		}

		[DataMember]
		public bool BackupTargetDriveSpaceLow { get; private set; }

		[DataMember]
		public double BackupTargetDriveSpaceAvailable { get; private set; }

	}
}
