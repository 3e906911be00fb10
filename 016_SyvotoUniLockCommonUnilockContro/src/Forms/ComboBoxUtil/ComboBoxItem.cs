/*
 * A combo box entry that holds a display text, which ToString returns so the box shows it.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil {
  public class ComboBoxItem {
    
    public ComboBoxItem(string text) {
      Text = text;
    }

    public string Text { get; private set; }

    public override string ToString() {
      return Text;
    }
  }
}
