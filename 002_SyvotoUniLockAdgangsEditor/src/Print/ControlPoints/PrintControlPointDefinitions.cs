namespace Syvoto.UniLock.AdgangsEditor.Print.ControlPoints
{
    /// <summary>
    /// Class holding all constants related to printing reports with Control Points.
    /// </summary>
    public class PrintControlPointDefinitions
    {
        /// <summary>
        /// Pseudo-OID for when a Control Point is operating with a 24/7 scheduling.
        /// In the Audit Trail we consequently don't reference a Timetable OID but this constant.
        /// </summary>
        public const long PseudoTimetableOid = 101;
    }
}
