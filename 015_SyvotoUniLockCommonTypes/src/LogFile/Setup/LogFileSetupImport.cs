/*
 * Setup for import logs, with a fixed file name and the Import main folder. Its subfolder is
 * chosen from the serialized SubFolderId. Equality and hashing extend the base by combining its
 * Kind-based hash with SubFolderId.
 */
using System;
using Syvoto.UniLock.Common.Types.HistoryFolder;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.HashCodeCalculation;
using static System.String;

namespace Syvoto.UniLock.Common.Types.LogFile.Setup
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public class LogFileSetupImport : LogFileSetupBase, IEquatable<LogFileSetupImport>
	{
		private const string IMPORT_LOG_FILE_NAME = "ImportLog";
		private const string CONVERSION_SUBFOLDER = "Conversion";
		private const string CHANNEL_SUBFOLDER = "Channel {0}";

		/// <summary>
		/// Retention is fixed at 20 days and 25 logs, so only SubFolderId varies between instances.
		/// </summary>
		public LogFileSetupImport(LogFileSubFolderId subFolderId)
			: base(20, 25)
		{
			SubFolderId = subFolderId;
		}

		public override LogFileKind Kind => LogFileKind.Import;

		public override HistoryFolderType MainFolderType => HistoryFolderType.Import;

		public override String SubFolder
		{
			get
			{
				switch (SubFolderId)
				{
					case LogFileSubFolderId.None:
						return Empty;
					case LogFileSubFolderId.Conversion:
						return CONVERSION_SUBFOLDER;
					case LogFileSubFolderId.ChannelA:
					case LogFileSubFolderId.ChannelB:
					case LogFileSubFolderId.ChannelC:
					case LogFileSubFolderId.ChannelD:
						// The folder number is the enum's integer value. ChannelA yields "Channel
						// " followed by whatever number LogFileSubFolderId assigns it.
						return String.Format(CHANNEL_SUBFOLDER, (Int32)SubFolderId);
					default:
						// Any other SubFolderId, such as a cast integer, throws when SubFolder is
						// read rather than at construction.
						throw new ArgumentException(DebugInfo.GetMethodInfo("Unsupported  LogFileSubFolderId  {0}", false, 2, SubFolderId.ToString()));
				}
			}
		}

		public override String FileName => IMPORT_LOG_FILE_NAME;

		[DataMember]
		public LogFileSubFolderId SubFolderId { get;private set; }

		public Boolean Equals(LogFileSetupImport other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			return GetHashCode() == other.GetHashCode();
		}

		public override Boolean Equals(Object obj)
		{
			return Equals(obj as LogFileSetupImport);
		}

		/// <summary>
		/// Both Equals overloads compare these hashes, so two import setups differ only when
		/// SubFolderId or Kind differs.
		/// </summary>
		public override Int32 GetHashCode()
		{
			var aHashCode = new HashCode(base.GetHashCode());
			aHashCode.Add(SubFolderId);

			return aHashCode.Value;
		}
	}
}
