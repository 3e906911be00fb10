using System.Drawing;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers
{
/// <summary>
/// Object info containing a value, another value
/// </summary>
/// <typeparam name="TId">Type of the id</typeparam>
/// <typeparam name="TValue">Type of the value</typeparam>
/// <typeparam name="TValue2">Type of another value</typeparam>
public class ObjectInfoDualVal<TId, TValue, TValue2> : ObjectInfo<TId>
{
    /// <summary>
    /// New instance of the object info value container
    /// </summary>
    /// <param name="id">Id of the object</param>
    /// <param name="image">Image for display</param>
    /// <param name="name">Name for display</param>
    /// <param name="value">Value to store</param>
    /// <param name="value2">Another value to store</param>
    public ObjectInfoDualVal(TId id, Image image, string name, TValue value, TValue2 value2) :
        base(id, image, name)
    {
        // Derives from ObjectInfo, so it sorts by name and neither value takes part in sorting;
        // the shorter constructor stores default for both, e.g. null for reference types.
        this.Value = value;
        this.Value2 = value2;
    }
    /// <summary>
    /// Alternative constructor without value arguments
    /// </summary>
    /// <param name="id">Id of the object</param>
    /// <param name="image">Image for display</param>
    /// <param name="name">Name for display</param>
    public ObjectInfoDualVal(TId id, Image image, string name) :
        this(id, image, name, default, default)
    {
    }

    /// <summary>
    /// Access to the value
    /// </summary>
    public TValue Value { get; set; }
    /// <summary>
    /// Access to another value
    /// </summary>
    public TValue2 Value2 { get; set; }
}
}
