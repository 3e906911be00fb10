/*
 * Holds the program's version, build and revision as strings for serialization as "UniLockInfo".
 * The public constructors turn typed values into these strings, and the properties are only set at
 * construction.
 */
using System;
using Syvoto.SharedLibrary.Formatting;
using System.Runtime.Serialization;
using static System.String;

namespace Syvoto.UniLock.Common.Types.LogFile.Contents
{
	[DataContract(Name = "UniLockInfo", Namespace = "")]
	public class LogFileUniLockInfo
	{
		/// <summary>
		/// Leaves all three fields empty. This gives a deserializer or a caller without version
		/// data a valid instance.
		/// </summary>
		public LogFileUniLockInfo()
			: this(Empty, Empty, Empty)
		{ }

		/// <summary>
		/// Converts the build number to text. The revision date is formatted through
		/// FormatUtils.FormatTime_YMD before both are stored.
		/// </summary>
		public LogFileUniLockInfo(String majorAndMinorVersion, Int32 buildNumber, DateTime revision)
			: this(majorAndMinorVersion, buildNumber.ToString(), FormatUtils.FormatTime_YMD(revision))
		{ }

		LogFileUniLockInfo(String version, String build, String revision)
		{
			Version = version;
			Build = build;
			Revision = revision;
		}

		[DataMember(Order = 1, Name = "Version")]
		public String Version { get; private set; }

		[DataMember(Order = 2, Name = "Build")]
		public String Build { get; private set; }

		[DataMember(Order = 3, Name = "Revision")]
		public String Revision { get; private set; }
	}
}
