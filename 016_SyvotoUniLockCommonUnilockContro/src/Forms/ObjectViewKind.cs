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
        // Other spellings that the editor uses: a list of objects, one object's form (to edit,
        // jump to or create it), or a system window (licence, log file, poller, setup page).
        Default = ObjectList,
        Normal = ObjectList,
        Grid = ObjectList,
        Edit = SingleObject,
        New = SingleObject,
        GridAndEditFormW = SingleObject,
        PerformSuppressShow = SingleObject,
        View = SystemObject,
        MDI = SystemObject,
        Dialog = SystemObject,
    }
}
