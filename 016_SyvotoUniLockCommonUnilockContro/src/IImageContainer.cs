/*
 * Contract for a control exposing a settable WinForms ImageList.
 */
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls
{
  public interface IImageContainer
  {
    ImageList ImageList { get; set; }
  }
}
