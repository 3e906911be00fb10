/*
 * Fills out DataServiceMSAccessLegacy's explicit IDataService and IULService implementations for
 * the operations the legacy database cannot serve. Every IDataService member shown is an
 * expression body that throws the NotSupportedException built by NotAvailable. As a result, no
 * result code, bool, task handle, string or out value is ever produced, and the exception names
 * the member through CallerMemberName. Ping is the one member that looks at state: it reads the
 * shared m_Connection field and throws InvalidOperationException unless that connection is open.
 * Callers must be ready for exceptions, not failed UniLockDBResult values, from any of these
 * members.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Runtime.CompilerServices;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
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

namespace Syvoto.UniLock.Common.CommonClassLib.Db.Legacy
{
    /// <summary>
    /// The operations of the data service that the legacy Microsoft Access database does not
    /// hold: the statistics client reads only persons, control points, licence, log search setup
    /// and the access logs from it.
    /// </summary>
    public sealed partial class DataServiceMSAccessLegacy
    {
        /// <summary>
        /// Builds the exception but does not throw it, so each call site writes throw
        /// NotAvailable() and the stack trace starts in the unsupported member itself. When no
        /// argument is given, the CallerMemberName attribute makes the compiler pass the calling
        /// member's name, so the many one-line members need no string of their own; an explicit
        /// argument overrides it. Being static, it uses no connection state and works even when the
        /// database is closed.
        /// </summary>
        private static NotSupportedException NotAvailable([CallerMemberName] string operation = null)
        {
            // The message starts with the operation name, so a logged exception shows which member
            // the caller reached.
            return new NotSupportedException($"{operation} is not available on the legacy Microsoft Access database");
        }

        /// <summary>
        /// The local database answers while its connection is open.
        /// </summary>
        void IULService.Ping()
        {
            // The null test comes first, so a missing connection object throws the descriptive
            // exception below instead of a NullReferenceException on State. Any state other than
            // Open, such as Closed or Broken, counts as not connected.
            if (m_Connection == null || m_Connection.State != ConnectionState.Open)
            {
                // Ping returns nothing, so a normal return is its success signal and this
                // exception is its only failure report. It is a different type from the
                // NotSupportedException the other members throw.
                throw new InvalidOperationException("The legacy Microsoft Access database is not connected");
            }
        }

        /// <summary>
        /// Object-level lookups also throw, for any objectType, so even listing identifiers fails
        /// and the caller's out list receives nothing.
        /// </summary>
        UniLockDBResult IDataService.GetPersistedULObjectIdentifierList(out List<ObjectIdentifiers> identifierList, UniLockObjectType objectType) => throw NotAvailable();
        UniLockDBResult IDataService.GetPersistedULObjectNameFromOID(long oid, out string name) => throw NotAvailable();
        UniLockDBResult IDataService.LoadPersistedULObject(long oid, out dbBaseTypeDOM domObject) => throw NotAvailable();
        UniLockDBResult IDataService.LoadAllPersistedULObjects(UniLockObjectType objectType, out List<dbBaseTypeDOM> domObjects) => throw NotAvailable();
        UniLockDBResult IDataService.DeletePersistedULObject(dbSessionInfo sessionInfo, dbBaseTypeDOM domObject, bool saveToLog, bool showLog) => throw NotAvailable();
        /// <summary>
        /// The interface returns an IAsyncTaskStarted, but the exception is thrown synchronously.
        /// No task is started, and no completion or progress notification is sent.
        /// </summary>
        IAsyncTaskStarted IDataService.DeletePersistedULObjects(List<long> oids, dbSessionInfo sessionInfo, bool sendNotificationOnCompletion, bool sendNotificationOnProgress) => throw NotAvailable();
        UniLockDBResult IDataService.SearchPersistedULObject(UniLockObjectType objectType, string searchText, out dbOIDDictionary searchResult) => throw NotAvailable();
        UniLockDBResult IDataService.SearchPersistedULObjectAdvanced(Dictionary<long, string> searchParameters, Dictionary<UniLockObjectType, long> searchObjects, out dbOIDDictionary searchResult) => throw NotAvailable();
        /// <summary>
        /// Void members throw the same way, so a caller treating them as fire-and-forget
        /// notifications still gets the exception at the call.
        /// </summary>
        void IDataService.SendAllObjectsChanged(UniLockObjectType objectType, ObjectChangedEvent changedEvent) => throw NotAvailable();
        void IDataService.SetEventObjectNotification(UniLockObjectType objectType, long oid) => throw NotAvailable();
        /// <summary>
        /// Person editing throws before identificationValue or identificationField is read. No
        /// lookup by any unique field is attempted, and none of the six outputs is set.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_Personer(object identificationValue, out dbPerson person, out List<dbPersonDirectAccessRight> directAccessRights, out Types.LiveDataTypes.LDPersonMasterData masterData, out List<dbNoegle> keys, out List<dbGyldighedsPeriode> validityPeriods, out List<PersonGroupMembership> personGroupMembership, PersonUniqueField identificationField) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_Personer(dbSessionInfo sessionInfo, LDPerson person, out long personOid, bool saveToLog, bool showLog) => throw NotAvailable();
        UniLockDBResult IDataService.LoadPersonsFromCreator(out List<dbPerson> persons, ProgramCreator programCreator, List<long> operatorCreators) => throw NotAvailable();
        /// <summary>
        /// Looking a person up by key code throws here for every keyCode value.
        /// </summary>
        UniLockDBResult IDataService.LoadPersonForKeycode(uint keyCode, out dbPerson person, out dbNoegle key) => throw NotAvailable();
        UniLockDBResult IDataService.LoadPersonPicture(out byte[] picture, bool thumbnail, long personOid) => throw NotAvailable();
        UniLockDBResult IDataService.SaveIDCardOIDToPerson(long personOid, long idCardOid) => throw NotAvailable();
        UniLockDBResult IDataService.ValidateNameRenaming_PersistedULPersons(out int numberTotal, out int numberNoNeed, out int numberPossible, out int numberNotPossible, out List<KeyValuePair<string, string>> problemList) => throw NotAvailable();
        /// <summary>
        /// The bool result is never produced: callers asking whether PIN codes can be made unique
        /// get the exception, not false, and conflictList is not filled.
        /// </summary>
        bool IDataService.CanMakePINCodesUnique(out Dictionary<long, string> conflictList) => throw NotAvailable();
        /// <summary>
        /// The conflict dictionary is not read and nothing is reset.
        /// </summary>
        UniLockDBResult IDataService.ResetAllPINCodes(Dictionary<long, string> conflictList) => throw NotAvailable();
        UniLockDBResult IDataService.LoadForEdit_Grupper(long oid, out dbPersonGruppe personGroup, out List<dbGroupControlPointAccessRight> controlpointAccessRights) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_Grupper(dbSessionInfo sessionInfo, dbPersonGruppe personGroup, List<long> persons, List<dbGroupControlPointAccessRight> controlpointAccessRights, out long personGroupOid, bool saveToLog, bool showLog) => throw NotAvailable();
        UniLockDBResult IDataService.LoadPersistedULPersonGrupper(out List<dbPersonGruppe> personGroups) => throw NotAvailable();
        UniLockDBResult IDataService.LoadPersistedULAdgangsrettighederForGroup(long groupOid, out List<dbGroupControlPointAccessRight> accessRights) => throw NotAvailable();
        /// <summary>
        /// Both LoadPersonsInGroup overloads, the list form and the dictionary form, throw, so the
        /// choice of out type makes no difference here.
        /// </summary>
        UniLockDBResult IDataService.LoadPersonsInGroup(long groupOid, out List<long> persons) => throw NotAvailable();
        UniLockDBResult IDataService.LoadPersonsInGroup(long groupOid, out Dictionary<long, long> persons) => throw NotAvailable();
        UniLockDBResult IDataService.LoadPersonGroupUsedBy(long oid, out UsedByObjects usedByObjects) => throw NotAvailable();
        /// <summary>
        /// Control point editing throws before any of its outputs is set, including the log setting
        /// timetables and conditions.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_KPunkter(object identificationValue, out dbKPunkt controlpoint, out dbLogOpsaetning logSetting, out Dictionary<ushort, long> logSettingTimetables, out Dictionary<ushort, long> logSettingConditions, out dbAlarmSetup alarmSetup, out List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings, DaoUniqueField uniqueField) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_KPunkter(dbSessionInfo sessionInfo, dbKPunkt controlpoint, dbLogOpsaetning logSetting, Dictionary<ushort, long> logSettingTimetables, Dictionary<ushort, long> logSettingConditions, dbAlarmSetup alarmSetup, List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings, out long oid, bool saveToLog, bool showLog) => throw NotAvailable();
        UniLockDBResult IDataService.LoadForAlarmView_KPunkt(out List<ControlPointAndAlarmSetup> controlpoints) => throw NotAvailable();
        UniLockDBResult IDataService.LoadKPunkt_GroupsUsing(long oid, out List<dbGroupControlPointAccessRight> usedByGroups) => throw NotAvailable();
        UniLockDBResult IDataService.FindPersonsAccessInfoForKPunkt(long controlpointOid, bool limitPersons, out int numberOfPersons, out List<dbPersonsAccessInfo> accessInfo) => throw NotAvailable();
        UniLockDBResult IDataService.GetPersonsWithDirectAccess(long controlpointOid, out List<dbPersonsAccessInfo> persons) => throw NotAvailable();
        UniLockDBResult IDataService.GetPersonAndKeyAccessForControlPoint(long controlPointOid, bool limitPersons, out int numberOfPersons, out List<PersonAccess> personAccess, out int numberOfValidKeys, out int numberOfInvalidKeys) => throw NotAvailable();
        UniLockDBResult IDataService.GetAreasUsingControlPoint(long controlpointOid, out dbOIDDictionary areas) => throw NotAvailable();
        UniLockDBResult IDataService.GetControlPointIdNumberDictionary(out Dictionary<long, int> controlPointIdDictionary) => throw NotAvailable();
        UniLockDBResult IDataService.GetControlPointIdNumberFromOid(out int idNumber, long oid) => throw NotAvailable();
        /// <summary>
        /// Neither checksum is computed or written; the call throws first.
        /// </summary>
        UniLockDBResult IDataService.GetItemsWithTimetablesRelatedToControlpoint(long controlpointOid, DASType dasType, out Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects, out ushort timetableChecksum, out ushort origTimetableChecksum) => throw NotAvailable();
        UniLockDBResult IDataService.LoadControlPointDasGroupRelations(out List<ControlPointDASRelation> relations) => throw NotAvailable();
        UniLockDBResult IDataService.LoadControlpointCameraAssociations(out SortedList<long, List<long>> controlpointCameraAssociations) => throw NotAvailable();
        /// <summary>
        /// DAS group loads throw for every oid.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_DASGruppe(long oid, out dbDASGroup dasGroup, out dbAlarmSetup alarmSetup, out List<dbBaseTypeName> usedByControlpoints, out List<dbBaseTypeName> overDas, out List<dbBaseTypeName> underDas) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_DASGruppe(dbSessionInfo sessionInfo, dbDASGroup dasGroup, dbAlarmSetup alarmSetup, out long oid, byte? groupNumber, bool saveToLog, bool showLog) => throw NotAvailable();
        /// <summary>
        /// Both the gateway and the locality edit paths throw. This includes the save that takes
        /// optimisticConcurrency and delayedNotification, whose flags are never read.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_Locality(long oid, out Gateway gateway, out List<dbListCustomData> controlpoints, out GatewayConnector gatewayConnector, out ModemSetup modemSetting, out DomainEncryptionAccessCode encryptionAccessCode) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_Locality(dbSessionInfo sessionInfo, Gateway gateway, GatewayConnector gatewayConnector, ModemSetup modemSetting, DomainEncryptionAccessCode encryptionAccessCode, out long oid, bool optimisticConcurrency, bool delayedNotification) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_Lokaliteter(dbSessionInfo sessionInfo, dbLokalitet locality, dbLokalitetsForbindelse localityConnection, dbModemOpsaetning modemSetting, dbSecurityV2 securityV2, out long oid, bool saveToLog, bool showLog) => throw NotAvailable();
        UniLockDBResult IDataService.DeleteGateway(Gateway gateway, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw NotAvailable();
        /// <summary>
        /// Listing gateways throws too, so no empty list is returned.
        /// </summary>
        UniLockDBResult IDataService.LoadAllGateways(out List<Gateway> gateways) => throw NotAvailable();
        /// <summary>
        /// The tree and poller object loads return bool, but callers never see true or false; the
        /// exception replaces the result.
        /// </summary>
        bool IDataService.LoadTreeNodeInfoList(out List<PLTreeNodeInfo> treeList) => throw NotAvailable();
        bool IDataService.LoadPollerObject(long oid, out PLPollerObject pollerObject) => throw NotAvailable();
        UniLockDBResult IDataService.LoadPollerStatus(out dbPollerStatus pollerStatus) => throw NotAvailable();
        /// <summary>
        /// No message reaches the poller, because the call throws before oid or miscInfo is used.
        /// </summary>
        UniLockDBResult IDataService.MessageToPoller(dbSessionInfo sessionInfo, ClientToServerMessageType message, long oid, int miscInfo) => throw NotAvailable();
        /// <summary>
        /// The poller buffer, call statistics and ping time resets are void and throw at the call.
        /// </summary>
        void IDataService.EmptyPollerMessageBuffer() => throw NotAvailable();
        void IDataService.ResetCallStatistics(long oid) => throw NotAvailable();
        void IDataService.ResetPingTimes(long localityOid) => throw NotAvailable();
        /// <summary>
        /// Area loading throws for every uniqueField, and the save below never writes boundaries.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_Area(long oid, out dbArea area, out List<dbAreaBoundary> areaBoundaries, DaoUniqueField uniqueField) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_Area(dbSessionInfo sessionInfo, dbArea area, List<dbAreaBoundary> areaBoundaries, out long oid) => throw NotAvailable();
        UniLockDBResult IDataService.Load_AreaUsedBy(long oid, out dbOIDDictionary controlpoints, out dbOIDDictionary specialOpenings) => throw NotAvailable();
        UniLockDBResult IDataService.Load_LDAreaOverview(long areaOid, out LDAreaSummary areaSummary) => throw NotAvailable();
        UniLockDBResult IDataService.Load_LDAreaOverviews(out List<LDAreaSummary> areaSummaries) => throw NotAvailable();
        /// <summary>
        /// MovePeople throws before any person is added to or removed from an area, so no area
        /// changes.
        /// </summary>
        UniLockDBResult IDataService.MovePeople(List<long> personList, List<long> addToAreaList, List<long> removeFromAreaList, dbSessionInfo sessionInfo) => throw NotAvailable();
        /// <summary>
        /// EmptyAreas likewise changes no area.
        /// </summary>
        UniLockDBResult IDataService.EmptyAreas(List<long> areasToEmpty, dbSessionInfo sessionInfo) => throw NotAvailable();
        UniLockDBResult IDataService.Load_PeopleInArea(out List<LDAreaMonitoringPerson> persons, long areaOid) => throw NotAvailable();
        /// <summary>
        /// Timetable loads, saves and deletes throw, including the variant with an explicit
        /// timetableIndex.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_TimeTable(long oid, out Timetable timetable) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_TimeTable(dbSessionInfo sessionInfo, Timetable timetable, out long oid) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_TimeTableWithTableNumber(dbSessionInfo sessionInfo, Timetable timetable, byte timetableIndex, out long oid, bool saveToLog, bool showLog) => throw NotAvailable();
        UniLockDBResult IDataService.DeleteFromEdit_TimeTable(long oid, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw NotAvailable();
        UniLockDBResult IDataService.LoadTimeTablesUsedBy(long oid, out UsedByObjects usedByObjects) => throw NotAvailable();
        UniLockDBResult IDataService.LoadForEdit_SecurityLevelTimeTable(long oid, out SecurityTimetable securityTimetable) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_SecurityLevelTimeTable(dbSessionInfo sessionInfo, SecurityTimetable securityTimetable, out long oid, bool saveToLog, bool showLog) => throw NotAvailable();
        /// <summary>
        /// Deleting a security timetable throws before anything is removed.
        /// </summary>
        UniLockDBResult IDataService.DeleteFromEdit_SecurityTimetable(long oid, dbSessionInfo sessionInfo) => throw NotAvailable();
        UniLockDBResult IDataService.LoadSecurityTimetablesUsedBy(long oid, out UsedByObjects usedByObjects) => throw NotAvailable();
        UniLockDBResult IDataService.LoadForEdit_SpecialdagsKalender(long oid, out SpecialDayCalendar specialDayCalendar) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_Specialdagskalender(dbSessionInfo sessionInfo, SpecialDayCalendar specialDayCalendar, out long oid, bool saveToLog, bool showLog) => throw NotAvailable();
        UniLockDBResult IDataService.LoadForEdit_SpecialDayCalendarPeriodTypes(long specialDayCalendarOid, out List<SpecialDayCalendarPeriodType> periodTypes) => throw NotAvailable();
        /// <summary>
        /// The ref list is neither read nor reassigned, so the caller's periodTypes reference is
        /// the same after the exception.
        /// </summary>
        UniLockDBResult IDataService.SaveForEdit_PeriodeTyper(ref List<dbPeriodeType> periodTypes) => throw NotAvailable();
        UniLockDBResult IDataService.LoadDeltUndtagelsesPeriode(long oid, out dbSharedExceptionPeriod sharedExceptionPeriod) => throw NotAvailable();
        UniLockDBResult IDataService.LoadForEdit_DeltUndtagelsesperiode(object identificationValue, out dbSharedExceptionPeriod sharedExceptionPeriod, DaoUniqueField uniqueField) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_DeltUndtagelsesperiode(dbSessionInfo sessionInfo, dbSharedExceptionPeriod sharedExceptionPeriod, out long oid, bool saveToLog, bool showLog) => throw NotAvailable();
        UniLockDBResult IDataService.LoadAllExceptionPeriods(out Dictionary<long, dbSharedExceptionPeriod> exceptionPeriods) => throw NotAvailable();
        /// <summary>
        /// maxNumberOfPeriods is not checked: zero, negative and large values all throw the same
        /// way.
        /// </summary>
        UniLockDBResult IDataService.LoadActiveAndFutureExceptions(int maxNumberOfPeriods, out Dictionary<long, dbSharedExceptionPeriod> activeAndFutureExceptions) => throw NotAvailable();
        /// <summary>
        /// ID card editing throws for every oid.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_IDCard(long oid, out dbIDCard idCard, out List<dbIDCardElement> idCardElements) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_IDCard(dbSessionInfo sessionInfo, dbIDCard idCard, List<dbIDCardElement> idCardElements, out long oid) => throw NotAvailable();
        /// <summary>
        /// Picture loads and folder listings throw for any fileName, folder or folderType,
        /// including a null folderType.
        /// </summary>
        UniLockDBResult IDataService.LoadPicture(out byte[] picture, bool fullSize, string fileName, FolderType? folderType) => throw NotAvailable();
        UniLockDBResult IDataService.GetPictureFilenameList(out List<FilenameType> fileList, string folder) => throw NotAvailable();
        UniLockDBResult IDataService.GetPictureFolderList(out List<PathnameType> folders, FolderType? folderType) => throw NotAvailable();
        /// <summary>
        /// Logging in an operator throws for any username, password and authenticationType. No
        /// credentials are compared, and no operator or group is returned.
        /// </summary>
        UniLockDBResult IDataService.LoadOperatorFromLogin(string username, string password, out DomOperator domOperator, out DomOperatorGroup operatorGroup, OperatorAuthenticationType authenticationType) => throw NotAvailable();
        UniLockDBResult IDataService.LoadForEdit_Operator(long oid, out DomOperator domOperator, out DomOperatorGroup operatorGroup) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_Operator(out long operatorOid, dbSessionInfo sessionInfo, DomOperator domOperator, bool saveToLog, bool showLog) => throw NotAvailable();
        UniLockDBResult IDataService.LoadForEdit_OperatorGroup(long oid, out DomOperatorGroup operatorGroup) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_OperatorGroup(out long operatorGroupOid, dbSessionInfo sessionInfo, DomOperatorGroup operatorGroup, bool saveToLog, bool showLog) => throw NotAvailable();
        UniLockDBResult IDataService.LoadOperatorGroupForSession(long oid, dbSessionInfo sessionInfo, out DomOperatorGroup operatorGroup) => throw NotAvailable();
        /// <summary>
        /// Throws instead of returning false, so code that only asks whether the operator module is
        /// enabled has to catch the exception.
        /// </summary>
        bool IDataService.IsOperatorModuleEnabled() => throw NotAvailable();
        UniLockDBResult IDataService.SaveOperatorModuleEnablerName(DomOperatorModuleEnablerName operatorModuleEnablerName) => throw NotAvailable();
        UniLockDBResult IDataService.SaveOperatorModuleSetup(OperatorModuleSetup operatorModuleSetup) => throw NotAvailable();
        /// <summary>
        /// Per-window operator settings throw for every windowNumber and instanceId.
        /// </summary>
        UniLockDBResult IDataService.LoadOperatorSettings(int windowNumber, long? instanceId, dbSessionInfo sessionInfo, out OperatorSettings operatorSettings) => throw NotAvailable();
        UniLockDBResult IDataService.SaveOperatorSettings(OperatorSettings operatorSettings, dbSessionInfo sessionInfo) => throw NotAvailable();
        UniLockDBResult IDataService.LoadOperatorSessionConfiguration(dbSessionInfo sessionInfo, out OperatorSessionConfiguration sessionConfiguration) => throw NotAvailable();
        UniLockDBResult IDataService.LoadActiveWindows(dbSessionInfo sessionInfo, out List<ActiveWindow> activeWindows) => throw NotAvailable();
        UniLockDBResult IDataService.SaveActiveWindows(dbSessionInfo sessionInfo, List<ActiveWindow> activeWindows) => throw NotAvailable();
        /// <summary>
        /// The ref language argument is not replaced, so the caller keeps the same DomLanguage
        /// reference after the exception.
        /// </summary>
        UniLockDBResult IDataService.LoadLanguage(ref DomLanguage language) => throw NotAvailable();
        UniLockDBResult IDataService.SaveLanguage(DomLanguage language, dbSessionInfo sessionInfo, bool saveToLog) => throw NotAvailable();
        /// <summary>
        /// Writing an operator log entry throws, so the entry is not stored.
        /// </summary>
        UniLockDBResult IDataService.SaveOperatorLog(dbLogEntry logEntry) => throw NotAvailable();
        /// <summary>
        /// Environment setup and general elements throw both on reading and on saving.
        /// </summary>
        UniLockDBResult IDataService.LoadEnvironmentSetup(out dbIndstillingsOmgivelse environmentSetup) => throw NotAvailable();
        UniLockDBResult IDataService.SaveEnvironmentSetup(out long oid, dbIndstillingsOmgivelse environmentSetup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw NotAvailable();
        UniLockDBResult IDataService.LoadGeneralElement(out DomGeneralElement generalElement, GeneralElementType elementType) => throw NotAvailable();
        UniLockDBResult IDataService.SaveGeneralElement(DomGeneralElement generalElement) => throw NotAvailable();
        /// <summary>
        /// Field naming loads throw for every culture.
        /// </summary>
        UniLockDBResult IDataService.LoadPersonMasterFieldNaming(out DomPersonMasterFieldNamingCollection fieldNames, FieldNameCulture culture) => throw NotAvailable();
        UniLockDBResult IDataService.SavePersonMasterFieldNaming(List<DomPersonMasterFieldNaming> fieldNames, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw NotAvailable();
        UniLockDBResult IDataService.LoadAllPersistedULFeltVisningsNavne(out dbFeltVisningsNavnCollection fieldNames, FieldNameCulture culture) => throw NotAvailable();
        UniLockDBResult IDataService.SaveAllPersistedULFeltVisningsNavne(List<dbFeltVisningsNavn> fieldNames, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw NotAvailable();
        /// <summary>
        /// Search name and picture path setups throw on load and on save alike.
        /// </summary>
        UniLockDBResult IDataService.LoadPersonSearchNameSetup(out List<DomPersonMasterFieldSetup> searchNameSetups) => throw NotAvailable();
        UniLockDBResult IDataService.SavePersonSearchNameSetup(List<DomPersonMasterFieldSetup> searchNameSetups, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw NotAvailable();
        UniLockDBResult IDataService.SaveSearchNameSetup(List<dbNavnefeltUdfyldning> searchNameSetup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw NotAvailable();
        UniLockDBResult IDataService.LoadPersonPicturePathSetup(out List<DomPersonMasterFieldSetup> picturePathSetups) => throw NotAvailable();
        UniLockDBResult IDataService.SavePersonPicturePathSetup(List<DomPersonMasterFieldSetup> picturePathSetups, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw NotAvailable();
        /// <summary>
        /// Print setup throws for every windowId.
        /// </summary>
        UniLockDBResult IDataService.LoadPrintSetup(out LDPrintSetup printSetup, LDPrintSetupWindowId windowId) => throw NotAvailable();
        UniLockDBResult IDataService.SavePrintSetup(LDPrintSetup printSetup) => throw NotAvailable();
        /// <summary>
        /// Web control and web API configuration throw on load and on save.
        /// </summary>
        UniLockDBResult IDataService.LoadWebControl(out dbWebControl webControl) => throw NotAvailable();
        UniLockDBResult IDataService.SaveWebControl(dbWebControl webControl, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw NotAvailable();
        UniLockDBResult IDataService.LoadWebApiConfiguration(out WebApiSetup webApiSetup, dbSessionInfo sessionInfo) => throw NotAvailable();
        UniLockDBResult IDataService.SaveWebApiConfiguration(WebApiSetup webApiSetup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw NotAvailable();
        UniLockDBResult IDataService.GetServerStatus(out WebAPIStatusInformation statusInformation) => throw NotAvailable();
        /// <summary>
        /// The certificate dictionary is not created, because the void call throws before assigning
        /// it.
        /// </summary>
        void IDataService.GetAvailableCertificates(out Dictionary<string, CertificateInformation> availableCertificates) => throw NotAvailable();
        /// <summary>
        /// No certificate is generated.
        /// </summary>
        void IDataService.GenerateSelfSignedCertificate() => throw NotAvailable();
        /// <summary>
        /// Poller user accounts throw for every programFunction.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_PollerUserAccount(PollerProgramFunction programFunction, out dbPollerUserAccount pollerUserAccount) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_PollerUserAccount(dbPollerUserAccount pollerUserAccount, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw NotAvailable();
        /// <summary>
        /// Returns no task: access validation throws synchronously for any folder.
        /// </summary>
        IAsyncTaskStarted IDataService.ValidateAccessRight(PollerProgramFunction programFunction, string folder) => throw NotAvailable();
        /// <summary>
        /// Video server and camera calls throw, and loadVideoAssociations is never read.
        /// </summary>
        UniLockDBResult IDataService.LoadVideoServer(long oid, out dbVideoServer videoServer) => throw NotAvailable();
        UniLockDBResult IDataService.SaveVideoServer(dbSessionInfo sessionInfo, dbVideoServer videoServer, out long oid) => throw NotAvailable();
        UniLockDBResult IDataService.LoadVideoCamera(long oid, out dbVideoCamera videoCamera, bool loadVideoAssociations) => throw NotAvailable();
        UniLockDBResult IDataService.GetSystemResourcesInfo(out PLSystemResourcesInfo systemResourcesInfo) => throw NotAvailable();
        /// <summary>
        /// Throws instead of returning a domain name string, null or otherwise.
        /// </summary>
        string IDataService.UserDomainName() => throw NotAvailable();
        /// <summary>
        /// Saving a licence throws, so none is stored.
        /// </summary>
        UniLockDBResult IDataService.SaveLicense(dbSessionInfo sessionInfo, dbLicense licenseInfo, bool saveToLog, bool showLog) => throw NotAvailable();
        /// <summary>
        /// Both statistics loads throw for any fromTime and toTime, including a reversed range, so
        /// no hourly or per-person load is built.
        /// </summary>
        UniLockDBResult IDataService.LoadAccessStatisticsHourlyLoadVer2(DateTime fromTime, DateTime toTime, out DateTimeDictionary hourlyLoad, SearchParametersType searchParameters) => throw NotAvailable();
        UniLockDBResult IDataService.LoadAccessStatisticsPersonsVer2(DateTime fromTime, DateTime toTime, out SortedStringDictionary personLoad, SearchParametersType searchParameters) => throw NotAvailable();
        /// <summary>
        /// Buffered activity and alarm log loads throw, and none of their out lists is filled.
        /// </summary>
        UniLockDBResult IDataService.LoadBufferedActivityLogs(out List<LDLogEntryId> activityLogs) => throw NotAvailable();
        UniLockDBResult IDataService.LoadBufferedAlarmLogs(out List<LDLogEntryId> alarmLogs, out List<LDAlarmLogsBySource> alarmLogsBySources, out List<LDAlarmLogStatistics> alarmLogOverview) => throw NotAvailable();
        /// <summary>
        /// Resetting alarm logs throws before any id in logIds is used.
        /// </summary>
        UniLockDBResult IDataService.ResetAlarmLogs(List<long> logIds, dbSessionInfo sessionInfo) => throw NotAvailable();
        /// <summary>
        /// The search task is never started; the exception comes back at the call instead of
        /// through a task.
        /// </summary>
        IAsyncTaskStarted IDataService.ActivityLogSearch(ActivityLogSearchConfig activityLogSearchConfig) => throw NotAvailable();
        /// <summary>
        /// Cancelling throws too, whichever token is passed.
        /// </summary>
        void IDataService.CancelAsyncTask(IAsyncTaskToken token) => throw NotAvailable();
        UniLockDBResult IDataService.GetKeyDataFromLog(out List<uint> keyData, long logEntryId, long controlpointOid) => throw NotAvailable();
        /// <summary>
        /// No database name, size, count or oldest record is reported, and none of the five outputs
        /// is written.
        /// </summary>
        UniLockDBResult IDataService.GetLogDBInfo(out string databaseName, out double autoShrink, out double databaseSize, out long logCount, out DateTime oldestRecord) => throw NotAvailable();
        /// <summary>
        /// Log cleanup setup throws on load and on save.
        /// </summary>
        UniLockDBResult IDataService.LoadLogDBCleanupSetup(out DomGeneralElement setup, out DomGeneralElement executed) => throw NotAvailable();
        UniLockDBResult IDataService.SaveLogDBCleanupSetup(DomGeneralElement setup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw NotAvailable();
        /// <summary>
        /// Throws rather than returning a TimedTaskInvokeResult, so no timed task runs.
        /// </summary>
        TimedTaskInvokeResult IDataService.InvokeTimedTask(TimedTaskInvokeSetup invokeSetup) => throw NotAvailable();
        /// <summary>
        /// The backup loader and saver throw, and the saver's ref autoBackupSetting is not
        /// reassigned.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_BackupSettings(out dbAutoBackupSetting autoBackupSetting, out dbBackupSettings manualBackupSetting) => throw NotAvailable();
        UniLockDBResult IDataService.SaveResultFromEdit_BackupSettings(out long operationLogOid, ref dbAutoBackupSetting autoBackupSetting, dbBackupSettings manualBackupSetting, dbSessionInfo sessionInfo) => throw NotAvailable();
        /// <summary>
        /// The log file members return bool but each one throws. No file is started, written,
        /// closed or read, and no token or history folder is handed out.
        /// </summary>
        bool IDataService.StartLogFile(out LogFileToken logFileToken, out string historyFolder, LogFileSetupBase logFileSetup) => throw NotAvailable();
        bool IDataService.WriteToLogFile(LogFileSetupBase logFileSetup, LogFileToken logFileToken, LogFileItem logFileItem) => throw NotAvailable();
        bool IDataService.CloseLogFile(LogFileSetupBase logFileSetup, LogFileToken logFileToken) => throw NotAvailable();
        bool IDataService.LoadFromLogFile(out LogFileRoot root, LogFileSetupBase logFileSetup, LogFileToken logFileToken) => throw NotAvailable();
        bool IDataService.NameEqualsLogFileName(LogFileSetupBase logFileSetup, LogFileToken logFileToken, string sourcePath) => throw NotAvailable();
        /// <summary>
        /// Listing log file tokens throws for every setup.
        /// </summary>
        UniLockDBResult IDataService.GetLogFileTokens(out List<LogFileToken> logFileTokens, LogFileSetupBase logFileSetup) => throw NotAvailable();
        /// <summary>
        /// Throws instead of returning a FileInfo, so no file is looked up.
        /// </summary>
        FileInfo IDataService.GetServeFileInfo(string fileName) => throw NotAvailable();
        /// <summary>
        /// Throws instead of returning a FirmwareFileResult, and hexData is not filled.
        /// </summary>
        FirmwareFileResult IDataService.LoadHexData(string fileName, out IDictionary<uint, byte> hexData) => throw NotAvailable();
        /// <summary>
        /// Logging a USB device update throws, so nothing is recorded.
        /// </summary>
        UniLockDBResult IDataService.LogUsbDeviceUpdated(ProgramUSBDeviceResult updateResult, int softwareNumber, DateTime newSoftwareRevision) => throw NotAvailable();
        /// <summary>
        /// Import and export driver setups throw on load and on save.
        /// </summary>
        UniLockDBResult IDataService.LoadDataImport(out List<ImportDriverSetup> importDriverSetups) => throw NotAvailable();
        UniLockDBResult IDataService.SaveDataImport(List<ImportDriverSetup> importDriverSetups, dbSessionInfo sessionInfo) => throw NotAvailable();
        UniLockDBResult IDataService.LoadDataExport(out List<ExportDriverSetup> exportDriverSetups) => throw NotAvailable();
        UniLockDBResult IDataService.SaveDataExport(List<ExportDriverSetup> exportDriverSetups, dbSessionInfo sessionInfo) => throw NotAvailable();
        /// <summary>
        /// Every data exchange call from here down returns IAsyncTaskStarted yet throws
        /// synchronously for each channelNumber, so no synchronization or validation task starts.
        /// </summary>
        IAsyncTaskStarted IDataService.DataExchangeSynchronization(ExchangeDriverSetup driverSetup) => throw NotAvailable();
        /// <summary>
        /// The directory connection checks and lookups throw for any channel.
        /// </summary>
        IAsyncTaskStarted IDataService.ActiveDirectoryValidateConnection(DataExchangeChannelNumber channelNumber) => throw NotAvailable();
        /// <summary>
        /// searchPath and personFilter are never read.
        /// </summary>
        IAsyncTaskStarted IDataService.ActiveDirectoryValidateFilter(DataExchangeChannelNumber channelNumber, string searchPath, string personFilter) => throw NotAvailable();
        IAsyncTaskStarted IDataService.ActiveDirectoryGetGroups(DataExchangeChannelNumber channelNumber) => throw NotAvailable();
        IAsyncTaskStarted IDataService.ActiveDirectoryGetOrganizationalUnits(DataExchangeChannelNumber channelNumber) => throw NotAvailable();
        IAsyncTaskStarted IDataService.ActiveDirectoryGetPropertyNames(DataExchangeChannelNumber channelNumber) => throw NotAvailable();
        /// <summary>
        /// Sync id checks and unit lookups throw.
        /// </summary>
        IAsyncTaskStarted IDataService.ConventusValidateSyncId(DataExchangeChannelNumber channelNumber) => throw NotAvailable();
        IAsyncTaskStarted IDataService.ConventusGetUnits(DataExchangeChannelNumber channelNumber) => throw NotAvailable();
        /// <summary>
        /// Connection checks, resource lookups and searches throw.
        /// </summary>
        IAsyncTaskStarted IDataService.MsExchangeServerValidateConnection(DataExchangeChannelNumber channelNumber) => throw NotAvailable();
        IAsyncTaskStarted IDataService.MsExchangeServerGetResources(DataExchangeChannelNumber channelNumber) => throw NotAvailable();
        IAsyncTaskStarted IDataService.MsExchangeServerSearch(DataExchangeChannelNumber channelNumber) => throw NotAvailable();
        IAsyncTaskStarted IDataService.PronestorValidateConnection(DataExchangeChannelNumber channelNumber) => throw NotAvailable();
        /// <summary>
        /// locationIds is never enumerated, so a null or empty list throws the same way.
        /// </summary>
        IAsyncTaskStarted IDataService.PronestorGetRooms(DataExchangeChannelNumber channelNumber, List<int> locationIds) => throw NotAvailable();
        /// <summary>
        /// Connection validation throws.
        /// </summary>
        IAsyncTaskStarted IDataService.SiaValidateConnection(DataExchangeChannelNumber channelNumber) => throw NotAvailable();
        /// <summary>
        /// Connection and resource calls throw.
        /// </summary>
        IAsyncTaskStarted IDataService.WinkasValidateConnection(DataExchangeChannelNumber channelNumber) => throw NotAvailable();
        IAsyncTaskStarted IDataService.WinkasGetResources(DataExchangeChannelNumber channelNumber) => throw NotAvailable();
    }
}
