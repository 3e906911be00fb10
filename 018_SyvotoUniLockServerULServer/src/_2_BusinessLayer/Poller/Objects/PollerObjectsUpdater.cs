/*
 * Builds and maintains the poller's in-memory object set from the database: locality live data,
 * connection live data, control points, environment, machine status and persons. Load clears the
 * container and refills it in a fixed order. Connections, modem setups and security settings are
 * matched to each locality, and alarm setups are attached to control points. Person records are
 * assembled from several bulk loads that are indexed by owner OID, so each person is built with
 * dictionary lookups instead of per-person queries. After loading, the public methods patch the
 * same container: group membership changes, person deletion and toggling polling on a locality
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public class PollerObjectsUpdater : IPollerObjectsUpdater
    {
        /// <summary>
        /// The factories are stored as given and asked for the concrete container, finder, engine
        /// and data handler on every use through the properties below, so this class keeps no
        /// cached references of its own.
        /// </summary>
        private readonly IPollerFactory m_PollerFactory;
        private readonly IDatabaseFactory m_DatabaseFactory;
        private readonly IPersonManipulator m_PersonManipulator;

        public PollerObjectsUpdater(IPollerFactory pollerFactory, IDatabaseFactory databaseFactory, IPersonManipulator personManipulator)
        {
            m_PollerFactory = pollerFactory;
            m_DatabaseFactory = databaseFactory;
            m_PersonManipulator = personManipulator;
        }

        /// <summary>
        /// Each property calls its factory on every access. All methods here read and write
        /// whatever object the factory returns at that moment.
        /// </summary>
        private IPollerObjects PollerObjects => m_PollerFactory.GetPollerObjects();
        private IPollerObjectsFinder PollerObjectsFinder => m_PollerFactory.GetPollerObjectsFinder();
        private IPollerEngine PollerEngine => m_PollerFactory.GetPollerEngine();
        private IDataManipulationHandler DataManipulation => m_DatabaseFactory.GetDataManipulationFactory();

        /// <summary>
        /// Public entry point for a full reload. Any exception is only traced as critical and not
        /// rethrown. Because Load_exe clears the container first, a failure partway through leaves
        /// it only partly filled.
        /// </summary>
        public void Load()
        {
            try
            {
                Load_exe();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceCriticalWithMethodInfo($"Failed loading poller objects, Exception: {ex}");
            }
        }

        /// <summary>
        /// Rebuilds only the person part of the container. The list is cleared before the loads, so
        /// if any of the three required loads fails, the method returns with no persons at all. The
        /// &amp;&amp; short-circuits, so later loads are skipped once one fails.
        /// </summary>
        public void FillPersonList()
        {
            PollerObjects.ClearPersonList();

            List<dbBaseTypeDOM> domListPersons;
            List<dbBaseTypeDOM> domListKeys;
            List<dbGyldighedsPeriode> validityList;

            // The 0 passed to LoadValidityPeriods is handed on unchanged; its meaning is decided
            // inside that manipulator.
            if (!(DataManipulation.ULObject.LoadAll(out domListPersons, UniLockObjectType.Person).IsOk
                  && DataManipulation.ULObject.LoadAll(out domListKeys, UniLockObjectType.Key).IsOk
                  && DataManipulation.Person.LoadValidityPeriods(out validityList, 0).IsOk)) return;

            // The bulk results are turned into dictionaries keyed by owner OID, so each person
            // below is matched with constant-time lookups. Five persons with keys in one list
            // become one dictionary entry per owner, not five scans of the list.
            var keyDict = GetKeyDictionary(domListKeys);
            var valDict = GetValidityDictionary(validityList);

            var stamDataDict = LoadStamdataDictionary();
            var personGroupsDict = LoadPersonGroupsDictionary(domListPersons);
            var directAccessesDict = LoadDirectAccessRightsDictionary(domListPersons);

            // Cast<dbPerson> throws InvalidCastException if any loaded object is not a dbPerson.
            // That exception is caught in Load when called from there, but not when FillPersonList
            // is called directly.
            foreach (var personDb in domListPersons.Cast<dbPerson>())
            {
                AddPersonToPollerObjectsContainer(keyDict, personDb, valDict, stamDataDict, personGroupsDict, directAccessesDict);
            }
        }

        /// <summary>
        /// Unlike FillPersonList, errors here are traced with the message only and swallowed, so a
        /// failure part way through leaves earlier membership edits applied.
        /// </summary>
        public void UpdatePersonGroup(dbPersonGruppe personGroup, List<PersonGroupMembership> removedPersons, List<PersonGroupMembership> addedPersons, dbSessionInfo sessionInfo)
        {
            try
            {
                UpdatePersonGroup_exe(personGroup, removedPersons, addedPersons, sessionInfo);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
            }
        }

        /// <summary>
        /// Each effective access right is first passed to the engine with both flags false, and
        /// only then is the person object removed. This keeps the engine's calls ahead of the
        /// removal. An empty sequence just removes the object.
        /// </summary>
        public void DeletePerson(long oid, IEnumerable<dbEffektivAdgangsRettighed> accessRights)
        {
            foreach (var accessRight in accessRights)
            {
                PollerEngine.ChangeAccessRight(accessRight, false, false);
            }
            PollerObjects.Remove(oid);
        }

        /// <summary>
        /// Only connections already in the container can be changed. An unknown OID produces a
        /// warning and leaves the container untouched.
        /// </summary>
        public void SetLocalityConnectionPollingState(long localityConnectionOid, bool pollingActive)
        {
            ILocalityConnectionLiveData connectionLiveData = GetLocalityConnectionLiveData(localityConnectionOid);
            if (connectionLiveData != null)
            {
                connectionLiveData.ConnectionSetup.PollingActive = pollingActive;
                // The live object has already been changed in place. The Add call hands it to the
                // container again after the flag change.
                PollerObjects.Add(connectionLiveData);
            }
            else
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo("Unable to set Polling active for " + localityConnectionOid));
            }
        }

        /// <summary>
        /// The order matters. Alarm setups must be loaded before control units, because
        /// GetControlUnits attaches them. Locality live data is built with the container itself
        /// passed as an argument, so the container is cleared and given environment and machine
        /// info before that. Persons are filled last.
        /// </summary>
        private void Load_exe()
        {
            PollerObjects.Clear();
            FillEnvironment();
            FillMachineInfo();
            var lockTimes = GetKPunktAlarmSetup();
            var controlUnits = GetControlUnits(lockTimes);

            Dictionary<long, ILocalityConnectionLiveData> localityConnections;
            var liveDatas = GetAllLiveData(out localityConnections);

            AddToPollerObjects(liveDatas);
            AddToPollerObjects(localityConnections.Values);
            AddToPollerObjects(controlUnits);

            FillPersonList();
        }

        /// <summary>
        /// Applies removals, then additions, then a group rename to live persons only. Persons not
        /// found by the finder are skipped silently, so only persons already in the container
        /// change.
        /// </summary>
        private void UpdatePersonGroup_exe(dbPersonGruppe personGroup, List<PersonGroupMembership> removedPersons, List<PersonGroupMembership> addedPersons, dbSessionInfo sessionInfo)
        {
            foreach (var removedPerson in removedPersons)
            {
                LDPerson origPerson;
                if (PollerObjectsFinder.GetPerson(removedPerson.PersonOid, out origPerson))
                {
                    // The clone is taken before the change, so the log gets the old state
                    // alongside the changed live object. Swapping these two lines would log
                    // identical before and after states.
                    LDPerson person = origPerson.Clone() as LDPerson;
                    origPerson.PersonGroupMemberships.Remove(removedPerson.GroupOid);
                    LogPersonChanged(sessionInfo, origPerson, person);
                }
            }

            foreach (var addedPerson in addedPersons)
            {
                LDPerson origPerson;
                if (PollerObjectsFinder.GetPerson(addedPerson.PersonOid, out origPerson))
                {
                    LDPerson person = origPerson.Clone() as LDPerson;
                    // The indexer is used instead of Add, so re-adding a person already in the
                    // group replaces the old membership instead of throwing.
                    origPerson.PersonGroupMemberships[addedPerson.GroupOid] = addedPerson;
                    LogPersonChanged(sessionInfo, origPerson, person);
                }
            }

            // The group's current name is copied into every membership for this group across all
            // live persons. This step is not written to the operator log.
            foreach (var personKeyPair in PollerObjects.PersonList)
            {
                if (personKeyPair.Value.PersonGroupMemberships.ContainsKey(personGroup.OID))
                {
                    personKeyPair.Value.PersonGroupMemberships[personGroup.OID].GroupName = personGroup.ObjectName;
                }
            }
        }

        /// <summary>
        /// The callers pass the changed live object first and the pre-change clone second, so
        /// inside here person is the new state and origPerson the old one. The log entry's OID,
        /// name and Guid come from the new state.
        /// </summary>
        private void LogPersonChanged(dbSessionInfo sessionInfo, LDPerson person, LDPerson origPerson)
        {
            var operatorAction = new dbOperatorAction(PollingLogNumber.ClientChanged_ObjectPerson, person.OID, person.Name, person.Guid);
            DataManipulation.OperatorAction.SaveLog(operatorAction, origPerson, person, sessionInfo);
        }

        /// <summary>
        /// Only the values are added; the control-point OID keys are used only to build the
        /// dictionary.
        /// </summary>
        private void AddToPollerObjects(Dictionary<long, LDControlPoint> controlUnits)
        {
            foreach (var controlUnitValue in controlUnits)
            {
                PollerObjects.Add(controlUnitValue.Value);
            }
        }

        private void AddToPollerObjects(IEnumerable<ILocalityLiveData> liveDatas)
        {
            foreach (var liveData in liveDatas)
            {
                PollerObjects.Add(liveData);
            }
        }

        private void AddToPollerObjects(IEnumerable<ILocalityConnectionLiveData> liveDatas)
        {
            foreach (var liveData in liveDatas)
            {
                PollerObjects.Add(liveData);
            }
        }

        /// <summary>
        /// Missing machine info or poller status falls back to a default-constructed object, so the
        /// container always gets non-null values from this method.
        /// </summary>
        private void FillMachineInfo()
        {
            dbMachineInfo machineInfo;
            UniLockDBResult resultMachineInfo = DataManipulation.MachineInfo.Load(out machineInfo);
            if (!resultMachineInfo.IsOk)
            {
                machineInfo = new dbMachineInfo();
            }

            dbPollerStatus pollerStatus;
            UniLockDBResult resultPollerStatus = DataManipulation.PollerStatus.Load(out pollerStatus);
            if (!resultPollerStatus.IsOk)
            {
                pollerStatus = new dbPollerStatus();
            }

            // DatabaseChanged is consumed here and reset. The first load after a database change
            // forces polling off and marks the status as Restart, whatever the stored status said.
            if (PollerObjects.DatabaseChanged)
            {
                PollerObjects.DatabaseChanged = false;
                pollerStatus.PollingActive = false;
                pollerStatus.StatusNumber = PollerStatusEnum.Restart;
            }

            PollerObjects.MachineInfo = machineInfo;
            PollerObjects.PollerStatus = pollerStatus;
        }

        /// <summary>
        /// On failure ProgramEnvironment is not assigned here, and the load continues anyway.
        /// </summary>
        private void FillEnvironment()
        {
            dbIndstillingsOmgivelse programEnvironment;
            UniLockDBResultEnums result = DataManipulation.EnvironmentSetup.Load(out programEnvironment).Result;
            if (result == UniLockDBResultEnums.Ok)
            {
                PollerObjects.ProgramEnvironment = programEnvironment;
            }
            else
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Failed loading Environment"));
            }
        }

        /// <summary>
        /// Returns an empty dictionary if the load fails. Objects that are not dbAlarmSetup are
        /// skipped. Two setups with the same KPunkt_OID make Add throw, and that ends the whole
        /// Load in its catch.
        /// </summary>
        private Dictionary<long, dbAlarmSetup> GetKPunktAlarmSetup()
        {
            Dictionary<long, dbAlarmSetup> result = new Dictionary<long, dbAlarmSetup>();
            List<dbBaseTypeDOM> alarmSetupList;
            var returnObject = m_DatabaseFactory.GetDataManipulationFactory().ULObject.LoadAll(out alarmSetupList, UniLockObjectType.AlarmSetup);
            if (returnObject.IsOk)
            {
                foreach (var dom in alarmSetupList)
                {
                    var alarmSetup = dom as dbAlarmSetup;
                    if (alarmSetup != null)
                    {
                        result.Add(alarmSetup.KPunkt_OID, alarmSetup);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Any exception while building control points is traced, and the dictionary built so far
        /// is returned. So a failing control point drops it and all later ones, without failing the
        /// load.
        /// </summary>
        private Dictionary<long, LDControlPoint> GetControlUnits(Dictionary<long, dbAlarmSetup> alarmSetups)
        {
            Dictionary<long, LDControlPoint> result = new Dictionary<long, LDControlPoint>();
            try
            {
                Dictionary<long, dbKPunkt> controlPointsWithIO;
                LoadAllControlPoints(out controlPointsWithIO);

                foreach (var controlPoint in controlPointsWithIO.Values)
                {
                    // Dictionary keys are unique, so SingleOrDefault finds at most one match. If
                    // no setup exists for the control point, the default pair yields a null alarm
                    // setup for the constructor.
                    dbAlarmSetup alarmSetup = alarmSetups.SingleOrDefault(a => a.Key == controlPoint.OID).Value;
                    LDControlPoint liveDataControlUnit = new LDControlPoint(controlPoint, alarmSetup);


                    // Control points with polling turned off start as Stopped instead of keeping
                    // the status the constructor gives them.
                    if (controlPoint.PollingAktiv == false)
                    {
                        liveDataControlUnit.OnlineStatus.OnlineStatus = ULNodeStatus.Stopped;
                    }

                    result.Add(controlPoint.OID, liveDataControlUnit);
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(), e);
            }
            return result;
        }

        private void LoadAllControlPoints(out Dictionary<long, dbKPunkt> controlPointsWithIO)
        {
            IControlpointManipulator controlPointManipulator = m_DatabaseFactory.GetDataManipulationFactory().Controlpoint;
            controlPointManipulator.LoadAll(out controlPointsWithIO);
        }

        /// <summary>
        /// Builds one live data object per locality that can be connected. Localities that share a
        /// connection setup share a single connection live data object, because one is created only
        /// for the first locality that uses each setup OID.
        /// </summary>
        private List<ILocalityLiveData> GetAllLiveData(out Dictionary<long, ILocalityConnectionLiveData> localityConnections)
        {
            List<ILocalityLiveData> liveDatas = new List<ILocalityLiveData>();
            localityConnections = new Dictionary<long, ILocalityConnectionLiveData>();

            Dictionary<long, Gateway> allLocalities;
            GetAllLocalities(out allLocalities);
            Dictionary<long, GatewayConnector> allConnections;
            GetAllConnections(out allConnections);
            Dictionary<long, ModemSetup> allModemSetups;
            GetAllModemSetup(out allModemSetups);
            Dictionary<long, DomainSecurityV2> allSecuritySetups;
            GetAllSecuritySettings(out allSecuritySetups);

            foreach (var localityPair in allLocalities)
            {
                Gateway locality = localityPair.Value;

                GatewayConnector localityConnection;
                ModemSetup modemSetup;
                DomainSecurityV2 v2Encryption;
                // A false result means the locality's connection was missing. That locality is
                // left out entirely, with no live data and no connection entry.
                if (ConnectElements(locality, allConnections, allModemSetups, allSecuritySetups, out localityConnection, out modemSetup, out v2Encryption))
                {
                    ILocalityLiveData liveDataLocality = LocalityLiveDataFactory.Create(locality, localityConnection, v2Encryption, PollerObjects, PollerObjects, modemSetup);
                    liveDatas.Add(liveDataLocality);

                    if (!localityConnections.ContainsKey(liveDataLocality.Locality.ConnectionSetup.OID))
                    {
                        ILocalityConnectionLiveData liveDataLocalityConnection = LocalityConnectionLiveDataFactory.Create(liveDataLocality.Locality.ConnectionSetup);
                        localityConnections.Add(liveDataLocalityConnection.OID, liveDataLocalityConnection);
                    }
                }
            }
            return liveDatas;
        }

        /// <summary>
        /// The out values are first set to empty objects. TryGetValue overwrites them with null on
        /// a miss, so each lookup below restores a default where that is wanted.
        /// </summary>
        private bool ConnectElements(Gateway locality, Dictionary<long, GatewayConnector> allLocalityConnections,
                                                                    Dictionary<long, ModemSetup> allModemSetups,
                                                                    Dictionary<long, DomainSecurityV2> allSecuritySetups,
                                                                    out GatewayConnector localityConnnection,
                                                                    out ModemSetup modemSetup,
                                                                    out DomainSecurityV2 v2Encryption)
        {
            bool result = true;
            localityConnnection = new GatewayConnector();
            modemSetup = new ModemSetup();
            v2Encryption = new DomainSecurityV2();

            try
            {
                // A missing connection is the only hard failure. It is thrown so that it reaches
                // the shared catch, which traces it and returns false.
                if (!allLocalityConnections.TryGetValue(locality.ConnectionOid, out localityConnnection))
                {
                    throw new Exception("Locality connection not found");
                }

                // A connection without a known modem setup gets an empty ModemSetup instead of
                // failing.
                if (!allModemSetups.TryGetValue(localityConnnection.ModemSetupOid, out modemSetup))
                {
                    modemSetup = new ModemSetup();
                }

                // Security settings are looked up by the locality's own OID first, then by its
                // connection OID. For example, with no entry under locality 12 but one under its
                // connection 40, the connection's setting is used. If neither exists, an empty
                // setting is used.
                if (!(allSecuritySetups.TryGetValue(locality.OID, out v2Encryption) || allSecuritySetups.TryGetValue(locality.ConnectionOid, out v2Encryption)))
                {
                    v2Encryption = new DomainSecurityV2();
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError($"{DebugInfo.GetMethodInfo()} - Exception:{e}");
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The load result is not checked here. Null entries are skipped, and a repeated OID keeps
        /// the last locality.
        /// </summary>
        private void GetAllLocalities(out Dictionary<long, Gateway> allLocalities)
        {
            allLocalities = new Dictionary<long, Gateway>();
            List<Gateway> localities;
            DataManipulation.Gateway.LoadAll(out localities);
            foreach (Gateway locality in localities)
            {
                if (locality != null)
                {
                    allLocalities[locality.OID] = locality;
                }
            }
        }

        /// <summary>
        /// Connections are indexed by OID with the indexer, so a repeated OID keeps the last one
        /// loaded.
        /// </summary>
        private void GetAllConnections(out Dictionary<long, GatewayConnector> allConnections)
        {
            allConnections = new Dictionary<long, GatewayConnector>();
            List<GatewayConnector> connections;
            DataManipulation.GatewayConnector.LoadAll(out connections);
            foreach (GatewayConnector connection in connections)
            {
                allConnections[connection.OID] = connection;
            }
        }

        /// <summary>
        /// Unlike the locality and connection loads, a failed modem load just leaves the dictionary
        /// empty.
        /// </summary>
        private void GetAllModemSetup(out Dictionary<long, ModemSetup> allModemSetups)
        {
            allModemSetups = new Dictionary<long, ModemSetup>();
            List<ModemSetup> modemSetups;
            if (DataManipulation.ModemSetting.LoadAll(out modemSetups).IsOk)
            {
                foreach (ModemSetup modemSetup in modemSetups)
                {
                    allModemSetups[modemSetup.OID] = modemSetup;
                }
            }
        }

        private void GetAllSecuritySettings(out Dictionary<long, DomainSecurityV2> allSecuritySetups)
        {
            allSecuritySetups = new Dictionary<long, DomainSecurityV2>();
            List<DomainSecurityV2> securitySetups;
            DataManipulation.SecurityV2.LoadAll(out securitySetups);
            foreach (DomainSecurityV2 v2Encryption in securitySetups)
            {
                allSecuritySetups[v2Encryption.OID] = v2Encryption;
            }
        }

        #region FillPersonList

        /// <summary>
        /// Groups keys by NoegleEjer_OID. For example, keys A and B with owner 5 and key C with
        /// owner 7 give {5:[A,B], 7:[C]}. A cast failure throws InvalidCastException.
        /// </summary>
        private Dictionary<long, List<dbNoegle>> GetKeyDictionary(List<dbBaseTypeDOM> domListKeys)
        {
            var keyDict = new Dictionary<long, List<dbNoegle>>();

            foreach (var key in domListKeys.Cast<dbNoegle>().ToList())
            {
                if (!keyDict.TryGetValue(key.NoegleEjer_OID, out List<dbNoegle> keyList))
                {
                    keyList = new List<dbNoegle>();
                }

                keyList.Add(key);
                keyDict[key.NoegleEjer_OID] = keyList;
            }

            return keyDict;
        }

        /// <summary>
        /// Groups validity periods by TableOid, which is later matched against the person OID.
        /// Periods for other OIDs stay in the dictionary but are never looked up.
        /// </summary>
        private Dictionary<long, List<dbGyldighedsPeriode>> GetValidityDictionary(List<dbGyldighedsPeriode> allGyldigheder)
        {
            var valDict = new Dictionary<long, List<dbGyldighedsPeriode>>();

            foreach (var gyldighedsPeriode in allGyldigheder)
            {
                if (!valDict.TryGetValue(gyldighedsPeriode.TableOid, out List<dbGyldighedsPeriode> valList))
                {
                    valList = new List<dbGyldighedsPeriode>();
                }

                valList.Add(gyldighedsPeriode);
                valDict[gyldighedsPeriode.TableOid] = valList;
            }
            return valDict;
        }

        /// <summary>
        /// A failed master data load gives an empty dictionary, so persons are then built with null
        /// master data instead of the whole fill stopping.
        /// </summary>
        private Dictionary<long, List<dbStamdata>> LoadStamdataDictionary()
        {
            List<dbStamdata> stamDataList;
            var stamDataResult = DataManipulation.Person.LoadMasterData(out stamDataList, 0);
            return stamDataResult.IsOk
                    ? GetStamDataDictionary(stamDataList)
                    : new Dictionary<long, List<dbStamdata>>();
        }

        /// <summary>
        /// Same grouping pattern as the key dictionary, keyed by Person_OID, with load order kept
        /// inside each list.
        /// </summary>
        private Dictionary<long, List<dbStamdata>> GetStamDataDictionary(List<dbStamdata> stamDataList)
        {
            var stamDataDict = new Dictionary<long, List<dbStamdata>>();

            foreach (var stamData in stamDataList)
            {
                if (!stamDataDict.TryGetValue(stamData.Person_OID, out List<dbStamdata> stamDataOnPerson))
                {
                    stamDataOnPerson = new List<dbStamdata>();
                }

                stamDataOnPerson.Add(stamData);
                stamDataDict[stamData.Person_OID] = stamDataOnPerson;
            }
            return stamDataDict;
        }

        /// <summary>
        /// On success, every loaded person gets an entry, with an empty list if it has no
        /// memberships. Memberships of OIDs not in the person list are dropped. A failed load
        /// returns an empty dictionary, and then lookups give null.
        /// </summary>
        private Dictionary<long, List<PersonGroupMembership>> LoadPersonGroupsDictionary(List<dbBaseTypeDOM> domListPersons)
        {

            Dictionary<long, List<PersonGroupMembership>> personGroupDictionary = new Dictionary<long, List<PersonGroupMembership>>();
            List<PersonGroupMembership> allPersonGroupMemberships;
            var personGroupMembershipResult = DataManipulation.PersonGroupMembership.LoadAll(out allPersonGroupMemberships);
            if (!personGroupMembershipResult.IsOk)
            {
                return personGroupDictionary;
            }

            var personGroupMembershipDictionary = allPersonGroupMemberships.GroupBy(x => x.PersonOid)
                .ToDictionary(x => x.Key, x => x.ToList());
            // ToDictionary throws on a repeated person OID. That would stop FillPersonList after
            // the person list was already cleared.
            personGroupDictionary = domListPersons.ToDictionary(x => x.OID, x => personGroupMembershipDictionary.ContainsKey(x.OID) ? personGroupMembershipDictionary[x.OID] : new List<PersonGroupMembership>());
            return personGroupDictionary;
        }

        /// <summary>
        /// Any lookup that misses leaves its list null, and that null goes straight to the LDPerson
        /// constructor. A person with no keys, for example, gets a null key list, not an empty one.
        /// </summary>
        private void AddPersonToPollerObjectsContainer(Dictionary<long, List<dbNoegle>> keyDict, dbPerson personDb, Dictionary<long, List<dbGyldighedsPeriode>> validityDict, Dictionary<long, List<dbStamdata>> stamdataDict, Dictionary<long, List<PersonGroupMembership>> personGroupsDict, Dictionary<long, List<dbPersonDirectAccessRight>> directAccessRightsDict)
        {
            keyDict.TryGetValue(personDb.OID, out List<dbNoegle> keyList);
            stamdataDict.TryGetValue(personDb.OID, out List<dbStamdata> stamdataList);
            personGroupsDict.TryGetValue(personDb.OID, out List<PersonGroupMembership> personGroupMemberships);
            List<dbGyldighedsPeriode> validityList;
            List<dbPersonDirectAccessRight> accessRights;
            directAccessRightsDict.TryGetValue(personDb.OID, out accessRights);
            validityDict.TryGetValue(personDb.OID, out validityList);
            LDPerson liveDataPerson = new LDPerson(personDb, keyList, stamdataList, validityList, personGroupMemberships, accessRights);
            PollerObjects.Add(liveDataPerson);
        }
        #endregion

        /// <summary>
        /// Returns the first connection live data with the OID, or null if there is none. The
        /// caller checks for null.
        /// </summary>
        private ILocalityConnectionLiveData GetLocalityConnectionLiveData(long localityConnectionOid)
        {
            return PollerObjects.LocalityConnectionLiveData.Where(c => c.OID == localityConnectionOid).FirstOrDefault();
        }

        /// <summary>
        /// Unlike the group dictionary, only persons with at least one direct right get an entry.
        /// Others give null in AddPersonToPollerObjectsContainer. A failed load returns an empty
        /// dictionary.
        /// </summary>
        private Dictionary<long, List<dbPersonDirectAccessRight>> LoadDirectAccessRightsDictionary(List<dbBaseTypeDOM> domListPersons)
        {
            var personRightsDictionary = new Dictionary<long, List<dbPersonDirectAccessRight>>();

            List<dbPersonDirectAccessRight> directRightResultTuple;
            var directRightsResult= m_PersonManipulator.LoadAllDirectAccessRights(out directRightResultTuple);

            if (directRightsResult.IsOk)
            {
                // A lookup returns an empty sequence for a missing key instead of throwing, so
                // persons with no rights need no ContainsKey check.
                var rightsLookup = directRightResultTuple.ToLookup(k => k.PersonOid);
                foreach (var person in domListPersons)
                {
                    var rights = rightsLookup[person.OID].ToList();
                    if (rights.Any())
                    {
                        personRightsDictionary.Add(person.OID, rights);
                    }
                }
            }

            return personRightsDictionary;
        }
    }
}
