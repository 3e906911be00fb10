/*
 * Extends the WinForms Button with an optional key value, EnableKey, that callers set and read.
 */
using System.Windows.Forms;

namespace Syvoto.SharedLibrary.Winforms
  {
  public class ULButton : Button

    {
    public Keys? EnableKey { get; set; }
    }
  }
