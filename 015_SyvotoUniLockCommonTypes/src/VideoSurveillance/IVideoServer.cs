/*
 * Describes one video server record that combines connection operations, cloning, equality,
 * persistence base interfaces and an object id with login data, a manufacturer, a note and two
 * camera collections. Cameras are addressed throughout by a manufacturer-side id string, and the
 * in-use collection can also be addressed by position.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.VideoSurveillance {

    public interface IVideoServer : IVideoServerConnection, ICloneable, IEquatable<IVideoServer>, IdbBaseTypeDOM, IObjectId, IdbBaseTypeName {
        IVideoServerLogin LoginInfo { get; set; }
        IEnumerable<IVideoCamera> AvailableCameras { get; set; }
        /// <summary>
        /// Kept apart from AvailableCameras; single entries are added and removed by id through the
        /// methods below.
        /// </summary>
        IEnumerable<IVideoCamera> CamerasInUse { get; set; }
        VideoManufacturer Manufacturer { get; set; }
        string Note { get; set; }
        void SetLoginInfo(IVideoServerLogin loginVideoServerData);
        void SetCameraUnilockName(string manufacturId, string cameraName);
        void SetAvailableCameras(IEnumerable<IVideoCamera> cameras);
        IVideoCamera GetCameraFromAvailableCameras(string manufacturId);
        void ClearAvailableCameras();
        IVideoCamera GetCameraFromCamerasInUse(string manufacturId);
        void AddCameraToCamerasInUse(string manufacturId);
        void ClearCamerasInUse();
        /// <summary>
        /// Pairs with GetCameraManufacturIDFromCamerasInUse to move between a position and an id,
        /// with CountCamerasInUse giving the size.
        /// </summary>
        int GetIndexFromCamerasInUse(string manufacturId);
        string GetCameraManufacturIDFromCamerasInUse(int index);
        int CountCamerasInUse();
        void DeleteCameraFromCamerasInUse(string manufacturId);
        /// <summary>
        /// Control points are attached to a camera by oid and name and detached again by oid alone.
        /// </summary>
        void AddControlpointToCamera(long controlpointOid, string controlpointName, string manufacturId);
        void DeleteControlpointFromChoosenList(long controlpointOid, string manufacturId);
    }

}
