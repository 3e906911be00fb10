/*
 * Cloneable view state for a video server: status flags for the address and the credentials, the
 * selected control point in each list, the selected camera and its id, and which camera list is
 * active.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.VideoSurveillance {

    public interface IVideoServerViewInfo : ICloneable {
        bool ServerAddressStatus { get; set; }
        bool UsernamePasswordStatus { get; set; }
        long SelectedChoosenControlpointOID { get; set; }
        long SelectedAvailableControlpointOID { get; set; }
        string SelectedCameraManufacturID { get; set; }
        IVideoCamera SelectedCamera { get; set; }
        SelectedCameraList CameraListActive { get; set; }
    }

}
