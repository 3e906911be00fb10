namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    /// <summary>
    /// Which form variant shows an object. ObjectList is the default value.
    /// </summary>
    public enum ObjectViewKind
    {
        ObjectList,
        SingleObject,
        SystemObject,
        // Other spellings that the editor's callers use for the default (the object's window).
        New = ObjectList,
        Default = ObjectList,
        Normal = ObjectList,
        View = ObjectList,
        Edit = ObjectList,
        MDI = ObjectList,
        Dialog = ObjectList,
        PerformSuppressShow = ObjectList,
        GridAndEditFormW = ObjectList,
        // The grid variant of a window that has one besides its edit window (the area grid).
        Grid = 3
    }
}
