/*
 * Holds the names of the four system databases in lowercase. It tests whether a name, a database
 * wrapper or the database owning a data file is one of them. Each test lowercases its input and
 * compares it exactly against the list. Dispose empties the list and drops it, after which any
 * test throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.General.Management.SqlServer
{
    public sealed class SQLSysDatabases : IDisposable
    {
        public const string SysProc_FixedDrives = "xp_fixeddrives";
        public const string SysProc_DirTree = "xp_dirtree";

        public const string Master = "master";
        public const string Model = "model";
        public const string MSDB = "msdb";
        public const string TempDb = "tempdb";

        /// <summary>
        /// Public and changeable. Added entries must be lowercase to match, since only the input
        /// side is lowercased.
        /// </summary>
        public List<string> SysDatabases;

        // *************************************************************
        public SQLSysDatabases()
        {
            SysDatabases = new List<string>();
            
            SysDatabases.Add(Master);
            SysDatabases.Add(Model);
            SysDatabases.Add(MSDB);
            SysDatabases.Add(TempDb);
        }

        // *************************************************************
        public bool IsSysDb(string database)
        {
            // SingleOrDefault allows at most one match, so a duplicate name added to the list
            // would make every matching test throw.
            return SysDatabases.SingleOrDefault(n => n == database.ToLower()) != null;
        }

        // *************************************************************
        public bool IsSysDb(SQLDatabase database)
        {
            return SysDatabases.SingleOrDefault(n => n == database.Name.ToLower()) != null;
        }

        // *************************************************************
        public bool IsSysDb(Microsoft.SqlServer.Management.Smo.DataFile database)
        {
            // Tests the name of the database that owns the data file, not the file's own name.
            return SysDatabases.SingleOrDefault(n => n == database.Parent.Parent.Name.ToLower()) != null;
        }

        // *************************************************************
        public void Dispose()
        {
            SysDatabases.Clear();
            SysDatabases = null;
        }
    }
}
