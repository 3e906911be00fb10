/*
 * Holds the selection state of a video server view: address and login check flags, the chosen and
 * available control point OIDs, the camera manufacturer ID, the selected camera and the active
 * camera list. A copy method produces a snapshot of this state.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.DalvaZo
{
    public class VideoServerViewInfo : IVideoServerViewInfo, ICloneable
    {
        public bool ServerAddressStatus { get; set; }

        public bool UsernamePasswordStatus { get; set; }

        public Int64 SelectedChoosenControlpointOID { get; set; }

        public Int64 SelectedAvailableControlpointOID { get; set; }

        public string SelectedCameraManufacturID { get; set; }

        public IVideoCamera SelectedCamera { get; set; }

        public SelectedCameraList CameraListActive { get; set; }

        /// <summary>
        /// Copies the flags, IDs and manufacturer string; SelectedCamera is cloned through its own
        /// Clone, or stays null when null, while CameraListActive is assigned as is, with no Clone
        /// call.
        /// </summary>
        public object Clone()
        {            
            VideoServerViewInfo info = new VideoServerViewInfo()
            {
                ServerAddressStatus = this.ServerAddressStatus,
                UsernamePasswordStatus = this.UsernamePasswordStatus,
                SelectedChoosenControlpointOID = this.SelectedChoosenControlpointOID,
                SelectedAvailableControlpointOID = this.SelectedAvailableControlpointOID,
                SelectedCameraManufacturID = this.SelectedCameraManufacturID,
                SelectedCamera = this.SelectedCamera != null ? (IVideoCamera)SelectedCamera.Clone() : null,
                CameraListActive = this.CameraListActive
            };
            
            return info;
        }
    }
}
