using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Wrappers;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.Wrappers
{
    /// <summary>
    /// Contract for reading, saving and deleting stored objects, keyed by object type and oid, on
    /// top of the database check in the base wrapper.
    /// </summary>
    public interface IDataRepositoryWrapper : IDataRepositoryBaseWrapper
    {
        #region BaseTypes
        /// <summary>
        /// Validerer at de angivne invalidChars ikke er benyttet i angivet felt
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <param name="invalidChars"></param>
        void ValidateInvalidChars(IPersistenceObjectInfo objectInfo, string fieldName, string fieldValue, List<char> invalidChars);
        /// <summary>
        /// Tjekker alle nødvendige felter på Database.
        /// </summary>
        bool VerifyTable(DatabaseType database, UniLockObjectType table, bool throwExceptionOnFailed = true);
        /// <summary>
        /// Verificerer at Navnet på objektet er unikt i den givne Database
        /// </summary>
        void VerifyUniqueNameComplied(UniLockObjectType objectType, long objectOid, string objectName, PersistenceAction persistenceAction);

        /// <summary>
        /// Get Object Count for the given object type
        /// </summary>
        void GetBaseTypeObjectCount(out int objectCount, UniLockObjectType objectType);

        /// <summary>
        /// <para> Danner exception hvis angivet baseType objekt null </para>
        /// </summary>
        void ValidateBaseTypeObjectNull<T>(T theObject, UniLockObjectType objectType);

        /// <summary>
        /// <para> Danner exception hvis angivet baseType objekt null </para>
        /// <para> Danner forkert DataLayerException da baseType objektets type ikke er kendt </para>
        /// </summary>
        void ValidateBaseTypeObjectNull<T>(T theObject);

        /// <summary>
        /// <para> Gem baseType objekt med information om objektets UniLockObjectType </para>
        /// <para> 'theObject' gemmes og får ny Oid </para>
        /// <para> Hvis Navnet på objektet der gemmes IKKE er unikt = DataLayerException </para>
        /// <exception cref="DataLayerException">(errorCode: UniLockObjectType.NameNotUnique)</exception>
        /// </summary>
        void SaveBaseTypeObject(dbBaseType theObject, bool checkExist = false);

        /// <summary>
        /// Load et <see cref="DataContracts.DAO.dbBaseType">baseType objekt</see>
        /// </summary>
        void LoadBaseTypeObject<T>(out T theObject, string oidField, long objectOid) where T : dbBaseType, new();
        /// <summary>
        /// Load et <see cref="DataContracts.DAO.dbBaseType">baseType objekt</see>
        /// </summary>
        void LoadBaseTypeObject<T>(out T theObject, DatabaseType databaseType, UniLockObjectType objectType, string whereClause = null, string orderBy = null) where T : dbBaseType, new();

        /// <summary>
        /// Load <see cref="DataContracts.DAO.dbBaseType">baseType objekter</see>
        /// </summary>
        UniLockDBResult LoadBaseTypeObjects<T>(out List<T> objects, DatabaseType databaseType, UniLockObjectType objectType, string whereClause = null, string orderBy = null) where T : dbBaseType, new();

        /// <summary>
        /// Gives sourceObject back as T for the given persistence action; the oid is passed
        /// separately from the object.
        /// </summary>
        void CastBaseTypeObject<T>(out T castedObject, dbBaseType sourceObject, long objectOid, PersistenceAction persistenceAction) where T : dbBaseType;

        /// <summary>
        /// Deletes every object of the type in the given database that matches whereClause.
        /// </summary>
        void DeleteBaseTypeObjects(DatabaseType databaseType, UniLockObjectType objectType, string whereClause);
        /// <summary>
        /// Deletes the objects whose identificationField equals identificationValue in the given
        /// database.
        /// </summary>
        void DeleteBaseTypeObjects(DatabaseType databaseType, UniLockObjectType objectType, string identificationField, object identificationValue);
        /// <summary>
        /// Same as the overload above, but without naming a database.
        /// </summary>
        void DeleteBaseTypeObjects(UniLockObjectType objectType, string identificationField, object identificationValue);
        /// <summary>
        /// Removes every object of the given type, with no filter.
        /// </summary>
        void DeleteAllBaseTypeObjects(UniLockObjectType objectType);
        #endregion //BaseTypes
        #region BaseTypeIDs
        /// <summary>
        /// Looks up the oid of the object whose uniqueField matches identificationField.
        /// </summary>
        void GetBaseTypeIdObjectOid(out long objectOid, UniLockObjectType objectType, object identificationField, DaoUniqueField uniqueField);
        /// <summary>
        /// Collects the oids of all objects of the type into one dictionary.
        /// </summary>
        void GetBaseTypeIdObjectOids(out dbOIDDictionary oidDictionary, UniLockObjectType objectType);
        /// <summary>
        /// Maps the guid of each object of the type to a string.
        /// </summary>
        void GetBaseTypeIdObjectGuids(out Dictionary<Guid, string> guidDictionary, UniLockObjectType objectType);
        /// <summary>
        /// Returns the identifiers of every object of the type as one sequence.
        /// </summary>
        void GetBaseTypeIdObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList, UniLockObjectType objectType);
        /// <summary>
        /// Resolves a name from an oid alone, so no object type is needed.
        /// </summary>
        void GetBaseTypeIdObjectNameFromOid(out string objectName, long objectOid);
        /// <summary>
        /// Deletes by oid alone, with no object type given.
        /// </summary>
        void DeleteBaseTypeIdObject(long objectOid);

        /// <summary>
        /// Saves dbBaseTypeId as new object
        /// </summary>
        /// <param name="theObject"></param>
        /// <returns>objectOid for the new object</returns>
        long SaveBaseTypeIdObject(dbBaseTypeID theObject);

        /// <summary>
        /// Saves <see cref="Common.Types.DataContracts.DAO.dbBaseTypeDOM"/> as new object
        /// Checks name and SystemUnique oid for uniqueness
        /// </summary>
        /// <param name="theObject"></param>
        /// <returns>objectOid for the new object</returns>
        long SaveBaseTypeDomObject(dbBaseTypeDOM theObject, UniLockObjectType objectType, bool checkUnique = false);
        /// <summary>
        /// Batch form of SaveBaseTypeDomObject; returns one oid for each saved object.
        /// </summary>
        long[] SaveBaseTypeDomObjects<T>(List<T> objects, UniLockObjectType objectType, bool checkUnique = false) where T : dbBaseTypeDOM;

        /// <summary>
        /// Saves like SaveBaseTypeDomObject and also takes the oid the object is expected to have.
        /// </summary>
        long SaveBaseTypeDomObjectAndValidateOid(dbBaseTypeDOM theObject, UniLockObjectType objectType, long objectOid, bool checkUnique = false);

        /// <summary>
        /// Loads <see cref="Common.Types.DataContracts.DAO.dbBaseTypeDOM"/> matching object type and oid
        /// </summary>
        /// <param name="theObject"></param>
        void LoadBaseTypeDomObject<T>(out T theObject, UniLockObjectType objectType, long objectOid) where T : dbBaseTypeDOM;

        /// <summary>
        /// Loads <see cref="Common.Types.DataContracts.DAO.dbBaseTypeDOM"/> matching objectType and passed whereClause
        /// </summary>
        UniLockDBResult LoadBaseTypeDomObjects<T>(out List<T> objects, UniLockObjectType objectType, string whereClause = null) where T : dbBaseTypeDOM;

        /// <summary>
        /// The object is passed by ref, so the caller's value is kept when no object of the type is
        /// found.
        /// </summary>
        void LoadFirstIfFoundBaseTypeDomObject<T>(ref T theObject, UniLockObjectType objectType) where T : dbBaseTypeDOM;
        #endregion //BaseTypeIDs

        #region Department
        /// <summary>
        /// Gem Afdelingsinformation for objekt
        /// </summary>
        void SaveDepartment(long departmentOid, long objectOid);

        /// <summary>
        /// Load Afdelingsinformation for objekt
        /// </summary>
        void LoadDepartment(out long departmentOid, long objectOid);
        #endregion //Department

        #region Alarm
        /// <summary>
        /// Saves the given AlarmSetup as a new AlarmSetup
        /// </summary>
        /// <param name="alarmSetup"></param>
        /// <returns>oid for the new AlarmSetup</returns>
        long SaveAlarmSetup(dbAlarmSetup alarmSetup, long controlpointOid);

        /// <summary>
        /// Loads the alarm setup of a control point, keyed by the control point oid.
        /// </summary>
        void LoadAlarmSetup(out dbAlarmSetup alarmSetup, long controlpointOid);
        #endregion //Alarm

        #region DataExchange
        /// <summary>
        /// Finds data exchanges of the given type that use the person group, for checks before it
        /// is changed or removed.
        /// </summary>
        void LoadDataExchangesUsingPersonGroup(out dbOIDDictionary usedBy, long personGroupOid, DataExchangeType exchangeType);
        #endregion

        #region Person
        /// <summary>
        /// Loads only the rights given directly to the person, not those that come through groups.
        /// </summary>
        UniLockDBResult LoadPersonDirectAccessRights(out List<dbPersonDirectAccessRight> accessRights, long objectOid);
        /// <summary>
        /// The person oid comes first here, unlike the other load methods, which put the out
        /// parameter first.
        /// </summary>
        UniLockDBResult LoadAllEffectiveAccessRights(long personOid, out List<dbEffektivAdgangsRettighed> effectiveAccessRights);
        /// <summary>
        /// Gives the calculated effective rights, kept apart from the full effective list above.
        /// </summary>
        UniLockDBResult LoadCalculatedEffectiveAccessRightsForPerson(long personOid, out List<dbEffektivAdgangsRettighed> effectiveAccessRights);
        /// <summary>
        /// There are two overloads: one gives the raw stored rows, the other a live-data view of
        /// the same master data.
        /// </summary>
        UniLockDBResult LoadMasterDataForPerson(out List<dbStamdata> masterData, long personOid);
        UniLockDBResult LoadMasterDataForPerson(out LDPersonMasterData masterData, long personOid);
        void LoadKeysForPerson(out List<dbNoegle> keys, long personOid);
        #endregion

        #region Setup
        /// <summary>
        /// Loads the single environment setup record.
        /// </summary>
        UniLockDBResult LoadEnvironmentSetup(out dbIndstillingsOmgivelse environmentSetup);
        /// <summary>
        /// Loads the account the given program function uses.
        /// </summary>
        void LoadPollerUserAccount(PollerProgramFunction programFunction, out dbPollerUserAccount pollerUserAccount);
        #endregion

        #region dbLokalitetsForbindelse
        /// <summary>
        /// Saves the connection and returns its OID, which is also set on the connection.
        /// </summary>
        long SaveLocalityConnection(dbLokalitetsForbindelse localityConnection);
        void LoadLocalityConnection(long localityConnectionOid, out dbLokalitetsForbindelse localityConnection);
        #endregion

        #region DasGroup
        /// <summary>
        /// Loads every DAS group.
        /// </summary>
        void LoadAllDasGroups(out List<dbDASGroup> dasGroups);
        /// <summary>
        /// Returns the DAS group together with its alarm setup in one call.
        /// </summary>
        void LoadDasGroup(out dbDASGroup dasGroup, out dbAlarmSetup alarmSetup, long dasGroupOid);
        /// <summary>
        /// Lists the control points that reference the DAS group.
        /// </summary>
        void LoadControlpointsUsingDasGroup(out List<dbBaseTypeName> usedBy, long dasGroupOid);
        /// <summary>
        /// Gives the over-DAS and under-DAS users of the group as two separate lists.
        /// </summary>
        void LoadDasGroupsUsingDasGroup(out List<dbBaseTypeName> usedByOverDas, out List<dbBaseTypeName> usedByUnderDas, long dasGroupOid);
        #endregion

        #region ControlPoint
        /// <summary>
        /// Finds the areas that reference the control point.
        /// </summary>
        void LoadAreasUsingControlPoint(long usingControlPoint, out dbOIDDictionary areasUsingControlPoint);
        /// <summary>
        /// Maps each control point oid to its id number.
        /// </summary>
        void GetControlPointIdNumberDictionary(out Dictionary<long, int> controlPointIdDictionary);
        /// <summary>
        /// Resolves the id number of one control point oid.
        /// </summary>
        void GetControlPointIdNumberFromOid(out int idNumber, long oid);
        #endregion

        #region SharedExceptionPeriod
        /// <summary>
        /// Finds the data exchanges of the given type that use the shared exception period.
        /// </summary>
        void LoadDataExchangesUsingSharedExceptionPeriod(out dbOIDDictionary usedBy, long sharedExceptionPeriodOid, DataExchangeType exchangeType);
        /// <summary>
        /// Finds the persons that use the shared exception period.
        /// </summary>
        void LoadPersonsUsingSharedExceptionPeriod(out dbOIDDictionary usedBy, long sharedExceptionPeriodOid);
        #endregion

        #region DataExchange
        /// <summary>
        /// Saves the data exchange channels.
        /// </summary>
        void SaveDataExchangeChannels(List<dbDataExchange> dataExchangeChannels);
        /// <summary>
        /// All five lists belong to one data exchange setup and are saved together.
        /// </summary>
        void SaveDataExchangeSetups(List<dbDataExchangeItem> dataExchangeItems, List<dbDataExchangePrimaryObject> primaryResources,
            List<dbDataExchangeSubObject> subObjects, List<dbDataExchangePrimaryObjectPrioritized> primaryResourcesPrioritized, List<dbDataExchangeSubObjectPrioritized> subObjectsPrioritized);
        /// <summary>
        /// Henter information om integrationskanaler fra dataLayer.
        /// </summary>
        void LoadDataExchange(out List<dbDataExchange> dataExchangeChannels, out Dictionary<long, List<dbDataExchangeItem>> dataExchangeItems, out Dictionary<long, List<dbDataExchangePrimaryObject>> primaryObjects,
                              out Dictionary<long, List<dbDataExchangeSubObject>> subObjects, out Dictionary<long, List<dbDataExchangePrimaryObjectPrioritized>> primaryObjectsPrioritized,
                              out Dictionary<long, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized, DataExchangeType exchangeType);
        #endregion

        #region Poller
        /// <summary>
        /// Finds the control points that use the area.
        /// </summary>
        void LoadControlpointsUsingArea(long areaOid, out dbOIDDictionary usedByControlpoints);
        /// <summary>
        /// Finds the DAS groups that use the area.
        /// </summary>
        void LoadDasGroupsUsingArea(long areaOid, out dbOIDDictionary usedByDas);
        /// <summary>
        /// Maps each local DAS to its area oid.
        /// </summary>
        void GeLocalDASAreaOid(out Dictionary<long, long> localDasAreaOidDictionary);
        /// <summary>
        /// Maps each group DAS to its area oid.
        /// </summary>
        void GetGroupDASAreaOid(out Dictionary<long, long> groupDasAreaOidDictionary);
        #endregion
    }
}
