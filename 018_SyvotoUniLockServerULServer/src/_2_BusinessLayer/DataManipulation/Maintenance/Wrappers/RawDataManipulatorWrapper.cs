/*
 * Sits between callers and the raw data-layer manipulator for untyped table rows. The generic
 * methods forward each call and describe it as a persistence action (load, save or delete) with
 * the table or object type and a formatted message. They pass that description to
 * DataManipulationException.ThrowConditional when the result fails; loads also accept an empty
 * result, while schema reads, saves and deletes require IsOk. The machine-info and setup helpers
 * call the data layer directly and do not check its results. The setup loaders fall back to an
 * empty object built from the table schema before applying defaults.
 */
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Wrappers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using System.Collections.Generic;
using System.Data.Common;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Maintenance.Wrappers
{
    public class RawDataManipulatorWrapper : DataManipulatorBaseWrapper, IRawDataManipulatorWrapper
    {
        public const  string TABLE_MACHINE_INFO = "MachineInfo";
        /// <summary>
        /// Object type passed for every machine-info row written or read by the helpers below.
        /// </summary>
        public const uint OBJECT_TYPE_MACHINE_INFO = 53;

        /// <summary>
        /// Fetches the raw manipulator through the database, data-layer and maintenance factories
        /// and hands it to the base class together with the system status.
        /// </summary>
        public RawDataManipulatorWrapper(IDatabaseFactory databaseFactory, ISystemStatus systemStatus) : base(databaseFactory.GetDataLayerFactory().GetMaintenanceFactory().GetRawDataManipulator(), systemStatus) { }
        /// <summary>
        /// An 'as' cast, so this is null if the base holds a data layer of another type.
        /// </summary>
        private IRawDataManipulator RawDataLayer { get { return DataLayerBase as IRawDataManipulator; } }

        #region Methods to be used by: CommunicationHelper & DomainDataHolder

        public UniLockDBResult GetSchema(out List<string> fields, DatabaseType databaseType, string tableName)
        {
            // Persistence info is built even on success and handed to ThrowConditional with the
            // !IsOk flag; this checks IsOk rather than IsOkOrEmptyResult as the loads do.
            UniLockDBResult result = RawDataLayer.GetSchema(out fields, databaseType, tableName);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(tableName),
                                                                        PersistFactories.MessageInfo.Get("GetSchema  databaseType={0}  tableName={1}", databaseType, tableName));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);

            return result;
        }

        public UniLockDBResult SaveBaseTypeObject(ref IRawBaseTypeObject rawObject, DatabaseType databaseType, string tableName, string whereClause = null)
        {
            var result = RawDataLayer.SaveBaseTypeObject(ref rawObject, databaseType, tableName, whereClause);
            // ObjectType is read after the data-layer call, so the message describes the object
            // the data layer handed back through ref.
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceInfo.PersistenceAction.Save, PersistFactories.ObjectInfo.Get((long)rawObject.ObjectType),
                                                                        PersistFactories.MessageInfo.Get("SaveBaseTypeObject  objectType={0}  whereClause={1}", rawObject.ObjectType, whereClause));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);

            return result;
        }
        /// <summary>
        /// Passes its own parameter by ref, so any replacement object from the data layer stays
        /// inside this call and the caller's reference is not updated.
        /// </summary>
        public UniLockDBResult SaveBaseTypeObject(IRawBaseTypeObject rawObject, DatabaseType databaseType, string tableName, string whereClause = null)
        {
            return SaveBaseTypeObject(ref rawObject, databaseType, tableName, whereClause);
        }

        public UniLockDBResult LoadBaseTypeObjects(out IRawBaseTypeObjects rawObjects, uint objectType, DatabaseType databaseType, string tableName, string whereClause = null, string orderBy = null)
        {
            var result = RawDataLayer.LoadBaseTypeObjects(out rawObjects, objectType, databaseType, tableName, whereClause, orderBy);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(tableName),
                                                                PersistFactories.MessageInfo.Get("LoadBaseTypeObjects  tableName={0}  whereClause={1}  orderBy={2}", tableName, whereClause, orderBy));
            // Loads accept IsOkOrEmptyResult, so an empty result returns normally and only other
            // failures reach ThrowConditional.
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);

            return result;
        }
        public UniLockDBResult LoadBaseTypeObject(out IRawBaseTypeObject rawObject, uint objectType, DatabaseType databaseType, string tableName, string whereClause = null)
        {
            var result = RawDataLayer.LoadBaseTypeObject(out rawObject, objectType, databaseType, tableName, whereClause);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(tableName),
                                                                PersistFactories.MessageInfo.Get("LoadBaseTypeObject  tableName={0}  whereClause={1}", tableName, whereClause));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);

            return result;
        }

        public UniLockDBResult GetRawReader(DatabaseType databaseType, string tableName, out DbDataReader reader, out List<string> fields)
        {
            // The reader and field list go back to the caller as they come from the data layer; an
            // empty result is accepted as for the other loads.
            var result = RawDataLayer.GetRawReader(databaseType, tableName, out reader, out fields);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(tableName),
                                                                PersistFactories.MessageInfo.Get(string.Format("GetRawReader  tableName={0}", tableName)));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);

            return result;
        }

        public void DeleteBaseTypeObjects(DatabaseType databaseType, string tableName, string whereClause)
        {
            var result = RawDataLayer.DeleteBaseTypeObjects(databaseType, tableName, whereClause);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceInfo.PersistenceAction.Delete, PersistFactories.ObjectInfo.Get(tableName),
                                                                PersistFactories.MessageInfo.Get("DeleteBaseTypeObjects  tableName={0}  whereClause={1}", tableName, whereClause));
            // Deletes require IsOk, like saves, and return nothing, so a failure is signalled only
            // through ThrowConditional.
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }
        public void DeleteBaseTypeObjects(DatabaseType databaseType, string tableName, string identificationField, object identificationValue)
        {
            // Builds an equality condition on one column and reuses the where-clause overload, so
            // the result check and persistence info come from there.
            ISqlCondition condition = SqlCompareCondition.Equals(identificationField, identificationValue);
            DeleteBaseTypeObjects(databaseType, tableName, condition.ToString());
        }

        /// <summary>
        /// Save the revision of the program installed.
        /// </summary>
        /// <param name="revision">Program revision</param>
        /// <param name="tableName">Name of the DB table to update</param>
        public void SaveProgramRevision(System.DateTime revision, DatabaseType databaseType, string tableName)
        {
            // Only the revision is written, so any value stored by SaveProgramVersion
            // in ProgramVersion is kept.
            IRawBaseTypeObject rawObject = new RawBaseTypeObject(OBJECT_TYPE_MACHINE_INFO, new Dictionary<string, object>() { { "ProgramRevision", revision } });
            // Goes straight to the data layer with an empty where clause, not through the checking
            // overload, so a failed save is neither thrown nor reported.
            RawDataLayer.SaveBaseTypeObject(ref rawObject, databaseType, tableName, string.Empty);
        }

        /// <summary>
        /// Save the revision of the database.
        /// </summary>
        /// <param name="tableName">Name of the DB table to update</param>
        public void SaveDatabaseRevision(System.DateTime revision, DatabaseType databaseType, string tableName)
        {
            // Writes only DatabaseRevision into the machine-info row, with the same empty where
            // clause and unchecked result as the other machine-info saves.
            IRawBaseTypeObject rawObject = new RawBaseTypeObject(OBJECT_TYPE_MACHINE_INFO, new Dictionary<string, object>() { { "DatabaseRevision", revision } });
            RawDataLayer.SaveBaseTypeObject(ref rawObject, databaseType, tableName, string.Empty);
        }

        /// <summary>
        /// Get the revision of the database.
        /// </summary>
        /// <param name="tableName">Name of the DB table to retrieve from</param>        
        public void LoadDatabaseRevision(out System.DateTime revision, DatabaseType databaseType, string tableName)
        {
            IRawBaseTypeObject rawObject;
            // The row is indexed only after IsOk, so any load that is not IsOk, or a null column,
            // yields DateTime.MinValue; a stored value that is not a DateTime makes the cast throw
            // InvalidCastException.
            if (RawDataLayer.LoadBaseTypeObject(out rawObject, OBJECT_TYPE_MACHINE_INFO, databaseType, tableName, null).IsOk && rawObject["DatabaseRevision"] != null)
                revision = (System.DateTime)rawObject["DatabaseRevision"];
            else
                revision = System.DateTime.MinValue;
        }

        /// <summary>
        /// Save the version of the program installed.
        /// </summary>
        /// <param name="programVersion">Program version</param>
        /// <param name="tableName">Name of the DB table to update</param>
        public void SaveProgramVersion(int programVersion, DatabaseType databaseType, string tableName)
        {
            // Stores the version as an int in ProgramVersion; like the revision saves, it writes
            // one column only.
            IRawBaseTypeObject rawObject = new RawBaseTypeObject(OBJECT_TYPE_MACHINE_INFO, new Dictionary<string, object>() { { "ProgramVersion", programVersion } });
            RawDataLayer.SaveBaseTypeObject(ref rawObject, databaseType, tableName, string.Empty);
        }
        /// <summary>
        /// Set the build number for the program installed.
        /// </summary>
        /// <param name="buildNumber">Program build number</param>
        /// <param name="tableName">Name of the DB table to update</param>
        public void SaveProgramBuildNumber(int buildNumber, DatabaseType databaseType, string tableName)
        {
            // Same single-column pattern, writing ProgramBuildNumber.
            IRawBaseTypeObject rawObject = new RawBaseTypeObject(OBJECT_TYPE_MACHINE_INFO, new Dictionary<string, object>() { { "ProgramBuildNumber", buildNumber } });
            RawDataLayer.SaveBaseTypeObject(ref rawObject, databaseType, tableName, string.Empty);
        }

        /// <summary>
        /// Get the environmentsetup of the database.
        /// </summary>
        /// <param name="tableName">Name of the DB table to retrieve from</param>        
        public void LoadEnvironmentSetup(out IRawBaseTypeObject rawEnvironmentSetup, uint objectType, DatabaseType databaseType, string tableName)
        {
            // When the load is not IsOk, an empty object is built from the table's column names so
            // the defaults step still has the table's fields; the GetSchema result is not checked.
            if (RawDataLayer.LoadBaseTypeObject(out rawEnvironmentSetup, objectType, databaseType, tableName, null).IsOk == false)
            {
                List<string> Fields;
                RawDataLayer.GetSchema(out Fields, databaseType, tableName);
                rawEnvironmentSetup = new RawBaseTypeObject(objectType, Fields);
            }

            // Runs on both paths and takes the object by ref, so it may fill or replace the loaded
            // or freshly built object.
            DefaultDomData.EnvironmentSetup(ref rawEnvironmentSetup);
        }


        /// <summary>
        /// Get the picturepathsetup of the database.
        /// </summary>
        /// <param name="tableName">Name of the DB table to retrieve from</param>        
        public void LoadPicturePathSetup(out IRawBaseTypeObjects rawPicturePathSetups, uint objectType, DatabaseType databaseType, string tableName)
        {
            // Same fallback as LoadEnvironmentSetup but for a collection: a failed load yields an
            // empty collection shaped by the table schema.
            if (RawDataLayer.LoadBaseTypeObjects(out rawPicturePathSetups, objectType, databaseType, tableName, null, null).IsOk == false)
            {
                List<string> Fields;
                RawDataLayer.GetSchema(out Fields, databaseType, tableName);
                rawPicturePathSetups = new RawBaseTypeObjects(objectType, Fields);
            }

            // Applied whether or not rows were loaded, by ref as for the environment setup.
            DefaultDomData.PicturePathSetup(ref rawPicturePathSetups);
        }
        /// <summary>
        /// Save the piturepathsetup of the database.
        /// </summary>
        /// <param name="tableName">Name of the DB table to retrieve from</param>        
        public void SavePicturePathSetup(IRawBaseTypeObjects rawPicturePathSetups, DatabaseType databaseType, string tableName)
        {
            // Goes through the throwing overload, so if the delete fails nothing is saved.
            DeleteBaseTypeObjects(databaseType, tableName, string.Empty, 0); // Delete all existings - since we use OID to update the pictures we want to update all anyway!

            foreach (IRawBaseTypeObject rawPicturePathSetup in rawPicturePathSetups)
            {
                // Each row is saved with a where clause on its own OID; a failed save throws and
                // the later rows are not written, while the delete has already run.
                var condition = SqlCompareCondition.Equals("OID", rawPicturePathSetup["OID"]);
                SaveBaseTypeObject(rawPicturePathSetup, databaseType, tableName, condition.ToString());
            }
        }



        /// <summary>
        /// Returns the OID of a stored connection that has the same connection method and a COM
        /// port accepted by IsExistingLocalityConnection; otherwise saves the given row and returns
        /// the OID it has after the save.
        /// </summary>
        public uint SaveLocalityConnection(IRawBaseTypeObject rawLocalityConnection, uint objectType, DatabaseType databaseType, string tableName)
        {
            IRawBaseTypeObjects rawLocalityConnections;
            LocalityConnectionType ConnectionMethod;
            // The bool from the parse is not checked; ConnectionMethod holds whatever the parse
            // left in it.
            rawLocalityConnection["ForbindelsesMetode"].TryGetParsedEnumValue<LocalityConnectionType>(out ConnectionMethod);
            var condition = SqlCompareCondition.Equals<byte>("ForbindelsesMetode", (byte)ConnectionMethod);

            uint oid = 0;
            // The wrapper lets an empty result through without throwing, but the loop runs only
            // when IsOk.
            if (LoadBaseTypeObjects(out rawLocalityConnections, objectType, databaseType, tableName, condition.ToString()).IsOk)
            {
                // COMPort values are parsed from their text form, so a missing or non-numeric
                // value throws instead of being skipped.
                int iLocalityCOMPort = int.Parse(rawLocalityConnection["COMPort"].ToString());
                foreach (IRawBaseTypeObject rawLocalityConnectionStored in rawLocalityConnections)
                {
                    int iStoredCOMPort = int.Parse(rawLocalityConnectionStored["COMPort"].ToString());
                    if (IsExistingLocalityConnection(ConnectionMethod, iStoredCOMPort, iLocalityCOMPort))
                    {
                        // The first matching row wins; for example, stored rows with OID 7 and 9
                        // that both match return 7, and nothing is saved.
                        oid = uint.Parse(rawLocalityConnectionStored["OID"].ToString());
                        break;
                    }
                }
            }

            // Zero stands for not found, so a stored match whose OID parses to 0 also leads to a
            // save.
            if (oid == 0)
            {
                // no stored element found. So lets do the usual maintenance
                condition = SqlCompareCondition.Equals("OID", rawLocalityConnection["OID"]);
                SaveBaseTypeObject(ref rawLocalityConnection, databaseType, tableName, condition.ToString());
                // Read after the save because the ref call may hand back the object with its OID
                // set.
                oid = uint.Parse(rawLocalityConnection["OID"].ToString());
            }

            return oid;
        }

        #endregion
    }
}
