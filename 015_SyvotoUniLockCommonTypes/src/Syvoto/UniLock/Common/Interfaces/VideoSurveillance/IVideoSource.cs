/*
 * A disposable video feed. It raises frames with timestamps and messages with playback positions,
 * and exposes its manufacturer, config, camera, connection state and a settable frame size.
 */
using System;
using System.Drawing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.Common.Interfaces.VideoSurveillance
{
    public interface IVideoSource : IDisposable
    {
        event Action<DateTime, Image> NewFrame;
        event Action<string, VideoPlaybackMessagePosition> NewMessage;
        VideoManufacturer Manufacturer { get; }
        IVideoPlaybackConfig Config { get; }
        IVideoCamera Camera { get; }
        bool Connected { get; }
        Size FrameSize { get; set; }
    }
}
