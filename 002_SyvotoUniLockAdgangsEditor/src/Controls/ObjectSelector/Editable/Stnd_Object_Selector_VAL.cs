namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Editable
{
    using System;
    using System.Collections.Generic;
    using Base;
    using Containers;

    /// <summary>
    /// Contract for the val model of the object selector classes.
    /// </summary>
    public interface IObjectSelectorModelVal<TSortId, TId, TValue> : IObjectSelectorModelBase<TSortId, TId, IObjectContainer<TSortId, TId>>
        where TSortId : System.IComparable, System.IComparable<TSortId>, System.IConvertible, System.IEquatable<TSortId>
    {
        /// <summary>
        /// Fills the selected list where each id maps to a single value.
        /// </summary>
        void Populate(IDictionary<TId, TValue> idsSelected);
    }

    /// <summary>
    /// Contract for the val view of the object selector classes.
    /// </summary>
    public interface IObjectSelectorViewVal<TId, TValue> : IObjectSelectorViewBase<TId>
    {
        /// <summary>
        /// Runtime type of the value, for non-generic code.
        /// </summary>
        Type ValueType { get; }

        /// <summary>
        /// Snapshot of the populated data, kept to compare with what Persist returns.
        /// </summary>
        Dictionary<TId, TValue> PopulatedIds { get; set; }

        void Populate(Dictionary<TId, TValue> idsSelected);

        /// <summary>
        /// Returns false when nothing is returned, and in that case idsSelected must not be used.
        /// </summary>
        bool Persist(out Dictionary<TId, TValue> idsSelected);
    }

    /// <summary>
    /// Contract for the controller of the val object selector classes.
    /// </summary>
    public interface IObjectSelectorControllerVal<TId, in TValue> : IObjectSelectorController<TId>
    {
        /// <summary>
        /// Sets the value of the current object.
        /// </summary>
        void UpdateCurrentObject(TValue value);
    }
}
