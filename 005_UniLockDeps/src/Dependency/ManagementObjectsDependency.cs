/*
 * Reports whether a SQL Server 2008 Management Objects package is among the registered installed
 * applications. It scans their display names again each time HasDependency is read.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.Data.Sql;
using Syvoto.SharedLibrary.Win32.Reg32;

namespace UniLock.Deps.Dependency
{
    public class ManagementObjectsDependency : IDependencyCheck
    {
        #region Constants
        private const String MANAGEMENT_OBJECTS = "Management Objects";
        private const String OBJECT_VERSION = "Microsoft SQL Server 2008";
        #endregion

        #region Properties
        public bool HasDependency
        {
            get { return IsInstalled(); }
        }
        #endregion

        private Boolean IsInstalled()
        {
            Boolean isInstalled = false;

            InstalledApplications apps = new InstalledApplications();

            // The match ignores letter case, and a name must contain both phrases. Null names are
            // skipped first so that ToLower never runs on null.
            var app = apps.Registrations.FirstOrDefault(n => n.DisplayName != null && n.DisplayName.ToLower().Contains(MANAGEMENT_OBJECTS.ToLower()) && n.DisplayName.ToLower().Contains(OBJECT_VERSION.ToLower()));

            if (app != null && app.DisplayName.ToLower().Contains(OBJECT_VERSION.ToLower()))
                isInstalled = true;

            return isInstalled;
        }
    }
}
