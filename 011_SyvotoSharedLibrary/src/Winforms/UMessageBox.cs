/*
 * Shows a WinForms message box, applying formatting, timeout and modifier-key rules around
 * MessageBox.Show. The four public Show overloads differ only in whether the text is a string or a
 * UMessageText (turned into a string with ToString) and in passing a timeout or a modifier, and
 * all of them end in ShowCore. ShowCore builds the message, chooses the owner, shows the box and
 * then adjusts the answer, reading the keyboard through IsModifierDown. Only the first overload
 * can pass a modifier.
 */
using System.Drawing;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Exceptions;

namespace Syvoto.SharedLibrary.Winforms
{
    /// <summary>
    /// The program's message box. A vertical tab in the text separates a headline from the body;
    /// a given exception's message is shown under the text. With a modifier key, an OK/Yes answer
    /// counts only when that key is held down (else Cancel/No). With a timeout (seconds) the box
    /// closes by itself and gives DialogResult.None.
    /// </summary>
    public static class UMessageBox
    {
        public static DialogResult Show(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK,
                                        MessageBoxIcon icon = MessageBoxIcon.None, IWin32Window owner = null,
                                        UException exception = null, Keys? modifier = null)
        {
            return ShowCore(text, 0, caption, buttons, icon, owner, exception, modifier);
        }

        public static DialogResult Show(UMessageText text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK,
                                        MessageBoxIcon icon = MessageBoxIcon.None, IWin32Window owner = null,
                                        UException exception = null)
        {
            return ShowCore(text?.ToString(), 0, caption, buttons, icon, owner, exception, null);
        }

        public static DialogResult Show(string text, int timeout, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK,
                                        MessageBoxIcon icon = MessageBoxIcon.None, IWin32Window owner = null,
                                        UException exception = null)
        {
            return ShowCore(text, timeout, caption, buttons, icon, owner, exception, null);
        }

        public static DialogResult Show(UMessageText text, int timeout, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK,
                                        MessageBoxIcon icon = MessageBoxIcon.None, IWin32Window owner = null,
                                        UException exception = null)
        {
            return ShowCore(text?.ToString(), timeout, caption, buttons, icon, owner, exception, null);
        }

        private static DialogResult ShowCore(string text, int timeout, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
                                             IWin32Window owner, UException exception, Keys? modifier)
        {
            // Example: "Saved\vAll done" becomes "Saved", a blank line, then "All done"; an
            // exception message follows after another blank line.
            string message = (text ?? string.Empty).Replace("\v", "\r\n\r\n");
            if (exception != null)
            {
                message += "\r\n\r\n" + exception.Message;
            }

            DialogResult result;
            // A timeout of zero or less means no timeout. With a timeout, the owner argument is
            // not used.
            if (timeout > 0)
            {
                // An invisible 1x1 form placed far off screen serves as owner, and the timer's
                // tick closes it, which ends the box it owns. The interval is in milliseconds, so
                // a timeout of 5 gives 5000.
                using (var timeoutOwner = new Form { ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Location = new Point(-32000, -32000), Size = new Size(1, 1) })
                using (var timer = new Timer { Interval = timeout * 1000 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        timer.Stop();
                        timeoutOwner.Close();
                    };
                    timeoutOwner.Show();
                    timer.Start();
                    result = MessageBox.Show(timeoutOwner, message, caption ?? string.Empty, buttons, icon);
                    // Stops the timer when the user answers before it fires.
                    timer.Stop();
                }
            }
            else if (owner != null)
            {
                result = MessageBox.Show(owner, message, caption ?? string.Empty, buttons, icon);
            }
            else
            {
                result = MessageBox.Show(message, caption ?? string.Empty, buttons, icon);
            }

            // The key is read after the box has closed, so it must still be held at the moment of
            // the answer. Example: with Keys.ShiftKey, clicking Yes without Shift gives No;
            // Cancel, No and other answers pass unchanged.
            if (modifier.HasValue && !IsModifierDown(modifier.Value))
            {
                if (result == DialogResult.OK)
                {
                    result = DialogResult.Cancel;
                }
                else if (result == DialogResult.Yes)
                {
                    result = DialogResult.No;
                }
            }

            return result;
        }

        private static bool IsModifierDown(Keys modifier)
        {
            // ModifierKeys reports only the Shift, Control and Alt flags, so the key codes for
            // these keys, on either side, are mapped to their flag.
            Keys down = Control.ModifierKeys;
            switch (modifier)
            {
                case Keys.ShiftKey:
                case Keys.LShiftKey:
                case Keys.RShiftKey:
                    return (down & Keys.Shift) == Keys.Shift;
                case Keys.ControlKey:
                case Keys.LControlKey:
                case Keys.RControlKey:
                    return (down & Keys.Control) == Keys.Control;
                case Keys.Menu:
                case Keys.LMenu:
                case Keys.RMenu:
                    return (down & Keys.Alt) == Keys.Alt;
                default:
                    // Any other value is treated as a set of flags that must all be down; for
                    // example, Keys.Control | Keys.Shift needs both.
                    return (down & modifier) == modifier;
            }
        }
    }
}
