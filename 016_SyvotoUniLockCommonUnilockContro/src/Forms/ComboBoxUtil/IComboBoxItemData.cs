/*
 * Read-only combo box item pairing display Text with Data; covariant in TData.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil
{

    public interface IComboBoxItemData<out TData>
    {
        TData Data { get; }
        string Text { get; }
    }

}
