namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Editable
{
    using System;
    using System.Collections.Generic;
    using Base;
    using Containers;

    /// <summary>
    /// Contract for the dualVal model of the object selector classes.
    /// </summary>
    public interface IObjectSelectorModelDualVal<TId, TValue, TValue2> : IObjectSelectorModelBase<string, TId, IObjectContainer<string, TId>>
    {
        /// <summary>
        /// Fills the selected list; each id maps to a pair of values, for example id 7 maps to
        /// (value, value2).
        /// </summary>
        void Populate(IDictionary<TId, Tuple<TValue, TValue2>> idsSelected);
    }

    /// <summary>
    /// Contract for the dualVal view of the object selector classes.
    /// </summary>
    public interface IObjectSelectorViewDualVal<TId, TValue, TValue2> : Base.IObjectSelectorViewBase<TId>
    {
        /// <summary>
        /// Runtime types of the two values, for non-generic code.
        /// </summary>
        Type ValueType { get; }

        Type ValueType2 { get; }

        /// <summary>
        /// Snapshot of what was populated, kept to compare with what Persist returns.
        /// </summary>
        Dictionary<TId, Tuple<TValue, TValue2>> PopulatedIds { get; set; }

        void Populate(Dictionary<TId, Tuple<TValue, TValue2>> ids);

        /// <summary>
        /// Returns false when nothing is returned, and in that case ids must not be used.
        /// </summary>
        bool Persist(out Dictionary<TId, Tuple<TValue, TValue2>> ids);
    }

    /// <summary>
    /// Contract for the controller of the dualVal object selector classes.
    /// </summary>
    public interface IObjectSelectorControllerDualVal<TId, in TValue, in TValue2> : IObjectSelectorController<TId>
    {
        /// <summary>
        /// Sets both values of the current object at once.
        /// </summary>
        void UpdateCurrentObject(TValue value, TValue2 value2);
    }
}
