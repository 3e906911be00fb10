/*
 * Applies a saved gateway and its connector to the poller's in-memory live data, then uses events
 * to tell subscribers what must happen to the polling threads. Save looks up the live data and
 * thread for the object id. If that live data has a locality, it compares old and new values into
 * a LocalitySaveResult; if the lookup fails, it builds new live data and flags a new thread. It
 * then syncs the connection setup and registers the live data. Next it takes at most one branch:
 * place the locality on a thread, reconnect, or handle a polling-active toggle. Thread work itself
 * is left to the subscribers, and the finder and objects come from the factory on every access.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Syvoto.SharedLibrary.Crypto.ProtocolV2;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.LiveDataTypes;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;

    public class LocalitySaver : ILocalitySaver {
        public LocalitySaver(IPollerFactory pollerFactory) {
            // Only the factory is stored; the finder and the poller objects are resolved through
            // it each time they are used.
            m_PollerFactory = pollerFactory;
        }

        public event Action<ILocalityLiveData> StartNewPollingThread;

        /// <summary>
        /// The subscriber returns true when it placed the live data on a running thread; with
        /// several subscribers, only the last one's return value is seen.
        /// </summary>
        public event Func<ILocalityLiveData, bool> AddLocalityToExisitingThread;

        /// <summary>
        /// Raised only when removing a locality left the thread with no com handlers.
        /// </summary>
        public event Action<PollerThreadBase> StopThread;

        /// <summary>
        /// Carries the gateway OID, its online status object and the new polling-active flag.
        /// </summary>
        public event Action<long, IObjectOnlineStatus, bool> SendPollingOnlineStatus;

        /// <summary>
        /// Raised only when a save changed the connection of an LDLocalityIP.
        /// </summary>
        public event Action<ILocalityLiveData> SendIPLocalityInfo;

        public event Action<PollerThreadBase, ILocalityLiveData> ReconnectToLocality;

        /// <summary>
        /// Not cached, so a factory that hands out new instances is picked up on every call.
        /// </summary>
        private IPollerObjectsFinder PollerObjectsFinder => m_PollerFactory.GetPollerObjectsFinder();

        private IPollerObjects PollerObjects => m_PollerFactory.GetPollerObjects();

        public void Save(long oid, Gateway newLocality, GatewayConnector newConnection, DomainSecurityV2 v2Encryption,
                         ModemSetup modemSetup) {
            // Flags stay unset for new live data, because only HandleExistingLocality assigns
            // them.
            LocalitySaveResult saveResult = new LocalitySaveResult();

            ILocalityLiveData globalLiveData;
            PollerThreadBase thread;

            // If the lookup fails but still yields live data through the out parameter, that
            // object is reused and only StartNewThread is set. If it succeeds with a null
            // Locality, nothing is compared and every flag stays unset.
            if (PollerObjectsFinder.GetLiveDataAndThreadIfAvaileable(oid, out globalLiveData, out thread)) {
                if (globalLiveData.Locality != null) {
                    globalLiveData = HandleExistingLocality(newLocality,
                                                            newConnection,
                                                            v2Encryption,
                                                            modemSetup,
                                                            globalLiveData,
                                                            saveResult,
                                                            thread);
                }
            }
            else {
                if (globalLiveData == null) {
                    globalLiveData = CreateNewLiveData(newLocality, newConnection, v2Encryption, modemSetup);
                }

                saveResult.StartNewThread = true;
            }

            // The connection live data is found by the connector's OID; when none exists, null is
            // passed and the locality's setup is left as it was.
            UpdateLocalityConnectionSetup(globalLiveData,
                                          GetLocalityConnection(newConnection.OID),
                                          saveResult.ConnectionTypeChanged);

            // Registration happens before any thread event is raised, so subscribers receive live
            // data that is already in the poller objects.
            UpdatePollerObjects(globalLiveData);

            // The chain sets the priority: a thread move or new thread beats a reconnect, which
            // beats a polling-active change. For example, a save that changes both the address and
            // PollingActive only triggers a reconnect.
            if (saveResult.MoveToOtherThread || saveResult.StartNewThread) {
                AddLocalityToNewOrExsistingThread(globalLiveData);
            }
            else if (saveResult.ConnectionChanged || saveResult.LocalityTypeChanged) {
                OnReconnectToLocality(thread, globalLiveData);
            }
            else if (saveResult.PollingActiveChanged) {
                HandlePollingActiveChanged(newLocality, globalLiveData);
            }

            // Runs on every path, but ConnectionChanged is only computed for existing localities,
            // so brand-new live data never sends IP info here.
            Notify(globalLiveData, saveResult.ConnectionChanged);
        }

        /// <summary>
        /// Removes each subscriber from all six events one by one, so the object raises nothing
        /// afterwards.
        /// </summary>
        public void UnhookAllEvents() {
            foreach (var item in this.GetEventSubscribers<Action<ILocalityLiveData>>(StartNewPollingThread)) {
                this.StartNewPollingThread -= item;
            }

            foreach (var item in this.GetEventSubscribers<Func<ILocalityLiveData, bool>>(AddLocalityToExisitingThread
                                                 )) {
                this.AddLocalityToExisitingThread -= item;
            }

            foreach (var item in this.GetEventSubscribers<Action<PollerThreadBase>>(StopThread)) {
                this.StopThread -= item;
            }

            foreach (var item in this.GetEventSubscribers<Action<long, IObjectOnlineStatus, bool>>(SendPollingOnlineStatus
                                                 )) {
                this.SendPollingOnlineStatus -= item;
            }

            foreach (var item in this.GetEventSubscribers<Action<ILocalityLiveData>>(SendIPLocalityInfo)) {
                this.SendIPLocalityInfo -= item;
            }

            foreach (var item in this.GetEventSubscribers<Action<PollerThreadBase, ILocalityLiveData>>(ReconnectToLocality
                                                 )) {
                this.ReconnectToLocality -= item;
            }
        }

        private IEnumerable<T> GetEventSubscribers<T>(Delegate localityEvent) where T : class {
            // GetInvocationList returns an array snapshot, so the caller can unsubscribe while
            // enumerating; a null event yields an empty list.
            return localityEvent?.GetInvocationList().Select(d => d as T) ?? new List<T>();
        }

        /// <summary>
        /// Turns the finder's try-pattern into a null result when no connection live data exists
        /// for the OID.
        /// </summary>
        private ILocalityConnectionLiveData GetLocalityConnection(long oid) {
            ILocalityConnectionLiveData conL;

            if (PollerObjectsFinder.GetLocalityConnectionLiveData(oid, out conL)) {
                return conL;
            }

            return null;
        }

        private static void UpdateLocalityConnectionSetup(ILocalityLiveData globalLiveData,
                                                          ILocalityConnectionLiveData globalLocalityConnection,
                                                          bool connectionTypeChanged) {
            // For new live data connectionTypeChanged is never set, so the existing setup object
            // is always updated in place through CopyProperties.
            if (globalLiveData?.Locality != null && globalLocalityConnection != null) {
                if (connectionTypeChanged) {
                    // When the connection method changed, the setup object is replaced by a clone
                    // instead of having the properties copied onto the old object.
                    globalLiveData.Locality.ConnectionSetup = globalLocalityConnection.ConnectionSetup.Clone();
                }
                else {
                    globalLiveData.Locality.ConnectionSetup.CopyProperties(globalLocalityConnection.ConnectionSetup);
                }
            }
        }

        private ILocalityLiveData HandleExistingLocality(Gateway newLocality,
                                                         GatewayConnector newConnection,
                                                         DomainSecurityV2 v2Encryption,
                                                         ModemSetup modemSetup,
                                                         ILocalityLiveData globalLiveData,
                                                         LocalitySaveResult saveResult,
                                                         PollerThreadBase thread) {
            // The snapshot must be taken before Fill overwrites the locality; the connection
            // comparisons below read it as the "before" state.
            ILocality oldLocality = globalLiveData.Locality.Clone();

            // These checks read the live data's current values, so they must run before
            // FillNewValuesToLocality changes them.
            saveResult.PollingTypeChanged = HasPollingTypeChanged(newConnection, globalLiveData);
            saveResult.ConnectionTypeChanged = HasConnectionMethodChanged(newConnection, globalLiveData);
            saveResult.PollingActiveChanged = HasPollingActiveChanged(newLocality, globalLiveData);

            saveResult.LocalityTypeChanged = HasLocalityTypeChanged(newLocality, newConnection,
                                                                    globalLiveData.Locality, modemSetup);

            FillNewValuesToLocality(newLocality, ref newConnection, modemSetup, v2Encryption, ref globalLiveData);

            // These compare the filled locality with the snapshot, so address, setup, security and
            // modem changes come from the merged state rather than the raw gateway.
            saveResult.ConnectionChanged = HasConnectionChanged(globalLiveData.Locality, oldLocality);
            saveResult.ModemConnectionChanged = HasModemConnectionChanged(globalLiveData.Locality, oldLocality);

            // A change in locality type alone does not move the locality; Save handles it with a
            // reconnect on the same thread.
            saveResult.MoveToOtherThread = saveResult.PollingTypeChanged
                                           || saveResult.ConnectionTypeChanged || saveResult.ModemConnectionChanged;

            // Removal uses the old live data object, before it may be replaced below, so the
            // thread drops the instance it actually holds.
            if (saveResult.MoveToOtherThread) {
                RemoveLocalityFromThread(globalLiveData, thread);
            }

            // A polling type change builds a whole new live data object that carries over the
            // control points. A locality type change only swaps the Locality inside the same live
            // data. If both changed, the polling type branch wins.
            if (saveResult.PollingTypeChanged) {
                globalLiveData = CreateNewLiveDataFromExisting(newLocality, newConnection, v2Encryption,
                                                               globalLiveData, modemSetup);
            }
            else if (saveResult.LocalityTypeChanged) {
                globalLiveData.Locality = CreateNewLocality(newLocality, newConnection, v2Encryption, modemSetup);
            }

            return globalLiveData;
        }

        private void UpdatePollerObjects(ILocalityLiveData globalLiveData) {
            // Save can reach this with null live data, such as when a failed lookup still leaves
            // nothing built; the guard skips registration then.
            if (globalLiveData != null) {
                PollerObjects.Add(globalLiveData);
            }
        }

        private void Notify(ILocalityLiveData liveData, bool connectionChanged) {
            // Other locality kinds get no IP info even when their connection changed.
            if (connectionChanged && liveData.Locality is LDLocalityIP) {
                OnSendLocalityIPInfo(liveData);
            }
        }

        private void FillNewValuesToLocality(Gateway newLocality,
                                             ref GatewayConnector connection,
                                             ModemSetup modemSetup,
                                             DomainSecurityV2 securityV2,
                                             ref ILocalityLiveData globalLocality) {
            if (globalLocality != null) {
                // The cast picks the Fill declared on LDLocalityTimed when the live data is of
                // that type; otherwise the interface Fill is used. The ref parameters are not
                // reassigned here.
                LDLocalityTimed locT = globalLocality as LDLocalityTimed;

                if (locT != null) {
                    locT.Fill(newLocality, connection, modemSetup, securityV2);
                }
                else {
                    globalLocality.Fill(newLocality, connection, modemSetup, securityV2);
                }
            }
        }

        private void AddLocalityToNewOrExsistingThread(ILocalityLiveData globalLocality) {
            bool addedToExisting = false;

            // With no subscriber, addedToExisting stays false and a new polling thread is always
            // requested.
            if (AddLocalityToExisitingThread != null) {
                addedToExisting = AddLocalityToExisitingThread(globalLocality);
            }

            if (!addedToExisting) {
                OnStartNewPollingThread(globalLocality);
            }
        }

        private ILocalityLiveData CreateNewLiveDataFromExisting(Gateway newLocality,
                                                                GatewayConnector newLokalitetsForbindelse,
                                                                DomainSecurityV2 securityV2,
                                                                ILocalityLiveData globalLocality,
                                                                ModemSetup modemSetup) {
            // The live data is built from the new gateway values, then its control points are
            // replaced by those of the previous live data, so they survive the change of polling
            // type.
            ILocalityLiveData newLocalityLiveData = CreateNewLiveData(newLocality, newLokalitetsForbindelse,
                                                                      securityV2, modemSetup);

            newLocalityLiveData.Locality.ControlPoints.Clear(true);

            newLocalityLiveData.Locality.ControlPoints.AddRange(globalLocality.Locality.ControlPoints, true);

            return newLocalityLiveData;
        }

        private ILocalityLiveData CreateNewLiveData(Gateway locality,
                                                    GatewayConnector lokalitetsForbindelse,
                                                    DomainSecurityV2 v2Encryption,
                                                    ModemSetup modemSetup) {

            // The poller objects are passed for two separate parameters of the factory.
            return LocalityLiveDataFactory.Create(locality,
                                                  lokalitetsForbindelse,
                                                  v2Encryption,
                                                  PollerObjects,
                                                  PollerObjects,
                                                  modemSetup);
        }

        private ILocality CreateNewLocality(Gateway newLocality,
                                            GatewayConnector lokalitetsForbindelse,
                                            DomainSecurityV2 v2Encryption,
                                            ModemSetup modemSetup) {
            return LDLocality.Create(newLocality,
                                     lokalitetsForbindelse,
                                     v2Encryption,
                                     PollerObjects,
                                     PollerObjects,
                                     modemSetup);
        }

        private bool HasLocalityTypeChanged(Gateway newLocality,
                                            GatewayConnector newLokalitetsForbindelse,
                                            ILocality globalLocality,
                                            ModemSetup modemSetup) {
            // The type needed for the new gateway, connector and modem setup is computed and
            // tested against the current locality's type. The result counts as unchanged when the
            // existing type is that type or derives from it. For example, if the new type is a
            // base class of the existing one, no change is reported.
            Type existingLocalityType = globalLocality.GetType();

            return !LDLocality.GetType(newLocality, newLokalitetsForbindelse, modemSetup)
                              .IsAssignableFrom(existingLocalityType);
        }

        private bool HasConnectionChanged(ILocality newLocality, ILocality oldLocality) {
            // The connection counts as changed when any one of address, connection setup or
            // security differs.
            var ret = !oldLocality.IsAddressEqual(newLocality);

            ret |= !oldLocality.ConnectionSetup.Equals(newLocality.ConnectionSetup);

            // Security is only compared when the old locality had one, so going from none to some
            // is not counted here.
            if (oldLocality.Security != null) {
                ret |= !oldLocality.Security.Equals(newLocality.Security);
            }

            return ret;
        }

        private static bool HasConnectionMethodChanged(GatewayConnector newConnection,
                                                       ILocalityLiveData globalLocality) {
            // Compares only the connection method part of the setup against the new connector.
            return !globalLocality.Locality.ConnectionSetup.ConnectionMethodEquals(newConnection);
        }

        private static bool HasPollingTypeChanged(GatewayConnector newLocalityConnection,
                                                  ILocalityLiveData globalLocality) {
            // The polling type lives on the live data, not the locality, so a change here forces
            // new live data in HandleExistingLocality.
            return globalLocality.PollingType != newLocalityConnection.PollingMethod;
        }

        private static bool HasPollingActiveChanged(Gateway newLocality, ILocalityLiveData globalLocality) {
            return globalLocality.Locality.PollingAktiv != newLocality.PollingActive;
        }

        private static bool HasModemConnectionChanged(ILocality newLocality, ILocality oldLocality) {
            // Only modem localities count here. A setup difference is also caught by
            // HasConnectionChanged, but this flag additionally moves the locality to another
            // thread.
            return newLocality.IsModem() && !newLocality.ConnectionSetup.Equals(oldLocality.ConnectionSetup);
        }

        private void HandlePollingActiveChanged(Gateway newLocality, ILocalityLiveData globalLocality) {
            // The status is set to Stopped in both directions before it is sent; when polling is
            // switched off, nothing here removes the locality from its thread.
            globalLocality.OnlineStatus.OnlineStatus = ULNodeStatus.Stopped;

            OnSendPollingOnlineStatus(newLocality.OID, globalLocality.OnlineStatus, newLocality.PollingActive);

            // When polling was switched on, the locality is placed on a running thread or on a new
            // one.
            if (newLocality.PollingActive) {
                StartPollingLocality(globalLocality);
            }
        }

        private void StartPollingLocality(ILocalityLiveData globalLocality) {
            if (!OnAddLocalityToExisitingThread(globalLocality)) {
                OnStartNewPollingThread(globalLocality);
            }
        }

        private void RemoveLocalityFromThread(ILocalityLiveData globalLocality, PollerThreadBase thread) {
            if (thread == null) {
                return; //there is no thread, so do not remove anything
            }

            // No Removed event: the locality stays in the poller objects, because it is re-added to a
            // thread right after this.
            thread.Remove(globalLocality, fireEvent: false);

            // An emptied thread is stopped, so no thread keeps running without com handlers.
            if (thread.ComHandlers.Count == 0) {
                OnStopThread(thread);
            }
        }

        private bool OnAddLocalityToExisitingThread(ILocalityLiveData liveData) {
            bool added = false;

            // With no subscriber the result is false, which makes callers start a new thread.
            if (AddLocalityToExisitingThread != null) {
                added = AddLocalityToExisitingThread(liveData);
            }

            return added;
        }

        private void OnStartNewPollingThread(ILocalityLiveData liveData) {
            StartNewPollingThread?.Invoke(liveData);
        }

        private void OnStopThread(PollerThreadBase thread) {
            StopThread?.Invoke(thread);
        }

        private void OnSendPollingOnlineStatus(long oid, IObjectOnlineStatus onlineStatus, bool pollingAktiv) {
            SendPollingOnlineStatus?.Invoke(oid, onlineStatus, pollingAktiv);
        }

        private void OnSendLocalityIPInfo(ILocalityLiveData liveData) {
            SendIPLocalityInfo?.Invoke(liveData);
        }

        private void OnReconnectToLocality(PollerThreadBase thread, ILocalityLiveData liveData) {
            ReconnectToLocality?.Invoke(thread, liveData);
        }

        private readonly IPollerFactory m_PollerFactory;
    }
}
