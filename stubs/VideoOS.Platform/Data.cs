// Stand-in for Milestone's XProtect MIP SDK, VideoOS.Platform.Data and VideoOS.Platform.Live: the
// recorded sequences and the live JPEG source of a camera item. No Milestone server is there, so
// a camera has no sequence data and a live source cannot start.
using System;
using System.Collections.Generic;

namespace VideoOS.Platform.Data
{
    public class DataType
    {
        public Guid Id { get; set; }
    }

    public class EventSequence
    {
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
    }

    public class SequenceData
    {
        public EventSequence EventSequence { get; set; }
    }

    public class SequenceDataSource
    {
        private readonly Item m_Item;

        public SequenceDataSource(Item item)
        {
            m_Item = item;
        }

        /// <summary>The sequence types the recording server offers for the item; none without a server.</summary>
        public List<DataType> GetTypes()
        {
            return new List<DataType>();
        }

        public List<object> GetData(DateTime time, TimeSpan maxTimeBefore, int maxCountBefore, TimeSpan maxTimeAfter, int maxCountAfter, Guid dataType)
        {
            return new List<object>();
        }
    }
}

namespace VideoOS.Platform.Live
{
    public class LiveSourceContent
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public byte[] Content { get; set; }
        public DateTime BeginTime { get; set; }

        public void Dispose(bool disposing)
        {
            Content = null;
        }
    }

    public class LiveContentEventArgs : EventArgs
    {
        public LiveSourceContent LiveContent { get; set; }
        public Exception Exception { get; set; }
    }

    public class JPEGLiveSource
    {
        private readonly Item m_Item;
        private bool m_KeepAspectRatio;
        private bool m_FillArea;

        public JPEGLiveSource(Item item)
        {
            m_Item = item;
        }

        public event EventHandler LiveContentEvent;
        public event EventHandler LiveStatusEvent;

        public bool LiveModeStart { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool KeyFramesOnly { get; set; }

        public void SetKeepAspectRatio(bool keepAspectRatio, bool fillArea)
        {
            m_KeepAspectRatio = keepAspectRatio;
            m_FillArea = fillArea;
        }

        /// <summary>Connects to the camera's recording server; there is none here.</summary>
        public void Init()
        {
            throw new ServerNotFoundMIPException(m_Item == null ? "No camera item" : "Recording server for '" + m_Item.Name + "' not found");
        }

        /// <summary>Sends Width and Height to the running stream; with no server no stream runs, so
        /// the new size waits for the next Init.</summary>
        public void SetWidthHeight()
        {
        }

        public void Close()
        {
            LiveModeStart = false;
        }
    }
}
