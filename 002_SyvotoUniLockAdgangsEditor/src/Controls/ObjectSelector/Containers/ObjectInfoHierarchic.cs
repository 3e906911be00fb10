using System.Drawing;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers
{
/// <summary>
/// Object information holding sub object containers, sorted by name
/// </summary>
/// <typeparam name="TId">Type of the id</typeparam>
public class ObjectInfoHierarchic<TId> : ObjectInfoHierarchicBase<string, TId>
{
    public ObjectInfoHierarchic(TId id, Image image, string name) : base(id, image, name)
    {
        // Sorted by the name given here; later changes to Name do not move it.
        this.SortId = new ObjectInfoSortId(name);
    }
}
}
