using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.SharedLibrary.Sql;
using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    /// <summary>
    /// Extends IDataRepositoryBase with all methods at UniLock level
    /// </summary>
    public interface IDataRepository : IDataRepositoryBase
    {
        // General methods
        UniLockDBResult GetNextOid(out long oid, UniLockObjectType objectType);
        /// <summary>
        /// Takes a raw table name string, so the caller must supply the exact name; the Empty and
        /// Truncate pairs each come in a data and a log variant, one per database.
        /// </summary>
        void EmptyDataDbTable(string tableName);
        void EmptyLogDbTable(string tableName);
        void TruncateDataDbTable(string tableName);
        void TruncateLogDbTable(string tableName);
        /// <summary>
        /// The dictionary is keyed by Guid, so each Guid can appear only once in the result for the
        /// given object type.
        /// </summary>
        UniLockDBResult GetGuidDictionary(out Dictionary<Guid, string> guidDictionary, UniLockObjectType objectType);
        /// <summary>
        /// The out parameter is named guidDictionary but is declared as a sequence of
        /// ObjectIdentifiers, not a dictionary.
        /// </summary>
        UniLockDBResult GetIdentifierList(out IEnumerable<ObjectIdentifiers> guidDictionary, UniLockObjectType objectType);
        UniLockDBResult GetOIDDictionary(out dbOIDDictionary oidDictionary, UniLockObjectType objectType);
        /// <summary>
        /// columnName is optional and defaults to null; currentOID is passed alongside the name
        /// being checked.
        /// </summary>
        UniLockDBResult DOMObjectUnique_Name(long currentOID, string name, UniLockObjectType objectType, string columnName = null);
        UniLockDBResult NumberOfObjects(UniLockObjectType objectType, out int numberOfObjects);
        /// <summary>
        /// whereClause is a raw string handed over by the caller, so the caller owns its content
        /// and syntax.
        /// </summary>
        UniLockDBResult DeleteBaseTypeObjects(DatabaseType databaseType, UniLockObjectType objectType, string whereClause);
        /// <summary>
        /// This overload matches objects on one field and value instead of a where clause.
        /// </summary>
        UniLockDBResult DeleteBaseTypeObjects(DatabaseType databaseType, UniLockObjectType objectType, string identificationField, object identificationValue);
        /// <summary>
        /// Same as the overload above, but without a DatabaseType argument.
        /// </summary>
        UniLockDBResult DeleteBaseTypeObjects(UniLockObjectType objectType, string identificationField, object identificationValue);
        UniLockDBResult DeleteBaseTypeIdObject(Int64 objectOid);
        UniLockDBResult SaveBaseTypeIdObject(dbBaseTypeID theObject);
        // DOM objects manipulation
        UniLockDBResult GetDomOIDFromName(string objectName, UniLockObjectType type, out long oid);
        UniLockDBResult GetDomOIDFromGuid(Guid objectGuid, UniLockObjectType type, out long oid);
        UniLockDBResult GetDomNameFromOID(long oid, UniLockObjectType type, out string name);
        /// <summary>
        /// checkUnique must always be given here, while the list overloads below default it to
        /// false.
        /// </summary>
        UniLockDBResult SaveDomObject(dbBaseTypeDOM databaseObject, UniLockObjectType type, out long oid, bool checkUnique);
        /// <summary>
        /// This overload takes a list of types next to the list of objects, whereas the next one
        /// applies a single type to every object.
        /// </summary>
        UniLockDBResult SaveDomObjects(List<dbBaseTypeDOM> databaseObjects, List<UniLockObjectType> types, out long[] oids, bool checkUnique = false);
        UniLockDBResult SaveDomObjects(List<dbBaseTypeDOM> databaseObjects, UniLockObjectType type, out long[] oids, bool checkUnique = false);
        /// <summary>
        /// The three LoadDomObject overloads differ only in how the object is located: by a match
        /// object, by a long id or by a name.
        /// </summary>
        UniLockDBResult LoadDomObject(out dbBaseTypeDOM databaseObject, dbBaseTypeDOM matchObject, UniLockObjectType type);
        UniLockDBResult LoadDomObject(out dbBaseTypeDOM databaseObject, long objectID, UniLockObjectType type);
        UniLockDBResult LoadDomObject(out dbBaseTypeDOM databaseObject, string objectName, UniLockObjectType type);
        /// <summary>
        /// whereClause and orderBy are optional and default to null; they are passed as raw strings
        /// like the other where clauses.
        /// </summary>
        UniLockDBResult LoadAllBaseTypeObjects(out List<dbBaseType> databaseObjects, DatabaseType databaseType, UniLockObjectType objectType, string whereClause = null, string orderBy = null);
        UniLockDBResult LoadAllDomObjects(out List<dbBaseTypeDOM> databaseObjects, UniLockObjectType objectType, string whereClause = null);
        // Special methods concerning Afdeling
        UniLockDBResult LoadAfdeling(long objectOID, out long department);
        UniLockDBResult LoadAfdeling(long objectOID, out dbAfdelingsListe department);
        UniLockDBResult LoadAfdeling(long objectOID, out List<dbAfdelingsListe> departments);
        UniLockDBResult SaveAfdeling(dbAfdelingsListe listeElement);
        // Special methods concerning Poller & DataExchange
        UniLockDBResult LoadPollerMessages(out List<dbPollerMessage> messages);
        UniLockDBResult SavePollerMessages(List<dbPollerMessage> messages);
        /// <summary>
        /// A single call fills six out parameters; every dictionary is keyed by long, and
        /// exchangeType is the only input besides those outputs.
        /// </summary>
        UniLockDBResult LoadDataExchange(out List<dbDataExchange> dataExchangeChannels, out Dictionary<long, List<dbDataExchangeItem>> dataExchangeItems, out Dictionary<long, List<dbDataExchangePrimaryObject>> primaryResources, out Dictionary<long, List<dbDataExchangeSubObject>> subObjects, out Dictionary<long, List<dbDataExchangePrimaryObjectPrioritized>> primaryResourcesPrioritized, out Dictionary<long, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized, DataExchangeType exchangeType);
        UniLockDBResult SaveDataExchangeChannels(List<dbDataExchange> dataExchangeChannels);
        /// <summary>
        /// Takes the same five kinds of setup lists that LoadDataExchange returns, though as flat
        /// lists instead of dictionaries keyed by long.
        /// </summary>
        UniLockDBResult SaveDataExchangeSetups(List<dbDataExchangeItem> dataExchangeItems, List<dbDataExchangePrimaryObject> primaryResources, List<dbDataExchangeSubObject> subObjects, List<dbDataExchangePrimaryObjectPrioritized> primaryResourcesPrioritized, List<dbDataExchangeSubObjectPrioritized> subObjectsPrioritized);

        // Special methods concerning Unilock Web Client
        UniLockDBResult LoadWebControl(out dbWebControl webControl);
        UniLockDBResult SaveWebControl(dbWebControl webControl);

        // Special methods concerning the Machine Info
        UniLockDBResult SaveMachineInfo(dbMachineInfo machineInfo, DatabaseType dbType);
        UniLockDBResult LoadMachineInfo(out dbMachineInfo machineInfo, DatabaseType dbType);

        // Special methods concerning the PollerStatus
        UniLockDBResult LoadPollerStatus(out dbPollerStatus pollerStatus);
        UniLockDBResult SavePollerStatus(dbPollerStatus pollerStatus);

        // Special methods concerning gyldighedsPeriode.
        UniLockDBResult SaveGyldighedsPeriode(dbGyldighedsPeriode gyldighedsPeriode);
        UniLockDBResult SaveGyldighedsPeriodeList(List<dbGyldighedsPeriode> gyldighedsperiodeList);
        /// <summary>
        /// tabelID is the only filter, so callers load all entries for one table at a time.
        /// </summary>
        UniLockDBResult LoadAllGyldighedsPerioder(out List<dbGyldighedsPeriode> gyldighedsPerioder, long tabelID);
        UniLockDBResult DeleteGyldighedsPeriode(dbGyldighedsPeriode gyldighedsPeriode);
        /// <summary>
        /// Both this method and the next take a DateTime lastChangeDone as their only input filter.
        /// </summary>
        UniLockDBResult LoadAllGyldighedsPeriodeChanges(out List<GyldighedsPeriodeChange> gyldighedsPeriodeChanges, DateTime lastChangeDone);
        UniLockDBResult LoadAllPersonsWithNoCommingValidityPeriods(out List<long> persons, DateTime lastChangeDone);

        // Special methods for Time tables
        UniLockDBResult LoadTidsTabelUsers_KPunkter(out dbOIDDictionary tidstabelUsedByOIDDictionaryKPunkter, long oid);
        UniLockDBResult LoadTidsTabelUsers_DASGrupper(out dbOIDDictionary tidstabelUsedByDASGrupper, long oid);
        UniLockDBResult LoadTidsTabelUsers_Area(out dbOIDDictionary areasUsingTimeTable, long timetableOid);


        // Special methods for Exceptions
        UniLockDBResult SaveExceptionList(List<dbException> exceptions, long ownerOid);
        /// <summary>
        /// ownerPriority defaults to 0 here, but LoadExceptionList requires it explicitly, so a
        /// delete without it only uses priority 0.
        /// </summary>
        UniLockDBResult DeleteExceptionList(List<dbException> exceptions, long ownerOid, int ownerPriority = 0);
        UniLockDBResult LoadExceptionList(long ownerOid, int ownerPriority, out ExceptionPeriodsContainer exceptionList);

        //Special methods for finding dependent objects (used by databaseexplorer raw)
        UniLockDBResult LoadControlPointsUsingException(long exceptionOID, out dbOIDDictionary controlPoints);
        /// <summary>
        /// includeIndirect widens the result beyond direct users.
        /// </summary>
        UniLockDBResult LoadSikkerhedsniveauTidstabelUsers_KPunkter(out dbOIDDictionary sikkerhedsniveauTidstabelUsedByOIDDictionaryKPunkter, long oid, bool includeIndirect);
        UniLockDBResult LoadDataExchangesUsingSharedExceptionPeriod(long sharedExceptionPeriodOid, DataExchangeType exchangeType, out dbOIDDictionary usedByDataExchange);
        UniLockDBResult LoadPersonsUsingSharedExceptionPeriod(long sharedExceptionPeriodOid, out dbOIDDictionary usedByPersons);
        UniLockDBResult LoadCalculatedEffectiveAccessRightsForControlPoint(long controlPointOid, out List<dbEffektivAdgangsRettighed> calculatedEffectiveRights);
        UniLockDBResult LoadCalculatedEffectiveAccessRightsForPerson(long personOid, out List<dbEffektivAdgangsRettighed> effectiveAccessRights);

        // Special methods for Localitets numre
        UniLockDBResult DeleteLocalityNumber(long localityOrKPunktOID, UniLockObjectType objectType, long objectNumberOrOID);
        UniLockDBResult SaveLokalitetsNumre(dbLokalitetsNummer lokalitetsNummer);
        UniLockDBResult LoadLokalitetsNumre(out List<dbLokalitetsNummer> kalenderPeriodeList, long localityOid);

        // Locality connections (the gateway connectors' rows, read and written as dbLokalitetsForbindelse)
        UniLockDBResult LoadLokalitetsForbindelse(out dbLokalitetsForbindelse connection, long oid);
        UniLockDBResult LoadLokalitetsForbindelse(out dbLokalitetsForbindelse connection, LocalityConnectionType connectionType, byte portNumber);
        UniLockDBResult SaveLokalitetsForbindelse(dbLokalitetsForbindelse localityConnection, out long oid);

        /// <summary>
        /// Releases all locality numbers for das groups that is not used by any controlpoint or operator group.
        /// </summary>
        /// <returns>UniLockDBResult</returns>
        UniLockDBResult ReleaseUnusedDasGroupLocalityNumbers();

        // Special methods for operator Grupper
        UniLockDBResult LoadDataExchangesUsingOperatorGroup(out dbOIDDictionary usedByDataExchange, long oid, DataExchangeType exchangeType);
        UniLockDBResult LoadPersonDirectAccessRights(long groupOID, out List<dbPersonDirectAccessRight> accessRights);
        UniLockDBResult LoadGroupsUsedByKPunkt(long controlPointOid, out List<dbGroupControlPointAccessRight> accessRights);
        UniLockDBResult GetPersonsWithDirectAccess(long controlPointOid, out List<dbPersonsAccessInfo> personsWithDirectAccess);
        // Special methods for adgangsrettigheder
        UniLockDBResult GetItemsWithTimetablesRelatedToControlpoint(long controlPointOid, DASType dasType, out Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects);
        UniLockDBResult GetTimetablesUsedByControlPoint(long controlPointOid, out HashSet<long> timetableOIDList);
        UniLockDBResult DeleteAdgangsrettighederForGroup(long groupOID);
        UniLockDBResult DeleteKPunktAccessListFromGroup(List<dbGroupControlPointAccessRight> controlPointAccessList);

        // Special methods for PersonGrupper
        UniLockDBResult LoadDataExchangesUsingPersonGroup(long oid, DataExchangeType exchangeType, out dbOIDDictionary usedByDataExchange);

        // Special methods for Logs & Log opsaetning
        UniLockDBResult SaveLogOpsaetning(dbLogOpsaetning logOpsaetning, Dictionary<ushort, long> tidsTabelDictionary, Dictionary<ushort, long> forholdsOrdreDictionary, out long oid);
        UniLockDBResult LoadLogOpsaetning(long oid, out dbLogOpsaetning logOpsaetning, out Dictionary<ushort, long> tidsTabelDictionary, out Dictionary<ushort, long> forholdsOrdreDictionary);
        UniLockDBResult DeleteLogOpsaetning(long oid);

        // Special methods for KPunkt - input & output opsaetninger
        UniLockDBResult LoadAllInputOpsaetningerForKPunkt(long kpunktOid, out List<dbInputOpsaetning> inputOpsaetninger);
        UniLockDBResult LoadAllOutputOpsaetningerForKPunkt(long kpunktOid, out List<dbOutputOpsaetning> outputOpsaetninger);

        // Special methods for Personer og Nøgler med adgang til KPunkt
        UniLockDBResult LoadPersonAndKeyAccess(long controlPointOid, bool limitPersons, out int numberOfPersons, ref List<PersonAccess> personAccess, ref List<KeyAccess> keyAccess);
        /// <summary>
        /// Same ref pattern as above; personsAccessInfoCount is an out value next to the ref list.
        /// </summary>
        UniLockDBResult FindPersonsAccessInfoForKPunkt(long kpunktOid, bool limitOnPersons, out int personsAccessInfoCount, ref List<dbPersonsAccessInfo> personsAccessInfo);

        // Special methods special for raw database explorer
        UniLockDBResult LoadAreasUsingControlPoint(long controlPointOid, out dbOIDDictionary areasUsingControlPoint);
        UniLockDBResult GetPersonsWithActiveKeyAndAccessToControlpoint(long controlPointOid, out int personsWithAccess);

        /// <summary>
        /// Version fields use narrow types: the software number is a ushort, and version and
        /// palVersion are single bytes.
        /// </summary>
        UniLockDBResult SaveControlPointVersionInfo(long oid, ushort softwareNumber, byte version, DateTime revision, byte palVersion);
        UniLockDBResult FindKPunktFromLID(dbKPunkt controlPoint, out long controlPointOid);

        UniLockDBResult SaveScreenAlarms(long controlPointOid, ScreenAlarmContainer alarmContainer);
        UniLockDBResult LoadScreenAlarms(long controlPointOid, out ScreenAlarmContainer alarmContainer);

        UniLockDBResult SaveAlarmSetup(dbAlarmSetup editAlarmSetup, long controlPointOid, out long oid);
        UniLockDBResult LoadAlarmSetupForKPunkt(long controlPointOid, out dbAlarmSetup alarmSetup);
        UniLockDBResult LoadDASUsersKPunkter(out List<dbBaseTypeName> dasUsedByKPunkter, long oid);
        UniLockDBResult LoadAllOverUnderDAS(long oid, bool underDAS, out List<dbBaseTypeName> dasUses);
        UniLockDBResult LoadDASUsersDASGrupper(long oid, out List<dbBaseTypeName> overDAS, out List<dbBaseTypeName> underDAS);
        UniLockDBResult LoadDASGroup(long oid, out dbDASGroup das, out dbAlarmSetup editAlarmSetup);
        /// <summary>
        /// Returns a dbAlarmSetup directly instead of a UniLockDBResult, so this method has no
        /// result code to report failure.
        /// </summary>
        dbAlarmSetup MergeAlarmSetupWithKPunktAlarmSetup(dbAlarmSetup alarmSetup, dbAlarmSetup kpunktAlarmSetup);
        /// <summary>
        /// Takes only the control point oid; any new key code is not returned to the caller.
        /// </summary>
        UniLockDBResult ChangeKeycodeKPunkt(long kpunktOid);

        // Special methods for indstillinger
        UniLockDBResult LoadIndstillingsOmgivelse(out dbIndstillingsOmgivelse indstillingsOmgivelse);

        // Special methods for keycodes
        bool CanMakePINCodesUnique(out Dictionary<Int64, string> personList);
        UniLockDBResult ResetAllPINCodes(Dictionary<Int64, string> personList);

        // Poller account
        UniLockDBResult LoadPollerUserAccount(PollerProgramFunction programFunction, out dbPollerUserAccount pollerUserAccount);
        UniLockDBResult SavePollerUserAccount(dbPollerUserAccount pollerUserAccount);

        // Special methods for persons
        UniLockDBResult LoadPersonOIDFromField(out Int64 oid, PersonUniqueField identificationField, object identificationValue);
        /// <summary>
        /// keyCode is a UInt32; excludePersonOid is nullable and defaults to null, meaning no
        /// person is excluded.
        /// </summary>
        UniLockDBResult LoadPersonForKeycode(out dbPerson person, out dbNoegle key, UInt32 keyCode, Int64? excludePersonOid = null);
        UniLockDBResult LoadAllNoeglerForPerson(out List<dbNoegle> noegleList, Int64 personOid);
        UniLockDBResult LoadStamdata(Int64 personOid, out List<dbStamdata> stamdata);
        UniLockDBResult SaveStamdata(Int64 personOid, List<dbStamdata> stamdata);
        UniLockDBResult LoadAllActivePersons(out HashSet<long> persons);

        // Beware! This one returns quite a few objects!
        UniLockDBResult LoadLitePersons(out Dictionary<long, dbLitePerson> persons, MasterDataFieldNumber fieldNumber, ISqlCondition condition = null);

        // Master data
        UniLockDBResult LoadMasterDataField(out Dictionary<long, string> masterData, MasterDataFieldNumber fieldnumber);

        // Access period
        UniLockDBResult LoadPersonOidsFromGroupAccessRightValdityPeriods(out List<long> personOids, long operatorCreator, string exceptionIdentification);

        // CEA
        UniLockDBResult CheckKeysForUsage(long personOid, List<dbNoegle> checkkeys, out Dictionary<int, long> usedKeyCodes);

        // Conditions using BaseTypes
        UniLockDBResult LoadBaseTypeObject(string oidField, Int64 objectOid, ref dbBaseType objectBaseType);
        /// <summary>
        /// checkExist is required and has no default.
        /// </summary>
        UniLockDBResult SaveBaseTypeObject(dbBaseType baseTypeObj, bool checkExist);

        // KeyCode recalculation
        UniLockDBResult RecalculateAllKeycodes(bool useAllDigits, out Dictionary<Int64, List<dbNoegle>> personNewKeyCode);
        /// <summary>
        /// Returns void, so a caller cannot learn from this method whether the update succeeded.
        /// </summary>
        void UpdateKeyCode(Dictionary<Int64, List<dbNoegle>> personsWithNewKeyCode);

        // Logs
        UniLockDBResult OldestLogEntry(out DateTime date);

        #region Database Cleanup
        /// <summary>
        /// The flag is settable by any holder of the interface, so every caller shares one value.
        /// </summary>
        bool LogDbCleanupExecuting { get; set; }
        /// <summary>
        /// Entries are deleted by explicit log id, so the caller chooses the batch and its size.
        /// </summary>
        UniLockDBResult LogDbCleanupDeleteLogEntriesOld(List<long> logIds);
        #endregion Database Cleanup

        #region XRef log export
        /// <summary>
        /// max defaults to 100 and caps the batch size.
        /// </summary>
        UniLockDBResult LoadLastNotConvertedLogBatch(out List<NewAndOldXRef> xRefLogs, int max = 100);
        /// <summary>
        /// Takes the same list type that LoadLastNotConvertedLogBatch returns.
        /// </summary>
        UniLockDBResult SetxRefLogEntryAsConverted(List<NewAndOldXRef> xRefs);
        #endregion XRef log export

        // Persisted search

        /// <summary>
        /// Search for persisted unilock objects with a single search parameter
        /// </summary>
        /// <param name="objectType">Defines the UniLock object type to search in.</param>
        /// <param name="searchParam">Defines the string value to be searched for</param>
        /// <param name="searchResult">Results of success: search result. Result of fail: Empty dictonary</param>
        UniLockDBResult SearchPersistedULObject(UniLockObjectType objectType, string searchParam, out dbOIDDictionary searchResult);

        /// <summary>
        /// Search for persisted unilock objects with a single search parameter
        /// </summary>
        /// <param name="searchParam">Defines the search parameters to be searched for. Key = Unilock object type. Value = Search string</param>
        /// <param name="searchObjects">Optional. Defines which Unilock object types to search in.</param>
        /// <param name="searchResult">Results of success: search result. Result of fail: Empty dictonary</param>
        UniLockDBResult SearchPersistedULObjectAdvanced(Dictionary<long, string> searchParam, Dictionary<UniLockObjectType, long> searchObjects, out dbOIDDictionary searchResult);

        /// <summary>
        /// Links one ID card oid to one person oid.
        /// </summary>
        UniLockDBResult SaveIDCardOIDToPerson(long personOID, long idCardOID);

        /// <summary>
        /// Saves from position 0 to 499 i listen, literally.
        /// </summary>
        UniLockDBResult SaveIDCardElements(long oid, List<dbIDCardElement> idCardElements);


        /// <summary>
        /// The elements are loaded by the same oid used when saving them.
        /// </summary>
        UniLockDBResult LoadIDCardElements(long oid, out List<dbIDCardElement> idCardElements);

        /// <summary>
        /// loadVideoAssociations decides whether associations are loaded along with the camera.
        /// </summary>
        UniLockDBResult LoadVideoCamera(long videoCameraOid, out dbVideoCamera videoCamera, bool loadVideoAssociations);
        UniLockDBResult LoadVideoCameras(long videoServerOid, out List<dbVideoCamera> videoCameras);
        /// <summary>
        /// The server oid is passed separately from the camera object.
        /// </summary>
        UniLockDBResult SaveVideoCamera(long videoServerOid, dbVideoCamera videoCamera);

        /// <summary>
        /// searchType decides how searchOid is interpreted, so the same oid can give different
        /// links depending on it.
        /// </summary>
        UniLockDBResult LoadVideoCameraControlpointLinks(long searchOid, out List<long> linkedOids, VideoObjectLink searchType);

        /// <summary>
        /// Validates which persons can have names change in a way that they more pretty to read in lists.
        /// 
        /// It validates the name calculated by the INameGenerator and counts all changes regarding
        /// possible renames and impossible (already exists).
        /// </summary>
        /// <param name="numTotal">Total number of persons in system</param>
        /// <param name="numNoNeed">Persons who have no need for a rename</param>
        /// <param name="numPossible">Persons who can be renamed</param>
        /// <param name="numNotPossible">Persons who cant be renamed because of identical duplicates</param>
        /// <param name="rejectedRenames">List of rejected renames with KeyValueparis containing OldName(Key) and newName(Value)</param>
        /// <param name="personSearchNameGenerator">Object used for name generation</param>
        /// <returns>UniLockDBResult</returns>
        UniLockDBResult ValidateNameRenaming_Persons(out int numTotal, out int numNoNeed, out int numPossible, out int numNotPossible, out List<KeyValuePair<string, string>> rejectedRenames, IPersonSearchNameGenerator personSearchNameGenerator);

        /// <summary>
        /// Executes all possible renames of all possible persons and at same times reports all impossible.
        /// </summary>
        /// <param name="personSearchNameGenerator">Object used for name generation</param>
        /// <returns>UniLockDBResult</returns>
        UniLockDBResult NameRenaming_Persons(IPersonSearchNameGenerator personSearchNameGenerator);

        /// <summary>
        /// Metoden hendter om at loade des grupper for moeed i DC, saslidt metoden kun skal haandtere denne
        /// funktionalitet, men ikke generelt i programmet. 
        /// Det skell erklaeres, at metoden kun skal erstatte den orginale LoadALLBaseTypeObjects, som vitterlig 
        /// fik en ydelseseffekt, som forringede responstiden paa kendte loeb, saasom frontpanelet, hvor der nu igen
        /// anvendes DAS grupperne. oevrige metoder skal hvis de anvender DC, pkt. faar ny DAS gruppe tilknytning
        /// bruge den originale metode (LoadAllBaseTypeObjects)
        /// </summary>
        UniLockDBResult LoadAllDASGroups(out List<dbDASGroup> dasGroups);

        /// <summary>
        /// Maps each control point oid to an int id number; the next method returns a single id
        /// number for one oid.
        /// </summary>
        UniLockDBResult GetControlPointIdNumberDictionary(out Dictionary<long, int> controlPointIdDictionary);
        UniLockDBResult GetControlPointIdNumberFromOid(out int idNumber, long oid);

        UniLockDBResult LoadControlpointsUsingArea(long areaOid, out dbOIDDictionary usedByControlpoints);
        UniLockDBResult LoadDasGroupsUsingArea(long areaOid, out dbOIDDictionary usedByDas);
        /// <summary>
        /// Both this method and the next map one long oid to another long oid.
        /// </summary>
        UniLockDBResult GeLocalDASAreaOidDictionary(out Dictionary<long, long> localDasAreaOidDictionary);
        UniLockDBResult GetGroupDASAreaOidDictionary(out Dictionary<long, long> groupDasAreaOidDictionary);
    }
}
