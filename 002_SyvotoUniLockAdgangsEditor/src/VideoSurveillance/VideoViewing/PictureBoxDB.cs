/*
 * A picture box that paints with double buffering. If the base paint throws, it catches the
 * exception, sets Faulted for the rest of its life and traces the error, so that paint pass just
 * ends instead of letting the error escape.
 */
using System;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing
{
    public class PictureBoxDB : PictureBox
    {
        public PictureBoxDB()
        {
            DoubleBuffered = true;
            Faulted = false;
        }
        public Boolean Faulted { get; private set; }
        protected override void OnPaint(PaintEventArgs e)
        {
            try { base.OnPaint(e); }
            catch (Exception ex)
            {
                Faulted = true;
                SyvotoTrace.Tracer.TraceError("PictureBoxDB::OnPaint  Exception  {0}", ex.ToString());
                return;
            }
        }
    }

}
