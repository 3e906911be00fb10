/*
 * Shows a WaitInfo marquee dialog modally on a separate background thread, so the calling thread
 * keeps running while the dialog is displayed. The ShowMarquee methods create the dialog and start
 * that thread. UpdateInfoMessage changes the dialog's message while it is shown, and Close asks
 * the dialog to close, then waits briefly for the thread to end before aborting it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.SharedLibrary.Winforms
  {
  public class WaitModalDialog
    {
    private readonly WaitInfo m_Dialog;
    private Thread m_Thread;
    private Point? m_Position;
    private
    WaitModalDialog
      (
      string title,
      string
      shortMessage)
      {
      // The dialog is obtained here on the caller's thread but is shown later by WaitForEnd on the
      // worker thread.
      m_Dialog = WaitInfo.ShowMarquee(title, shortMessage);
      }


    public static
    WaitModalDialog
    ShowMarquee
      (
      string title,
      string shortMessage,
      Form parentForm = null)
      {
      var me      = new WaitModalDialog(title, shortMessage);

      me.StartThread();

      return me;
      }

    public static
    WaitModalDialog
    ShowMarquee
      (
      string title,
      string shortMessage,
      Rectangle parentRectangle)

      {
      var me      = new WaitModalDialog(title, shortMessage);

      me.StartThread();

      return me;
      }

    public static
    WaitModalDialog
    ShowMarqueeScreenCentered
      (
      string title,
      string shortMessage)
      {
      var forms           = Application.OpenForms.Cast<Form>();
      // The first open form that is an MDI container serves as the main form. If none exists, the
      // plain ShowMarquee overload is used.
      var mainForm        = forms.FirstOrDefault(f => f.IsMdiContainer);
      WaitModalDialog theForm = null;
      if (mainForm != null)
        {
        SafeInvoker.Call(() =>
          {
          // The client area is converted to screen coordinates inside the delegate passed along
          // with mainForm. theForm is captured and assigned there.
          Rectangle rect = mainForm.RectangleToScreen(mainForm.ClientRectangle);
          theForm = ShowMarquee(title, shortMessage, rect);
          }, mainForm);
        }
      else
        theForm = ShowMarquee(title, shortMessage);
      return theForm;
      }

    public
    void
    Close
      ()
      {
      try
        {
        m_Dialog.DoClose();
        // Waits up to 800 ms for ShowDialog to return on the worker thread; if it has not
        // returned, the thread is aborted.
        if (!m_Thread.Join(800))
          {
          Abort();
          }

        }
      catch (Exception exc)
        {
        // Errors are traced rather than passed to the caller.
        SyvotoTrace.Tracer.TraceError("WaitModalDialog::Close  Exception  {0}  Stack {1}",
          exc.ToString(), exc.StackTrace);
        }
      }

    private
    void
    Abort
      ()
      {
      try
        {
        m_Thread.Abort();
        }
      catch (Exception exc)
        {
        SyvotoTrace.Tracer.TraceError("WaitModalDialog::Abort  Exception  {0}  Stack {1}",
          exc.ToString(), exc.StackTrace);
        }
      }

    private
    void
    StartThread
      ()
      {
      m_Thread              = new Thread(WaitForEnd);
      // As a background thread, it does not keep the process alive once foreground threads end.
      m_Thread.IsBackground = true;
      m_Thread.Start();
      }

    private
    void
    WaitForEnd
      ()
      {
      try
        {
        if (m_Position.HasValue)
          {
          m_Dialog.StartPosition  = FormStartPosition.Manual;
          m_Dialog.Location       = m_Position.Value;
          }
        else
          {
          m_Dialog.StartPosition = FormStartPosition.CenterScreen;
          }
        // ShowDialog blocks this worker thread until the dialog closes, and that return is what
        // Close's Join waits for.
        m_Dialog.ShowDialog();
        }
      catch (Exception exc)
        {
        SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo( exc.Message, false));
        }
      }

    public
    void
    UpdateInfoMessage
      (
      string shortMessage)
      {
      m_Dialog.InfoMessage = shortMessage;
      }
    }
  }
