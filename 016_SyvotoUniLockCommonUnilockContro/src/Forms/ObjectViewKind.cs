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
        // The area list window (AreaView); Editor.GetObjectFormType opens it for Grid and the area's
        // edit window (ObjectArea) for every other kind, so Grid has a number of its own.
        Grid,
        // Other spellings that the editor uses: a list of objects, one object's form (to edit,
        // jump to or create it), or a system window (licence, log file, poller, setup page).
        Default = ObjectList,
        Normal = ObjectList,
        Edit = SingleObject,
        New = SingleObject,
        GridAndEditFormW = SingleObject,
        PerformSuppressShow = SingleObject,
        View = SystemObject,
        MDI = SystemObject,
        Dialog = SystemObject,
    }
}
