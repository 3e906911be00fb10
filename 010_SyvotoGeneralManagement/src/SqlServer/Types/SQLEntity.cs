/*
 * Represents one SQL Server instance read from a six-column DataRow, with typed wrappers for name,
 * host, instance, clustering, version and locality. Both constructors first set defaults through
 * PrepareEntity; only the DataRow constructor then parses the row and sets Initialized. Fill turns
 * every row of a table into an entity, and Fullname joins host and instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Types;
using Syvoto.SharedLibrary.Types.Sql;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Microsoft.SqlServer.Management.Smo;

namespace Syvoto.General.Management.SqlServer.Types
{
    public class SQLEntity
    {
        #region - Ctor -
        public SQLEntity()
        {
            PrepareEntity();
            Initialized = false;
        }
        public SQLEntity(DataRow dr)
        {
            PrepareEntity();
            FillObject(dr);
            Initialized = true;
        }
        #endregion
        #region - Public Properties -
        public SQLObjectType<string> Name { get; private set; }
        public SQLObjectType<string> HostName { get; private set; }
        public SQLObjectType<string> InstanceName { get; private set; }
        public SQLValueType<bool> IsClustered { get; private set; }
        public SQLObjectType<string> Version { get; private set; }
        public SQLValueType<bool> IsLocal { get; private set; }
        public bool Initialized { get; private set; }
        /// <summary>
        /// Computed on each read from the current HostName and InstanceName.
        /// </summary>
        public string Fullname => GetFullname(HostName, InstanceName);
        #endregion

        #region - Public Methods -
        public static List<SQLEntity> Fill(DataTable dt)
        {
            var return_value = new List<SQLEntity>(dt.Rows.Count);
            foreach (DataRow row in dt.Rows)
            {
                return_value.Add(new SQLEntity(row));
            }
            return return_value;
        }
        /// <summary>
        /// Host 'SRV1' with instance 'SQLEXPRESS' gives 'SRV1\SQLEXPRESS'; an empty instance gives
        /// just 'SRV1'.
        /// </summary>
        public static string GetFullname(SQLObjectType<string> hostName, SQLObjectType<string> instanceName)
        {
            var fullname = new StringBuilder();
            fullname.Append((string)hostName);
            if (!String.IsNullOrEmpty((string)instanceName))
            {
                fullname.AppendFormat(@"\{0}", instanceName);
            }
            return fullname.ToString();
        }
        #endregion
        #region - Private Methods -
        private void PrepareEntity()
        {
            // Plain string and bool values are assigned through the wrapper types' implicit
            // conversions. This gives FillObject non-null instances to call ParseValue on.
            Name = string.Empty;
            HostName = string.Empty;
            InstanceName = string.Empty;
            IsClustered = false;
            Version = string.Empty;
            IsLocal = false;
        }
        /// <summary>
        /// Reads columns by position, not by name: 0 name, 1 host, 2 instance, 3 clustered, 4
        /// version, 5 local. A row with fewer than six items throws IndexOutOfRangeException.
        /// </summary>
        private void FillObject(DataRow rw)
        {
            Name = (SQLObjectType<string>)Name.ParseValue(rw.ItemArray[0]);
            HostName = (SQLObjectType<string>)HostName.ParseValue(rw.ItemArray[1]);
            InstanceName = (SQLObjectType<string>)InstanceName.ParseValue(rw.ItemArray[2]);
            IsClustered = (SQLValueType<bool>)IsClustered.ParseValue(rw.ItemArray[3]);
            Version = (SQLObjectType<string>)Version.ParseValue(rw.ItemArray[4]);
            IsLocal = (SQLValueType<bool>)IsLocal.ParseValue(rw.ItemArray[5]);
        }
        #endregion
    }
}
