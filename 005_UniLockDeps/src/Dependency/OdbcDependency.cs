/*
 * Treats the native client as present when its ODBC driver key under HKEY_LOCAL_MACHINE can be
 * opened read-only. The key is checked again on every HasDependency read.
 */
using System;
using Microsoft.Win32;

namespace UniLock.Deps.Dependency
{
    /// <summary>
    /// Represents an ODBC dependency check
    /// </summary>
    public class OdbcDependency : IDependencyCheck
    {
        private const String ODBC_SQL_NATIVECLI_2008 = @"SOFTWARE\ODBC\ODBCINST.INI\SQL Server Native Client 10.0";

        private Boolean IsNativeClientInstalled()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(ODBC_SQL_NATIVECLI_2008, false);
            return (key != null);
        }

        public bool HasDependency
        {
            get { return IsNativeClientInstalled(); }
        }
    }
}
