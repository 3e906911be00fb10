namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
    using Containers;
    using EventArguments;
    using Validation;

    /// <summary>
    /// Contract for the basic model of the object selector classes.
    /// </summary>
    public interface IObjectSelectorModelBase :
        MVC.IBasicModel,
        IViewClear, IViewReset
    {
        /// <summary>
        /// Gets if the model contains any sorting information.
        /// </summary>
        bool Sortable { get; }

        /// <summary>
        /// Drops highlighting that points at objects no longer present, unlike ClearHighlighting,
        /// which removes it all.
        /// </summary>
        void CleanupHighlighting();
    }

    /// <summary>
    /// Contract for the generic model of the object selector classes.
    /// </summary>
    public interface IObjectSelectorModelBase<TId> : IObjectSelectorModelBase
    {
        /// <summary>
        /// Gets container for the available collection.
        /// </summary>
        IObjectContainer<string, TId> ObjectsAvailable { get; }

        /// <summary>
        /// Initializes available objects.
        /// </summary>
        void Init(IEnumerable<Containers.ObjectInfo<TId>> objectsAvailable, bool fireUpdate = true);
    }

    /// <summary>
    /// Contract for the specialized generic model of the object selector classes.
    /// </summary>
    public interface IObjectSelectorModelBase<TSortId, TId, out TObjectContainer> : IObjectSelectorModelBase<TId>
        where TSortId : System.IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
        where TObjectContainer : class, IObjectContainer<TSortId, TId>
    {
        /// <summary>
        /// Gets the object validator.
        /// </summary>
        IObjectInfoValidator ObjectValidator { get; }

        /// <summary>
        /// Gets the container creator.
        /// </summary>
        ObjectInfoCreator<TSortId, TId> ObjectCreator { get; }

        /// <summary>
        /// Gets container for the selected collection.
        /// </summary>
        TObjectContainer ObjectsSelected { get; }
    }

    /// <summary>
    /// Contract for the basic view of the object selector class.
    /// </summary>
    public interface IObjectSelectorViewBase :
        MVC.IBasicView,
        IJumpToObject,
        IViewClear, IViewReset, IViewDirty, IViewPopulate, INotifyValidated
    {
        /// <summary>
        /// View-side events that the controller subscribes to so it can react to user actions.
        /// </summary>
        event EventHandler<EventArgs> Updated;

        event EventHandler<HighlightingUpdatedEventArgs> HighlightingUpdated;

        event EventHandler<CurrentObjectChangedEventArgs> CurrentObjectChanged;

        event EventHandler<EventArgs> SelectedObjectsChanged;

        /// <summary>
        /// Asks for the available objects to be reloaded.
        /// </summary>
        event EventHandler<ReloadEventArgs> Reload;

        /// <summary>
        /// Controls of the selected-objects pane, exposed so a designer or setup code can assign
        /// them.
        /// </summary>
        Label SelectedLabel { get; set; }

        Button SelectedJumpButton { get; set; }

        ULXceedGrid SelectedGrid { get; set; }

        Button RemoveButton { get; set; }

        Label RemoveLabel { get; set; }

        Button SelectedUpwardButton { get; set; }

        Button SelectedDownwardButton { get; set; }

        /// <summary>
        /// Width of the selected pane; only this one has a setter, while AvailableObjectWidth is
        /// read-only.
        /// </summary>
        float SelectedObjectWidth { get; set; }

        /// <summary>
        /// Controls of the available-objects pane.
        /// </summary>
        Label AvailableLabel { get; set; }

        Button AvailableJumpButton { get; set; }

        ULXceedGrid AvailableGrid { get; set; }

        Button AddButton { get; set; }

        Label AddLabel { get; set; }

        Button AvailableReloadButton { get; set; }

        Label AvailableReloadLabel { get; set; }

        float AvailableObjectWidth { get; }

        /// <summary>
        /// Runtime type of the id, so non-generic code can tell which generic view it is holding.
        /// </summary>
        System.Type IdType { get; }

        /// <summary>
        /// When true, selecting objects also makes them the current row.
        /// </summary>
        bool SetCurrentOnSelect { get; set; }

        bool Activated { get; set; }

        bool Enabled { get; set; }

        Image Image { get; }

        string AvailableObjectDescription { get; set; }

        string SelectedObjectDescription { get; set; }

        bool JumpButtonsVisible { get; set; }

        /// <summary>
        /// Sets up the view.
        /// </summary>
        void Setup(IObjectSelectorSetup setup);

        /// <summary>
        /// Make the object in the list current.
        /// </summary>
        void InitCurrentRow(ObjectSelectionListType objectListType,  int rowIndex = 0);

        /// <summary>
        /// Connects the grids to the container BindingSources; Unbind disconnects one or both
        /// lists.
        /// </summary>
        void Bind();

        void Unbind(ObjectSelectionListType objectListType = ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected);

        /// <summary>
        /// When metadataChanged is true, column and schema information is refreshed, not just the
        /// values.
        /// </summary>
        void ResetBindings(ObjectSelectionListType objectListType, bool metadataChanged);

        /// <summary>
        /// Pushes the container's highlight state into the grid of the given list.
        /// </summary>
        void SetHighlightedObjects(ObjectSelectionListType objectListType);

        /// <summary>
        /// Recomputes which buttons are enabled from the current selection and highlighting.
        /// </summary>
        void SetButtonsEnabling();

        /// <summary>
        /// Set the current object in the grid.
        /// </summary>
        void SetCurrentObject(ObjectSelectionListType objectListType);
    }

    /// <summary>
    /// View that accepts objects as infos or as an id-to-name map.
    /// </summary>
    public interface IObjectSelectorViewBase<TId> : IObjectSelectorViewBase
    {
        void Init(IEnumerable<Containers.ObjectInfo<TId>> objects);

        void Init(IDictionary<TId, string> objects);
    }
}
