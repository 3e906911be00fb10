using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Syvoto.VideoSurveillance.RtspPlayer.Player
{
    /// <summary>
    /// Joins the RTP packets of the metadata track into whole metadata documents. A document ends
    /// with the packet that has the marker bit set; a gap in the sequence numbers drops the
    /// document being collected.
    /// </summary>
    public class MetadataFramer : IMetadataReceiver
    {
        private readonly Action<Stream> m_OnFrame;
        private readonly object m_LockObject = new object();
        private MemoryStream m_Frame = new MemoryStream();
        private int? m_LastSeqNum;
        private bool m_Broken;

        public MetadataFramer(Action<Stream> onFrame)
        {
            m_OnFrame = onFrame;
        }

        public void ProcessMetadata(IntPtr buffer, int size, bool markerBit, int seqNum)
        {
            MemoryStream complete = null;
            lock (m_LockObject)
            {
                // RTP sequence numbers are 16 bit and wrap around.
                if (m_LastSeqNum.HasValue && seqNum != ((m_LastSeqNum.Value + 1) & 0xFFFF))
                {
                    m_Broken = true;
                }
                m_LastSeqNum = seqNum;

                var data = new byte[size];
                Marshal.Copy(buffer, data, 0, size);
                m_Frame.Write(data, 0, size);

                if (markerBit)
                {
                    if (!m_Broken)
                    {
                        complete = m_Frame;
                        complete.Position = 0;
                    }
                    m_Frame = new MemoryStream();
                    m_Broken = false;
                }
            }

            if (complete != null)
            {
                m_OnFrame(complete);
            }
        }
    }
}
