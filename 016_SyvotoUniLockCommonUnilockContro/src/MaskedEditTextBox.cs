using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// The masked text box the editor's forms use (the framework's MaskedTextBox).
    /// </summary>
    public class MaskedEditTextBox : MaskedTextBox
    {
    }
}
