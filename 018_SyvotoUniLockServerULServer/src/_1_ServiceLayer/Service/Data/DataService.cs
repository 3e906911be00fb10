/*
 * Serves the server's data contract to its clients by passing each operation on to the business
 * layer and returning the result. The service keeps no state of its own. Its static accessors read
 * ServerController.ServerComponents again on every use, or resolve a manipulator from the Unity
 * container for the single call. Most operations hand back the business layer's UniLockDBResult
 * and out values directly. The save wrappers first call Save and then read the OID off the object
 * they passed in. Long-running work becomes an async task registered with the async task handler,
 * and the client gets back the IAsyncTaskStarted that the handler returns. A few operations only
 * throw a FaultException built by NotAvailable. WCF creates an instance per call, allows reentrant
 * calls and uses no synchronization context, so concurrent calls do not share instance fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using Unity;

using Syvoto.UniLock.AdgangsStatistik;
using Syvoto.UniLock.Common.CommonClassLib.DAS;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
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
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.AsyncTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.PronestorIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Sessions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer.CertificateSetup;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Data
{
    /// <summary>
    /// The service DataHost hosts (net.tcp://host:8734/services/data): each operation is handed to
    /// the data manipulator, handler or asynchronous task of the business layer that does the work,
    /// the inverse of the client's converters (ClientServiceDataToDataManipulationConverter).
    /// </summary>
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant, InstanceContextMode = InstanceContextMode.PerCall, UseSynchronizationContext = false)]
    public class DataService : IDataService
    {
        /// <summary>Timeout of the data exchange tasks a client starts to look at a channel.</summary>
        private static readonly TimeSpan DataExchangeTaskTimeout = TimeSpan.FromMinutes(2);

        /// <summary>
        /// This is an expression-bodied static property, so
        /// ServerController.ServerComponents.BizLayerFactory is read again on each access and never
        /// cached. Every operation therefore uses the factory that the server controller holds at
        /// the moment of the call. If ServerComponents is not set up when a client calls, the
        /// access fails inside that call rather than when the service is built.
        /// </summary>
        private static IBusinessLayerFactory BusinessLayerFactory => ServerController.ServerComponents.BizLayerFactory;

        /// <summary>
        /// This is read fresh on each access in the same way as the factory above. It gives access
        /// to the data manipulation handler, the activity log handler, the system resources monitor
        /// and the user domain name that several operations return.
        /// </summary>
        private static IBusinessLayerManager BusinessLayerManager => ServerController.ServerComponents.BizManager;

        /// <summary>
        /// This shortcut walks BusinessLayerManager to DataManipulation on each access. For
        /// example, Data.Person.Load goes through ServerComponents, then BizManager, then
        /// DataManipulation, then Person within one call. Nothing is held between calls.
        /// </summary>
        private static IDataManipulationHandler Data => BusinessLayerManager.DataManipulation;

        /// <summary>
        /// Builds or fetches an instance from the Unity container each time an operation needs a
        /// manipulator that is not reached through Data. How long the instance lives depends on the
        /// container's registration for T. A type the container cannot build makes Resolve throw
        /// inside the calling operation.
        /// </summary>
        private static T Resolve<T>() => UnityConfiguration.Container.Resolve<T>();

        /// <summary>
        /// Adds the task to the business layer's async task handler and returns what Add returns,
        /// which is the client's handle for the running task. Operations that omit reportToClients
        /// get true, so their tasks are reported to clients. DeletePersistedULObjects is the only
        /// caller here that passes a computed value.
        /// </summary>
        private static IAsyncTaskStarted StartTask(IAsyncTask task, bool reportToClients = true) => BusinessLayerFactory.GetAsyncTaskHandler().Add(task, reportToClients);

        /// <summary>An operation of the contract that this server carries out nowhere.</summary>
        private static FaultException NotAvailable([CallerMemberName] string operation = null)
            => new FaultException($"The server does not carry out {operation}.");

        /// <summary>
        /// The body is empty, so a call that returns without a fault only shows that the client
        /// reached this service over its channel.
        /// </summary>
        public void Ping()
        {
        }

        #region Objects in general

        /// <summary>
        /// This forwards to GetOidDictionary and fills the out dictionary for the given object
        /// type. The manipulator's argument order differs from the contract, with the out value
        /// first.
        /// </summary>
        UniLockDBResult IDataService.GetPersistedULOIDDictionary(out dbOIDDictionary oidDictionary, UniLockObjectType objectType) => Data.GeneralObject.GetOidDictionary(out oidDictionary, objectType);

        UniLockDBResult IDataService.GetPersistedULObjectIdentifierList(out List<ObjectIdentifiers> identifierList, UniLockObjectType objectType)
        {
            // GetObjectIdentifiers hands back a sequence, and the contract wants a List, so it is
            // converted below.
            var result = Data.GeneralObject.GetObjectIdentifiers(out var identifiers, objectType);
            // The null-conditional keeps a null sequence as a null list instead of throwing. For
            // example, null gives null, and three identifiers give a list of those three in the
            // same order. The list is filled even when the result is not OK, if the manipulator
            // gave a sequence.
            identifierList = identifiers?.ToList();
            // The result code is passed through unchanged, whatever the conversion above produced.
            return result;
        }

        /// <summary>
        /// This looks up the stored name for one OID. The out name comes first in the manipulator's
        /// argument order.
        /// </summary>
        UniLockDBResult IDataService.GetPersistedULObjectNameFromOID(long oid, out string name) => Data.GeneralObject.GetName(out name, oid);

        /// <summary>
        /// This loads one object as the shared DOM base type. The caller works out the concrete
        /// type from the object itself.
        /// </summary>
        UniLockDBResult IDataService.LoadPersistedULObject(long oid, out dbBaseTypeDOM domObject) => Data.ULObject.Load(out domObject, oid);

        /// <summary>
        /// This loads every stored object of one UniLockObjectType as DOM base objects.
        /// </summary>
        UniLockDBResult IDataService.LoadAllPersistedULObjects(UniLockObjectType objectType, out List<dbBaseTypeDOM> domObjects) => Data.ULObject.LoadAll(out domObjects, objectType);

        /// <summary>
        /// This deletes synchronously within the call. Session info and the two log flags are
        /// passed on in the manipulator's own argument order.
        /// </summary>
        UniLockDBResult IDataService.DeletePersistedULObject(dbSessionInfo sessionInfo, dbBaseTypeDOM domObject, bool saveToLog, bool showLog) => Data.ULObject.Delete(domObject, sessionInfo, saveToLog, showLog);

        /// <summary>
        /// This deletes many objects as an async task instead of within the call. Client reporting
        /// is on when either notification flag is true; for example, false and true still report,
        /// and only false and false turns it off. The task constructor always gets two fixed true
        /// arguments.
        /// </summary>
        IAsyncTaskStarted IDataService.DeletePersistedULObjects(List<long> oids, dbSessionInfo sessionInfo, bool sendNotificationOnCompletion, bool sendNotificationOnProgress)
            => StartTask(new DeleteObjectsAsync(BusinessLayerFactory, oids, sessionInfo, true, true), sendNotificationOnCompletion || sendNotificationOnProgress);

        /// <summary>
        /// This is a plain text search within one object type. The matching OIDs come back as an
        /// OID dictionary.
        /// </summary>
        UniLockDBResult IDataService.SearchPersistedULObject(UniLockObjectType objectType, string searchText, out dbOIDDictionary searchResult) => Data.ULObject.Search(objectType, searchText, out searchResult);

        /// <summary>
        /// This passes both parameter dictionaries on as they are. How the search parameters and
        /// search objects combine is decided inside AdvancedSearch.
        /// </summary>
        UniLockDBResult IDataService.SearchPersistedULObjectAdvanced(Dictionary<long, string> searchParameters, Dictionary<UniLockObjectType, long> searchObjects, out dbOIDDictionary searchResult) => Data.ULObject.AdvancedSearch(searchParameters, searchObjects, out searchResult);

        /// <summary>
        /// This broadcasts an all-objects-changed message for the object type through the
        /// server-to-client message handler. It is not tied to the calling session.
        /// </summary>
        void IDataService.SendAllObjectsChanged(UniLockObjectType objectType, ObjectChangedEvent changedEvent) => BusinessLayerFactory.GetServerToClientMessageHandler().SendAllObjectsChangedMessage(objectType, changedEvent);

        void IDataService.SetEventObjectNotification(UniLockObjectType objectType, long oid)
        {
            // The calling client's session filters the events queued for it by the windows it has open.
            if (ClientSessions.Instance.GetCurrentSession(out var session))
            {
                // The filter is set only when a current session is found for the call. Without a
                // session the request is dropped and the client is not told.
                session.SetMessageFilter(objectType, oid);
            }
        }

        #endregion

        #region Persons and person groups

        /// <summary>
        /// This forwards to Person.Load with the out values reordered. The identificationValue is
        /// matched against the field that identificationField selects, so the same call can look a
        /// person up by any unique field the enum offers.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_Personer(object identificationValue, out dbPerson person, out List<dbPersonDirectAccessRight> directAccessRights, out Common.Types.LiveDataTypes.LDPersonMasterData masterData, out List<dbNoegle> keys, out List<dbGyldighedsPeriode> validityPeriods, out List<PersonGroupMembership> personGroupMembership, PersonUniqueField identificationField)
            => Data.Person.Load(out person, out masterData, out keys, out directAccessRights, out personGroupMembership, out validityPeriods, identificationField, identificationValue);

        UniLockDBResult IDataService.SaveResultFromEdit_Personer(dbSessionInfo sessionInfo, LDPerson person, out long personOid, bool saveToLog, bool showLog)
        {
            // Save gets the live person object, the session and the two log flags. The result code
            // is kept so the OID can be read before it is returned.
            var result = Data.Person.Save(person, sessionInfo, saveToLog, showLog);
            // The OID is read from the object after Save returns. Whatever OID Save leaves on the
            // person, for example one given to a newly created person, is what the client
            // receives. It is read even when the result is not OK.
            personOid = person.OID;
            return result;
        }

        /// <summary>
        /// This loads the persons created by the given program creator and, within it, by the
        /// operators whose OIDs are listed.
        /// </summary>
        UniLockDBResult IDataService.LoadPersonsFromCreator(out List<dbPerson> persons, ProgramCreator programCreator, List<long> operatorCreators) => Data.Person.LoadFromCreator(out persons, programCreator, operatorCreators);

        /// <summary>
        /// This finds the person that owns a key code and also returns the matching key record.
        /// </summary>
        UniLockDBResult IDataService.LoadPersonForKeycode(uint keyCode, out dbPerson person, out dbNoegle key) => Data.Person.LoadFromKeycode(out person, out key, keyCode);

        /// <summary>
        /// This loads a person's picture bytes by person OID.
        /// </summary>
        UniLockDBResult IDataService.LoadPersonPicture(out byte[] picture, bool thumbnail, long personOid) => Data.Picture.LoadForPerson(out picture, false, personOid);

        /// <summary>
        /// This links an ID card layout to a person by storing the card's OID on the person.
        /// </summary>
        UniLockDBResult IDataService.SaveIDCardOIDToPerson(long personOid, long idCardOid) => Data.IdCard.SaveIdCardOidToPerson(personOid, idCardOid);

        /// <summary>
        /// This is a dry run of renaming person names. It returns how many persons there are, how
        /// many need no change, how many can be renamed and how many cannot, with pairs of strings
        /// that describe the problems.
        /// </summary>
        UniLockDBResult IDataService.ValidateNameRenaming_PersistedULPersons(out int numberTotal, out int numberNoNeed, out int numberPossible, out int numberNotPossible, out List<KeyValuePair<string, string>> problemList)
            => Data.Person.ValidateRenaming(out numberTotal, out numberNoNeed, out numberPossible, out numberNotPossible, out problemList);

        /// <summary>
        /// This only checks whether PIN codes can be made unique, and returns the conflicts it
        /// finds keyed by OID. The same conflict dictionary is what ResetAllPINCodes takes next.
        /// </summary>
        bool IDataService.CanMakePINCodesUnique(out Dictionary<long, string> conflictList) => Data.EnvironmentSetup.CanMakePINCodesUnique(out conflictList);

        /// <summary>
        /// This acts on the conflict list, which the client normally obtains from
        /// CanMakePINCodesUnique first.
        /// </summary>
        UniLockDBResult IDataService.ResetAllPINCodes(Dictionary<long, string> conflictList) => Data.Person.ResetAllPINCodes(conflictList);

        /// <summary>
        /// These are the rights as computed for the person, taken from an effective access rights
        /// manipulator resolved for this call rather than from Data.
        /// </summary>
        UniLockDBResult IDataService.LoadAllEffektivAdgangsRettighederForPersistedULPerson(out List<dbEffektivAdgangsRettighed> effectiveAccessRights, long personOid)
            => Resolve<IEffectiveAccessRightsManipulator>().LoadCalculatedRightsForPerson(personOid, out effectiveAccessRights);

        /// <summary>
        /// The lookup is always by OID here, unlike the person and controlpoint loads, which let
        /// the client choose the unique field.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_Grupper(long oid, out dbPersonGruppe personGroup, out List<dbGroupControlPointAccessRight> controlpointAccessRights)
            => Data.PersonGroup.Load(out personGroup, out controlpointAccessRights, oid, DaoUniqueField.Oid);

        UniLockDBResult IDataService.SaveResultFromEdit_Grupper(dbSessionInfo sessionInfo, dbPersonGruppe personGroup, List<long> persons, List<dbGroupControlPointAccessRight> controlpointAccessRights, out long personGroupOid, bool saveToLog, bool showLog)
        {
            // The group, its member person OIDs and its controlpoint access rights are saved in
            // one call to PersonGroup.Save.
            var result = Data.PersonGroup.Save(personGroup, persons, controlpointAccessRights, sessionInfo, saveToLog, showLog);
            // The same read-back after Save as for persons: the OID on the group object after the
            // call becomes the out value.
            personGroupOid = personGroup.OID;
            return result;
        }

        /// <summary>
        /// This loads all person groups in one list.
        /// </summary>
        UniLockDBResult IDataService.LoadPersistedULPersonGrupper(out List<dbPersonGruppe> personGroups) => Data.PersonGroup.LoadAllPersonGroups(out personGroups);

        /// <summary>
        /// This gives the same result as LoadAdgangsrettighederForPersistedULGroup, because both
        /// forward to PersonGroup.LoadAccessRights with the group OID.
        /// </summary>
        UniLockDBResult IDataService.LoadPersistedULAdgangsrettighederForGroup(long groupOid, out List<dbGroupControlPointAccessRight> accessRights) => Data.PersonGroup.LoadAccessRights(groupOid, out accessRights);

        /// <summary>
        /// This is the second contract name for the same group access rights lookup.
        /// </summary>
        UniLockDBResult IDataService.LoadAdgangsrettighederForPersistedULGroup(long groupOid, out List<dbGroupControlPointAccessRight> groupAccessRights) => Data.PersonGroup.LoadAccessRights(groupOid, out groupAccessRights);

        /// <summary>
        /// This is the list form of the group's members, returned as the manipulator gives it,
        /// duplicates included.
        /// </summary>
        UniLockDBResult IDataService.LoadPersonsInGroup(long groupOid, out List<long> persons) => Data.PersonGroup.LoadPersonsInGroup(groupOid, out persons);

        UniLockDBResult IDataService.LoadPersonsInGroup(long groupOid, out Dictionary<long, long> persons)
        {
            // The member OIDs are loaded as a list first, then reshaped below for the dictionary
            // overload.
            var result = Data.PersonGroup.LoadPersonsInGroup(groupOid, out var personOids);
            // Distinct must come before ToDictionary, because ToDictionary throws on a repeated
            // key. Each OID becomes both key and value. For example, members 5, 7 and 5 give {5:5,
            // 7:7}. A null list stays null.
            persons = personOids?.Distinct().ToDictionary(oid => oid, oid => oid);
            return result;
        }

        /// <summary>
        /// This lists which objects use the person group, looked up by OID.
        /// </summary>
        UniLockDBResult IDataService.LoadPersonGroupUsedBy(long oid, out UsedByObjects usedByObjects) => Data.PersonGroup.LoadUsedBy(out usedByObjects, oid, DaoUniqueField.Oid);

        #endregion

        #region Controlpoints, DAS groups and gateways

        /// <summary>
        /// The controlpoint comes back with its log setup, the timetables and conditions of that
        /// setup keyed by ushort, its alarm setup and its forced security level settings. The
        /// uniqueField selects which field identificationValue is matched against.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_KPunkter(object identificationValue, out dbKPunkt controlpoint, out dbLogOpsaetning logSetting, out Dictionary<ushort, long> logSettingTimetables, out Dictionary<ushort, long> logSettingConditions, out dbAlarmSetup alarmSetup, out List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings, DaoUniqueField uniqueField)
            => Data.Controlpoint.Load(out controlpoint, out logSetting, out logSettingTimetables, out logSettingConditions, out alarmSetup, out forcedSecurityLevelSettings, identificationValue, uniqueField);

        UniLockDBResult IDataService.SaveResultFromEdit_KPunkter(dbSessionInfo sessionInfo, dbKPunkt controlpoint, dbLogOpsaetning logSetting, Dictionary<ushort, long> logSettingTimetables, Dictionary<ushort, long> logSettingConditions, dbAlarmSetup alarmSetup, List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings, out long oid, bool saveToLog, bool showLog)
        {
            // All parts the editor loaded for the controlpoint are saved together in one call with
            // the session and log flags.
            var result = Data.Controlpoint.Save(controlpoint, logSetting, logSettingTimetables, logSettingConditions, alarmSetup, forcedSecurityLevelSettings, sessionInfo, saveToLog, showLog);
            // The out OID is read from the controlpoint object after Save, in the same way as for
            // persons and groups.
            oid = controlpoint.OID;
            return result;
        }

        /// <summary>
        /// This loads each controlpoint paired with its alarm setup, for the alarm view.
        /// </summary>
        UniLockDBResult IDataService.LoadForAlarmView_KPunkt(out List<ControlPointAndAlarmSetup> controlpoints) => Data.Controlpoint.LoadForAlarmView(out controlpoints);

        /// <summary>
        /// This loads the groups whose access rights use the controlpoint, looked up by OID.
        /// </summary>
        UniLockDBResult IDataService.LoadKPunkt_GroupsUsing(long oid, out List<dbGroupControlPointAccessRight> usedByGroups) => Data.Controlpoint.LoadGroupsUsing(out usedByGroups, oid, DaoUniqueField.Oid);

        /// <summary>
        /// The computed effective rights for a controlpoint come from a resolved effective access
        /// rights manipulator, as for a person.
        /// </summary>
        UniLockDBResult IDataService.LoadAllEffektivAdgangsRettighederForPersistedULKPunkt(out List<dbEffektivAdgangsRettighed> effectiveAccessRights, long controlpointOid)
            => Resolve<IEffectiveAccessRightsManipulator>().LoadFromControlpointOID(out effectiveAccessRights, controlpointOid);

        /// <summary>
        /// When limitPersons is set the list may be cut short, while numberOfPersons is filled
        /// separately, so it can exceed the list's length.
        /// </summary>
        UniLockDBResult IDataService.FindPersonsAccessInfoForKPunkt(long controlpointOid, bool limitPersons, out int numberOfPersons, out List<dbPersonsAccessInfo> accessInfo)
            => Data.Controlpoint.GetPersonsAccessInfo(controlpointOid, limitPersons, out numberOfPersons, out accessInfo);

        /// <summary>
        /// This loads only the persons with direct access to the controlpoint.
        /// </summary>
        UniLockDBResult IDataService.GetPersonsWithDirectAccess(long controlpointOid, out List<dbPersonsAccessInfo> persons) => Data.Controlpoint.GetPersonsWithDirectAccess(out persons, controlpointOid);

        /// <summary>
        /// This combines the persons with access and counts of valid and invalid keys for one
        /// controlpoint in a single call.
        /// </summary>
        UniLockDBResult IDataService.GetPersonAndKeyAccessForControlPoint(long controlPointOid, bool limitPersons, out int numberOfPersons, out List<PersonAccess> personAccess, out int numberOfValidKeys, out int numberOfInvalidKeys)
            => Data.Controlpoint.GetPersonAndKeyAccessForControlPoint(controlPointOid, limitPersons, out numberOfPersons, out personAccess, out numberOfValidKeys, out numberOfInvalidKeys);

        /// <summary>
        /// This loads the areas that use the controlpoint as an OID dictionary.
        /// </summary>
        UniLockDBResult IDataService.GetAreasUsingControlPoint(long controlpointOid, out dbOIDDictionary areas) => Data.Controlpoint.GetAreasUsingControlPoint(controlpointOid, out areas);

        /// <summary>
        /// This maps each controlpoint OID to its ID number.
        /// </summary>
        UniLockDBResult IDataService.GetControlPointIdNumberDictionary(out Dictionary<long, int> controlPointIdDictionary) => Data.Controlpoint.GetControlPointIdNumberDictionary(out controlPointIdDictionary);

        /// <summary>
        /// This is the single-OID form of the ID number lookup above.
        /// </summary>
        UniLockDBResult IDataService.GetControlPointIdNumberFromOid(out int idNumber, long oid) => Data.Controlpoint.GetControlPointIdNumberFromOid(out idNumber, oid);

        /// <summary>
        /// The related objects are grouped by an (OID, name) pair. Two timetable checksums are
        /// returned for the given DAS type, one of them under an orig name.
        /// </summary>
        UniLockDBResult IDataService.GetItemsWithTimetablesRelatedToControlpoint(long controlpointOid, DASType dasType, out Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects, out ushort timetableChecksum, out ushort origTimetableChecksum)
            => Data.Controlpoint.GetItemsWithTimetablesRelatedToControlpoint(out timetableRelatedObjects, out timetableChecksum, out origTimetableChecksum, controlpointOid, dasType);

        /// <summary>
        /// This loads the relations between controlpoints and DAS groups.
        /// </summary>
        UniLockDBResult IDataService.LoadControlPointDasGroupRelations(out List<ControlPointDASRelation> relations) => Data.Controlpoint.LoadControlPointDasGroupRelations(out relations);

        /// <summary>
        /// This comes from the video camera manipulator. Each controlpoint OID maps to the OIDs of
        /// its associated cameras.
        /// </summary>
        UniLockDBResult IDataService.LoadControlpointCameraAssociations(out SortedList<long, List<long>> controlpointCameraAssociations) => Data.VideoCamera.LoadControlpointAssociations(out controlpointCameraAssociations);

        /// <summary>
        /// This loads the DAS group with its alarm setup and three name lists: the controlpoints
        /// that use it, and the DAS lists named over and under.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_DASGruppe(long oid, out dbDASGroup dasGroup, out dbAlarmSetup alarmSetup, out List<dbBaseTypeName> usedByControlpoints, out List<dbBaseTypeName> overDas, out List<dbBaseTypeName> underDas)
            => Data.DasGroup.Load(out dasGroup, out alarmSetup, out usedByControlpoints, out overDas, out underDas, oid);

        UniLockDBResult IDataService.SaveResultFromEdit_DASGruppe(dbSessionInfo sessionInfo, dbDASGroup dasGroup, dbAlarmSetup alarmSetup, out long oid, byte? groupNumber, bool saveToLog, bool showLog)
        {
            // The nullable groupNumber is passed on to DasGroup.Save unchanged.
            var result = Data.DasGroup.Save(dasGroup, alarmSetup, groupNumber, sessionInfo, saveToLog, showLog);
            // The out OID is read from the DAS group after Save.
            oid = dasGroup.OID;
            return result;
        }

        /// <summary>
        /// This loads a gateway with its connector, modem setup, encryption access code and the
        /// controlpoints listed under it.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_Locality(long oid, out Gateway gateway, out List<dbListCustomData> controlpoints, out GatewayConnector gatewayConnector, out ModemSetup modemSetting, out DomainEncryptionAccessCode encryptionAccessCode)
            => Data.Gateway.Load(out gateway, out gatewayConnector, out modemSetting, out encryptionAccessCode, out controlpoints, oid);

        UniLockDBResult IDataService.SaveResultFromEdit_Locality(dbSessionInfo sessionInfo, Gateway gateway, GatewayConnector gatewayConnector, ModemSetup modemSetting, DomainEncryptionAccessCode encryptionAccessCode, out long oid, bool optimisticConcurrency, bool delayedNotification)
        {
            // Gateway.Save takes the gateway, connector, modem setup, encryption access code and
            // session only.
            var result = Data.Gateway.Save(gateway, gatewayConnector, modemSetting, encryptionAccessCode, sessionInfo);
            // The out OID is read from the gateway after Save.
            oid = gateway.OID;
            return result;
        }

        UniLockDBResult IDataService.SaveResultFromEdit_Lokaliteter(dbSessionInfo sessionInfo, dbLokalitet locality, dbLokalitetsForbindelse localityConnection, dbModemOpsaetning modemSetting, dbSecurityV2 securityV2, out long oid, bool saveToLog, bool showLog)
        {
            // The locality types of this overload are saved by a locality manipulator resolved for
            // the call, not by Data.Gateway.
            var result = Resolve<ILocalityManipulator>().Save(locality, localityConnection, modemSetting, securityV2, sessionInfo, saveToLog, showLog);
            // The out OID is read from the locality after Save.
            oid = locality.OID;
            return result;
        }

        /// <summary>
        /// Only the OID of the gateway is sent to Delete, so the gateway argument must not be null,
        /// or reading OID throws before anything is deleted.
        /// </summary>
        UniLockDBResult IDataService.DeleteGateway(Gateway gateway, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => Data.Gateway.Delete(gateway.OID, sessionInfo, saveToLog, showLog);

        /// <summary>
        /// This loads all gateways.
        /// </summary>
        UniLockDBResult IDataService.LoadAllGateways(out List<Gateway> gateways) => Data.Gateway.LoadAll(out gateways);

        /// <summary>
        /// This returns bool rather than UniLockDBResult. The tree list comes from the poller
        /// objects manipulator.
        /// </summary>
        bool IDataService.LoadTreeNodeInfoList(out List<PLTreeNodeInfo> treeList) => Data.PollerObjects.LoadTreeNodeInfoList(out treeList);

        /// <summary>
        /// This loads one poller object by OID and reports success as bool.
        /// </summary>
        bool IDataService.LoadPollerObject(long oid, out PLPollerObject pollerObject) => Data.PollerObjects.LoadPollerObject(oid, out pollerObject);

        /// <summary>
        /// This loads the poller status record.
        /// </summary>
        UniLockDBResult IDataService.LoadPollerStatus(out dbPollerStatus pollerStatus) => Data.PollerStatus.Load(out pollerStatus);

        /// <summary>
        /// This is passed to the client-to-server message handler from the client communication
        /// factory, with the message type, target OID and miscInfo as given.
        /// </summary>
        UniLockDBResult IDataService.MessageToPoller(dbSessionInfo sessionInfo, ClientToServerMessageType message, long oid, int miscInfo)
            => BusinessLayerFactory.GetClientCommunicationFactory().GetClientToServerMessageHandler().HandleMessage(sessionInfo, message, oid, miscInfo);

        /// <summary>
        /// This empties the poller message handler's buffer; nothing is returned.
        /// </summary>
        void IDataService.EmptyPollerMessageBuffer() => BusinessLayerFactory.GetPollerFactory().GetPollerMessageHandler().EmptyPollerMessageBuffer();

        /// <summary>
        /// This resets the call statistics of the poller object with this OID.
        /// </summary>
        void IDataService.ResetCallStatistics(long oid) => Data.PollerObjects.ResetCallStatistics(oid);

        /// <summary>
        /// This resets the ping times for one locality OID.
        /// </summary>
        void IDataService.ResetPingTimes(long localityOid) => Data.PollerObjects.ResetPingTimes(localityOid);

        #endregion

        #region Areas

        /// <summary>
        /// An area manipulator is resolved for each call. The uniqueField selects what the oid
        /// argument is matched against.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_Area(long oid, out dbArea area, out List<dbAreaBoundary> areaBoundaries, DaoUniqueField uniqueField) => Resolve<IAreaManipulator>().Load(oid, out area, out areaBoundaries, uniqueField);

        UniLockDBResult IDataService.SaveResultFromEdit_Area(dbSessionInfo sessionInfo, dbArea area, List<dbAreaBoundary> areaBoundaries, out long oid)
        {
            // The area and its boundaries are saved together.
            var result = Resolve<IAreaManipulator>().Save(area, areaBoundaries, sessionInfo);
            // The out OID is read from the area after Save.
            oid = area.OID;
            return result;
        }

        /// <summary>
        /// This returns the controlpoints and special openings that use the area, as two OID
        /// dictionaries.
        /// </summary>
        UniLockDBResult IDataService.Load_AreaUsedBy(long oid, out dbOIDDictionary controlpoints, out dbOIDDictionary specialOpenings) => Resolve<IAreaManipulator>().LoadUsedBy(oid, out controlpoints, out specialOpenings);

        /// <summary>
        /// For each listed person, the area monitoring logic adds them to the areas in the first
        /// area list and removes them from those in the second, in one call.
        /// </summary>
        UniLockDBResult IDataService.MovePeople(List<long> personList, List<long> addToAreaList, List<long> removeFromAreaList, dbSessionInfo sessionInfo)
            => Resolve<IAreaMonitoringLogic>().MovePeople(personList, addToAreaList, removeFromAreaList, sessionInfo);

        /// <summary>
        /// This empties the listed areas through the area monitoring logic, under the given
        /// session.
        /// </summary>
        UniLockDBResult IDataService.EmptyAreas(List<long> areasToEmpty, dbSessionInfo sessionInfo) => Resolve<IAreaMonitoringLogic>().EmptyAreas(areasToEmpty, sessionInfo);

        /// <summary>
        /// This loads the summary of one area.
        /// </summary>
        UniLockDBResult IDataService.Load_LDAreaOverview(long areaOid, out LDAreaSummary areaSummary) => Resolve<IAreaMonitoringLogic>().GetAreaOverview(areaOid, out areaSummary);

        /// <summary>
        /// This loads the summaries of all areas.
        /// </summary>
        UniLockDBResult IDataService.Load_LDAreaOverviews(out List<LDAreaSummary> areaSummaries) => Resolve<IAreaMonitoringLogic>().GetAreaOverviews(out areaSummaries);

        /// <summary>
        /// A client's 0 becomes null, because the contract's long cannot be null but
        /// GetPeopleInArea takes a nullable OID. For example, 0 is passed as null and 42 is passed
        /// as 42.
        /// </summary>
        UniLockDBResult IDataService.Load_PeopleInArea(out List<LDAreaMonitoringPerson> persons, long areaOid)
            => Resolve<IAreaMonitoringLogic>().GetPeopleInArea(out persons, areaOid == 0 ? null : areaOid);

        #endregion

        #region Timetables, calendars and exception periods

        /// <summary>
        /// This loads a timetable by OID.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_TimeTable(long oid, out Timetable timetable) => Data.Timetable.Load(out timetable, oid);

        UniLockDBResult IDataService.SaveResultFromEdit_TimeTable(dbSessionInfo sessionInfo, Timetable timetable, out long oid)
        {
            // This Save overload takes no table number or log flags.
            var result = Data.Timetable.Save(timetable, sessionInfo);
            // The out OID is read from the timetable after Save.
            oid = timetable.OID;
            return result;
        }

        /// <summary>
        /// This overload also tells Save which table index the timetable fills and passes the log
        /// flags.
        /// </summary>
        UniLockDBResult IDataService.SaveResultFromEdit_TimeTableWithTableNumber(dbSessionInfo sessionInfo, Timetable timetable, byte timetableIndex, out long oid, bool saveToLog, bool showLog)
        {
            // The index goes to Save together with the timetable and the session.
            var result = Data.Timetable.Save(timetable, timetableIndex, sessionInfo, saveToLog, showLog);
            // The out OID is read from the timetable after Save.
            oid = timetable.OID;
            return result;
        }

        /// <summary>
        /// This deletes a timetable by OID with the log flags.
        /// </summary>
        UniLockDBResult IDataService.DeleteFromEdit_TimeTable(long oid, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => Data.Timetable.Delete(oid, sessionInfo, saveToLog, showLog);

        /// <summary>
        /// This lists the objects that use the timetable.
        /// </summary>
        UniLockDBResult IDataService.LoadTimeTablesUsedBy(long oid, out UsedByObjects usedByObjects) => Data.Timetable.LoadUsedBy(out usedByObjects, oid);

        /// <summary>
        /// Security level timetables have their own manipulator and type, separate from ordinary
        /// timetables.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_SecurityLevelTimeTable(long oid, out SecurityTimetable securityTimetable) => Data.SecurityLevelTimetable.Load(out securityTimetable, oid);

        UniLockDBResult IDataService.SaveResultFromEdit_SecurityLevelTimeTable(dbSessionInfo sessionInfo, SecurityTimetable securityTimetable, out long oid, bool saveToLog, bool showLog)
        {
            // The security timetable is saved with the session and log flags.
            var result = Data.SecurityLevelTimetable.Save(securityTimetable, sessionInfo, saveToLog, showLog);
            // The out OID is read from the security timetable after Save.
            oid = securityTimetable.OID;
            return result;
        }

        /// <summary>
        /// This delete takes no log flags, unlike the ordinary timetable delete.
        /// </summary>
        UniLockDBResult IDataService.DeleteFromEdit_SecurityTimetable(long oid, dbSessionInfo sessionInfo) => Data.SecurityLevelTimetable.Delete(oid, sessionInfo);

        /// <summary>
        /// This lists the objects that use the security timetable.
        /// </summary>
        UniLockDBResult IDataService.LoadSecurityTimetablesUsedBy(long oid, out UsedByObjects usedByObjects) => Data.SecurityLevelTimetable.LoadUsedBy(out usedByObjects, oid);

        /// <summary>
        /// This loads a special day calendar by OID.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_SpecialdagsKalender(long oid, out SpecialDayCalendar specialDayCalendar) => Data.SpecialDayCalendar.Load(out specialDayCalendar, oid);

        UniLockDBResult IDataService.SaveResultFromEdit_Specialdagskalender(dbSessionInfo sessionInfo, SpecialDayCalendar specialDayCalendar, out long oid, bool saveToLog, bool showLog)
        {
            // The calendar is saved with the session and log flags.
            var result = Data.SpecialDayCalendar.Save(specialDayCalendar, sessionInfo, saveToLog, showLog);
            // The out OID is read from the calendar after Save.
            oid = specialDayCalendar.OID;
            return result;
        }

        /// <summary>
        /// This loads the period types that belong to one calendar.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_SpecialDayCalendarPeriodTypes(long specialDayCalendarOid, out List<SpecialDayCalendarPeriodType> periodTypes) => Data.SpecialDayCalendar.LoadPeriodTypes(specialDayCalendarOid, out periodTypes);

        /// <summary>
        /// The list is passed by ref, so whatever list the manipulator leaves in the reference,
        /// changed or replaced, is what the client gets back.
        /// </summary>
        UniLockDBResult IDataService.SaveForEdit_PeriodeTyper(ref List<dbPeriodeType> periodTypes) => Resolve<IPeriodTypeManipulator>().Save(ref periodTypes);

        /// <summary>
        /// This loads by OID only.
        /// </summary>
        UniLockDBResult IDataService.LoadDeltUndtagelsesPeriode(long oid, out dbSharedExceptionPeriod sharedExceptionPeriod) => Data.SharedExceptionPeriod.Load(out sharedExceptionPeriod, oid);

        /// <summary>
        /// This overload matches identificationValue against the field that uniqueField selects.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_DeltUndtagelsesperiode(object identificationValue, out dbSharedExceptionPeriod sharedExceptionPeriod, DaoUniqueField uniqueField) => Data.SharedExceptionPeriod.Load(out sharedExceptionPeriod, identificationValue, uniqueField);

        UniLockDBResult IDataService.SaveResultFromEdit_DeltUndtagelsesperiode(dbSessionInfo sessionInfo, dbSharedExceptionPeriod sharedExceptionPeriod, out long oid, bool saveToLog, bool showLog)
        {
            // The shared exception period is saved with the session and log flags.
            var result = Data.SharedExceptionPeriod.Save(sharedExceptionPeriod, sessionInfo, saveToLog, showLog);
            // The out OID is read from the period after Save.
            oid = sharedExceptionPeriod.OID;
            return result;
        }

        /// <summary>
        /// This loads every shared exception period, keyed by OID.
        /// </summary>
        UniLockDBResult IDataService.LoadAllExceptionPeriods(out Dictionary<long, dbSharedExceptionPeriod> exceptionPeriods) => Data.SharedExceptionPeriod.LoadAll(out exceptionPeriods);

        /// <summary>
        /// This loads active and future exception periods, bounded by maxNumberOfPeriods, which is
        /// passed on as given.
        /// </summary>
        UniLockDBResult IDataService.LoadActiveAndFutureExceptions(int maxNumberOfPeriods, out Dictionary<long, dbSharedExceptionPeriod> activeAndFutureExceptions) => Data.SharedExceptionPeriod.LoadActiveAndFutureExceptions(maxNumberOfPeriods, out activeAndFutureExceptions);

        #endregion

        #region ID cards and pictures

        /// <summary>
        /// This loads the ID card layout and its elements.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_IDCard(long oid, out dbIDCard idCard, out List<dbIDCardElement> idCardElements) => Data.IdCard.Load(out idCard, out idCardElements, oid);

        UniLockDBResult IDataService.SaveResultFromEdit_IDCard(dbSessionInfo sessionInfo, dbIDCard idCard, List<dbIDCardElement> idCardElements, out long oid)
        {
            // The card and its elements are saved together.
            var result = Data.IdCard.Save(idCard, idCardElements, sessionInfo);
            // The out OID is read from the card after Save.
            oid = idCard.OID;
            return result;
        }

        /// <summary>
        /// This loads picture bytes by file name, with the optional folder type passed on.
        /// </summary>
        UniLockDBResult IDataService.LoadPicture(out byte[] picture, bool fullSize, string fileName, FolderType? folderType) => Data.Picture.Load(out picture, false, fileName, folderType);

        /// <summary>
        /// This lists the picture file names in the given folder.
        /// </summary>
        UniLockDBResult IDataService.GetPictureFilenameList(out List<FilenameType> fileList, string folder) => Data.Picture.GetNames(out fileList, folder);

        /// <summary>
        /// This returns the folder structure of the picture library, optionally limited by folder
        /// type.
        /// </summary>
        UniLockDBResult IDataService.GetPictureFolderList(out List<PathnameType> folders, FolderType? folderType) => Data.Picture.GetLibraryStructure(out folders, folderType);

        #endregion

        #region Operators and sessions

        /// <summary>
        /// The credentials and authentication type are handed to the operator manipulator, which
        /// returns the operator and its group.
        /// </summary>
        UniLockDBResult IDataService.LoadOperatorFromLogin(string username, string password, out DomOperator domOperator, out DomOperatorGroup operatorGroup, OperatorAuthenticationType authenticationType)
            => Data.Operator.LoadFromLogin(out domOperator, out operatorGroup, username, password, authenticationType);

        /// <summary>
        /// This loads an operator and the operator's group by OID.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_Operator(long oid, out DomOperator domOperator, out DomOperatorGroup operatorGroup) => Data.Operator.Load(out domOperator, out operatorGroup, oid);

        /// <summary>
        /// Unlike the object save wrappers, the operator manipulator writes the OID to the out
        /// value itself.
        /// </summary>
        UniLockDBResult IDataService.SaveResultFromEdit_Operator(out long operatorOid, dbSessionInfo sessionInfo, DomOperator domOperator, bool saveToLog, bool showLog) => Data.Operator.Save(out operatorOid, domOperator, sessionInfo, saveToLog, showLog);

        /// <summary>
        /// This loads an operator group by OID.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_OperatorGroup(long oid, out DomOperatorGroup operatorGroup) => Data.OperatorGroup.LoadOperatorGroup(out operatorGroup, oid);

        /// <summary>
        /// The manipulator writes the group's OID to the out value itself.
        /// </summary>
        UniLockDBResult IDataService.SaveResultFromEdit_OperatorGroup(out long operatorGroupOid, dbSessionInfo sessionInfo, DomOperatorGroup operatorGroup, bool saveToLog, bool showLog) => Data.OperatorGroup.Save(out operatorGroupOid, operatorGroup, sessionInfo, saveToLog, showLog);

        /// <summary>
        /// The group is loaded by OID through OperatorGroup.Load.
        /// </summary>
        UniLockDBResult IDataService.LoadOperatorGroupForSession(long oid, dbSessionInfo sessionInfo, out DomOperatorGroup operatorGroup) => Data.OperatorGroup.Load(out operatorGroup, oid);

        /// <summary>
        /// This reads the OperatorModuleEnabled property of the resolved validation helper.
        /// </summary>
        bool IDataService.IsOperatorModuleEnabled() => Resolve<IManipulatorValidationHelper>().OperatorModuleEnabled;

        /// <summary>
        /// This saves the enabler name through a manipulator resolved for the call.
        /// </summary>
        UniLockDBResult IDataService.SaveOperatorModuleEnablerName(DomOperatorModuleEnablerName operatorModuleEnablerName) => Resolve<IOperatorModuleEnablerNameManipulator>().Save(operatorModuleEnablerName);

        /// <summary>
        /// This saves the operator module setup through Data.
        /// </summary>
        UniLockDBResult IDataService.SaveOperatorModuleSetup(OperatorModuleSetup operatorModuleSetup) => Data.OperatorModuleSetup.Save(operatorModuleSetup);

        /// <summary>
        /// Settings are looked up by window number and an optional instance ID for the calling
        /// session.
        /// </summary>
        UniLockDBResult IDataService.LoadOperatorSettings(int windowNumber, long? instanceId, dbSessionInfo sessionInfo, out OperatorSettings operatorSettings) => Resolve<IOperatorSettingsManipulator>().Load(windowNumber, instanceId, sessionInfo, out operatorSettings);

        /// <summary>
        /// This saves the settings for the calling session.
        /// </summary>
        UniLockDBResult IDataService.SaveOperatorSettings(OperatorSettings operatorSettings, dbSessionInfo sessionInfo) => Resolve<IOperatorSettingsManipulator>().Save(operatorSettings, sessionInfo);

        /// <summary>
        /// This loads the calling session's configuration.
        /// </summary>
        UniLockDBResult IDataService.LoadOperatorSessionConfiguration(dbSessionInfo sessionInfo, out OperatorSessionConfiguration sessionConfiguration) => Resolve<IOperatorSessionConfigurationsManipulator>().Load(sessionInfo, out sessionConfiguration);

        /// <summary>
        /// This loads the list of active windows stored for the session.
        /// </summary>
        UniLockDBResult IDataService.LoadActiveWindows(dbSessionInfo sessionInfo, out List<ActiveWindow> activeWindows) => Resolve<IOperatorSessionActiveWindowsManipulator>().Load(sessionInfo, out activeWindows);

        /// <summary>
        /// This stores the session's list of active windows.
        /// </summary>
        UniLockDBResult IDataService.SaveActiveWindows(dbSessionInfo sessionInfo, List<ActiveWindow> activeWindows) => Resolve<IOperatorSessionActiveWindowsManipulator>().Save(sessionInfo, activeWindows);

        /// <summary>
        /// The language object is passed by ref, so the client's object serves as input and the
        /// manipulator's result is written back into the reference.
        /// </summary>
        UniLockDBResult IDataService.LoadLanguage(ref DomLanguage language) => Data.LanguageSetup.Load(ref language);

        /// <summary>
        /// This saves the language with the session and log flag.
        /// </summary>
        UniLockDBResult IDataService.SaveLanguage(DomLanguage language, dbSessionInfo sessionInfo, bool saveToLog) => Data.LanguageSetup.Save(language, sessionInfo, saveToLog);

        /// <summary>
        /// This saves the log entry as the client built it.
        /// </summary>
        UniLockDBResult IDataService.SaveOperatorLog(dbLogEntry logEntry) => Data.LogEntry.Save(logEntry);

        #endregion

        #region Settings

        /// <summary>
        /// This loads the environment settings.
        /// </summary>
        UniLockDBResult IDataService.LoadEnvironmentSetup(out dbIndstillingsOmgivelse environmentSetup) => Data.EnvironmentSetup.Load(out environmentSetup);

        UniLockDBResult IDataService.SaveEnvironmentSetup(out long oid, dbIndstillingsOmgivelse environmentSetup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            // The environment settings are saved with the session and log flags.
            var result = Data.EnvironmentSetup.Save(environmentSetup, sessionInfo, saveToLog, showLog);
            // The out OID is read from the settings object after Save.
            oid = environmentSetup.OID;
            return result;
        }

        /// <summary>
        /// The element type selects which general element is loaded.
        /// </summary>
        UniLockDBResult IDataService.LoadGeneralElement(out DomGeneralElement generalElement, GeneralElementType elementType) => Data.GeneralElement.Load(out generalElement, elementType);

        /// <summary>
        /// This saves the general element as given.
        /// </summary>
        UniLockDBResult IDataService.SaveGeneralElement(DomGeneralElement generalElement) => Data.GeneralElement.Save(generalElement);

        /// <summary>
        /// This loads the field names for the given culture.
        /// </summary>
        UniLockDBResult IDataService.LoadPersonMasterFieldNaming(out DomPersonMasterFieldNamingCollection fieldNames, FieldNameCulture culture) => Data.PersonMasterFieldNaming.Load(out fieldNames, culture);

        /// <summary>
        /// This saves the field names with the session and log flags.
        /// </summary>
        UniLockDBResult IDataService.SavePersonMasterFieldNaming(List<DomPersonMasterFieldNaming> fieldNames, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => Data.PersonMasterFieldNaming.Save(fieldNames, sessionInfo, saveToLog, showLog);

        /// <summary>
        /// This is the db-typed variant of the field names, loaded through a resolved manipulator.
        /// </summary>
        UniLockDBResult IDataService.LoadAllPersistedULFeltVisningsNavne(out dbFeltVisningsNavnCollection fieldNames, FieldNameCulture culture) => Resolve<IMasterFieldNameSetupManipulator>().Load(out fieldNames, culture);

        /// <summary>
        /// This saves the db-typed field names through the resolved manipulator.
        /// </summary>
        UniLockDBResult IDataService.SaveAllPersistedULFeltVisningsNavne(List<dbFeltVisningsNavn> fieldNames, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => Resolve<IMasterFieldNameSetupManipulator>().Save(fieldNames, sessionInfo, saveToLog, showLog);

        /// <summary>
        /// This loads the search name setups.
        /// </summary>
        UniLockDBResult IDataService.LoadPersonSearchNameSetup(out List<DomPersonMasterFieldSetup> searchNameSetups) => Data.PersonSearchNameSetup.Load(out searchNameSetups);

        /// <summary>
        /// This saves the search name setups with the session and log flags.
        /// </summary>
        UniLockDBResult IDataService.SavePersonSearchNameSetup(List<DomPersonMasterFieldSetup> searchNameSetups, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => Data.PersonSearchNameSetup.Save(searchNameSetups, sessionInfo, saveToLog, showLog);

        /// <summary>
        /// This saves the search name setup through a resolved manipulator.
        /// </summary>
        UniLockDBResult IDataService.SaveSearchNameSetup(List<dbNavnefeltUdfyldning> searchNameSetup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => Resolve<ISearchNameSetupManipulator>().Save(searchNameSetup, sessionInfo, saveToLog, showLog);

        /// <summary>
        /// This loads the picture path setups.
        /// </summary>
        UniLockDBResult IDataService.LoadPersonPicturePathSetup(out List<DomPersonMasterFieldSetup> picturePathSetups) => Data.PersonPicturePathSetup.Load(out picturePathSetups);

        /// <summary>
        /// This saves the picture path setups with the session and log flags.
        /// </summary>
        UniLockDBResult IDataService.SavePersonPicturePathSetup(List<DomPersonMasterFieldSetup> picturePathSetups, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => Data.PersonPicturePathSetup.Save(picturePathSetups, sessionInfo, saveToLog, showLog);

        /// <summary>
        /// The window ID selects which print setup is loaded.
        /// </summary>
        UniLockDBResult IDataService.LoadPrintSetup(out LDPrintSetup printSetup, LDPrintSetupWindowId windowId) => Data.PrintSetup.Load(out printSetup, windowId);

        /// <summary>
        /// This saves the print setup as given.
        /// </summary>
        UniLockDBResult IDataService.SavePrintSetup(LDPrintSetup printSetup) => Data.PrintSetup.Save(printSetup);

        /// <summary>
        /// This loads the web control setup.
        /// </summary>
        UniLockDBResult IDataService.LoadWebControl(out dbWebControl webControl) => Data.WebControlSetup.Load(out webControl);

        /// <summary>
        /// This saves the web control setup with the session and log flags.
        /// </summary>
        UniLockDBResult IDataService.SaveWebControl(dbWebControl webControl, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => Data.WebControlSetup.Save(webControl, sessionInfo, saveToLog, showLog);

        UniLockDBResult IDataService.LoadWebApiConfiguration(out WebApiSetup webApiSetup, dbSessionInfo sessionInfo)
        {
            // Load returns a tuple of result and setup, which is split here to fit the contract's
            // out parameter.
            var (result, setup) = Data.WebApiConfiguration.Load(sessionInfo);
            // The setup is handed out whatever the result code is.
            webApiSetup = setup;
            return result;
        }

        /// <summary>
        /// The fixed true passed before the log flags is not something the client can change
        /// through this contract.
        /// </summary>
        UniLockDBResult IDataService.SaveWebApiConfiguration(WebApiSetup webApiSetup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => Data.WebApiConfiguration.Save(webApiSetup, sessionInfo, true, saveToLog, showLog);

        UniLockDBResult IDataService.GetServerStatus(out WebAPIStatusInformation statusInformation)
        {
            // The status is taken from the web API object's StatusInformation at the moment of the
            // call.
            statusInformation = BusinessLayerFactory.GetIntegrationFactory().GetWebApi().StatusInformation;
            // This operation reports OK whenever reading the status did not throw.
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// The certificates come from a static CertificateHandler, keyed by string.
        /// </summary>
        void IDataService.GetAvailableCertificates(out Dictionary<string, CertificateInformation> availableCertificates) => availableCertificates = CertificateHandler.GetAvailableCertificates();

        /// <summary>
        /// This asks the static CertificateHandler to generate or reset the self-signed
        /// certificate.
        /// </summary>
        void IDataService.GenerateSelfSignedCertificate() => CertificateHandler.GenerateResetSelfSignedCertificate();

        /// <summary>
        /// The program function selects which poller user account is loaded.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_PollerUserAccount(PollerProgramFunction programFunction, out dbPollerUserAccount pollerUserAccount) => Data.PollerUserAccount.Load(programFunction, out pollerUserAccount);

        /// <summary>
        /// This saves the poller user account with the session and log flags.
        /// </summary>
        UniLockDBResult IDataService.SaveResultFromEdit_PollerUserAccount(dbPollerUserAccount pollerUserAccount, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => Data.PollerUserAccount.Save(pollerUserAccount, sessionInfo, saveToLog, showLog);

        /// <summary>
        /// The check runs as a task that the file handler creates and starts itself, so the handle
        /// comes from there and not from StartTask.
        /// </summary>
        IAsyncTaskStarted IDataService.ValidateAccessRight(PollerProgramFunction programFunction, string folder) => BusinessLayerFactory.GetFileHandler().ValidateAccessRigth(programFunction, folder);

        /// <summary>
        /// This loads a video server by OID.
        /// </summary>
        UniLockDBResult IDataService.LoadVideoServer(long oid, out dbVideoServer videoServer) => Data.VideoServer.Load(oid, out videoServer);

        /// <summary>
        /// The manipulator writes the OID to the out value itself.
        /// </summary>
        UniLockDBResult IDataService.SaveVideoServer(dbSessionInfo sessionInfo, dbVideoServer videoServer, out long oid) => Data.VideoServer.Save(out oid, videoServer, sessionInfo);

        /// <summary>
        /// Camera associations are loaded only when the flag asks for them.
        /// </summary>
        UniLockDBResult IDataService.LoadVideoCamera(long oid, out dbVideoCamera videoCamera, bool loadVideoAssociations) => Data.VideoCamera.Load(oid, out videoCamera, loadVideoAssociations);

        UniLockDBResult IDataService.GetSystemResourcesInfo(out PLSystemResourcesInfo systemResourcesInfo)
        {
            // This returns a snapshot from the system resources monitor at the moment of the call.
            systemResourcesInfo = BusinessLayerManager.SystemResourcesMonitor.GetSystemResourcesInfo();
            // This reports OK whenever reading the snapshot did not throw.
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// This returns the domain name held by the business layer manager.
        /// </summary>
        string IDataService.UserDomainName() => BusinessLayerManager.UserDomainName;

        #endregion

        #region Licence

        /// <summary>
        /// This loads the license record.
        /// </summary>
        UniLockDBResult IDataService.LoadLicense(out dbLicense licenseInfo) => Data.License.Load(out licenseInfo);

        /// <summary>
        /// Only the license and the session flags come from the client. The other arguments to
        /// License.Save are fixed: false, the default PollingStatusEnum value and true.
        /// </summary>
        UniLockDBResult IDataService.SaveLicense(dbSessionInfo sessionInfo, dbLicense licenseInfo, bool saveToLog, bool showLog)
            => Data.License.Save(licenseInfo, false, default(PollingStatusEnum), true, sessionInfo, saveToLog, showLog);

        /// <summary>
        /// License data and software configuration go both ways by ref. The rights, configuration
        /// information and file info come back as out values.
        /// </summary>
        LicenseResult IDataService.GetLicenseRights(ref dbLicense licenseInfo, ref CfgSoftware cfgSoftware, out List<ProgramRight> rights, out CfgInformation cfgInfo, out CfgFileInfo fileInfo)
            => Data.License.GetRights(ref licenseInfo, ref cfgSoftware, out rights, out cfgInfo, out fileInfo);

        #endregion

        #region Logs, statistics and backup

        /// <summary>
        /// This always throws. NotAvailable names the operation in the fault message through
        /// CallerMemberName, so no column name is ever returned.
        /// </summary>
        string IDataService.GetLogDatabaseColumnName(LogDBColumnType columnType) => throw NotAvailable();

        /// <summary>
        /// This always throws a fault; no SQL string is produced.
        /// </summary>
        string IDataService.NormalizeDateTimeToSQLString(DateTime dateTime) => throw NotAvailable();

        /// <summary>
        /// This always throws a fault, even for null input.
        /// </summary>
        string IDataService.NormalizeNullableDateTimeToSQLString(DateTime? dateTime) => throw NotAvailable();

        /// <summary>
        /// The where-clause string is handed to the log entry manipulator as the client sent it.
        /// </summary>
        UniLockDBResult IDataService.LoadAccessStatisticsHourlyLoadVer1(out DateTimeDictionary hourlyLoad, string sqlWhereClause, bool uniquePersonsPerHour) => Data.LogEntry.LoadAccessStatisticsHourlyLoadVer1(out hourlyLoad, sqlWhereClause, uniquePersonsPerHour);

        /// <summary>
        /// This always throws a fault; no statistics are loaded.
        /// </summary>
        UniLockDBResult IDataService.LoadAccessStatisticsPersonsVer1(out SortedStringDictionary personLoad, string sqlWhereClause) => throw NotAvailable();

        /// <summary>
        /// The version 2 statistics take a time range and search parameters instead of a
        /// where-clause.
        /// </summary>
        UniLockDBResult IDataService.LoadAccessStatisticsHourlyLoadVer2(DateTime fromTime, DateTime toTime, out DateTimeDictionary hourlyLoad, SearchParametersType searchParameters) => Data.LogEntry.LoadAccessStatisticsHourlyLoadVer2(fromTime, toTime, out hourlyLoad, searchParameters);

        /// <summary>
        /// The version 2 person statistics also take a time range and search parameters.
        /// </summary>
        UniLockDBResult IDataService.LoadAccessStatisticsPersonsVer2(DateTime fromTime, DateTime toTime, out SortedStringDictionary personLoad, SearchParametersType searchParameters) => Data.LogEntry.LoadAccessStatisticsPersonLoadVer2(fromTime, toTime, out personLoad, searchParameters);

        /// <summary>
        /// The search setup is passed by ref, so the stored setup is written back into the client's
        /// object, and its parameters come back as a separate list.
        /// </summary>
        UniLockDBResult IDataService.LoadPersistedULLogSearchParameters(ref LogSearchSetup logSearch, out List<LogSearchSetupParameter> logSearchParameters, dbSessionInfo sessionInfo) => Data.LogSearch.Load(ref logSearch, out logSearchParameters, sessionInfo);

        /// <summary>
        /// This saves the setup and its parameter list for the session.
        /// </summary>
        UniLockDBResult IDataService.SavePersistedULLogSearchParameters(dbSessionInfo sessionInfo, LogSearchSetup logSearch, List<LogSearchSetupParameter> logSearchParameters) => Data.LogSearch.Save(sessionInfo, logSearch, logSearchParameters);

        /// <summary>
        /// These are the activity logs the activity log handler holds in its buffer, not a database
        /// search.
        /// </summary>
        UniLockDBResult IDataService.LoadBufferedActivityLogs(out List<LDLogEntryId> activityLogs) => BusinessLayerManager.ActivityLogHandler.GetActivityLogs(out activityLogs);

        /// <summary>
        /// This returns the buffered alarm logs together with their grouping by source and an
        /// overview of alarm log statistics.
        /// </summary>
        UniLockDBResult IDataService.LoadBufferedAlarmLogs(out List<LDLogEntryId> alarmLogs, out List<LDAlarmLogsBySource> alarmLogsBySources, out List<LDAlarmLogStatistics> alarmLogOverview)
            => BusinessLayerManager.ActivityLogHandler.GetAlarmLogs(out alarmLogs, out alarmLogsBySources, out alarmLogOverview);

        /// <summary>
        /// This resets the listed alarm logs under the given session.
        /// </summary>
        UniLockDBResult IDataService.ResetAlarmLogs(List<long> logIds, dbSessionInfo sessionInfo) => BusinessLayerManager.ActivityLogHandler.ResetAlarmLogs(logIds, sessionInfo);

        /// <summary>
        /// The search runs as an async task reported to clients. Its handle is what CancelAsyncTask
        /// takes to stop it.
        /// </summary>
        IAsyncTaskStarted IDataService.ActivityLogSearch(ActivityLogSearchConfig activityLogSearchConfig) => StartTask(new ActivityLogSearchAsync(Data.LogEntry, activityLogSearchConfig));

        /// <summary>
        /// This stops the task the token identifies in the same async task handler that StartTask
        /// adds tasks to.
        /// </summary>
        void IDataService.CancelAsyncTask(IAsyncTaskToken token) => BusinessLayerFactory.GetAsyncTaskHandler().Stop(token);

        /// <summary>
        /// The key data is found by log entry ID and controlpoint OID together.
        /// </summary>
        UniLockDBResult IDataService.GetKeyDataFromLog(out List<uint> keyData, long logEntryId, long controlpointOid) => Data.LogEntry.GetKeyDataFromLog(out keyData, logEntryId, controlpointOid);

        /// <summary>
        /// This returns the log database's name, auto-shrink value, size, record count and oldest
        /// record time.
        /// </summary>
        UniLockDBResult IDataService.GetLogDBInfo(out string databaseName, out double autoShrink, out double databaseSize, out long logCount, out DateTime oldestRecord)
            => Data.LogDbCleanup.GetLogDbInfo(out databaseName, out autoShrink, out databaseSize, out logCount, out oldestRecord);

        /// <summary>
        /// The cleanup setup and the record of what was executed are both general elements.
        /// </summary>
        UniLockDBResult IDataService.LoadLogDBCleanupSetup(out DomGeneralElement setup, out DomGeneralElement executed) => Data.LogDbCleanup.Load(out setup, out executed);

        /// <summary>
        /// This saves the cleanup setup with the session and log flags.
        /// </summary>
        UniLockDBResult IDataService.SaveLogDBCleanupSetup(DomGeneralElement setup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => Data.LogDbCleanup.Save(setup, sessionInfo, saveToLog, showLog);

        TimedTaskInvokeResult IDataService.InvokeTimedTask(TimedTaskInvokeSetup invokeSetup)
        {
            // The handler's Invoke result is held as a general type, which may or may not be a
            // TimedTaskInvokeResult.
            var result = BusinessLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Invoke(invokeSetup);
            // A TimedTaskInvokeResult is returned as it is. Any other result is wrapped with its
            // Result flag, and null is wrapped as false. For example, a result with Result true
            // becomes a new TimedTaskInvokeResult(true).
            return result as TimedTaskInvokeResult ?? new TimedTaskInvokeResult(result != null && result.Result);
        }

        /// <summary>
        /// This loads the automatic and the manual backup settings together.
        /// </summary>
        UniLockDBResult IDataService.LoadForEdit_BackupSettings(out dbAutoBackupSetting autoBackupSetting, out dbBackupSettings manualBackupSetting) => Data.DatabaseBackup.Load(out autoBackupSetting, out manualBackupSetting);

        UniLockDBResult IDataService.SaveResultFromEdit_BackupSettings(out long operationLogOid, ref dbAutoBackupSetting autoBackupSetting, dbBackupSettings manualBackupSetting, dbSessionInfo sessionInfo)
        {
            // The automatic setting is passed by ref, so the object that Save leaves in the
            // reference is the one read below and returned to the client.
            var result = Data.DatabaseBackup.Save(ref autoBackupSetting, manualBackupSetting, sessionInfo);
            // The value is taken from the automatic backup setting's OID after Save. It is 0 when
            // Save left that reference null.
            operationLogOid = autoBackupSetting?.OID ?? 0;
            return result;
        }

        #endregion

        #region Log files and firmware files

        /// <summary>
        /// StartNew creates the token and history folder. That token is what the write, close, read
        /// and name operations below take to reach the same log file.
        /// </summary>
        bool IDataService.StartLogFile(out LogFileToken logFileToken, out string historyFolder, LogFileSetupBase logFileSetup) => BusinessLayerFactory.GetLogFileWriteHandler().StartNew(out logFileToken, out historyFolder, logFileSetup);

        /// <summary>
        /// This appends one item to the log file that the token identifies.
        /// </summary>
        bool IDataService.WriteToLogFile(LogFileSetupBase logFileSetup, LogFileToken logFileToken, LogFileItem logFileItem) => BusinessLayerFactory.GetLogFileWriteHandler().Write(logFileSetup, logFileToken, logFileItem);

        /// <summary>
        /// This finishes the log file that the token identifies.
        /// </summary>
        bool IDataService.CloseLogFile(LogFileSetupBase logFileSetup, LogFileToken logFileToken) => BusinessLayerFactory.GetLogFileWriteHandler().Finish(logFileSetup, logFileToken);

        /// <summary>
        /// This reads the log file that the token identifies back into a LogFileRoot.
        /// </summary>
        bool IDataService.LoadFromLogFile(out LogFileRoot root, LogFileSetupBase logFileSetup, LogFileToken logFileToken) => BusinessLayerFactory.GetLogFileWriteHandler().Read(out root, logFileSetup, logFileToken);

        /// <summary>
        /// This tells whether sourcePath matches the file name the token stands for.
        /// </summary>
        bool IDataService.NameEqualsLogFileName(LogFileSetupBase logFileSetup, LogFileToken logFileToken, string sourcePath) => BusinessLayerFactory.GetLogFileWriteHandler().NameEqualsLogFileName(logFileSetup, logFileToken, sourcePath);

        /// <summary>
        /// The handler's bool is mapped to a result code: true gives OK and false gives Error.
        /// </summary>
        UniLockDBResult IDataService.GetLogFileTokens(out List<LogFileToken> logFileTokens, LogFileSetupBase logFileSetup)
            => BusinessLayerFactory.GetLogFileWriteHandler().GetAvailableTokens(out logFileTokens, logFileSetup) ? UniLockDBResult.OK : UniLockDBResult.Error;

        /// <summary>The server's own file (the client names it by the firmware folder's path), or null when it is not there.</summary>
        FileInfo IDataService.GetServeFileInfo(string fileName) => File.Exists(fileName) ? new FileInfo(fileName) : null;

        FirmwareFileResult IDataService.LoadHexData(string fileName, out IDictionary<uint, byte> hexData)
        {
            // The hex file is read on the server from the path the client passes.
            var hexFile = new IntelHexFile(fileName);
            // ReadFile parses the file and returns the FirmwareFileResult that the client
            // receives.
            var result = hexFile.ReadFile();
            // FirmwareData is read after ReadFile and handed out whatever the result was, with
            // each byte keyed by its uint address.
            hexData = hexFile.FirmwareData;
            return result;
        }

        UniLockDBResult IDataService.LogUsbDeviceUpdated(ProgramUSBDeviceResult updateResult, int softwareNumber, DateTime newSoftwareRevision)
        {
            // The editor's USB update logs as the poller's CV12 handler does: an upgraded or a
            // failed device gets its entry, other results none.
            var logEntry = BootLoaderUsb.GenerateUsbUpdateLog(updateResult, softwareNumber, newSoftwareRevision);
            // GenerateUsbUpdateLog returns null for results that get no entry, so nothing is saved
            // for those.
            if (logEntry != null)
            {
                // The entry is saved and sent through the activity log factory's PC log.
                BusinessLayerFactory.GetActivityLogFactory().GetActivityLogFactoryHandler().PCLog.SaveAndSendLog(logEntry);
            }
            // This reports OK whether or not an entry was written.
            return UniLockDBResult.OK;
        }

        #endregion

        #region Data exchange

        /// <summary>
        /// This loads the import driver setups as a list.
        /// </summary>
        UniLockDBResult IDataService.LoadDataImport(out List<ImportDriverSetup> importDriverSetups) => Data.DataImport.Load(out importDriverSetups);

        /// <summary>
        /// This saves the import driver setups for the session.
        /// </summary>
        UniLockDBResult IDataService.SaveDataImport(List<ImportDriverSetup> importDriverSetups, dbSessionInfo sessionInfo) => Data.DataImport.Save(importDriverSetups, sessionInfo);

        /// <summary>
        /// This loads the export driver setups as a list.
        /// </summary>
        UniLockDBResult IDataService.LoadDataExport(out List<ExportDriverSetup> exportDriverSetups) => Data.DataExport.Load(out exportDriverSetups);

        /// <summary>
        /// This saves the export driver setups for the session.
        /// </summary>
        UniLockDBResult IDataService.SaveDataExport(List<ExportDriverSetup> exportDriverSetups, dbSessionInfo sessionInfo) => Data.DataExport.Save(exportDriverSetups, sessionInfo);

        /// <summary>
        /// The task factory picks the synchronization task that fits the driver setup, and
        /// StartTask runs it with client reporting.
        /// </summary>
        IAsyncTaskStarted IDataService.DataExchangeSynchronization(ExchangeDriverSetup driverSetup) => StartTask(new DataExchangeAsyncTaskFactory(BusinessLayerFactory).GetSynchronizationTask(driverSetup));

        /// <summary>
        /// Each channel check below runs as an async task limited by the two-minute
        /// DataExchangeTaskTimeout, and its result reaches the client through the task's reporting.
        /// </summary>
        IAsyncTaskStarted IDataService.ActiveDirectoryValidateConnection(DataExchangeChannelNumber channelNumber) => StartTask(new ActiveDirectoryValidateConnectionAsync(BusinessLayerFactory, channelNumber, DataExchangeTaskTimeout));

        /// <summary>
        /// The search path and person filter are tried on the channel inside the task, within the
        /// shared timeout.
        /// </summary>
        IAsyncTaskStarted IDataService.ActiveDirectoryValidateFilter(DataExchangeChannelNumber channelNumber, string searchPath, string personFilter)
            => StartTask(new ActiveDirectoryValidateFilterAsync(BusinessLayerFactory, channelNumber, searchPath, personFilter, DataExchangeTaskTimeout));

        /// <summary>
        /// The lambda tells the generic task what to load over the channel's connection. Here it
        /// loads groups, typed as ExchangeExternalResourceId.
        /// </summary>
        IAsyncTaskStarted IDataService.ActiveDirectoryGetGroups(DataExchangeChannelNumber channelNumber)
            => StartTask(new ActiveDirectoryObjectsAsync<ExchangeExternalResourceId>(BusinessLayerFactory, channelNumber, connection => connection.LoadGroups(), DataExchangeTaskTimeout));

        /// <summary>
        /// This is the same generic task with a lambda that loads organizational units as strings.
        /// </summary>
        IAsyncTaskStarted IDataService.ActiveDirectoryGetOrganizationalUnits(DataExchangeChannelNumber channelNumber)
            => StartTask(new ActiveDirectoryObjectsAsync<string>(BusinessLayerFactory, channelNumber, connection => connection.LoadOrganizationalUnits(), DataExchangeTaskTimeout));

        /// <summary>
        /// This is the same generic task with a lambda that loads property names as strings.
        /// </summary>
        IAsyncTaskStarted IDataService.ActiveDirectoryGetPropertyNames(DataExchangeChannelNumber channelNumber)
            => StartTask(new ActiveDirectoryObjectsAsync<string>(BusinessLayerFactory, channelNumber, connection => connection.LoadPropertyNames(), DataExchangeTaskTimeout));

        /// <summary>
        /// This validates the channel's connection as a task with the shared timeout.
        /// </summary>
        IAsyncTaskStarted IDataService.ConventusValidateSyncId(DataExchangeChannelNumber channelNumber) => StartTask(new ConventusValidateConnectionAsync(BusinessLayerFactory, channelNumber, DataExchangeTaskTimeout));

        /// <summary>
        /// This loads the channel's units as a task with the shared timeout.
        /// </summary>
        IAsyncTaskStarted IDataService.ConventusGetUnits(DataExchangeChannelNumber channelNumber) => StartTask(new ConventusUnitsAsync(BusinessLayerFactory, channelNumber, DataExchangeTaskTimeout));

        /// <summary>
        /// This validates the Exchange server connection as a task with the shared timeout.
        /// </summary>
        IAsyncTaskStarted IDataService.MsExchangeServerValidateConnection(DataExchangeChannelNumber channelNumber) => StartTask(new MsExchangeServerValidateConnectionAsync(BusinessLayerFactory, channelNumber, DataExchangeTaskTimeout));

        /// <summary>
        /// This loads the Exchange server's resources as a task with the shared timeout.
        /// </summary>
        IAsyncTaskStarted IDataService.MsExchangeServerGetResources(DataExchangeChannelNumber channelNumber) => StartTask(new MsExchangeServerResourcesAsync(BusinessLayerFactory, channelNumber, DataExchangeTaskTimeout));

        /// <summary>
        /// This runs a search on the Exchange server as a task with the shared timeout.
        /// </summary>
        IAsyncTaskStarted IDataService.MsExchangeServerSearch(DataExchangeChannelNumber channelNumber) => StartTask(new MsExchangeServerSearchAsync(BusinessLayerFactory, channelNumber, DataExchangeTaskTimeout));

        /// <summary>
        /// This validates the channel's connection as a task with the shared timeout.
        /// </summary>
        IAsyncTaskStarted IDataService.PronestorValidateConnection(DataExchangeChannelNumber channelNumber) => StartTask(new PronestorValidateConnectionAsync(BusinessLayerFactory, channelNumber, DataExchangeTaskTimeout));

        /// <summary>
        /// The location IDs are passed after the timeout and select which locations' rooms are
        /// loaded.
        /// </summary>
        IAsyncTaskStarted IDataService.PronestorGetRooms(DataExchangeChannelNumber channelNumber, List<int> locationIds) => StartTask(new PronestorRoomsAsync(BusinessLayerFactory, channelNumber, DataExchangeTaskTimeout, locationIds));

        /// <summary>
        /// This task is built without the DataExchangeTaskTimeout argument that the other channel
        /// tasks here receive.
        /// </summary>
        IAsyncTaskStarted IDataService.SiaValidateConnection(DataExchangeChannelNumber channelNumber) => StartTask(new SiaValidateConnectionAsync(BusinessLayerFactory, channelNumber));

        /// <summary>
        /// This validates the channel's connection as a task with the shared timeout.
        /// </summary>
        IAsyncTaskStarted IDataService.WinkasValidateConnection(DataExchangeChannelNumber channelNumber) => StartTask(new WinkasValidateConnectionAsync(BusinessLayerFactory, channelNumber, DataExchangeTaskTimeout));

        /// <summary>
        /// This loads the channel's resources as a task with the shared timeout.
        /// </summary>
        IAsyncTaskStarted IDataService.WinkasGetResources(DataExchangeChannelNumber channelNumber) => StartTask(new WinkasResourcesAsync(BusinessLayerFactory, channelNumber, DataExchangeTaskTimeout));

        #endregion
    }
}
