/*
 * Wraps one GDI+ Pen that starts black, 1 wide, and is reused. Every Get overload changes that
 * same pen's color or width in place and returns it, so callers never get a new pen. Callers must
 * not dispose what Get returns, because this wrapper owns the pen until its Dispose releases it.
 */
using System;
using System.Drawing;

namespace Syvoto.UniLock.Common.UnilockControls.DrawingTools
{
    /// <summary>
    /// Container for a Color coded pen.
    /// Used for handeling resource data.
    /// </summary>
    internal class ULPen : IDisposable
    {
        private readonly Pen m_Pen;

        public ULPen()
        {
            m_Pen = new Pen(Color.Black);
        }

        public void Dispose()
        {
            m_Pen.Dispose();
        }

        public Color Color
        {
            get { return m_Pen.Color; }
            set { m_Pen.Color = value; }
        }

        public float Width
        {
            get { return m_Pen.Width; }
            set { m_Pen.Width = value; }
        }

        public Pen Get()
        {
            return m_Pen;
        }

        /// <summary>
        /// The change persists: after Get(Color.Red), a later plain Get() still returns a red pen.
        /// </summary>
        public Pen Get(Color color)
        {
            m_Pen.Color = color;
            return m_Pen;
        }

        public Pen Get(float width)
        {
            m_Pen.Width = width;
            return m_Pen;
        }

        public Pen Get(Color color, float width)
        {
            m_Pen.Color = color;
            m_Pen.Width = width;
            return m_Pen;
        }
    }
}
