namespace Syvoto.UniLock.AdgangsEditor.Print.LogSearch
{
    public interface ILogSearchPrint
    {
        /// <summary>
        /// LogCounter and LogPointer track how far the log entries are printed, so printing can
        /// resume across pages.
        /// </summary>
        int LogCounter { get; set; }
        int LogPointer { get; set; }
        /// <summary>
        /// Retrieve the individual filename - which can be adapted on demand and
        /// based on the content of the print and is returned without extension
        /// </summary>
        string DefaultPrintFileName { get; }

        void SetupCriteriaColumns();
        void DrawCriteria();
        void SetupResultColumns();
        void DrawResult();
    }
}
