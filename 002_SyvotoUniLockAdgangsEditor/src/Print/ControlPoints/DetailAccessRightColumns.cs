namespace Syvoto.UniLock.AdgangsEditor.Print.ControlPoints
{
    /// <summary>
    /// The fixed entries of the extra person columns in the control point printout; the other
    /// entries are master data field numbers.
    /// </summary>
    public enum DetailAccessRightColumns : long
    {
        /// <summary>
        /// The person's timetable for the control point (the "Tidstabel" entry of the print dialog).
        /// </summary>
        TimetableName = 101
    }
}
