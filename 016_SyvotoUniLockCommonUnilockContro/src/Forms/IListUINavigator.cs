/*
 * Contract for stepping through a list: Move goes forward or back, SelectItem picks an index, and
 * Behavior holds a ListBehavior.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    public interface IListUINavigator
    {
        void Move(bool Forward);
        void Next();
        void Prev();
        void SelectItem(int Index, bool RemoveExistingSelections);
        ListBehavior Behavior { get; set; }
        int NextIndex { get; }
    }
}
