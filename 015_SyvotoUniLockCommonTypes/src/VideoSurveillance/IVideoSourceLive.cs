/*
 * Disposable live video source that supports only basic play and stop, and that can be told there
 * is no license.
 */
using Syvoto.UniLock.Common.Interfaces.VideoSurveillance;
using System;

namespace Syvoto.UniLock.Common.Types.VideoSurveillance {
    public interface IVideoSourceLive : IVideoSource, IDisposable, IVideoPlaybackHandler {
        void NoLicense();
    }

}
