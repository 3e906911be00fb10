/*
 * Reads and writes the access-control application's data in Microsoft Access files through OLE DB,
 * and reads the license and statistics that go with it. Two connections are kept. The main one,
 * opened by Connect, is used by the object, list, access-right and log-search queries. The log one
 * is opened and closed again for each log file while hourly statistics are gathered. Connect must
 * succeed before any query method runs, because every command is built on the stored connection
 * without checking it first. Dates written into SQL text go through the OLE Automation number
 * format helpers, and Access booleans through GetBool.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Syvoto.General;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.AdgangsStatistik;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib.Utils;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Common.Types.Collections;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;


#pragma warning disable 618



namespace Syvoto.UniLock.Common.CommonClassLib.Db.Legacy
{
    /// <summary>
    /// Class for handling data of the Unilock application,
    /// encapsulating specific Microsoft Access storage.
    /// </summary>
    public sealed partial class DataServiceMSAccessLegacy : IDataService, IULService, IULMsAccessServiceContract
    {
        #region Fields
        /// <summary>
        /// Connection to the main database.mdb, set only by Connect and cleared only by Disconnect;
        /// every query method except the statistics one builds its commands on it.
        /// </summary>
        private OleDbConnection m_Connection;
        /// <summary>
        /// Connection to one log database at a time; ConnectLog sets it and DisconnectLog clears
        /// it, so it is null between files while statistics are collected.
        /// </summary>
        private OleDbConnection m_LogConnection;
        #endregion



        #region Methods
        #region Database operations

        /// <summary>
        /// Connects to the Ms Access Database holding person data etc.
        /// </summary>
        /// <returns>true if successfull, otherwise false</returns>
        public bool Connect()
        {
            // Jet 4.0 provider prefix; the database file path is appended directly after "Data
            // Source=".
            const string strProvider = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=";

            // The database is located relative to the folder of the running assembly, not the
            // working directory, so the path is <assembly folder>\data\database\database.mdb.
            Assembly assembly = Assembly.GetExecutingAssembly();

            string pathAndFileName = assembly.Location;
            FileInfo file          = new FileInfo(pathAndFileName);
            pathAndFileName = file.DirectoryName + "\\data\\database\\database.mdb";

            string connectString = strProvider + pathAndFileName;

            // Check first.
            if (m_Connection != null)
                return false;
            // Open failures of any kind (missing file, missing Jet provider, locked file) are
            // turned into a false result rather than thrown.
            try
            {
                // The field is assigned before Open, so the connection object is kept in the field
                // even when Open then throws.
                m_Connection = new OleDbConnection(connectString);
                m_Connection.Open();
            }
            catch (Exception)
            {
                // The caught exception is dropped; callers only learn that the connection could
                // not be made.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Connects to the Log file
        /// </summary>
        /// <param name="filename">name and path of log file</param>
        /// <returns>true if successfull, otherwise false</returns>
        public bool ConnectLog(String filename)
        {
            // The caller's path is inserted unchanged after "Data Source=", so it must be a full
            // path to an .mdb file.
            String connectString = String.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}", filename);

            // Check first.
            if (m_LogConnection != null)
                return false;
            try
            {
                // Assigned before Open so that the catch below can dispose it through
                // DisconnectLog.
                m_LogConnection = new OleDbConnection(connectString);
                m_LogConnection.Open();
            }
            catch (Exception)
            {
                // Disposes the half-opened connection and sets the field back to null, so
                // LogConnected reports false and a later ConnectLog call for the next file can
                // proceed.
                DisconnectLog();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Determines whether the database is connected
        /// </summary>
        /// <returns>true if the database is connected, otherwise false</returns>
        public bool Connected
        {
            get
            {
                // A null field means Connect was never called or Disconnect has run since.
                if (m_Connection == null)
                {
                    return false;
                }
                // State is tested as a flag, so any state that includes the Open bit counts as
                // connected.
                return (m_Connection.State & ConnectionState.Open) == ConnectionState.Open;
            }
        }

        /// <summary>
        /// Close the Database connection.
        /// </summary>
        public void Disconnect()
        {
            if (m_Connection == null)
            {
                return;
            }

            try
            {
                // Errors while disposing are swallowed, so Disconnect never throws.
                m_Connection.Dispose();
            }
            catch
            {
            }
            finally
            {
                // Clearing the field in finally, even after a failed Dispose, lets a later Connect
                // call open a new connection instead of returning false.
                m_Connection = null;
            }
        }

        /// <summary>
        /// Close the Database Log connection.
        /// </summary>
        public void DisconnectLog()
        {
            if (m_LogConnection == null)
            {
                return;
            }

            try
            {
                m_LogConnection.Dispose();
            }
            catch
            {
            }
            finally
            {
                // Cleared in finally so the next ConnectLog call is not refused because of a
                // leftover connection.
                m_LogConnection = null;
            }
        }
        #endregion

        #region EditWindow operations

        #region Persisted Unilock Object operations
        #region LoadObjectListElement / Search

        /// <summary>
        /// Retrieve id and name lists of the requested object type from the database
        /// with defenition of top object.
        /// </summary>
        /// <param name="oidDictionary">On return contains the requested id and name objects.</param>
        /// <param name="objectType">The type of object case selection</param>
        /// <returns></returns>
        UniLockDBResult IDataService.GetPersistedULOIDDictionary(out dbOIDDictionary oidDictionary, UniLockObjectType objectType)
        {
            // The dictionary is created before the type check, so callers get an empty dictionary
            // even for unsupported types.
            oidDictionary = new dbOIDDictionary();

            string cmdText;
            // Each supported type maps to its own table; the rows are ordered by name, and the
            // list of IDs and names is the same shape for all three.
            switch (objectType)
            {
                case UniLockObjectType.Key_Set:
                    cmdText = string.Format("SELECT ID, Navn FROM {0} ORDER BY Navn", "Nøglesæt");
                    break;
                case UniLockObjectType.Controlpoint:
                    cmdText = string.Format("SELECT ID, Navn FROM {0} ORDER BY Navn", "K_Punkter");
                    break;
                case UniLockObjectType.Group:
                    // Groups are read from a shared table and filtered on Slags=5; the other two
                    // types take every row of their table.
                    cmdText = string.Format("SELECT ID, Navn FROM {0} WHERE Slags=5 ORDER BY Navn", "Grupper");
                    break;
                default:
                    // Any other object type returns before a command is built, so no database
                    // access happens.
                    return UniLockDBResult.NotSupported;
            }

            // Built on the main connection, so Connect must have succeeded before this call.
            OleDbCommand cmd = new OleDbCommand(cmdText, m_Connection);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader != null && reader.Read())
            {
                // The ID column is read as a 32-bit integer and reinterpreted as unsigned, so only
                // non-negative IDs keep their value.
                uint oid   = (uint)reader.GetInt32(0);
                string str = reader.GetString(1);

                // Elements is keyed by ID, so each row must carry a distinct ID.
                oidDictionary.Elements.Add(oid, str);
            }

            return UniLockDBResult.OK;
        }

        #endregion

        #endregion

        #region Log stuff

        /// <summary>
        /// Determines whether log database is connected
        /// </summary>
        /// <returns>true if log database is connected, otherwise false</returns>
        public bool LogConnected
        {
            get
            {
                if (m_LogConnection == null)
                {
                    return false;
                }
                // Same flag test as Connected, applied to the log connection.
                return (m_LogConnection.State & ConnectionState.Open) == ConnectionState.Open;
            }
        }

        /// <summary>
        /// Build the list of log files existing in the data folder on hard disk
        /// </summary>
        /// <returns>List of logs</returns>
        private List<String> BuildLogFileList()
        {
            // The result lists archived log files first and the current log last; the statistics
            // query walks the files in this order.
            List<String> logFileList = new List<string>();

            // Get location of database holding Log file.
            String dataFolder = Assembly.GetExecutingAssembly().Location;
            int index = dataFolder.LastIndexOf('\\');
            if (index >= 0)
            {
                // Cuts off the assembly file name, keeping its folder; when no backslash is found
                // the full location is kept as it is.
                dataFolder = dataFolder.Substring(0, index);
            }
            // The log databases sit in the same data\database folder as the main database.
            dataFolder += "\\data\\database\\";

            
            // Add all the old log files LogA*.mdb to a List
            DirectoryInfo di = new DirectoryInfo(dataFolder);
            // Only archived files named LogA*.mdb are picked up; the current Log.mdb does not
            // match this pattern and is added separately.
            foreach (FileInfo fi in di.GetFiles("LogA*.mdb"))
            {
                logFileList.Add(fi.FullName);
            }

            // All entries share the same folder prefix, so the sort orders them by file name, e.g.
            // LogA01.mdb before LogA02.mdb.
            logFileList.Sort();


            // Add last log file.
            logFileList.Add(dataFolder + "Log.mdb");

            // Log.mdb is added whether or not the file exists; if it is missing, ConnectLog fails
            // and the statistics loop skips it.
            return logFileList;
        }

        /// <summary>
        /// Converts a bool value to an int, due to that MsAccess database
        /// handles bool True = -1, and false as 0.
        /// </summary>
        /// <param name="bValue"></param>
        /// <returns></returns>
        private int GetBool(bool bValue)
        {
            // Access stores Yes as -1, so true maps to -1 and false to 0 when values are written
            // into SQL text.
            if (bValue)
            {
                return -1;
            }
            return 0;
        }
        #endregion

        #region Enabling / License stuff
        /// <summary>
        /// Get license information
        /// </summary>
        /// <param name="licenseInfo">On return license information</param>
        /// <returns>Success status</returns>
        UniLockDBResult IDataService.LoadLicense(out dbLicense licenseInfo)
        {
            // Error stays the result unless a first line is actually read and parsed.
            UniLockDBResult retVal = UniLockDBResult.Error;
            licenseInfo = new dbLicense();
            try
            {
                FileInfo fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
                if (fi.DirectoryName != null)
                {
                    // The license file is looked up in the data\database folder next to the
                    // running assembly.
                    string licenseFilename = Path.Combine(fi.DirectoryName, "data\\database\\kunde.lic");
                    using (var reader = new StreamReader(licenseFilename))
                    {
                        // Only the first line of the file is used; anything after it is ignored.
                        string line = reader.ReadLine();
                        // An empty file gives a null line and leaves the result as Error with a
                        // default license object.
                        if (line != null)
                        {
                            // The first line is fixed-width hexadecimal: characters 0–7 give the
                            // number, 8–15 the key and 16–17 the one-byte checksum; a line shorter
                            // than 18 characters throws and is caught below as Error.
                            licenseInfo.LicenseNumber     = ConvertUtil.HexStrToDec(line.Substring(0, 8));
                            licenseInfo.LicenseKey        = ConvertUtil.HexStrToDec(line.Substring(8, 8));
                            licenseInfo.LicenseChecksum   = (byte) ConvertUtil.HexStrToDec(line.Substring(16, 2));
                            // Demo mode is detected by a case-insensitive "demo" at the end of the
                            // line, so a line made of the 18 hex characters followed by "DEMO"
                            // sets IsDemo.
                            licenseInfo.IsDemo            = line.ToLower().EndsWith("demo");
                            licenseInfo.LicenseFilename = licenseFilename;
                            retVal = UniLockDBResult.OK; 
                        }
                    }
                }
            }
            catch
            {
            }
            return retVal; 
        }

        /// <summary>
        /// match exist license data with license file data on disk
        /// </summary>
        /// <param name="licenseInfo">License data</param>
        /// <param name="cfgSoftware">Software settings</param>
        /// <param name="rights">On return contains rights read from licens file</param>
        /// <param name="cfgInfo">On return contains components name of program and programrevision read from license file</param>
        /// <param name="fileInfo">On return contains information about license file</param>
        /// <returns>Success status</returns>
        public LicenseResult GetLicenseRights(ref dbLicense licenseInfo, ref CfgSoftware cfgSoftware, out List<ProgramRight> rights, out CfgInformation cfgInfo, out CfgFileInfo fileInfo)
        {
            // Works out the license status in stages: the license data if needed, the
            // configuration file name, then the file contents, then the customer strings, vendor
            // strings and rights; every stage after the first runs only while the result is still
            // OK.
            ProgramLicense license = new ProgramLicense();
            cfgInfo = new CfgInformation();
            rights = new List<ProgramRight>();
            fileInfo = new CfgFileInfo();


            // A missing license or a zero number is treated as "not loaded", and the license is
            // fetched through the service client instead; the ref parameter then holds the fetched
            // object.
            if( licenseInfo == null || (licenseInfo.LicenseNumber == 0) )
            {
                // Load license from the Server and return the resulting licenseInfo.
                ULServiceClient.UniqueInstance.Data.LoadLicense(out licenseInfo);

                // Returns before touching the license file; cfgInfo, rights and fileInfo stay as
                // the empty objects created above.
                if( licenseInfo.LicenseNumber == 0 )
                {
                    return LicenseResult.InvalidLicense;
                }
            }


            // Get license filename and load settings from it
            LicenseResult retVal = license.GetCfgFileName(licenseInfo, ref cfgInfo, cfgSoftware.PCSNumber, out fileInfo,true);

            // Check if license file has been changed
            if (retVal == LicenseResult.LicenseFileNotUpdatedYet)
            {
                // A license file that has not been updated yet is remembered as DialogNotShown;
                // since the result is not OK, the steps below are skipped and the Demo flag is
                // added later.
                cfgInfo.Status |= LicenseFlags.DialogNotShown;
            }

            if (retVal == LicenseResult.OK)
            {
                // Load license data from file
                retVal = license.ReadCfgFile(cfgInfo.CfgFilePath);
                // Status is overwritten here rather than combined, so only Demo or Full, plus
                // flags added below, reach the caller after a successful read.
                if (retVal == LicenseResult.OK)
                {
                    // The demo decision comes from the license data (the "demo" suffix for
                    // file-loaded licenses), not from the configuration file.
                    if (licenseInfo.IsDemo)
                    {
                        cfgInfo.Status = LicenseFlags.Demo;
                    }
                    else
                    {
                        cfgInfo.Status = LicenseFlags.Full;
                    }

                    // Get customer data from CustomerStr.cfg in license directory
                    CustomerStringContainer customerCustomerStrings;
                    // Customer strings are looked up by both license number and key; failing that
                    // lookup is the only branch that sets DialogNotShown and Demo together.
                    retVal = license.GetCustomerStrings(licenseInfo.LicenseNumber, licenseInfo.LicenseKey,
                                                        out customerCustomerStrings);
                    if (retVal == LicenseResult.OK)
                    {
                        cfgInfo.CustomerStrings = customerCustomerStrings;
                        // Get customer data from VendorStr.cfg in license directory (conditionally)
                        VendorStringContainer vendorCustomerStrings;
                        // A failed vendor-string lookup leaves retVal non-OK, which also skips
                        // reading the rights.
                        retVal = license.GetVendorStrings(licenseInfo.LicenseNumber, out vendorCustomerStrings);
                        if (retVal == LicenseResult.OK)
                        {
                            cfgInfo.VendorStrings = vendorCustomerStrings;
                        }

                        // Read rights from license-file
                        if (retVal == LicenseResult.OK)
                        {
                            // Rights are filled only when every earlier stage succeeded; otherwise
                            // the out list stays empty.
                            retVal = license.GetRights(licenseInfo, cfgSoftware, cfgInfo, out rights);
                        }
                    }
                    else
                    {
                        // DialogNotShown is added on top of the Full or Demo flag that was set
                        // just above.
                        cfgInfo.Status |= LicenseFlags.DialogNotShown;
                        cfgInfo.Status |= LicenseFlags.Demo;
                    }
                }
            }
            // Any stage that did not return OK downgrades the result to demo, whatever flags were
            // set before.
            if (retVal != LicenseResult.OK)
                cfgInfo.Status |= LicenseFlags.Demo;

            // The demo counter changes at most once per calendar day: it runs only when the stored
            // last-used date differs from today's date.
            if ((cfgInfo.Status & LicenseFlags.Demo) == LicenseFlags.Demo)
            {
                DateTime currentDate = DateTime.Now;
                // Comparing only the Date parts makes several starts on the same day count as one
                // day.
                if (licenseInfo.DemoLastDateUsed.Date != currentDate.Date)
                {
                    licenseInfo.DemoLastDateUsed = currentDate;
                    // The counter is not lowered below zero.
                    if (licenseInfo.NumberOfDaysLeft > 0)
                    {
                        licenseInfo.NumberOfDaysLeft--;
                    }
                    // E.g. with one day left and a last-used date of yesterday, the counter drops
                    // to 0 and SoftwareStopped is added; a second call on the same day leaves the
                    // counter at 0 and adds nothing.
                    if (licenseInfo.NumberOfDaysLeft <= 0)
                    {
                        cfgInfo.Status |= LicenseFlags.SoftwareStopped;
                    }
                }
                // The IsDemo value written back through the ref parameter follows the final flags,
                // so a demo license with a working file becomes IsDemo false only when the Demo
                // flag is absent.
                licenseInfo.IsDemo = true;
            }
            else
            {
                licenseInfo.IsDemo = false;
            }

            return retVal;
        }

        #endregion

        /// <summary>
        /// Get the list of Object identifiers and Gateways For a specific Gateway Oid 
        /// </summary>
        /// <param name="listElements">On return the list of Elements. </param>
        /// <param name="listId">Gateway oid to select. </param>
        /// <returns>Success Status</returns>
        public UniLockDBResult LoadPersistedULList(out List<dbListe> listElements, long listId)
        {
            // Filters on the Liste column, i.e. all elements of one gateway list.
            return LoadPersistedULList2(out listElements, listId, false);
        }

        /// <summary>
        /// Get the list of Object identifiers and Gateways For a specific Gateway Oid 
        /// </summary>
        /// <param name="listElements">On return the list of Elements. </param>
        /// <param name="listId">Gateway oid to select. </param>
        /// <param name="indexElementOid">whether or not use ElementOID of DB for indexing) </param>
        /// <returns>Success Status</returns>
        public UniLockDBResult LoadPersistedULList2(out List<dbListe> listElements, long listId, bool indexElementOid)
        {
            listElements = new List<dbListe>();

            StringBuilder sb = new StringBuilder();

            // The flag selects the filter column: ElementOID matches rows by element, Liste
            // matches all rows of one list.
            if (indexElementOid)
            {
                sb.Append("SELECT * FROM Lister WHERE ElementOID=" + listId);
            }
            else
            {
                sb.Append("SELECT * FROM Lister WHERE Liste=" + listId);
            }

            OleDbCommand cmd         = new OleDbCommand(sb.ToString(), m_Connection);
            OleDbDataReader reader   = cmd.ExecuteReader();
            if (reader != null)
            {
                // Column positions are looked up once by name, before the row loop.
                int indexOnControlPointOID = reader.GetOrdinal("Element");
                int indexOnGatewayOID      = reader.GetOrdinal("Liste");
                while (reader.Read())
                {
                    dbListe rowData = new dbListe();
                    // The Element column fills ControlPointOID and the Liste column fills
                    // GatewayOID; both are 32-bit values reinterpreted as unsigned.
                    rowData.ControlPointOID = (uint)reader.GetInt32(indexOnControlPointOID);
                    rowData.GatewayOID  = (uint)reader.GetInt32(indexOnGatewayOID);

                    listElements.Add(rowData);
                }
            }
            return UniLockDBResult.OK;
        }
        #endregion

        #region Generic MarshalByRef Operations

        /// <summary>
        /// Get the database name from its corresponding enum column
        /// </summary>
        /// <param name="columnType">Column enum</param>
        /// <returns>The corresponding database name</returns>
        string IDataService.GetLogDatabaseColumnName(LogDBColumnType columnType)
        {
            // Column enums without a case here yield an empty string, which callers would place
            // into SQL as an empty column name.
            string returnString = String.Empty;
            switch (columnType)
            {
                case LogDBColumnType.Flags:
                    returnString = "Flags";
                    break;
                case LogDBColumnType.Id:
                    returnString = "ID";
                    break;
                case LogDBColumnType.KpunktTid:
                    returnString = "KPunkt_Tid";
                    break;
                case LogDBColumnType.KpunktIDNummer:
                    returnString = "KPunktIDNummer";
                    break;
                case LogDBColumnType.KpunktNavn:
                    returnString = "KPunktNavn";
                    break;
                case LogDBColumnType.KpunktID:
                    returnString = "KPunktID";
                    break;
                case LogDBColumnType.LogType:
                    returnString = "LogType";
                    break;
                case LogDBColumnType.PcTid:
                    returnString = "PC_Tid";
                    break;
                case LogDBColumnType.NøglesætNavn:
                    returnString = "NøglesætNavn";
                    break;
                case LogDBColumnType.NøglesætID:
                    returnString = "NøglesætID";
                    break;
                case LogDBColumnType.Sikkerhedsniveau:
                    returnString = "SikkerhedsNiveau";
                    break;
            }
            // Every listed enum maps to a fixed column name of the LogHændelser table used in the
            // statistics query.
            return returnString;
        }

        /// <summary>
        /// Get control point access rights for a specific group
        /// </summary>
        /// <param name="groupOid">Group Oid</param>
        /// <param name="groupAccessRights">The controlpoint access rights of the group</param>
        /// <returns>Success status</returns>
        UniLockDBResult IDataService.LoadAdgangsrettighederForPersistedULGroup(long groupOid, out List<dbGroupControlPointAccessRight> groupAccessRights)
        {
            groupAccessRights = new List<dbGroupControlPointAccessRight>();

            // Selects every access-right row whose Nøglesæt column equals the group id.
            OleDbCommand cmd = new OleDbCommand(string.Format("SELECT * FROM Adgangsrettigheder WHERE Nøglesæt={0}", groupOid), m_Connection);
            
            OleDbDataReader reader = cmd.ExecuteReader();
            if (reader != null)
            {
                int controlpointOid = reader.GetOrdinal("Nøglesæt");
                int groupOidCollumn = reader.GetOrdinal("Steder");
                int timetableOid = reader.GetOrdinal("Rettighedsperioder");
                
                while (reader.Read())
                {
                    dbGroupControlPointAccessRight obj = new dbGroupControlPointAccessRight();

                    // The Steder column fills ControlPointOid, the Nøglesæt column fills GroupOid
                    // and Rettighedsperioder fills TimeTableOid, whatever the local variable names
                    // suggest.
                    obj.ControlPointOid = (uint)reader.GetInt32(groupOidCollumn);
                    obj.GroupOid = (uint)reader.GetInt32(controlpointOid);
                    obj.TimeTableOid = (uint)reader.GetInt32(timetableOid);    
                    groupAccessRights.Add(obj);
                }
            }
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Get the list of Controlpoint that the person can access
        /// </summary>
        /// <param name="effectiveAccessRights">On return the list of Controlpoints</param>
        /// <param name="controlpointOid">The Oid of the Controlpoint to search for</param>
        /// <returns>Success status</returns>
        UniLockDBResult IDataService.LoadAllEffektivAdgangsRettighederForPersistedULKPunkt(out List<dbEffektivAdgangsRettighed> effectiveAccessRights, long controlpointOid)
        {
            effectiveAccessRights = new List<dbEffektivAdgangsRettighed>();

            // Same table and columns as the person variant below; only the filter column differs
            // (KPunkt here, Nøglesæt there).
            StringBuilder sb = new StringBuilder("SELECT * FROM EffektiveAdgangsrettigheder WHERE KPunkt=" + controlpointOid.ToString());
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), m_Connection);
            OleDbDataReader reader = cmd.ExecuteReader();
            if (reader != null)
            {
                int indexOnControlpointOid = reader.GetOrdinal("KPunkt");
                int indexOnPersonOid       = reader.GetOrdinal("Nøglesæt");
                int indexOnTimetableOid    = reader.GetOrdinal("RettighedsPerioder");

                while (reader.Read())
                {
                    dbEffektivAdgangsRettighed rowData = new dbEffektivAdgangsRettighed();

                    // Each row becomes one control point, person and time table triple; no rows
                    // gives an empty list with OK.
                    rowData.ControlPointOid = (uint)reader.GetInt32(indexOnControlpointOid);
                    rowData.PersonOid = (uint)reader.GetInt32(indexOnPersonOid); 
                    rowData.TidstabelOid = (uint)reader.GetInt32(indexOnTimetableOid); 

                    effectiveAccessRights.Add(rowData);
                }
            }
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Get the list of controlpints that the person can access
        /// </summary>
        /// <param name="effectiveAccessRights">On return the list of allowed controlpints</param>
        /// <param name="personOid">The Oid of the person to the effective access right for</param>
        /// <returns>Success status</returns>
        UniLockDBResult IDataService.LoadAllEffektivAdgangsRettighederForPersistedULPerson(out List<dbEffektivAdgangsRettighed> effectiveAccessRights, long personOid)
        {
            effectiveAccessRights = new List<dbEffektivAdgangsRettighed>();

            // Filters on the person (Nøglesæt) column, so the result holds one entry per control
            // point and time table this person has.
            StringBuilder sb = new StringBuilder("SELECT * FROM EffektiveAdgangsrettigheder WHERE Nøglesæt=" + personOid.ToString());
            OleDbCommand cmd = new OleDbCommand(sb.ToString(), m_Connection);
            OleDbDataReader reader = cmd.ExecuteReader();
            if (reader != null)
            {
                int indexOnControlpointOid = reader.GetOrdinal("KPunkt");
                int indexOnPersonOid = reader.GetOrdinal("Nøglesæt");
                int indexOnTimetableOid = reader.GetOrdinal("RettighedsPerioder");

                while (reader.Read())
                {
                    dbEffektivAdgangsRettighed rowData = new dbEffektivAdgangsRettighed();

                    rowData.ControlPointOid = (uint)reader.GetInt32(indexOnControlpointOid);
                    rowData.PersonOid = (uint)reader.GetInt32(indexOnPersonOid);
                    rowData.TidstabelOid = (uint)reader.GetInt32(indexOnTimetableOid);

                    effectiveAccessRights.Add(rowData);
                }
            }
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Returns total number of access for each hour for the last 24 hours
        /// </summary>
        /// <param name="hourlyLoad">On return contains total number of access</param>
        /// <param name="sqlWhereClause">The where clauses with the search parameters </param>
        /// <param name="uniquePersonsPerHour">if true the query will count unique persons given the same time</param>
        /// <returns>Success status</returns>
        UniLockDBResult IDataService.LoadAccessStatisticsHourlyLoadVer1(out DateTimeDictionary hourlyLoad,
                                                                        string sqlWhereClause, bool uniquePersonsPerHour)
        {
            // Counts log entries per hour across every log file, opening each file in turn on the
            // log connection and closing it again afterwards.
            hourlyLoad = new DateTimeDictionary();

            // Any log connection left open is closed first, because ConnectLog refuses to open
            // while one is held.
            if (LogConnected)
            {
                DisconnectLog();
            }

            // Files are processed archive first and the current Log.mdb last.
            List<String> logFiles = BuildLogFileList();
            
            // Fixed cutoff: entries with a control point time after it use that time, the others
            // fall back to the PC time.
            DateTime fromTime = new DateTime(1970, 01, 01, 00, 00, 00);
            string fromSqlString   = GetSqlDateTimeString(fromTime);

            // Starts at the current time and is lowered by AddLogToLoad to the earliest entry seen
            // across all files.
            DateTime firstDateTime = DateTime.Now;
            foreach( String logFile in logFiles )
            {
                // A file that cannot be opened leaves LogConnected false and is skipped without an
                // error.
                ConnectLog( logFile );
                if (LogConnected)
                {
                    StringBuilder sb = new StringBuilder();

                    // The outer query turns each entry's chosen time into a text "YYYY-MM-DD HH",
                    // so minutes and seconds are dropped before counting.
                    sb.AppendFormat("SELECT FORMAT(LogTime, \"YYYY-MM-DD HH\") AS kpunktTime, {0}, {1} FROM ( ",
                                    "NøglesætID",
                                    "NøglesætNavn");

                    // First half of the union: entries whose control point time is set and after
                    // the cutoff are timed by KPunkt_Tid.
                    sb.AppendFormat("SELECT {0} as LogTime, {1}, {2} FROM {3} ",
                                    "KPunkt_Tid",
                                    "NøglesætID",
                                    "NøglesætNavn",
                                    "LogHændelser"
                                    );

                    // sqlWhereClause is inserted unchanged into both halves, so it must be valid
                    // Access SQL over the LogHændelser columns.
                    sb.AppendFormat("WHERE {0} AND ({1} > {2} AND NOT ISNULL({1})) ",
                                    sqlWhereClause,
                                    "KPunkt_Tid",
                                    fromSqlString
                                    );

	                // UNION ALL keeps duplicate rows, so every matching entry is counted unless
	                // grouping is requested.
	                sb.Append("UNION ALL ");

                    sb.AppendFormat("SELECT {0} as LogTime, {1}, {2} FROM {3} ",
                                    "PC_Tid",
                                    "NøglesætID",
                                    "NøglesætNavn", 
                                    "LogHændelser"
                                    );

                    // Second half: entries with no control point time, or one before the cutoff,
                    // are timed by PC_Tid; with the first half this takes every entry exactly
                    // once.
                    sb.AppendFormat("WHERE {0} AND ({1} < {2} OR ISNULL({1})) ",
                                    sqlWhereClause,
                                    "KPunkt_Tid",
                                    fromSqlString
                                    );
                    
                    // Access requires an alias for the derived table.
                    sb.Append(") as entries");

                    // Grouping by person and hour collapses a person's entries within one hour of
                    // one file to a single row, so each person counts once per hour per file.
                    if (uniquePersonsPerHour)
                    {
                        sb.AppendFormat(" GROUP BY {0}, {1}, FORMAT(LogTime, \"YYYY-MM-DD HH\")",
                                       "NøglesætNavn", 
                                       "NøglesætID");
                    }

                    // Runs on the log connection, not the main database.
                    OleDbCommand cmd = new OleDbCommand(sb.ToString(), m_LogConnection);
                    OleDbDataReader reader = cmd.ExecuteReader();
                    if (reader != null)
                    {
                        int indexOfLogTime = reader.GetOrdinal("kpunktTime");
                        int indexOnPersonOid = reader.GetOrdinal("NøglesætID");
                        int indexOnPersonName = reader.GetOrdinal("NøglesætNavn");

                        // A failure while reading rows is traced and ends this file only; counts
                        // already added remain, and the loop goes on to the next file.
                        try 
                        {
                            while (reader.Read())
                            {
                                // Entries without a person name are not counted.
                                if (!reader.IsDBNull(indexOnPersonName))
                                {
                                    // Entries with person id 0 are not counted.
                                    if (reader.GetInt32(indexOnPersonOid) != 0)
                                    {
                                        dbLogEntry rowData = new dbLogEntry();

                                        // The hour text is parsed by fixed positions: year at 0–3,
                                        // month at 5–6, day at 8–9 and hour at 11–12.
                                        string logTime = reader.GetString(indexOfLogTime);
                                        int year = Convert.ToInt32(logTime.Substring(0, 4));
                                        int month = Convert.ToInt32(logTime.Substring(5, 2));
                                        int day = Convert.ToInt32(logTime.Substring(8, 2));
                                        int hour = Convert.ToInt32(logTime.Substring(11, 2));
                                        rowData.ControlPointDateTime = new DateTime(year, month, day, hour, 0, 0);
                                        rowData.PersonOid = reader.GetInt32(indexOnPersonOid);
                                        rowData.PersonName = reader.GetString(indexOnPersonName);

                                        // Only the control point time is set here, so AddLogToLoad
                                        // always takes its control point branch for these entries.
                                        AddLogToLoad(hourlyLoad, rowData, ref firstDateTime);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The exception is traced with method information instead of being
                            // thrown, so the method still returns OK.
                            SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {ex}"));
                        }
                    }
                    // Closing after each file frees the log connection for the next ConnectLog
                    // call.
                    DisconnectLog();
                }
            }
            // OK is returned even when files could not be opened or read; the dictionary then
            // holds whatever was counted.
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Returns persons accesses for each hour 
        /// </summary>
        /// <param name="personLoad">On return contains number of accesses for each person</param>
        /// <param name="sqlWhereClause">The where clauses with the search parameters</param>
        /// <returns>Success Status</returns>
        UniLockDBResult IDataService.LoadAccessStatisticsPersonsVer1(out SortedStringDictionary personLoad,
                                                                     string sqlWhereClause)
        {
            personLoad = new SortedStringDictionary();

            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Adds one to the count of the hour an entry belongs to, using the control point time when
        /// present and the PC time otherwise, and lowers firstDateTime when the entry is earlier.
        /// </summary>
        private void AddLogToLoad(DateTimeDictionary hourlyLoad, dbLogEntry log, ref DateTime firstDateTime)
        {
            DateTime logDay;
            // Null means the entry has no control point time; the PC time is used as the key
            // instead.
            if (log.ControlPointDateTime != null)
            {
                logDay = ((DateTime)log.ControlPointDateTime).ResetMinutesAndSeconds();
                if (log.ControlPointDateTime < firstDateTime)
                {
                    firstDateTime = (DateTime) log.ControlPointDateTime;
                }
            }
            else
            {
                // Same keying as above, applied to the PC time.
                logDay = log.PcDateTime.ResetMinutesAndSeconds();
                if (log.PcDateTime < firstDateTime)
                {
                    firstDateTime = log.PcDateTime;
                }
            }
            uint value;
            // An hour that has no entry yet starts from 0, so its first entry stores 1.
            if (!hourlyLoad.Elements.TryGetValue(logDay, out value))
            {
                value = 0;
            }
            value++;
            // E.g. three entries in the same hour leave that hour's value at 3.
            hourlyLoad.Elements[logDay] = value;
        }

        /// <summary>
        /// Get a list of searchparameters from Database
        /// </summary>
        /// <param name="logSearch">IN: Log search setup (header info)</param>
        /// <param name="logSearchParameters">OUT: The searchparameters</param>
        /// <param name="sessionInfo">For security reason</param>
        /// <returns></returns>
        UniLockDBResult IDataService.LoadPersistedULLogSearchParameters(ref LogSearchSetup logSearch, out List<LogSearchSetupParameter> logSearchParameters, dbSessionInfo sessionInfo)
        {
            // Loads the header of one saved log search and then its parameter rows; the header is
            // updated in place through the ref parameter.
            logSearchParameters = new List<LogSearchSetupParameter>();

            // Fetch header
            StringBuilder sb=new StringBuilder("SELECT * FROM LogSøgninger WHERE ");
            // The search is found by its OID; when no header row exists the passed-in object keeps
            // its values and parameters are still read for that OID.
            sb.AppendFormat("ID={0}",logSearch.OID);
            OleDbCommand cmd=new OleDbCommand(sb.ToString(),m_Connection);
            OleDbDataReader reader=cmd.ExecuteReader();
            // Only the first matching header row is used.
            if(reader!=null && reader.Read())
            {
                // Slags is read as a byte and cast straight to the search kind enum.
                logSearch.OID=reader.GetInt32(reader.GetOrdinal("ID"));
                logSearch.Name=reader.GetString(reader.GetOrdinal("Navn"));
                logSearch.Type=(LogSearchKind)reader.GetByte(reader.GetOrdinal("Slags"));
            }

            // Fetsch searchlogs with parameters.
            try
            {
                // OleDbExceptions from the parameter query are caught below, so a missing or
                // broken table gives an empty or partial list with OK.
                sb = new StringBuilder("SELECT * FROM LogSøgningsParametre WHERE ");
                sb.AppendFormat("LogsøgningsID={0}", logSearch.OID);
                cmd = new OleDbCommand(sb.ToString(), m_Connection);
                reader = cmd.ExecuteReader();
                if (reader != null)
                {
                    int parameterIDColumn = reader.GetOrdinal("LogsøgningsNummer");
                    int activeColumn  = reader.GetOrdinal("Søgningsflag");
                    int stringColumn  = reader.GetOrdinal("ObjektSøgenavn");
                    int longColumn    = reader.GetOrdinal("TalFelt");
                    int dateTimeColumn= reader.GetOrdinal("DatoFelt");
                    
                    // Each row yields one parameter; which value column is read depends on the
                    // parameter kind.
                    while (reader.Read())
                    {
                        LogSearchSetupParameter obj = new LogSearchSetupParameter();
                        // Søgningsflag is an Access Yes/No column, read as a boolean.
                        obj.Active = reader.GetBoolean(activeColumn);
                        bool isSupported = true;

                        // LogsøgningsNummer stores the parameter kind as a byte.
                        byte parameterIDnumber = reader.GetByte(parameterIDColumn);
                        obj.LogParameterID = (LogSearchFieldKind) parameterIDnumber;

                        // Depending on the type, load the correct value
                        try
                        {
                            // Date kinds read DatoFelt, number kinds read TalFelt and name kinds
                            // read ObjektSøgenavn; these are the same groups that the save method
                            // writes.
                            switch (obj.LogParameterID)
                            {
                                case LogSearchFieldKind.CreatedDateTimeInterval:
                                case LogSearchFieldKind.ChangedDateTimeInterval:
                                case LogSearchFieldKind.OperatorCreatedDateTimeInterval:
                                case LogSearchFieldKind.OperatorChangedDateTimeInterval:
                                    // A null DatoFelt throws on read and sends this parameter to
                                    // the catch below.
                                    obj.Datetime1 = reader.GetDateTime(dateTimeColumn);
                                    break;
                                 
                                case LogSearchFieldKind.SecurityLevel:
                                case LogSearchFieldKind.LogTypeCode:
                                case LogSearchFieldKind.IdNumber:
                                case LogSearchFieldKind.PersonGroupIdNumber:
                                    // Number kinds read TalFelt as a 32-bit integer.
                                    obj.Long1 = reader.GetInt32(longColumn);
                                    break;
                                                
                                case LogSearchFieldKind.SecurityLevelName:
                                case LogSearchFieldKind.LogTypeCaption:
                                case LogSearchFieldKind.UniLockObjectName:
                                case LogSearchFieldKind.PersonGroupName:
                                case LogSearchFieldKind.OperatorCreatorName:
                                    // Name kinds read the text search value.
                                    obj.String1 = reader.GetString(stringColumn);
                                    break;

                                default:
                                    // Kinds not listed above are skipped and not returned.
                                    isSupported = false;
                                    break;
                            }
                        }
                        catch (Exception)
                        {
                            // A value that cannot be read turns the parameter inactive with
                            // neutral values; since its kind is supported it is still added to the
                            // list.
                            obj.Active = false;
                            obj.Datetime1 = DateTime.Now;
                            obj.Long1 = 0;
                            obj.String1 = string.Empty;
                        }
                        // Only parameter kinds handled by the switch reach the caller.
                        if (isSupported)
                        {
                            logSearchParameters.Add(obj);
                        }
                    }
                }
            }
            catch (OleDbException)
            {
            }
            // OK is returned whether or not the header or any parameter was found.
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Format a DateTime value for Oledb sql to be inserted in Ms Access database file
        /// (using Ole automation representation of the date value)
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        string IDataService.NormalizeDateTimeToSQLString(DateTime dateTime)
        {
            // Access accepts an OLE Automation date as a plain number: whole days plus the
            // fraction of the day, so noon ends in .5. The invariant culture keeps the decimal
            // point a dot.
            return dateTime.ToOADate().ToString(CultureInfo.InvariantCulture).Replace(',', '.');
        }

        /// <summary>
        /// Format a DateTime value for Oledb sql to be inserted in Ms Access database file
        /// (using Ole automation representation of the date value)
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        private string GetSqlDateTimeString(DateTime datetime)
        {
            // Explicit interface members cannot be called on this directly, so the call goes
            // through an IDataService cast.
            return ((IDataService)this).NormalizeDateTimeToSQLString(datetime);
        }

        /// <summary>
        /// Format a DateTime value for Oledb sql to be inserted in Ms Access database file
        /// (using Ole automation representation of the date value)
        /// </summary>
        /// <param name="dateTime">a nullable DateTime value</param>
        /// <returns></returns>
        string IDataService.NormalizeNullableDateTimeToSQLString(DateTime? datetime)
        {
            // A set value gets the same numeric OLE Automation format as
            // NormalizeDateTimeToSQLString.
            if (datetime != null)
            {
                String str = ((DateTime)datetime).ToOADate().ToString(CultureInfo.InvariantCulture).Replace(',', '.');
                return str;
            }
            // Null becomes the SQL keyword null, unquoted, so it can be placed straight into
            // VALUES.
            return "null";
        }

        /// <summary>
        /// Save a list of searchparameters to database
        /// </summary>
        /// <param name="logSearch">Log search setup</param>
        /// <param name="logSearchParameters">A list of parameter for the search</param>
        /// <param name="sessionInfo">For security reason</param>
        /// <returns>Success status</returns>
        UniLockDBResult IDataService.SavePersistedULLogSearchParameters(dbSessionInfo sessionInfo, LogSearchSetup logSearch, List<LogSearchSetupParameter> logSearchParameters)
        {
            // Without a main connection nothing is written and OK is still returned.
            if (m_Connection != null)
            {
                // Update header
                StringBuilder sb = new StringBuilder("SELECT * FROM LogSøgninger WHERE ");
                sb.AppendFormat("ID={0}", logSearch.OID);
                OleDbCommand cmd = new OleDbCommand(sb.ToString(), m_Connection);
                OleDbDataReader reader = cmd.ExecuteReader();
                // An existing header row is updated in place; otherwise a new row is inserted
                // under the caller's OID.
                if( reader != null && reader.HasRows )
                {
                    // Exceptions from the header update or insert are not caught in this method
                    // and reach the caller.
                    sb = new StringBuilder("UPDATE Logsøgninger SET ");
                    sb.AppendFormat("Navn=?, Ændret={0}, Slags={1} ", GetSqlDateTimeString(DateTime.Now),
                                                                     (int)logSearch.Type);
                    sb.AppendFormat("WHERE ID={0}",logSearch.OID);
                    OleDbCommand updateCmd = new OleDbCommand(sb.ToString(), m_Connection);
                    // OleDb binds "?" placeholders by position, so the parameter name does not
                    // matter but the order of Add calls does; a null name is stored as an empty
                    // string.
                    updateCmd.Parameters.AddWithValue("@Navn", logSearch.Name ?? string.Empty);
                    updateCmd.ExecuteNonQuery();
                }
                else
                {
                    // A new header gets the same current time as both its created and changed
                    // stamps.
                    sb = new StringBuilder("INSERT INTO Logsøgninger (ID, Navn, Slags, Oprettet, Ændret) ");
                    sb.AppendFormat("VALUES ({0}, ?, {1}, {2}, {3})",logSearch.OID,
                                                                    (int)logSearch.Type,
                                                                    GetSqlDateTimeString(DateTime.Now),
                                                                    GetSqlDateTimeString(DateTime.Now));
                    OleDbCommand insertCmd = new OleDbCommand(sb.ToString(), m_Connection);
                    // The name is passed as a parameter, so quotes in it need no escaping.
                    insertCmd.Parameters.AddWithValue("@Navn", logSearch.Name ?? string.Empty);
                    insertCmd.ExecuteNonQuery();
                }

                // Parameters are replaced wholesale: all rows for this search are deleted and then
                // the current list is inserted.
                try
                {
                    // Now make a DELETE command to delete all query parameter for the searchlog.
                    sb = new StringBuilder("DELETE * FROM Logsøgningsparametre WHERE ");
                    sb.AppendFormat("LogsøgningsID={0}",logSearch.OID);
                    OleDbCommand deleteCmd = new OleDbCommand(sb.ToString(), m_Connection);
                    // After this delete, an empty parameter list leaves the search with no
                    // parameter rows.
                    deleteCmd.ExecuteNonQuery();

                    // Now insert the new query parameters, if it is supported.
                    foreach (LogSearchSetupParameter obj in logSearchParameters)
                    {
                        // searchName stays null except for name kinds, so only those commands
                        // receive a bound parameter.
                        bool isSupported = true;
                        string searchName = null;
                        switch (obj.LogParameterID)
                        {
                            case LogSearchFieldKind.CreatedDateTimeInterval:
                            case LogSearchFieldKind.ChangedDateTimeInterval:
                            case LogSearchFieldKind.OperatorCreatedDateTimeInterval:
                            case LogSearchFieldKind.OperatorChangedDateTimeInterval:
                                // Date kinds store Datetime1 in DatoFelt; a null value is written
                                // as SQL null.
                                sb = new StringBuilder("INSERT INTO Logsøgningsparametre (LogsøgningsID, Søgningsflag, LogsøgningsNummer, DatoFelt) ");
                                sb.AppendFormat("VALUES ({0},{1},{2},{3})", logSearch.OID, GetBool(obj.Active),
                                                               (int)obj.LogParameterID,
                                                               ((IDataService)this).NormalizeNullableDateTimeToSQLString(obj.Datetime1));
                                break;
                                 
                            case LogSearchFieldKind.SecurityLevel:
                            case LogSearchFieldKind.LogTypeCode:
                            case LogSearchFieldKind.IdNumber:
                            case LogSearchFieldKind.PersonGroupIdNumber:
                                        sb = new StringBuilder("INSERT INTO Logsøgningsparametre (LogsøgningsID, Søgningsflag, LogsøgningsNummer, TalFelt) ");
                                        // Number kinds store Long1 in TalFelt using the value
                                        // NullableVar.GetLong returns for it.
                                        sb.AppendFormat("VALUES ({0},{1},{2},{3})", logSearch.OID, GetBool(obj.Active),
                                                                  (int) obj.LogParameterID,
                                                                  NullableVar.GetLong(obj.Long1));
                                    break;
                                                
                            case LogSearchFieldKind.SecurityLevelName:
                            case LogSearchFieldKind.LogTypeCaption:
                            case LogSearchFieldKind.UniLockObjectName:
                            case LogSearchFieldKind.PersonGroupName:
                            case LogSearchFieldKind.OperatorCreatorName:
                                        sb = new StringBuilder("INSERT INTO Logsøgningsparametre (LogsøgningsID, Søgningsflag, LogsøgningsNummer, ObjektSøgenavn) ");
                                        // Name kinds bind the text through the single "?"
                                        // placeholder; the flag is written inside quotes here,
                                        // unlike the other two kinds.
                                        sb.AppendFormat("VALUES ({0},'{1}',{2},?)", logSearch.OID, GetBool(obj.Active),
                                                               (int) obj.LogParameterID);
                                        // An empty name is stored as a single space.
                                        searchName = obj.String1.Length == 0 ? " " : obj.String1;
                                    break;

                                default:
                                    isSupported = false;
                                    break;
                            }
                            // Unsupported kinds are not written, which matches the load method
                            // dropping them as well.
                            if (isSupported)
                            {
                                OleDbCommand insertCmd = new OleDbCommand(sb.ToString(), m_Connection);
                                // Only commands with a "?" placeholder get a parameter, so the
                                // placeholder count and the parameter count match.
                                if (searchName != null)
                                {
                                    insertCmd.Parameters.AddWithValue("@ObjektSøgenavn", searchName);
                                }
                                insertCmd.ExecuteNonQuery();
                        }
                    }
                }
                 catch (OleDbException ex)
                {
                    // Database errors while replacing parameters are traced and reported as Error;
                    // the header written above is kept.
                    Trace.TraceInformation(ex.Message);
                    return UniLockDBResult.Error;
                }
                 catch (Exception ex)
                 {
                     Trace.TraceInformation(ex.Message);
                     return UniLockDBResult.Error;
                 }
            }
            // Reached after all supported parameters are written, or when there was no connection.
            return UniLockDBResult.OK;
        }
        #endregion

        #endregion
    }
}
