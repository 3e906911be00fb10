/*
 * A log object field that records an object description's category and type after the base
 * Message. Each is stored as a ValueTextPair of the enum's integer value and name. The three
 * constructors are identical except for the description type they accept:
 * LogFileObjectDescriptionUniLockObject, LogFileObjectDescriptionDataStorage or
 * LogFileObjectDescriptionTask.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.Web;

namespace Syvoto.UniLock.Common.Types.LogFile.Contents
{
    [DataContract(Name = "LogObjectTypeExtended", Namespace = "")]
    public class LogFileFieldObjectExtended : LogFileFieldObjectBase
    {
        public LogFileFieldObjectExtended(LogFileObjectDescriptionUniLockObject objectDescription, string message)
            : base(message)
        {
            ObjectCatagory = new ValueTextPair((int)objectDescription.Catagory, objectDescription.Catagory.ToString());
            ObjectIKind = new ValueTextPair((int)objectDescription.Type, objectDescription.Type.ToString());
        }

        public LogFileFieldObjectExtended(LogFileObjectDescriptionDataStorage objectDescription, string message)
            : base(message)
        {
            ObjectCatagory = new ValueTextPair((int)objectDescription.Catagory, objectDescription.Catagory.ToString());
            ObjectIKind = new ValueTextPair((int)objectDescription.Type, objectDescription.Type.ToString());
        }

        public LogFileFieldObjectExtended(LogFileObjectDescriptionTask objectDescription, string message)
            : base(message)
        {
            ObjectCatagory = new ValueTextPair((int)objectDescription.Catagory, objectDescription.Catagory.ToString());
            ObjectIKind = new ValueTextPair((int)objectDescription.Type, objectDescription.Type.ToString());
        }

        [DataMember(Name = "ObjectCatagory", Order = 2)]
        public ValueTextPair ObjectCatagory { get; private set; }

        /// <summary>
        /// The property is ObjectIKind in code but serialized under the name ObjectKind, so
        /// renaming the property leaves the log format unchanged while changing Name would not.
        /// </summary>
        [DataMember(Name = "ObjectKind", Order = 3)]
        public ValueTextPair ObjectIKind { get; private set; }
    }
}
