/*
 * Contract of the main data service, through which a client loads and saves access control
 * objects, settings, logs and data exchange setups. Most operations return a UniLockDBResult and
 * hand the loaded data back through out parameters, which WCF sends in the reply; ref parameters
 * travel in both directions. Saves take a dbSessionInfo and often pass back the stored object's
 * oid, and many of them add saveToLog and showLog flags that default to true. Operations returning
 * IAsyncTaskStarted reply with a started-task object only, and CancelAsyncTask takes an
 * IAsyncTaskToken.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;

using Syvoto.UniLock.AdgangsStatistik;
using Syvoto.UniLock.Common.CommonClassLib.DAS;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Common.Types.Collections;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.FilesAndFolders;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;

namespace Syvoto.UniLock.Common.Interfaces.ServiceContracts
{
    /// <summary>
    /// The server's data service (net.tcp://host:8734/services/data): loading and saving the
    /// access control objects, logs, settings and data exchange, and the long running tasks that
    /// report back through the event service. Overloads carry their own operation names.
    /// </summary>
    [ServiceContract(Namespace = ServiceNamespace.ServiceContractUri)]
    public interface IDataService : IULService
    {
        #region Objects in general

        /// <summary>
        /// Fills a dbOIDDictionary with the stored objects of a single UniLockObjectType.
        /// </summary>
        [OperationContract]
        UniLockDBResult GetPersistedULOIDDictionary(out dbOIDDictionary oidDictionary, UniLockObjectType objectType);

        [OperationContract]
        UniLockDBResult GetPersistedULObjectIdentifierList(out List<ObjectIdentifiers> identifierList, UniLockObjectType objectType);

        /// <summary>
        /// Looks up only the name of an object, given its oid.
        /// </summary>
        [OperationContract]
        UniLockDBResult GetPersistedULObjectNameFromOID(long oid, out string name);

        /// <summary>
        /// Takes only an oid and returns the object typed as dbBaseTypeDOM, whatever its concrete
        /// type.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadPersistedULObject(long oid, out dbBaseTypeDOM domObject);

        [OperationContract]
        UniLockDBResult LoadAllPersistedULObjects(UniLockObjectType objectType, out List<dbBaseTypeDOM> domObjects);

        /// <summary>
        /// The default values of saveToLog and showLog are applied by the caller's compiler when
        /// the call goes through this interface. A call that passes only the session and the object
        /// therefore sends true for both.
        /// </summary>
        [OperationContract]
        UniLockDBResult DeletePersistedULObject(dbSessionInfo sessionInfo, dbBaseTypeDOM domObject, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// Unlike the single delete above, this one returns a started task instead of a
        /// UniLockDBResult. The two flags have no defaults and choose whether a notification is
        /// sent on completion and whether notifications are sent on progress.
        /// </summary>
        [OperationContract]
        IAsyncTaskStarted DeletePersistedULObjects(List<long> oids, dbSessionInfo sessionInfo, bool sendNotificationOnCompletion, bool sendNotificationOnProgress);

        /// <summary>
        /// Plain search by object type and text. The advanced search below takes dictionaries of
        /// parameters and of objects instead.
        /// </summary>
        [OperationContract]
        UniLockDBResult SearchPersistedULObject(UniLockObjectType objectType, string searchText, out dbOIDDictionary searchResult);

        [OperationContract]
        UniLockDBResult SearchPersistedULObjectAdvanced(Dictionary<long, string> searchParameters, Dictionary<UniLockObjectType, long> searchObjects, out dbOIDDictionary searchResult);

        /// <summary>
        /// A void request-reply operation with no result value.
        /// </summary>
        [OperationContract]
        void SendAllObjectsChanged(UniLockObjectType objectType, ObjectChangedEvent changedEvent);

        [OperationContract]
        void SetEventObjectNotification(UniLockObjectType objectType, long oid);

        #endregion

        #region Persons and person groups

        /// <summary>
        /// identificationValue is typed as object and read together with identificationField, which
        /// defaults to PersonUniqueField.DatabaseOID. The person and six related collections come
        /// back as out values in one reply.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadForEdit_Personer(object identificationValue, out dbPerson person, out List<dbPersonDirectAccessRight> directAccessRights, out Types.LiveDataTypes.LDPersonMasterData masterData, out List<dbNoegle> keys, out List<dbGyldighedsPeriode> validityPeriods, out List<PersonGroupMembership> personGroupMembership, PersonUniqueField identificationField = PersonUniqueField.DatabaseOID);

        /// <summary>
        /// Save takes an LDPerson, not the dbPerson and related lists returned by
        /// LoadForEdit_Personer, and passes the stored oid back as an out value.
        /// </summary>
        [OperationContract]
        UniLockDBResult SaveResultFromEdit_Personer(dbSessionInfo sessionInfo, LDPerson person, out long personOid, bool saveToLog = true, bool showLog = true);

        [OperationContract]
        UniLockDBResult LoadPersonsFromCreator(out List<dbPerson> persons, ProgramCreator programCreator, List<long> operatorCreators);

        /// <summary>
        /// Looks up by a uint key code and returns both the person and the matching key.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadPersonForKeycode(uint keyCode, out dbPerson person, out dbNoegle key);

        /// <summary>
        /// The thumbnail flag picks the picture size, and the bytes come back as an out array.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadPersonPicture(out byte[] picture, bool thumbnail, long personOid);

        [OperationContract]
        UniLockDBResult SaveIDCardOIDToPerson(long personOid, long idCardOid);

        /// <summary>
        /// Returns four counts and a list of string pairs, all as out values.
        /// </summary>
        [OperationContract]
        UniLockDBResult ValidateNameRenaming_PersistedULPersons(out int numberTotal, out int numberNoNeed, out int numberPossible, out int numberNotPossible, out List<KeyValuePair<string, string>> problemList);

        /// <summary>
        /// The conflict dictionary this returns has the same type that ResetAllPINCodes takes as
        /// its argument.
        /// </summary>
        [OperationContract]
        bool CanMakePINCodesUnique(out Dictionary<long, string> conflictList);

        [OperationContract]
        UniLockDBResult ResetAllPINCodes(Dictionary<long, string> conflictList);

        [OperationContract]
        UniLockDBResult LoadAllEffektivAdgangsRettighederForPersistedULPerson(out List<dbEffektivAdgangsRettighed> effectiveAccessRights, long personOid);

        [OperationContract]
        UniLockDBResult LoadForEdit_Grupper(long oid, out dbPersonGruppe personGroup, out List<dbGroupControlPointAccessRight> controlpointAccessRights);

        /// <summary>
        /// Takes the group's members as a list of person oids along with the group's access rights,
        /// and passes the group's oid back.
        /// </summary>
        [OperationContract]
        UniLockDBResult SaveResultFromEdit_Grupper(dbSessionInfo sessionInfo, dbPersonGruppe personGroup, List<long> persons, List<dbGroupControlPointAccessRight> controlpointAccessRights, out long personGroupOid, bool saveToLog = true, bool showLog = true);

        [OperationContract]
        UniLockDBResult LoadPersistedULPersonGrupper(out List<dbPersonGruppe> personGroups);

        [OperationContract]
        UniLockDBResult LoadPersistedULAdgangsrettighederForGroup(long groupOid, out List<dbGroupControlPointAccessRight> accessRights);

        [OperationContract]
        UniLockDBResult LoadAdgangsrettighederForPersistedULGroup(long groupOid, out List<dbGroupControlPointAccessRight> groupAccessRights);

        /// <summary>
        /// Returns the group's members as a list of oids; the overload below returns them as a
        /// Dictionary&lt;long, long&gt;.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadPersonsInGroup(long groupOid, out List<long> persons);

        /// <summary>
        /// Without its own Name, this overload would share an operation name with the one above,
        /// and WCF rejects a contract with two operations of the same name.
        /// </summary>
        [OperationContract(Name = "LoadPersonsInGroupDictionary")]
        UniLockDBResult LoadPersonsInGroup(long groupOid, out Dictionary<long, long> persons);

        [OperationContract]
        UniLockDBResult LoadPersonGroupUsedBy(long oid, out UsedByObjects usedByObjects);

        #endregion

        #region Controlpoints, DAS groups and gateways

        /// <summary>
        /// Loads the control point together with its log setup, timetable and condition maps, alarm
        /// setup and forced security level settings. uniqueField defaults to DatabaseOID.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadForEdit_KPunkter(object identificationValue, out dbKPunkt controlpoint, out dbLogOpsaetning logSetting, out Dictionary<ushort, long> logSettingTimetables, out Dictionary<ushort, long> logSettingConditions, out dbAlarmSetup alarmSetup, out List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings, DaoUniqueField uniqueField = DaoUniqueField.DatabaseOID);

        /// <summary>
        /// Takes as inputs the same pieces that LoadForEdit_KPunkter returns as out values, and
        /// passes the oid back.
        /// </summary>
        [OperationContract]
        UniLockDBResult SaveResultFromEdit_KPunkter(dbSessionInfo sessionInfo, dbKPunkt controlpoint, dbLogOpsaetning logSetting, Dictionary<ushort, long> logSettingTimetables, Dictionary<ushort, long> logSettingConditions, dbAlarmSetup alarmSetup, List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings, out long oid, bool saveToLog = true, bool showLog = true);

        [OperationContract]
        UniLockDBResult LoadForAlarmView_KPunkt(out List<ControlPointAndAlarmSetup> controlpoints);

        [OperationContract]
        UniLockDBResult LoadKPunkt_GroupsUsing(long oid, out List<dbGroupControlPointAccessRight> usedByGroups);

        [OperationContract]
        UniLockDBResult LoadAllEffektivAdgangsRettighederForPersistedULKPunkt(out List<dbEffektivAdgangsRettighed> effectiveAccessRights, long controlpointOid);

        /// <summary>
        /// Returns numberOfPersons as an out value separate from the accessInfo list. limitPersons
        /// is a required argument.
        /// </summary>
        [OperationContract]
        UniLockDBResult FindPersonsAccessInfoForKPunkt(long controlpointOid, bool limitPersons, out int numberOfPersons, out List<dbPersonsAccessInfo> accessInfo);

        [OperationContract]
        UniLockDBResult GetPersonsWithDirectAccess(long controlpointOid, out List<dbPersonsAccessInfo> persons);

        /// <summary>
        /// Besides the person list, it returns separate counts of valid and invalid keys.
        /// </summary>
        [OperationContract]
        UniLockDBResult GetPersonAndKeyAccessForControlPoint(long controlPointOid, bool limitPersons, out int numberOfPersons, out List<PersonAccess> personAccess, out int numberOfValidKeys, out int numberOfInvalidKeys);

        [OperationContract]
        UniLockDBResult GetAreasUsingControlPoint(long controlpointOid, out dbOIDDictionary areas);

        [OperationContract]
        UniLockDBResult GetControlPointIdNumberDictionary(out Dictionary<long, int> controlPointIdDictionary);

        [OperationContract]
        UniLockDBResult GetControlPointIdNumberFromOid(out int idNumber, long oid);

        /// <summary>
        /// The out dictionary is keyed by an oid and name pair. Two ushort checksums come back in
        /// the same reply.
        /// </summary>
        [OperationContract]
        UniLockDBResult GetItemsWithTimetablesRelatedToControlpoint(long controlpointOid, DASType dasType, out Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects, out ushort timetableChecksum, out ushort origTimetableChecksum);

        [OperationContract]
        UniLockDBResult LoadControlPointDasGroupRelations(out List<ControlPointDASRelation> relations);

        /// <summary>
        /// Each control point oid in the sorted list maps to a list of camera oids.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadControlpointCameraAssociations(out SortedList<long, List<long>> controlpointCameraAssociations);

        [OperationContract]
        UniLockDBResult LoadForEdit_DASGruppe(long oid, out dbDASGroup dasGroup, out dbAlarmSetup alarmSetup, out List<dbBaseTypeName> usedByControlpoints, out List<dbBaseTypeName> overDas, out List<dbBaseTypeName> underDas);

        /// <summary>
        /// groupNumber sits before saveToLog and showLog, so a positional call that wants to set
        /// saveToLog must also pass groupNumber; a named argument avoids that.
        /// </summary>
        [OperationContract]
        UniLockDBResult SaveResultFromEdit_DASGruppe(dbSessionInfo sessionInfo, dbDASGroup dasGroup, dbAlarmSetup alarmSetup, out long oid, byte? groupNumber = null, bool saveToLog = true, bool showLog = true);

        [OperationContract]
        UniLockDBResult LoadForEdit_Locality(long oid, out Gateway gateway, out List<dbListCustomData> controlpoints, out GatewayConnector gatewayConnector, out ModemSetup modemSetting, out DomainEncryptionAccessCode encryptionAccessCode);

        /// <summary>
        /// This save takes optimisticConcurrency and delayedNotification, both defaulting to true,
        /// in place of the log flags that most saves take.
        /// </summary>
        [OperationContract]
        UniLockDBResult SaveResultFromEdit_Locality(dbSessionInfo sessionInfo, Gateway gateway, GatewayConnector gatewayConnector, ModemSetup modemSetting, DomainEncryptionAccessCode encryptionAccessCode, out long oid, bool optimisticConcurrency = true, bool delayedNotification = true);

        /// <summary>
        /// A second save for localities, built from db types and a dbSecurityV2 instead of the
        /// Gateway types that SaveResultFromEdit_Locality takes.
        /// </summary>
        [OperationContract]
        UniLockDBResult SaveResultFromEdit_Lokaliteter(dbSessionInfo sessionInfo, dbLokalitet locality, dbLokalitetsForbindelse localityConnection, dbModemOpsaetning modemSetting, dbSecurityV2 securityV2, out long oid, bool saveToLog = true, bool showLog = true);

        [OperationContract]
        UniLockDBResult DeleteGateway(Gateway gateway, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        [OperationContract]
        UniLockDBResult LoadAllGateways(out List<Gateway> gateways);

        /// <summary>
        /// Returns a bool rather than a UniLockDBResult, as LoadPollerObject below does too.
        /// </summary>
        [OperationContract]
        bool LoadTreeNodeInfoList(out List<PLTreeNodeInfo> treeList);

        [OperationContract]
        bool LoadPollerObject(long oid, out PLPollerObject pollerObject);

        [OperationContract]
        UniLockDBResult LoadPollerStatus(out dbPollerStatus pollerStatus);

        /// <summary>
        /// miscInfo defaults to 0 for callers that have no extra value to send.
        /// </summary>
        [OperationContract]
        UniLockDBResult MessageToPoller(dbSessionInfo sessionInfo, ClientToServerMessageType message, long oid, int miscInfo = 0);

        [OperationContract]
        void EmptyPollerMessageBuffer();

        [OperationContract]
        void ResetCallStatistics(long oid);

        [OperationContract]
        void ResetPingTimes(long localityOid);

        #endregion

        #region Areas

        /// <summary>
        /// Takes a long oid and also a uniqueField that defaults to DatabaseOID.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadForEdit_Area(long oid, out dbArea area, out List<dbAreaBoundary> areaBoundaries, DaoUniqueField uniqueField = DaoUniqueField.DatabaseOID);

        [OperationContract]
        UniLockDBResult SaveResultFromEdit_Area(dbSessionInfo sessionInfo, dbArea area, List<dbAreaBoundary> areaBoundaries, out long oid);

        /// <summary>
        /// Takes three oid lists: the persons, the areas to add them to, and the areas to remove
        /// them from.
        /// </summary>
        [OperationContract]
        UniLockDBResult MovePeople(List<long> personList, List<long> addToAreaList, List<long> removeFromAreaList, dbSessionInfo sessionInfo);

        [OperationContract]
        UniLockDBResult EmptyAreas(List<long> areasToEmpty, dbSessionInfo sessionInfo);

        [OperationContract]
        UniLockDBResult Load_AreaUsedBy(long oid, out dbOIDDictionary controlpoints, out dbOIDDictionary specialOpenings);

        [OperationContract]
        UniLockDBResult Load_LDAreaOverview(long areaOid, out LDAreaSummary areaSummary);

        /// <summary>
        /// Returns summaries for all areas in one reply; Load_LDAreaOverview above returns the
        /// summary for one area.
        /// </summary>
        [OperationContract]
        UniLockDBResult Load_LDAreaOverviews(out List<LDAreaSummary> areaSummaries);

        /// <param name="areaOid">0 for the persons in every area.</param>
        [OperationContract]
        UniLockDBResult Load_PeopleInArea(out List<LDAreaMonitoringPerson> persons, long areaOid = 0);

        #endregion

        #region Timetables, calendars and exception periods

        [OperationContract]
        UniLockDBResult LoadForEdit_TimeTable(long oid, out Timetable timetable);

        /// <summary>
        /// This save has no log flags. The variant below adds a timetable index and the saveToLog
        /// and showLog flags.
        /// </summary>
        [OperationContract]
        UniLockDBResult SaveResultFromEdit_TimeTable(dbSessionInfo sessionInfo, Timetable timetable, out long oid);

        [OperationContract]
        UniLockDBResult SaveResultFromEdit_TimeTableWithTableNumber(dbSessionInfo sessionInfo, Timetable timetable, byte timetableIndex, out long oid, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// Deletes by oid and has the log flags, while DeleteFromEdit_SecurityTimetable below has
        /// none.
        /// </summary>
        [OperationContract]
        UniLockDBResult DeleteFromEdit_TimeTable(long oid, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        [OperationContract]
        UniLockDBResult LoadTimeTablesUsedBy(long oid, out UsedByObjects usedByObjects);

        [OperationContract]
        UniLockDBResult LoadForEdit_SecurityLevelTimeTable(long oid, out SecurityTimetable securityTimetable);

        [OperationContract]
        UniLockDBResult SaveResultFromEdit_SecurityLevelTimeTable(dbSessionInfo sessionInfo, SecurityTimetable securityTimetable, out long oid, bool saveToLog = true, bool showLog = true);

        [OperationContract]
        UniLockDBResult DeleteFromEdit_SecurityTimetable(long oid, dbSessionInfo sessionInfo);

        [OperationContract]
        UniLockDBResult LoadSecurityTimetablesUsedBy(long oid, out UsedByObjects usedByObjects);

        [OperationContract]
        UniLockDBResult LoadForEdit_SpecialdagsKalender(long oid, out SpecialDayCalendar specialDayCalendar);

        [OperationContract]
        UniLockDBResult SaveResultFromEdit_Specialdagskalender(dbSessionInfo sessionInfo, SpecialDayCalendar specialDayCalendar, out long oid, bool saveToLog = true, bool showLog = true);

        [OperationContract]
        UniLockDBResult LoadForEdit_SpecialDayCalendarPeriodTypes(long specialDayCalendarOid, out List<SpecialDayCalendarPeriodType> periodTypes);

        /// <summary>
        /// The list is passed by ref, so it is sent to the server and the server's version replaces
        /// it in the caller's variable.
        /// </summary>
        [OperationContract]
        UniLockDBResult SaveForEdit_PeriodeTyper(ref List<dbPeriodeType> periodTypes);

        [OperationContract]
        UniLockDBResult LoadDeltUndtagelsesPeriode(long oid, out dbSharedExceptionPeriod sharedExceptionPeriod);

        /// <summary>
        /// Unlike the other LoadForEdit operations that take a uniqueField, this one gives it no
        /// default, so the caller must pass it.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadForEdit_DeltUndtagelsesperiode(object identificationValue, out dbSharedExceptionPeriod sharedExceptionPeriod, DaoUniqueField uniqueField);

        [OperationContract]
        UniLockDBResult SaveResultFromEdit_DeltUndtagelsesperiode(dbSessionInfo sessionInfo, dbSharedExceptionPeriod sharedExceptionPeriod, out long oid, bool saveToLog = true, bool showLog = true);

        [OperationContract]
        UniLockDBResult LoadAllExceptionPeriods(out Dictionary<long, dbSharedExceptionPeriod> exceptionPeriods);

        /// <summary>
        /// maxNumberOfPeriods is passed by the caller, and the result comes back as a dictionary
        /// keyed by oid.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadActiveAndFutureExceptions(int maxNumberOfPeriods, out Dictionary<long, dbSharedExceptionPeriod> activeAndFutureExceptions);

        #endregion

        #region ID cards and pictures

        [OperationContract]
        UniLockDBResult LoadForEdit_IDCard(long oid, out dbIDCard idCard, out List<dbIDCardElement> idCardElements);

        [OperationContract]
        UniLockDBResult SaveResultFromEdit_IDCard(dbSessionInfo sessionInfo, dbIDCard idCard, List<dbIDCardElement> idCardElements, out long oid);

        /// <summary>
        /// fullSize picks the size. folderType defaults to null when the caller leaves it out.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadPicture(out byte[] picture, bool fullSize, string fileName, FolderType? folderType = null);

        [OperationContract]
        UniLockDBResult GetPictureFilenameList(out List<FilenameType> fileList, string folder);

        /// <summary>
        /// folderType is nullable but has no default, so it must be passed, even if only as null.
        /// </summary>
        [OperationContract]
        UniLockDBResult GetPictureFolderList(out List<PathnameType> folders, FolderType? folderType);

        #endregion

        #region Operators and sessions

        /// <summary>
        /// A single call returns both the operator and the operator's group. authenticationType
        /// comes last, after the out parameters, and has no default.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadOperatorFromLogin(string username, string password, out DomOperator domOperator, out DomOperatorGroup operatorGroup, OperatorAuthenticationType authenticationType);

        [OperationContract]
        UniLockDBResult LoadForEdit_Operator(long oid, out DomOperator domOperator, out DomOperatorGroup operatorGroup);

        /// <summary>
        /// The out oid is the first parameter, ahead of the inputs, as in
        /// SaveResultFromEdit_OperatorGroup.
        /// </summary>
        [OperationContract]
        UniLockDBResult SaveResultFromEdit_Operator(out long operatorOid, dbSessionInfo sessionInfo, DomOperator domOperator, bool saveToLog = true, bool showLog = true);

        [OperationContract]
        UniLockDBResult LoadForEdit_OperatorGroup(long oid, out DomOperatorGroup operatorGroup);

        [OperationContract]
        UniLockDBResult SaveResultFromEdit_OperatorGroup(out long operatorGroupOid, dbSessionInfo sessionInfo, DomOperatorGroup operatorGroup, bool saveToLog = true, bool showLog = true);

        [OperationContract]
        UniLockDBResult LoadOperatorGroupForSession(long oid, dbSessionInfo sessionInfo, out DomOperatorGroup operatorGroup);

        [OperationContract]
        bool IsOperatorModuleEnabled();

        [OperationContract]
        UniLockDBResult SaveOperatorModuleEnablerName(DomOperatorModuleEnablerName operatorModuleEnablerName);

        [OperationContract]
        UniLockDBResult SaveOperatorModuleSetup(OperatorModuleSetup operatorModuleSetup);

        /// <summary>
        /// instanceId is nullable, and the session is passed along with the window number.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadOperatorSettings(int windowNumber, long? instanceId, dbSessionInfo sessionInfo, out OperatorSettings operatorSettings);

        [OperationContract]
        UniLockDBResult SaveOperatorSettings(OperatorSettings operatorSettings, dbSessionInfo sessionInfo);

        [OperationContract]
        UniLockDBResult LoadOperatorSessionConfiguration(dbSessionInfo sessionInfo, out OperatorSessionConfiguration sessionConfiguration);

        [OperationContract]
        UniLockDBResult LoadActiveWindows(dbSessionInfo sessionInfo, out List<ActiveWindow> activeWindows);

        [OperationContract]
        UniLockDBResult SaveActiveWindows(dbSessionInfo sessionInfo, List<ActiveWindow> activeWindows);

        /// <summary>
        /// Passed by ref: the caller sends a DomLanguage and receives the server's DomLanguage back
        /// in its place.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadLanguage(ref DomLanguage language);

        /// <summary>
        /// saveToLog has no default here, and there is no showLog flag.
        /// </summary>
        [OperationContract]
        UniLockDBResult SaveLanguage(DomLanguage language, dbSessionInfo sessionInfo, bool saveToLog);

        [OperationContract]
        UniLockDBResult SaveOperatorLog(dbLogEntry logEntry);

        #endregion

        #region Settings

        [OperationContract]
        UniLockDBResult LoadEnvironmentSetup(out dbIndstillingsOmgivelse environmentSetup);

        /// <summary>
        /// The out oid comes first, and the log flags default to true.
        /// </summary>
        [OperationContract]
        UniLockDBResult SaveEnvironmentSetup(out long oid, dbIndstillingsOmgivelse environmentSetup, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// GeneralElementType chooses which element is loaded. SaveGeneralElement below takes the
        /// element and no session.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadGeneralElement(out DomGeneralElement generalElement, GeneralElementType elementType);

        [OperationContract]
        UniLockDBResult SaveGeneralElement(DomGeneralElement generalElement);

        /// <summary>
        /// Field names are loaded per FieldNameCulture.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadPersonMasterFieldNaming(out DomPersonMasterFieldNamingCollection fieldNames, FieldNameCulture culture);

        [OperationContract]
        UniLockDBResult SavePersonMasterFieldNaming(List<DomPersonMasterFieldNaming> fieldNames, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        [OperationContract]
        UniLockDBResult LoadAllPersistedULFeltVisningsNavne(out dbFeltVisningsNavnCollection fieldNames, FieldNameCulture culture);

        [OperationContract]
        UniLockDBResult SaveAllPersistedULFeltVisningsNavne(List<dbFeltVisningsNavn> fieldNames, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        [OperationContract]
        UniLockDBResult LoadPersonSearchNameSetup(out List<DomPersonMasterFieldSetup> searchNameSetups);

        [OperationContract]
        UniLockDBResult SavePersonSearchNameSetup(List<DomPersonMasterFieldSetup> searchNameSetups, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// Takes a list of dbNavnefeltUdfyldning, while SavePersonSearchNameSetup above takes
        /// DomPersonMasterFieldSetup items.
        /// </summary>
        [OperationContract]
        UniLockDBResult SaveSearchNameSetup(List<dbNavnefeltUdfyldning> searchNameSetup, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        [OperationContract]
        UniLockDBResult LoadPersonPicturePathSetup(out List<DomPersonMasterFieldSetup> picturePathSetups);

        [OperationContract]
        UniLockDBResult SavePersonPicturePathSetup(List<DomPersonMasterFieldSetup> picturePathSetups, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// The print setup is chosen by LDPrintSetupWindowId.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadPrintSetup(out LDPrintSetup printSetup, LDPrintSetupWindowId windowId);

        [OperationContract]
        UniLockDBResult SavePrintSetup(LDPrintSetup printSetup);

        [OperationContract]
        UniLockDBResult LoadWebControl(out dbWebControl webControl);

        [OperationContract]
        UniLockDBResult SaveWebControl(dbWebControl webControl, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        [OperationContract]
        UniLockDBResult LoadWebApiConfiguration(out WebApiSetup webApiSetup, dbSessionInfo sessionInfo);

        [OperationContract]
        UniLockDBResult SaveWebApiConfiguration(WebApiSetup webApiSetup, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// Shares its name with ICommandService.GetServerStatus, but here it returns a
        /// UniLockDBResult and a WebAPIStatusInformation out value.
        /// </summary>
        [OperationContract]
        UniLockDBResult GetServerStatus(out WebAPIStatusInformation statusInformation);

        /// <summary>
        /// Void, with a single out dictionary keyed by string; being request-reply, it still waits
        /// for the server's reply.
        /// </summary>
        [OperationContract]
        void GetAvailableCertificates(out Dictionary<string, CertificateInformation> availableCertificates);

        /// <summary>
        /// No parameters and no result, so the caller learns nothing about the outcome from the
        /// call itself.
        /// </summary>
        [OperationContract]
        void GenerateSelfSignedCertificate();

        [OperationContract]
        UniLockDBResult LoadForEdit_PollerUserAccount(PollerProgramFunction programFunction, out dbPollerUserAccount pollerUserAccount);

        [OperationContract]
        UniLockDBResult SaveResultFromEdit_PollerUserAccount(dbPollerUserAccount pollerUserAccount, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// Returns a started task instead of a result, for a program function and a folder path.
        /// </summary>
        [OperationContract]
        IAsyncTaskStarted ValidateAccessRight(PollerProgramFunction programFunction, string folder);

        [OperationContract]
        UniLockDBResult LoadVideoServer(long oid, out dbVideoServer videoServer);

        [OperationContract]
        UniLockDBResult SaveVideoServer(dbSessionInfo sessionInfo, dbVideoServer videoServer, out long oid);

        /// <summary>
        /// loadVideoAssociations is a required flag with no default.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadVideoCamera(long oid, out dbVideoCamera videoCamera, bool loadVideoAssociations);

        [OperationContract]
        UniLockDBResult GetSystemResourcesInfo(out PLSystemResourcesInfo systemResourcesInfo);

        [OperationContract]
        string UserDomainName();

        #endregion

        #region Licence

        [OperationContract]
        UniLockDBResult LoadLicense(out dbLicense licenseInfo);

        [OperationContract]
        UniLockDBResult SaveLicense(dbSessionInfo sessionInfo, dbLicense licenseInfo, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// Returns a LicenseResult rather than a UniLockDBResult. The license and software setup
        /// are passed by ref, and three more values come back as out values.
        /// </summary>
        [OperationContract]
        LicenseResult GetLicenseRights(ref dbLicense licenseInfo, ref CfgSoftware cfgSoftware, out List<ProgramRight> rights, out CfgInformation cfgInfo, out CfgFileInfo fileInfo);

        #endregion

        #region Logs, statistics and backup

        [OperationContract]
        string GetLogDatabaseColumnName(LogDBColumnType columnType);

        /// <summary>
        /// Returns text built by the server from a DateTime. The nullable variant below takes a
        /// DateTime? instead.
        /// </summary>
        [OperationContract]
        string NormalizeDateTimeToSQLString(DateTime dateTime);

        [OperationContract]
        string NormalizeNullableDateTimeToSQLString(DateTime? dateTime);

        /// <summary>
        /// The Ver1 statistics operations take a SQL where clause as text from the caller. The Ver2
        /// operations take a time range and a SearchParametersType instead.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadAccessStatisticsHourlyLoadVer1(out DateTimeDictionary hourlyLoad, string sqlWhereClause, bool uniquePersonsPerHour);

        [OperationContract]
        UniLockDBResult LoadAccessStatisticsPersonsVer1(out SortedStringDictionary personLoad, string sqlWhereClause);

        [OperationContract]
        UniLockDBResult LoadAccessStatisticsHourlyLoadVer2(DateTime fromTime, DateTime toTime, out DateTimeDictionary hourlyLoad, SearchParametersType searchParameters);

        [OperationContract]
        UniLockDBResult LoadAccessStatisticsPersonsVer2(DateTime fromTime, DateTime toTime, out SortedStringDictionary personLoad, SearchParametersType searchParameters);

        /// <summary>
        /// logSearch is passed by ref and comes back updated, with the parameter list returned as
        /// an out value.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadPersistedULLogSearchParameters(ref LogSearchSetup logSearch, out List<LogSearchSetupParameter> logSearchParameters, dbSessionInfo sessionInfo);

        [OperationContract]
        UniLockDBResult SavePersistedULLogSearchParameters(dbSessionInfo sessionInfo, LogSearchSetup logSearch, List<LogSearchSetupParameter> logSearchParameters);

        [OperationContract]
        UniLockDBResult LoadBufferedActivityLogs(out List<LDLogEntryId> activityLogs);

        /// <summary>
        /// Returns three lists in one reply: the buffered alarm logs, those same logs grouped by
        /// source, and the statistics.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadBufferedAlarmLogs(out List<LDLogEntryId> alarmLogs, out List<LDAlarmLogsBySource> alarmLogsBySources, out List<LDAlarmLogStatistics> alarmLogOverview);

        [OperationContract]
        UniLockDBResult ResetAlarmLogs(List<long> logIds, dbSessionInfo sessionInfo);

        /// <summary>
        /// The reply carries only the IAsyncTaskStarted object; there is no out parameter for the
        /// search hits.
        /// </summary>
        [OperationContract]
        IAsyncTaskStarted ActivityLogSearch(ActivityLogSearchConfig activityLogSearchConfig);

        /// <summary>
        /// Takes an IAsyncTaskToken and returns void, but it is not one-way, so the caller waits
        /// for the server's reply.
        /// </summary>
        [OperationContract]
        void CancelAsyncTask(IAsyncTaskToken token);

        [OperationContract]
        UniLockDBResult GetKeyDataFromLog(out List<uint> keyData, long logEntryId, long controlpointOid);

        /// <summary>
        /// Five out values come back in one reply, with a UniLockDBResult as the return value.
        /// </summary>
        [OperationContract]
        UniLockDBResult GetLogDBInfo(out string databaseName, out double autoShrink, out double databaseSize, out long logCount, out DateTime oldestRecord);

        [OperationContract]
        UniLockDBResult LoadLogDBCleanupSetup(out DomGeneralElement setup, out DomGeneralElement executed);

        [OperationContract]
        UniLockDBResult SaveLogDBCleanupSetup(DomGeneralElement setup, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// Takes a TimedTaskInvokeSetup and returns a TimedTaskInvokeResult rather than a
        /// UniLockDBResult.
        /// </summary>
        [OperationContract]
        TimedTaskInvokeResult InvokeTimedTask(TimedTaskInvokeSetup invokeSetup);

        [OperationContract]
        UniLockDBResult LoadForEdit_BackupSettings(out dbAutoBackupSetting autoBackupSetting, out dbBackupSettings manualBackupSetting);

        /// <summary>
        /// The automatic backup setting is passed by ref and comes back updated, and the operation
        /// log's oid comes back as an out value.
        /// </summary>
        [OperationContract]
        UniLockDBResult SaveResultFromEdit_BackupSettings(out long operationLogOid, ref dbAutoBackupSetting autoBackupSetting, dbBackupSettings manualBackupSetting, dbSessionInfo sessionInfo);

        #endregion

        #region Log files and firmware files

        /// <summary>
        /// Returns a LogFileToken and the history folder as out values. WriteToLogFile,
        /// CloseLogFile and LoadFromLogFile then each take a setup together with such a token.
        /// </summary>
        [OperationContract]
        bool StartLogFile(out LogFileToken logFileToken, out string historyFolder, LogFileSetupBase logFileSetup);

        [OperationContract]
        bool WriteToLogFile(LogFileSetupBase logFileSetup, LogFileToken logFileToken, LogFileItem logFileItem);

        [OperationContract]
        bool CloseLogFile(LogFileSetupBase logFileSetup, LogFileToken logFileToken);

        [OperationContract]
        bool LoadFromLogFile(out LogFileRoot root, LogFileSetupBase logFileSetup, LogFileToken logFileToken);

        [OperationContract]
        bool NameEqualsLogFileName(LogFileSetupBase logFileSetup, LogFileToken logFileToken, string sourcePath);

        /// <summary>
        /// Returns the tokens for one log file setup, each in the shape the calls above take.
        /// </summary>
        [OperationContract]
        UniLockDBResult GetLogFileTokens(out List<LogFileToken> logFileTokens, LogFileSetupBase logFileSetup);

        /// <summary>
        /// Returns a FileInfo object for the file name it is given.
        /// </summary>
        [OperationContract]
        FileInfo GetServeFileInfo(string fileName);

        /// <summary>
        /// Returns a FirmwareFileResult, with the hex data as an out dictionary keyed by uint.
        /// </summary>
        [OperationContract]
        FirmwareFileResult LoadHexData(string fileName, out IDictionary<uint, byte> hexData);

        /// <summary>
        /// Takes the result of the device update, a software number and the new revision time.
        /// </summary>
        [OperationContract]
        UniLockDBResult LogUsbDeviceUpdated(ProgramUSBDeviceResult updateResult, int softwareNumber, DateTime newSoftwareRevision);

        #endregion

        #region Data exchange

        /// <summary>
        /// Import and export driver setups are each loaded and saved as whole lists, and each save
        /// takes a session.
        /// </summary>
        [OperationContract]
        UniLockDBResult LoadDataImport(out List<ImportDriverSetup> importDriverSetups);

        [OperationContract]
        UniLockDBResult SaveDataImport(List<ImportDriverSetup> importDriverSetups, dbSessionInfo sessionInfo);

        [OperationContract]
        UniLockDBResult LoadDataExport(out List<ExportDriverSetup> exportDriverSetups);

        [OperationContract]
        UniLockDBResult SaveDataExport(List<ExportDriverSetup> exportDriverSetups, dbSessionInfo sessionInfo);

        /// <summary>
        /// Takes a single ExchangeDriverSetup and replies with a started task.
        /// </summary>
        [OperationContract]
        IAsyncTaskStarted DataExchangeSynchronization(ExchangeDriverSetup driverSetup);

        /// <summary>
        /// This operation and every one after it in the contract take a DataExchangeChannelNumber
        /// and return IAsyncTaskStarted; none returns its data in the reply.
        /// </summary>
        [OperationContract]
        IAsyncTaskStarted ActiveDirectoryValidateConnection(DataExchangeChannelNumber channelNumber);

        /// <summary>
        /// Besides the channel, it takes a search path and a person filter as strings.
        /// </summary>
        [OperationContract]
        IAsyncTaskStarted ActiveDirectoryValidateFilter(DataExchangeChannelNumber channelNumber, string searchPath, string personFilter);

        [OperationContract]
        IAsyncTaskStarted ActiveDirectoryGetGroups(DataExchangeChannelNumber channelNumber);

        [OperationContract]
        IAsyncTaskStarted ActiveDirectoryGetOrganizationalUnits(DataExchangeChannelNumber channelNumber);

        [OperationContract]
        IAsyncTaskStarted ActiveDirectoryGetPropertyNames(DataExchangeChannelNumber channelNumber);

        [OperationContract]
        IAsyncTaskStarted ConventusValidateSyncId(DataExchangeChannelNumber channelNumber);

        [OperationContract]
        IAsyncTaskStarted ConventusGetUnits(DataExchangeChannelNumber channelNumber);

        [OperationContract]
        IAsyncTaskStarted MsExchangeServerValidateConnection(DataExchangeChannelNumber channelNumber);

        [OperationContract]
        IAsyncTaskStarted MsExchangeServerGetResources(DataExchangeChannelNumber channelNumber);

        [OperationContract]
        IAsyncTaskStarted MsExchangeServerSearch(DataExchangeChannelNumber channelNumber);

        [OperationContract]
        IAsyncTaskStarted PronestorValidateConnection(DataExchangeChannelNumber channelNumber);

        /// <summary>
        /// Besides the channel, it takes a list of int location ids.
        /// </summary>
        [OperationContract]
        IAsyncTaskStarted PronestorGetRooms(DataExchangeChannelNumber channelNumber, List<int> locationIds);

        [OperationContract]
        IAsyncTaskStarted SiaValidateConnection(DataExchangeChannelNumber channelNumber);

        [OperationContract]
        IAsyncTaskStarted WinkasValidateConnection(DataExchangeChannelNumber channelNumber);

        /// <summary>
        /// Like the other data exchange operations, it returns a started task rather than the
        /// resources themselves.
        /// </summary>
        [OperationContract]
        IAsyncTaskStarted WinkasGetResources(DataExchangeChannelNumber channelNumber);

        #endregion
    }
}
