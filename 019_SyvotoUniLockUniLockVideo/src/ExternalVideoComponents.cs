using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.UniLockVideo
{
    public static class ExternalVideoComponents
    {
        /// <summary>
        /// True when the external components of the camera's manufacturer are all in place.
        /// Otherwise missingObjectType names the setup panel that fetches them.
        /// </summary>
        public static bool Verify(IVideoCamera camera, out UniLockObjectType missingObjectType)
        {
            var factory = VideoSurveillanceFactory.GetFactory(camera.Manufacturer);
            missingObjectType = factory.GetExternalComponentSetupPanel();
            return factory.GetExternalComponentVerifier().VerifyRequiredFiles();
        }
    }
}
