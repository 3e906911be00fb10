/*
 * Describes an object named in log entries by a category and a name. The parameterless form gives
 * category Unknown and an empty name. The UniLockObject subclass fixes the category and adds an
 * object type.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LogFile
{
	public class LogFileObjectDescription
	{
		public LogFileObjectDescription() : this(LogFileObjectCatagory.Unknown, String.Empty) { }

		/// <summary>
		/// Protected, so only subclasses can choose a category other than Unknown.
		/// </summary>
		protected LogFileObjectDescription(LogFileObjectCatagory catagory, string name)
		{
			Catagory = catagory;
			Name = name;
		}

		public LogFileObjectCatagory Catagory
		{
			get;
			private set;
		}

		public String Name
		{
			get;
			private set;
		}
	}

	public class LogFileObjectDescriptionUniLockObject : LogFileObjectDescription
	{
		public LogFileObjectDescriptionUniLockObject(UniLockObjectType type, String name)
			: base(LogFileObjectCatagory.UniLockObject, name)
		{
			Type = type;
		}

		[DataMember]
		public UniLockObjectType Type
		{
			get;
			private set;
		}
	}
}
