/*
 * Lets an implementer say which keys and characters it treats as input.
 */
using System.Windows.Forms;

namespace Xceed.UI
{
  public interface IKeyboardHandling
  {
    bool IsInputKey( Keys keyData );
    bool IsInputChar( char charCode );
  }
}
