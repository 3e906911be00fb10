/*
 * Reads the uninstall key under HKLM through the 64 bit view and then the 32 bit view, opens each
 * subkey read-only and keeps the entries with a non-empty DisplayName. The list is built once in
 * the constructor, so programs installed afterwards do not appear in it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Syvoto.SharedLibrary.Win32.Reg32
{
    /// <summary>
    /// The programs registered for uninstall on this machine, from both the 64 and the 32 bit
    /// registry views.
    /// </summary>
    public class InstalledApplications
    {
        private const String UNINSTALL_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        public InstalledApplications()
        {
            var registrations = new List<InstalledApplication>();
            // Entries are not merged across views: a name found under both is listed twice, the 64
            // bit one first.
            foreach (var view in new[] { RegistryView.Registry64, RegistryView.Registry32 })
            {
                using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
                using (var uninstallKey = baseKey.OpenSubKey(UNINSTALL_KEY, false))
                {
                    // OpenSubKey gives null when the key is absent in this view, which skips just
                    // that view.
                    if (uninstallKey == null)
                        continue;

                    foreach (var name in uninstallKey.GetSubKeyNames())
                    {
                        // A subkey can be removed between listing the names and opening it, giving
                        // null here, which is treated like a missing name.
                        using (var appKey = uninstallKey.OpenSubKey(name, false))
                        {
                            // Entries without a display name are updates and components, not programs.
                            var displayName = appKey == null ? null : appKey.GetValue("DisplayName") as String;
                            if (!String.IsNullOrEmpty(displayName))
                                registrations.Add(new InstalledApplication(displayName));
                        }
                    }
                }
            }
            Registrations = registrations;
        }

        public IEnumerable<InstalledApplication> Registrations { get; private set; }
    }

    /// <summary>
    /// One registered program.
    /// </summary>
    public class InstalledApplication
    {
        /// <summary>
        /// Internal, so only this assembly creates entries.
        /// </summary>
        internal InstalledApplication(String displayName)
        {
            DisplayName = displayName;
        }

        public String DisplayName { get; private set; }
    }
}
