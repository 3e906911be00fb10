using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.Common.Interfaces.VideoSurveillance
{
    /// <summary>
    /// Makes the video objects of one manufacturer: servers, cameras, view info and the check of
    /// the manufacturer's external components.
    /// </summary>
    public interface IVideoSurveillanceFactory
    {
        IVideoServer GetNewVideoServer(dbVideoServer source = null);
        IVideoCamera GetNewCamera(dbVideoCamera videoCamera);
        IVideoServerViewInfo GetViewInfo();
        IExternalComponentVerifier GetExternalComponentVerifier();
        UniLockObjectType GetExternalComponentSetupPanel();
    }
}
