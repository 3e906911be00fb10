/*
 * Holds a single SolidBrush that starts black, which Get(Color) recolors in place and returns.
 * Every returned brush is the same object and stays owned by this wrapper until Dispose.
 */
using System;
using System.Drawing;

namespace Syvoto.UniLock.Common.UnilockControls.DrawingTools
{
    /// <summary>
    /// Container for a Color coded brush.
    /// Used for handeling resource data.
    /// </summary>
    internal class ULSolidBrush : IDisposable
    {
        private readonly SolidBrush m_Brush;

        public ULSolidBrush()
        {
            m_Brush = new SolidBrush(Color.Black);
        }

        public void Dispose()
        {
            m_Brush.Dispose();
        }

        public Color Color
        {
            get { return m_Brush.Color; }
            set { m_Brush.Color = value; }
        }

        public SolidBrush Get()
        {
            return m_Brush;
        }

        /// <summary>
        /// The color set here stays for later Get() calls.
        /// </summary>
        public SolidBrush Get(Color color)
        {
            m_Brush.Color = color;
            return m_Brush;
        }
    }
}
