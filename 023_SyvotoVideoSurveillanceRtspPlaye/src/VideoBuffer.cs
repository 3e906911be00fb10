using System;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;
using Syvoto.VideoSurveillance.RtspPlayer.Player.PlayerLib;
using Syvoto.VideoSurveillance.RtspPlayer.Utils.Common;

namespace Syvoto.VideoSurveillance.RtspPlayer.Utils.Common
{
    /// <summary>
    /// A disposable that gives access to a value while it is held.
    /// </summary>
    public interface IDisposable<out T> : IDisposable
    {
        T value { get; }
    }
}

namespace Syvoto.VideoSurveillance.RtspPlayer.Player.PlayerLib
{
    /// <summary>
    /// A mapped view of a video buffer: the header the player writes (frame count, server time,
    /// playback duration) followed by the pixels.
    /// </summary>
    public class MappedData
    {
        public MappedData(IntPtr headerPtr)
        {
            this.headerPtr = headerPtr;
            scan0Ptr = headerPtr + VideoBuffer.HeaderSize;
        }

        public IntPtr headerPtr { get; }
        public IntPtr scan0Ptr { get; }
    }
}

namespace Syvoto.VideoSurveillance.RtspPlayer.Player
{
    /// <summary>
    /// Shared memory that the player writes decoded frames into and the viewer reads them from.
    /// It is passed to the player host process by name, and each process maps it on Lock.
    /// </summary>
    [Serializable]
    public class VideoBuffer
    {
        /// <summary>Frame count, server time ticks and playback duration ticks, 8 bytes each.</summary>
        public const int HeaderSize = 3 * sizeof(long);
        public const int FrameCountOffset = 0;
        public const int ServerTimeOffset = 8;
        public const int PlaybackDurationOffset = 16;

        private readonly string m_Name = "VideoBuffer-" + Guid.NewGuid().ToString("N");
        [NonSerialized]
        private MemoryMappedFile m_File;

        public VideoBuffer(int width, int height, int pixelFormat)
        {
            this.width = width;
            this.height = height;
            this.pixelFormat = pixelFormat;
            // Rows are padded to 4 bytes, as a bitmap's stride must be.
            stride = (width * PixFrmt.BytesPerPixel(pixelFormat) + 3) & ~3;
        }

        public int width { get; }
        public int height { get; }
        public int stride { get; }
        public int pixelFormat { get; }
        public long size => HeaderSize + (long)stride * height;

        /// <summary>
        /// Maps the buffer until the result is disposed. Locks may be nested.
        /// </summary>
        public IDisposable<MappedData> Lock()
        {
            lock (m_Name)
            {
                if (m_File == null)
                {
                    m_File = MemoryMappedFile.CreateOrOpen(m_Name, size);
                }
            }
            return new BufferLock(m_File.CreateViewAccessor(0, size));
        }

        private sealed class BufferLock : IDisposable<MappedData>
        {
            private MemoryMappedViewAccessor m_View;

            public unsafe BufferLock(MemoryMappedViewAccessor view)
            {
                m_View = view;
                byte* ptr = null;
                view.SafeMemoryMappedViewHandle.AcquirePointer(ref ptr);
                value = new MappedData(new IntPtr(ptr + view.PointerOffset));
            }

            public MappedData value { get; }

            public void Dispose()
            {
                if (m_View != null)
                {
                    m_View.SafeMemoryMappedViewHandle.ReleasePointer();
                    m_View.Dispose();
                    m_View = null;
                }
            }
        }
    }

    /// <summary>
    /// Pixel formats of a video buffer.
    /// </summary>
    public static class PixFrmt
    {
        public const int bgr24 = 0;

        public static int BytesPerPixel(int pixelFormat)
        {
            switch (pixelFormat)
            {
                case bgr24:
                    return 3;
                default:
                    throw new ArgumentOutOfRangeException(nameof(pixelFormat), pixelFormat, "Unknown pixel format");
            }
        }

        public static System.Drawing.Imaging.PixelFormat WinFormPixelFormat(int pixelFormat)
        {
            switch (pixelFormat)
            {
                // GDI+ keeps 24 bpp pixels in blue, green, red byte order.
                case bgr24:
                    return System.Drawing.Imaging.PixelFormat.Format24bppRgb;
                default:
                    throw new ArgumentOutOfRangeException(nameof(pixelFormat), pixelFormat, "Unknown pixel format");
            }
        }
    }

    /// <summary>
    /// What the player has written into a video buffer: the frames so far, the server time of the
    /// last frame and how far recorded playback has got.
    /// </summary>
    public class PlaybackStatistics
    {
        public static PlaybackStatistics Start()
        {
            return new PlaybackStatistics();
        }

        public long FrameCount { get; private set; }
        public DateTime ServerTime { get; private set; } = DateTime.MinValue;
        public TimeSpan PlaybackDuration { get; private set; } = TimeSpan.Zero;

        public void Update(VideoBuffer videoBuffer)
        {
            using (var mappedData = videoBuffer.Lock())
            {
                IntPtr header = mappedData.value.headerPtr;
                FrameCount = Marshal.ReadInt64(header, VideoBuffer.FrameCountOffset);
                long serverTicks = Marshal.ReadInt64(header, VideoBuffer.ServerTimeOffset);
                ServerTime = serverTicks > 0 ? new DateTime(serverTicks, DateTimeKind.Utc).ToLocalTime() : DateTime.MinValue;
                PlaybackDuration = TimeSpan.FromTicks(Marshal.ReadInt64(header, VideoBuffer.PlaybackDurationOffset));
            }
        }
    }
}
