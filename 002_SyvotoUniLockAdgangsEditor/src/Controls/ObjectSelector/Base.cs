namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector
{
    using System;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
    using System.Windows.Forms;
    using EventArguments;

    /// <summary>
    /// Contract for class handling the setup for the object selector view.
    /// </summary>
    public interface IObjectSelectorSetup
    {
        /// <summary>
        /// Object type, grid setups and image that the selector view applies in Setup.
        /// </summary>
        UniLockObjectType ObjectType { get; set; }

        ULXceedGridSetup SetupAvailable { get; set; }

        ULXceedGridSetup SetupSelected { get; set; }

        System.Drawing.Image Image { get; set; }
    }

    /// <summary>
    /// Binds a selector to the view it drives; View is the instance last passed to InitView.
    /// </summary>
    public interface IObjectSelector
    {
        Base.IObjectSelectorViewBase View { get; }

        void InitView(Base.IObjectSelectorViewBase view);
    }

    /// <summary>
    /// Contract for the controller of the object selector classes.
    /// </summary>
    public interface IObjectSelectorController :
        MVC.IBasicController,
        IViewClear, IViewReset
    {
        /// <summary>
        /// Raised with the list whose highlighting changed and an int; being a flags enum, both
        /// lists can be passed at once.
        /// </summary>
        event Action<ObjectSelectionListType, int> HighlightingChanged;

        /// <summary>
        /// Moves objects from the available list to the selected list.
        /// </summary>
        void SelectObjects();

        /// <summary>
        /// Moves objects from the selected list back to the available list.
        /// </summary>
        void DeselectObjects();

    }

    //Generic
    /// <summary>
    /// Contract for the controller of the generic object selector classes.
    /// </summary>
    public interface IObjectSelectorController<TId> : IObjectSelectorController
    {
        /// <summary>
        /// Highlights exactly the given ids in the named list.
        /// </summary>
        void HighlightObjects(System.Collections.Generic.HashSet<TId> ids, ObjectSelectionListType objectListType);

        void SetCurrentObject(TId id, ObjectSelectionListType objectListType);

        /// <summary>
        /// Returns default(TId) when the list has nothing highlighted, so callers must handle that
        /// value.
        /// </summary>
        TId GetFirstHighlightedObjectId(ObjectSelectionListType objectListType);

    }

    /// <summary>
    /// Flags, so a caller can target both lists with ObjectsAvailable | ObjectsSelected, which is
    /// 3.
    /// </summary>
    [Flags]
    public enum ObjectSelectionListType
    {
        ObjectsAvailable = 1,
        ObjectsSelected = 2
    }

    /// <summary>
    /// Keys a sub-object list in ISubObjectsContainer; each member selects one separate list.
    /// </summary>
    public enum SubObjectList
    {
        A,
        B,
        C,
    }

    /// <summary>
    /// Enum sorting direction.
    /// </summary>
    public enum ObjectPositionChange
    {
        /// <summary>
        /// Direction for moving an object within the sorted list.
        /// </summary>
        Decrease,
        Increase,
        // Moving toward the start of the list, as the sorted container names it.
        Previous = Decrease
    }
}
