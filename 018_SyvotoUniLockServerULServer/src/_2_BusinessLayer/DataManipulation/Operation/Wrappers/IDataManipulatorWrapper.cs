/*
 * Declares the persistence contract the business layer calls to validate input and to load, save
 * and delete stored objects by object type and oid. It covers generic base-type objects, model
 * data such as persons, timetables, DAS groups, areas and data exchange channels, and lookups of
 * which objects use a given one. Most members hand results back through out parameters, and some
 * also return a UniLockDBResult or a new oid. Because it extends IDataManipulatorBaseWrapper,
 * every implementation must also provide VerifyDatabase.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Wrappers;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.Wrappers
{
    /// <summary>
    /// One reference of this type can verify a whole database, through the inherited member, as
    /// well as a single table through VerifyTable.
    /// </summary>
    public interface IDataManipulatorWrapper : IDataManipulatorBaseWrapper
    {
        /// <summary>
        /// The set of forbidden characters is supplied on each call, so different fields can be
        /// checked against different sets; objectInfo and fieldName identify the value being
        /// checked.
        /// </summary>
        void ValidateInvalidChars(IPersistenceObjectInfo objectInfo, string fieldName, string fieldValue, List<char> invalidChars);
        /// <summary>
        /// throwExceptionOnFailed defaults to true, so a caller that wants the bool result instead
        /// must pass false. C# optional values are bound at the call site, so changing this default
        /// only affects callers once they are recompiled.
        /// </summary>
        bool VerifyTable(DatabaseType database, UniLockObjectType table, bool throwExceptionOnFailed = true);
        /// <summary>
        /// The persistence action is passed along with the oid and name, so the uniqueness rule can
        /// differ between actions on the same object.
        /// </summary>
        void VerifyUniqueNameComplied(UniLockObjectType objectType, long objectOid, string objectName, PersistenceAction persistenceAction);

        #region Common operations
        
        void LoadList(out List<dbListe> listElements, long listId);
        /// <summary>
        /// This overload adds an indexElementOid flag; both overloads return the elements of the
        /// list identified by listId through the out parameter.
        /// </summary>
        void LoadList(out List<dbListe> listElements, long listId, bool indexElementOid);
        void NumberOfBaseTypeObjects(out int objectCount, UniLockObjectType objectType);
        /// <summary>
        /// One overload names the expected object type and the other takes only the object, so
        /// callers choose whether the type is given explicitly.
        /// </summary>
        void ValidateBaseTypeObjectNull<T>(T theObject, UniLockObjectType objectType);
        void ValidateBaseTypeObjectNull<T>(T theObject);
        /// <summary>
        /// checkExist defaults to false, so any existence check happens only when the caller asks
        /// for it.
        /// </summary>
        void SaveBaseTypeObject(dbBaseType theObject, bool checkExist = false);
        /// <summary>
        /// The new() constraint lets an implementation create the T instance itself before filling
        /// it.
        /// </summary>
        void LoadBaseTypeObject<T>(out T theObject, string oidField, long objectOid) where T : dbBaseType, new();
        void LoadBaseTypeObject<T>(out T theObject, DatabaseType databaseType, UniLockObjectType objectType, string whereClause = null, string orderBy = null) where T : dbBaseType, new();
        /// <summary>
        /// The plural form also returns a UniLockDBResult, while the singular form on the line
        /// above returns only through its out parameter.
        /// </summary>
        UniLockDBResult LoadBaseTypeObjects<T>(out List<T> objects, DatabaseType databaseType, UniLockObjectType objectType, string whereClause = null, string orderBy = null) where T : dbBaseType, new();
        void CastBaseTypeObject<T>(out T castedObject, dbBaseType sourceObject, long objectOid, PersistenceAction persistenceAction) where T : dbBaseType;
        /// <summary>
        /// The three overloads filter by a raw where clause, by a field and value with an explicit
        /// database, or by a field and value with no database argument.
        /// </summary>
        void DeleteBaseTypeObjects(DatabaseType databaseType, UniLockObjectType objectType, string whereClause);
        void DeleteBaseTypeObjects(DatabaseType databaseType, UniLockObjectType objectType, string identificationField, object identificationValue);
        void DeleteBaseTypeObjects(UniLockObjectType objectType, string identificationField, object identificationValue);
        /// <summary>
        /// Takes only the object type and has no filter argument, unlike the overloads above.
        /// </summary>
        void DeleteAllBaseTypeObjects(UniLockObjectType objectType);

        #endregion

        #region BaseTypeId operations

        /// <summary>
        /// The identifying value is typed as object, so callers can pass whatever value type suits
        /// the DaoUniqueField they choose.
        /// </summary>
        void GetBaseTypeIdObjectOid(out long objectOid, UniLockObjectType objectType, 
            object identificationField, DaoUniqueField uniqueField);

        void GetBaseTypeIdObjectOids(out dbOIDDictionary oidDictionary, UniLockObjectType objectType);

        /// <summary>
        /// Returns a Guid-to-string map for the type, while GetBaseTypeIdObjectOids returns a
        /// dbOIDDictionary for the same type.
        /// </summary>
        void GetBaseTypeIdObjectGuids(out Dictionary<System.Guid, string> guidDictionary, UniLockObjectType objectType);

        void GetBaseTypeIdObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList, UniLockObjectType objectType);

        /// <summary>
        /// Values are int, the same type that GetControlPointIdNumberFromOid returns for a single
        /// oid.
        /// </summary>
        void GetControlPointIdNumberDictionary(out Dictionary<long, int> controlPointIdDictionary);

        void GetControlPointIdNumberFromOid(out int idNumber, long oid);

        void GetBaseTypeIdObjectNameFromOid(out string objectName, long objectOid);

        void DeleteBaseTypeIdObject(long objectOid);

        /// <summary>
        /// Returns the oid as a long, the type that the load and delete members here take as
        /// objectOid.
        /// </summary>
        long SaveBaseTypeIdObject(dbBaseTypeID theObject);

        #endregion

        #region BaseTypeDom operations

        /// <summary>
        /// checkUnique defaults to false, so a uniqueness check runs only on request; the returned
        /// long is an oid.
        /// </summary>
        long SaveBaseTypeDomObject(dbBaseTypeDOM theObject, UniLockObjectType objectType, bool checkUnique = false);

        /// <summary>
        /// The batch form returns an array of oids instead of a single one.
        /// </summary>
        long[] SaveBaseTypeDomObjects<T>(List<T> objects, UniLockObjectType objectType, bool checkUnique = false) where T : dbBaseTypeDOM;

        /// <summary>
        /// Like SaveBaseTypeDomObject, but also takes an expected objectOid.
        /// </summary>
        long SaveBaseTypeDomObjectAndValidateOid(dbBaseTypeDOM theObject, UniLockObjectType objectType, long objectOid, bool checkUnique = false);
        
        void LoadBaseTypeDomObject<T>(out T theObject, UniLockObjectType objectType, long objectOid) where T : dbBaseTypeDOM;

        UniLockDBResult LoadBaseTypeDomObjects<T>(out List<T> objects, UniLockObjectType objectType, string whereClause = null) where T : dbBaseTypeDOM;

        /// <summary>
        /// theObject is passed by ref rather than out, so the implementation is not required to
        /// assign it and the caller's value can stay as it was.
        /// </summary>
        void LoadFirstIfFoundBaseTypeDomObject<T>(ref T theObject, UniLockObjectType objectType) where T : dbBaseTypeDOM;

        #endregion

        #region Model operations

        void SaveDepartment(long departmentOid, long objectOid);

        void LoadDepartment(out long departmentOid, long objectOid);

        void SaveModemSetting(dbModemOpsaetning setting, dbLokalitetsForbindelse localityConnection);

        void LoadModemSetting(out dbModemOpsaetning setting, long oid);

        void Load(out dbLokalitetsForbindelse localityConnection, LocalityConnectionType connectionType, byte portNumber);

        long SaveLocalityConnection(dbLokalitetsForbindelse localityConnection);

        void LoadLocalityConnection(long localityConnectionOid, out dbLokalitetsForbindelse localityConnection);

        void NumberOfContinousPolledIPLocalities(out int count);

        long SaveAlarmSetup(dbAlarmSetup alarmSetup, long controlpointOid);

        void LoadAlarmSetup(out dbAlarmSetup alarmSetup, long controlpointOid);

        #region Persons

        UniLockDBResult LoadPersonGroupsSorted(out List<dbPersonGruppe> personGroups, long personOid);

        void LoadDataExchangesUsingPersonGroup(out dbOIDDictionary usedBy, long personGroupOid, DataExchangeType exchangeType);

        /// <summary>
        /// sharedExceptionPeriods is passed by ref, so the caller can hand the same dictionary to
        /// this method and to LoadSharedExceptions.
        /// </summary>
        void LoadGroupAccessRightsValidityPeriods(ref Dictionary<long, dbSharedExceptionPeriod> sharedExceptionPeriods,
            out List<dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriods, long personOid);

        UniLockDBResult LoadPersonDirectAccessRights(out List<dbPersonDirectAccessRight> accessRights, long objectOid);

        UniLockDBResult LoadAllEffectiveAccessRights(long personOid, out List<dbEffektivAdgangsRettighed> effectiveAccessRights);

        UniLockDBResult LoadCalculatedEffectiveAccessRightsForPerson(long personOid, out List<dbEffektivAdgangsRettighed> effectiveAccessRights);

        UniLockDBResult LoadMasterDataForPerson(out List<dbStamdata> masterData, long personOid);

        UniLockDBResult LoadMasterDataForPerson(out LDPersonMasterData masterData, long personOid);

        void LoadKeysForPerson(out List<dbNoegle> keys, long personOid);

        void LoadEnvironmentSetup(out dbIndstillingsOmgivelse environmentSetup);

        #endregion      
  
        #region Timetables

        /// <summary>
        /// The list is passed by ref, so the implementation may replace the caller's list, not just
        /// change its contents.
        /// </summary>
        void SavePeriodTypes(ref List<dbPeriodeType> periodTypes);

        void LoadPeriodTypes(out List<dbPeriodeType> periodTypes);

        void SaveTimetableExceptions(List<dbTidstabelUndtagelse> timetableExceptions, long timetableOid);

        void LoadAllTimetableExceptions(out List<dbTidstabelUndtagelse> timetableExceptions, long timetableOid);

        void LoadSharedExceptions(ref Dictionary<long, dbSharedExceptionPeriod> sharedExceptionPeriods,
            out List<dbTidstabelUndtagelse> timetableExceptions, long timetableOid);

        /// <summary>
        /// calendarPeriods is passed by ref, so the caller's variable must be definitely assigned
        /// before the call.
        /// </summary>
        void LoadCalendarPeriods(ref List<dbKalenderPeriode> calendarPeriods, long specialDayCalendarOid);

        #endregion

        #region Miscellaneous

        #region Poller staff

        void LoadPollerUserAccount(PollerProgramFunction programFunction, out dbPollerUserAccount pollerUserAccount);

        #endregion

        #region Server staff

        void LoadPicturePathSetup(out List<dbNavnefeltUdfyldning> picturePathSetup);

        #endregion

        #region Usings

        void LoadPersonsUsingTimetable(out dbOIDDictionary usedBy, long timetableOid);

        void LoadPersonGroupsUsingTimetable(out dbOIDDictionary usedBy, long timetableOid);

        void LoadControlpointsUsingTimetable(out dbOIDDictionary usedBy, long timetableOid);

        void LoadDasGroupsUsingTimetable(out dbOIDDictionary usedBy, long timetableOid);

        void LoadTimetablesUsingTimetable(out dbOIDDictionary usedBy, long timetableOid);

        /// <summary>
        /// The parameter order here puts the oid first and the out dictionary last, the reverse of
        /// the other members that find users of a timetable.
        /// </summary>
        void LoadAreasUsingTimetable(long timetableOid, out dbOIDDictionary areasUsingTimeTable);

        #region Security level timetable

        void LoadControlpointsUsingSecurityLevelTimetable(out dbOIDDictionary usedBy, long securityLevelTimetableOid);

        void LoadSecurityLevelTimetablesUsingSecurityLevelTimetable(out dbOIDDictionary usedBy, long securityLevelTimetableOid);

        #endregion

        void LoadAllDasGroups(out List<dbDASGroup> dasGroups);

        /// <summary>
        /// Hands back two results at once through out parameters: the group and its alarm setup.
        /// </summary>
        void LoadDasGroup(out dbDASGroup dasGroup, out dbAlarmSetup alarmSetup, long dasGroupOid);

        void LoadControlpointsUsingDasGroup(out List<dbBaseTypeName> usedBy, long dasGroupOid);

        /// <summary>
        /// Users are returned in two separate out lists, usedByOverDas and usedByUnderDas.
        /// </summary>
        void LoadDasGroupsUsingDasGroup(out List<dbBaseTypeName> usedByOverDas, 
            out List<dbBaseTypeName> usedByUnderDas, long dasGroupOid);

        void LoadAreasUsingControlPoint(long usingControlPoint, out dbOIDDictionary areasUsingControlPoint);
       

        #region Shared exception periods

        void LoadTimetablesUsingExceptionPeriod(out dbOIDDictionary usedBy, long sharedExceptionPeriodOid);

        void LoadSecurityLevelTimetablesUsingExceptionPeriod(out dbOIDDictionary usedBy, 
            long sharedExceptionPeriodOid);

        void LoadDataExchangesUsingSharedExceptionPeriod(out dbOIDDictionary usedBy, 
            long sharedExceptionPeriodOid, DataExchangeType exchangeType);

        void LoadPersonsUsingSharedExceptionPeriod(out dbOIDDictionary usedBy, long sharedExceptionPeriodOid);

        #endregion

        #region Data exchange

        /// <summary>
        /// Each per-channel dictionary is keyed by a dbDataExchange object rather than by an id, so
        /// its keys are matched through dbDataExchange's own equality.
        /// </summary>
        void SaveDataExchange(List<dbDataExchange> dataExchangeChannels,
            Dictionary<dbDataExchange, List<dbDataExchangeItem>> dataExchangeItems,
            Dictionary<dbDataExchange, List<dbDataExchangePrimaryObject>> primaryObjects,
            Dictionary<dbDataExchange, List<dbDataExchangeSubObject>> subObjects,
            Dictionary<dbDataExchange, List<dbDataExchangePrimaryObjectPrioritized>> primaryObjectsPrioritized,
            Dictionary<dbDataExchange, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized,
            DataExchangeType exchangeType);

        /// <summary>
        /// The load form keys the same six collections by long instead of by dbDataExchange, so a
        /// loaded set cannot be passed straight back to SaveDataExchange without re-keying.
        /// </summary>
        void LoadDataExchange(out List<dbDataExchange> dataExchangeChannels,
            out Dictionary<long, List<dbDataExchangeItem>> dataExchangeItems,
            out Dictionary<long, List<dbDataExchangePrimaryObject>> primaryObjects,
            out Dictionary<long, List<dbDataExchangeSubObject>> subObjects,
            out Dictionary<long, List<dbDataExchangePrimaryObjectPrioritized>> primaryObjectsPrioritized,
            out Dictionary<long, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized,
            DataExchangeType exchangeType);

        #endregion

        #region Areas

        void LoadControlpointsUsingArea(long areaOid, out dbOIDDictionary usedByControlpoints);

        void LoadDasGroupsUsingArea(long areaOid, out dbOIDDictionary usedByDas);

        /// <summary>
        /// Both area lookups take no filter and return a long-to-long dictionary through out.
        /// </summary>
        void GeLocalDASAreaOid(out Dictionary<long, long> localDasAreaOidDictionary);

        void GetGroupDASAreaOid(out Dictionary<long, long> groupDasAreaOidDictionary);

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
