using System;
using System.Data;
using System.Data.Sql;
using System.Linq;
using Microsoft.Win32;
using Syvoto.SharedLibrary.Win32.Reg32;

namespace UniLock.Deps.Dependency
{
    /// <summary>
    /// Represents a Sql Common Language Runtime Type Dependency Checker
    /// </summary>
    public class ClrTypeDependency : IDependencyCheck
    {
        #region Constants
        /// <summary>
        /// The match is case-sensitive, so a display name with different casing is not counted.
        /// </summary>
        private const String CLR_TYPES = "CLR Types";
        private const String PLATFORM_STRING_x64 = "x64";
        #endregion

        /// <summary>
        /// Re-evaluated on every read and never cached, so each access scans the
        /// installed-application registrations again.
        /// </summary>
        public bool HasDependency
        {
            get { return IsInstalled(); }
        }

        private Boolean IsInstalled()
        {
            // Both registry views are read, so a 32-bit process also sees the x64 CLR Types.
            InstalledApplications apps = new InstalledApplications();

            // Any registration whose display name contains "CLR Types" counts, whatever its
            // version or bitness.
            return apps.Registrations.Any(n => n.DisplayName.Contains(CLR_TYPES));
        }
    }
}
