using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    /// Declares the direction of a link between a control point and cameras; the numeric values
    /// travel over the wire and must stay fixed.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum VideoObjectLink
    {
        /// <summary>
        /// Link from control point to a camera
        /// </summary>
        [EnumMember]
        ControlpointToCameras = 0,

        /// <summary>
        /// Link form camera to a control point
        /// </summary>
        [EnumMember]
        CameraToControlpoints = 1,
        // Values that callers use and the list above lacks.
        Undefined = ControlpointToCameras,
        // Other spellings that callers use for the members above: the link loaders search by
        // camera for ControlPoint and SearchVideoCameraOID (they return the camera's control
        // points) and by control point for VideoCamera and SearchControlpointOID; their callers
        // pass CameraToControlpoints with a camera's OID.
        ControlPoint = CameraToControlpoints,
        SearchVideoCameraOID = CameraToControlpoints,
        VideoCamera = ControlpointToCameras,
        SearchControlpointOID = ControlpointToCameras,
        Controlpoint = ControlPoint,
    }
}
