/*
 * Caches which cameras belong to each control point and the camera objects built for them, loading
 * both through the service client. The constructor loads the association map.
 * ReloadCameraAsociations clears the camera cache and refills the map only when the license allows
 * video surveillance. GetVideoCamera builds a camera with the factory for its manufacturer on
 * first request and reuses it afterwards.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.UniLockVideo;

namespace Syvoto.UniLock.AdgangsEditor.Area
{
public class CameraHelper
    {

        /// <summary>
        ///     RampOid => cameras
        /// </summary>
        private SortedList<long, List<long>> m_ControlPointCameraAssociations =
            new SortedList<long, List<long>>();

        /// <summary>
        ///     cameraOid => Video camera object
        /// </summary>
        private readonly SortedList<long, IVideoCamera> m_LoadedVideoCameras =
            new SortedList<long, IVideoCamera>();

        public CameraHelper()
        {
            ReloadCameraAsociations();
        }

        public void ReloadCameraAsociations()
        {
            m_LoadedVideoCameras.Clear();

            // Without the video right the map is left as it was, so on construction it stays
            // empty.
            if (ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.UseVideoSurveillance, false))
            {
                // The out argument replaces the whole map with the one returned by the service.
                ULServiceClient.UniqueInstance.Data.LoadControlpointCameraAssociations(
                    out m_ControlPointCameraAssociations);
            }
        }

        public bool HasActiveCameraAssociations()
        {
            return m_ControlPointCameraAssociations?.Count != 0;
        }

        public IVideoCamera GetVideoCamera(long videoCameraOid)
        {
            try
            {
                IVideoCamera TmpCam = null;

                // Failed loads and null factory results are not cached, so the next call for the
                // same oid tries again.
                if (!m_LoadedVideoCameras.ContainsKey(videoCameraOid))
                {
                    if (ULServiceClient.UniqueInstance.Data.LoadVideoCamera(videoCameraOid, out dbVideoCamera Cam, false)
                        .IsOk)
                    {
                        TmpCam =
                            VideoSurveillanceFactory.GetFactory(Cam.VideoManufacturer)
                                .GetNewCamera(Cam);

                        if (TmpCam != null)
                        {
                            m_LoadedVideoCameras.Add(videoCameraOid, TmpCam);
                        }
                    }
                }


                // TmpCam is set only when the camera was created in this call; cached cameras are
                // returned below.
                if (TmpCam != null)
                {
                    return TmpCam;
                }

                if (m_LoadedVideoCameras.ContainsKey(videoCameraOid))
                {
                    return m_LoadedVideoCameras[videoCameraOid];
                }

                return null;
            }
            catch
            {
                // Any exception from the service or factory is treated like a missing camera.
                return null;
            }
        }

        public List<long> GetAssociationsCameras(long controlPointOid)
        {
            // An unknown control point gives null rather than an empty list; a known one gives the
            // stored list itself.
            if (!m_ControlPointCameraAssociations.TryGetValue(controlPointOid, out List<long> associationCameras))
            {
                return null;
            }

            return associationCameras;
        }
    }
}
