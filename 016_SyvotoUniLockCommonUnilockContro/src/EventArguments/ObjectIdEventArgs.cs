using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls.EventArguments
{
    /// <summary>
    /// Container for an objectid (in the form of an object) and its ObjectType
    /// </summary>
    public class ObjectIdEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the object type
        /// </summary>
        public UniLockObjectType ObjectType { get; protected set; }

        /// <summary>
        /// Gets the object identifier
        /// </summary>
        public object Id { get; protected set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ObjectIdEventArgs(UniLockObjectType objectType, object id)
        {
            // The id is held as object, so callers must cast to the concrete type used by whoever
            // raised the event.
            ObjectType = objectType;
            Id = id;
        }

        /// <summary>
        /// Constructor that defaults to UniLockObjectType.Undefined
        /// </summary>
        public ObjectIdEventArgs(object id)
            : this(UniLockObjectType.Undefined, id)
        { }

        /// <summary>
        /// Constructor that defaults to a zero (0) id.
        /// </summary>
        public ObjectIdEventArgs()
            : this(0)
        { }
    }


}
