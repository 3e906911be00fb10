namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

    /// <summary>
    /// Contract for models whose selected list keeps a sort order.
    /// </summary>
    public interface IObjectSelectorModelSortBase<TSortId, TId, out TObjectContainer> : IObjectSelectorModelBase<TSortId, TId, TObjectContainer>
        where TSortId : System.IComparable, System.IComparable<TSortId>, System.IConvertible, System.IEquatable<TSortId>
        where TObjectContainer : class, IObjectContainerSort<TSortId, TId>
    {
    }
}
