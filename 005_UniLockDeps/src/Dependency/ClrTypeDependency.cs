using System;
using System.Data;
using System.Data.Sql;
using Microsoft.Win32;

namespace UniLock.Deps.Dependency
{
    /// <summary>
    /// Represents a Sql Common Language Runtime Type Dependency Checker
    /// </summary>
    public class ClrTypeDependency : IDependencyCheck
    {
        #region Constants
        private const String CLR_TYPES = "CLR Types";
        private const String PLATFORM_STRING_x64 = "x64";
        #endregion

        public bool HasDependency
        {
            get { return IsInstalled(); }
        }

        private Boolean IsInstalled()
        {
            Boolean isInstalled = false;
            SqlDataSourceEnumerator sources = SqlDataSourceEnumerator.Instance;

            if (sources != null)
            {
                DataTable table = sources.GetDataSources();

                if (table != null && table.Rows != null)
                    isInstalled = (table.Rows.Count > 0);
            }

            return isInstalled;
        }
    }
}
