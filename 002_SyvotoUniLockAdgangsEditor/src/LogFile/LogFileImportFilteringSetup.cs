/*
 * Carries the three category switches read by LogFileImportFiltering; they are fixed at
 * construction because the setters are private.
 */
using Syvoto.UniLock.Common.CommonClassLib.BindingSources.Filtering;

namespace Syvoto.UniLock.AdgangsEditor.LogFile
{
    public class LogFileImportFilteringSetup : IBindingSourceFilteringSetup
    {
        public LogFileImportFilteringSetup(bool normalLogs, bool warningLogs, bool errorLogs)
        {
            NormalLogs = normalLogs;
            WarningLogs = warningLogs;
            ErrorLogs = errorLogs;
        }

        public bool NormalLogs { get; private set; }
        public bool WarningLogs { get; private set; }
        public bool ErrorLogs { get; private set; }
    }
}
