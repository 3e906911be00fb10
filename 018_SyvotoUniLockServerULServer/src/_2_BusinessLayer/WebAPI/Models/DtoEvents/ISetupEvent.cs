using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEvents
{
    /// <summary>
    /// Describes a change to a setup object: what kind of change happened and which type of object
    /// changed.
    /// </summary>
    public interface ISetupEvent
    {
        #region Properties

        /// <summary>
        /// Gets or sets the type of the event.
        /// </summary>
        /// <value>
        /// The type of the event.
        /// </value>
        ObjectChangedEvent EventType { get; set; }
        /// <summary>
        /// Gets or sets the type of the object.
        /// </summary>
        /// <value>
        /// The type of the object.
        /// </value>
        WebAPIUniLockObjectType ObjectType { get; set; }

        #endregion
    }
}
