/*
 * Abstract base describing how one kind of history log is stored. Subclasses supply the kind, the
 * main folder and the file name. The base keeps the minimum retention counts and builds a
 * name-matching regex from the file name. Equality and hashing rest only on Kind.
 */
using System;
using Syvoto.UniLock.Common.Types.HistoryFolder;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.HashCodeCalculation;
using static System.String;

namespace Syvoto.UniLock.Common.Types.LogFile.Setup
{
	/// <summary>
	/// Defines the absolute minimum requirements for history logs
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	// next statements avoid the unknown type error: 'Type was excepted in the xml data stream but was not found given the known types...
	[KnownType(typeof(LogFileSetupMaintenance))]
	[KnownType(typeof(LogFileSetupBase))]
	[KnownType(typeof(LogFileSetupImport))]
	[KnownType(typeof(LogFileSetupWebAPI))]
	public abstract class LogFileSetupBase : IEquatable<LogFileSetupBase>
	{
		/// <summary>
		/// The regex is anchored at the start of a name. With FileName "ImportLog", FileNamePattern
		/// yields "^(ImportLog)".
		/// </summary>
		protected const string LOG_FILE_NAME_PATTERN = "^({0})";

		/// <summary>
		/// By default, logs are kept for at least 20 days and at least 25 logs are kept.
		/// </summary>
		protected LogFileSetupBase()
			: this(20, 25)
		{ }

		protected LogFileSetupBase(Int32 minimumNumberOfDaysLogsAreSaved, Int32 minimumNumberOfSavedLogs)
		{
			MinimumNumberOfDaysLogsAreSaved = minimumNumberOfDaysLogsAreSaved;
			MinimumNumberOfSavedLogs = minimumNumberOfSavedLogs;
		}
		public abstract LogFileKind Kind { get; }

		public virtual String SubFolder => Empty;

		public String FileNamePattern => String.Format(LOG_FILE_NAME_PATTERN, FileName);

		public abstract HistoryFolderType MainFolderType { get; }

		public Int32 MinimumNumberOfSavedLogs { get; }

		public Int32 MinimumNumberOfDaysLogsAreSaved { get; }

		public abstract String FileName { get; }

		/// <summary>
		/// Two setups are equal when their hash codes match. Because the hash uses only Kind,
		/// setups of the same Kind are equal whatever their retention values.
		/// </summary>
		public Boolean Equals(LogFileSetupBase other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			return GetHashCode() == other.GetHashCode();
		}

		public override Boolean Equals(Object obj)
		{
			return Equals(obj as LogFileSetupBase);
		}

		public override Int32 GetHashCode()
		{
			var aHashCode = new HashCode(Kind);

			return aHashCode.Value;
		}
	}
}
