using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib.Operators;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;

using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.SharedLibrary.Tracing;

using Syvoto.General.Management;
using Syvoto.SharedLibrary;




namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    /// <summary>
    /// Client cache for poller objects. (PLPollerObject).
    /// 
    /// </summary>
    public partial class PLPollerObjectsLayer
    {
        /// <summary>
        /// Set once at construction. When it is null, loads do nothing and report false.
        /// </summary>
        private readonly IULServiceClient m_ServiceClient;
        /// <summary>
        /// When false, every cache update first unbinds and drops all other cached objects, so the
        /// cache holds at most the last object loaded.
        /// </summary>
        private bool m_CacheAllData = false;
        /// <summary>
        /// Keyed by poller object OID. It is created in the constructor and never replaced, only
        /// cleared.
        /// </summary>
        private Dictionary<long, PLPollerObject> m_Cache = null;
        /// <summary>
        /// Built lazily by TreeNodeInfoList. Null means the list is loaded on the next read.
        /// </summary>
        private PLTreeNodeInfoCollection m_TreeNodeInfoList = null;
        readonly IPollerDataProvider m_PollerDataProvider;

        /// <summary>
        /// Constructor for PLPollerObjectsLayer
        /// </summary>
        /// <param name="serviceClient"></param>
        /// <param name="observerSubject"></param>
        public PLPollerObjectsLayer(IULServiceClient serviceClient, IPollerDataProvider observerSubject)
        {
            m_ServiceClient = serviceClient;
            m_PollerDataProvider = observerSubject;
            Init();
        }

        #region Properties
        /// <summary>
        /// Contains all nodes with minimum information : Name of PollerObject, OID of PollerObject, ParentOID and type of objects
        /// </summary>
        /// <remarks>
        /// The equal identifier for this object, is OID of PollerObject
        /// </remarks>
        public PLTreeNodeInfoCollection TreeNodeInfoList
        {
            get
            {
                // Without a service client the load leaves this null, so every read tries again
                // and returns null.
                if (m_TreeNodeInfoList == null)
                {
                    LoadTreeNodeInfoList(out m_TreeNodeInfoList);
                }
                return m_TreeNodeInfoList;
            }
        }

        /// <summary>
        /// Property to enable/disable caching of all data to cache.
        /// </summary>
        /// <remarks>
        /// Caching of all data is the normal usage to enable screens updating with EventBusDispatcher.
        /// </remarks>
        public bool CacheAllData
        {
            get { return m_CacheAllData; }
            set { m_CacheAllData = value; }
        }

        /// <summary>
        /// Number of objects in cache
        /// </summary>
        public int CacheCount
        {
            get { return Cache.Count; }
        }

        /// <summary>
        /// Returns the cache containing all PollerObjects
        /// </summary>
        private Dictionary<long, PLPollerObject> Cache
        {
            get { return m_Cache; }
        }

        #endregion

        /// <summary>
        /// Clear all tree node info, cache and bindings
        /// </summary>
        public void ClearTreeNodeInfo()
        {
            // The next read of TreeNodeInfoList fetches a fresh list from the service.
            m_TreeNodeInfoList = null;
            m_Cache.Clear(); //The screens are not updated with objects in cache, clear is safe
        }

        /// <summary>
        /// Load tree node info list with minimum info for picture tree
        /// </summary>
        /// <param name="treeNodeInfoList"></param>
        /// <returns></returns>
        public bool LoadTreeNodeInfoList(out PLTreeNodeInfoCollection treeNodeInfoList)
        {
            bool result = false;
            treeNodeInfoList = null;
            if (m_ServiceClient != null)
            {
                List<PLTreeNodeInfo> _treeList;
                result = m_ServiceClient.Data.LoadTreeNodeInfoList(out _treeList);

                // The collection is built and stored even when the service call reports failure.
                // The returned flag is the only sign of it.
                treeNodeInfoList = new PLTreeNodeInfoCollection();
                treeNodeInfoList.Add(_treeList);
                m_TreeNodeInfoList = treeNodeInfoList;
            }
            return result;
        }
        
        /// <summary>
        /// Retrieves PollerObject from U2|Server database
        /// </summary>
        /// <param name="oid"></param>
        /// <param name="newPollerObject"></param>
        /// <returns></returns>
        public bool Load(long oid, out PLPollerObject newPollerObject, bool updateData = true)
        {
            // With updateData false the object is neither cached nor bound to events; only its
            // tree node is replaced.
            bool result = false;
            newPollerObject = null;

            try
            {
                if (m_ServiceClient != null)
                {
                    if (m_ServiceClient.Data.LoadPollerObject(oid, out newPollerObject) )
                    {
                        // Check cache for recast, must be stored before tree node is updated.
                        if (updateData)
                        {
                            PLPollerObject recastPollerObject;
                            // Get bindings from cached object and remove old object if exist.
                            UpdateCacheAndBindings(newPollerObject, out recastPollerObject);
                        }
                        // Runs whether or not updateData is set, so the tree always follows the
                        // loaded object.
                        UpdateTreeNodeInfo(newPollerObject);
                    }
                    else
                    {
                        // Failed to load object!
                        if (SyvotoTrace.Tracer != null)
                            SyvotoTrace.Tracer.TraceWarning("PLPollerObjectsLayer::Load - Failed to load : Time: {0}, OID: {1}", DateTime.Now, oid);
                    }
                }

                // Success follows whether an object came back, not the service flag. After an
                // exception it stays false even if newPollerObject was already set.
                result = (newPollerObject != null);
            }
            catch (Exception ex)
            {
                if (SyvotoTrace.Tracer != null)
                    SyvotoTrace.Tracer.TraceError("PollerObjectsLayer::Load  Exception  {0}", ex.ToString());
            }
            return result;
        }
        
        /// <summary>
        /// Gets the poller object from cache
        /// </summary>
        /// <param name="objectOid"></param>
        /// <returns></returns>
        public bool Get(long objectOid, out PLPollerObject pollerObject)
        {
            pollerObject = null;
            if (Cache != null)
                Cache.TryGetValue(objectOid, out pollerObject);
            else
            {
                if (SyvotoTrace.Tracer != null)
                    SyvotoTrace.Tracer.TraceError("PollerObjectsLayer::GetPollerObject -  Cache is null");
            }
            // False both for an unknown OID and when the cache is missing.
            return (pollerObject != null);
        }

        /// <summary>
        /// Calls when Local polling or Remote polling is updated
        /// </summary>
        /// <param name="onlineStatus"></param>
        public void OnUpdatePollerItemOnlineStatus(ObjectOnlineStatus onlineStatus)
        {
            // Update CU list
            ITreeNodeInfoLocality locality = TreeNodeInfoList.OnUpdatePollerItemOnlineStatus(onlineStatus);

            // locality may be null, and the statistics update then does nothing.
            UpdateStatForLocalityAndConnection(locality);
        }

        /// <summary>
        /// Return TreeNodeInfo for objects updated, must be called from client UI or, as example, service implementing IULEventObserver
        /// </summary>
        /// <param name="objectOid"></param>
        /// <returns>PLTreeNodeInfo, contains ordinary line and color information for line and node start</returns>
        public ITreeNodeInfo OnObjectUpdated(long objectOid)
        {
            PLPollerObject pollerObject;
            var objectType = UniLockOID.GetTypeFromOID(objectOid);
            ITreeNodeInfo _treeNodeInfo = null;
            switch (objectType)
            {
                // Objects not already cached are reloaded with updateData false, so only their
                // tree node changes and the cache is left alone.
                case UniLockObjectType.PLControlPoint:
                case UniLockObjectType.PLLocality:
                    // Object updated from other client and also present in cache
                    if (!Load(objectOid, out pollerObject, Cache.ContainsKey(objectOid)))
                    {
                        if (SyvotoTrace.Tracer != null)
                            SyvotoTrace.Tracer.TraceError("PollerObjectLayer::OnObjectUpdated - Unable to find PollerObject on server : OID = {0}", objectOid);
                    }
                    // Read after Load, which removes this OID's node and adds one built from the
                    // reloaded object, so the node returned is the updated one.
                    _treeNodeInfo = TreeNodeInfoList.GetTreeNodeInfo(objectOid);
                    break;
                // Keys are copied first because each Load removes and re-adds its entry, and
                // changing a Dictionary during enumeration throws. With CacheAllData off each Load
                // clears the cache, so only the last OID stays cached.
                case UniLockObjectType.WebControlpoint:
                case UniLockObjectType.WebLocality:
                    // Force cached objects to reload
                    foreach (long oidLocality in Cache.Keys.ToList())
                    {
                        Load(oidLocality, out pollerObject);
                    }
                    break;
            }


            // Null for the web types and for every other type, which are not reloaded here.
            return _treeNodeInfo;
        }

        /// <summary>
        /// Object deleted must be called from U2|Server
        /// </summary>
        /// <param name="oid"></param>
        public void OnObjectDeleted(long oid)
        {
            // Remove object from cache
            RemoveObjectAndBindings(oid);
            // Update tree node info
            TreeNodeInfoList.Remove(oid);
        }

        /// <summary>
        /// Initialize cache
        /// </summary>
        private void Init()
        {
            // The only place the cache is created; every other member assumes it exists.
            m_Cache = new Dictionary<long, PLPollerObject>();
        }

        /// <summary>
        /// Copies bindings from cachedPollerObject to newPollerObject and unsubscribes old object.
        /// </summary>
        /// <param name="newPollerObject">can be null</param>
        /// <param name="cachedPollerObject">can be null</param>
        private void UpdateCacheAndBindings(PLPollerObject newPollerObject, out PLPollerObject cachedPollerObject)
        {
            // Must run before UpdateBindings, because it hands back the replaced object so its
            // subscribers can move to the new one.
            UpdateCache(newPollerObject, out cachedPollerObject);
            UpdateBindings(newPollerObject, cachedPollerObject);
        }

        /// <summary>
        /// Update cache with new poller object
        /// </summary>
        /// <param name="newPollerObject"></param>
        /// <param name="cachedPollerObject"></param>
        private void UpdateCache(PLPollerObject newPollerObject, out PLPollerObject cachedPollerObject)
        {
            // Stays null when newPollerObject is null or its OID was not cached, and
            // UpdateBindings then treats the object as new.
            cachedPollerObject = null;
            if (newPollerObject != null)
            {
                // Remove object in current cache
                if (Cache.TryGetValue(newPollerObject.OID, out cachedPollerObject))
                {
                    // Taken out before ClearCache so it escapes RemoveAllBindings there. Otherwise
                    // its subscribers would be gone before UpdateBindings copies them.
                    Cache.Remove(cachedPollerObject.OID);
                }
                // Remove all objects in cache when not caching all data.
                if (!CacheAllData)
                {
                    // Unbinds every other cached object too, so only the new object stays cached.
                    ClearCache();
                }
                // Put the new object in cache
                Cache.Add(newPollerObject.OID, newPollerObject);
            }
        }

        /// <summary>
        /// Update bindings for new object and removal of cached object.
        /// </summary>
        /// <param name="newPollerObject"></param>
        /// <param name="cachedPollerObject"></param>
        private void UpdateBindings(PLPollerObject newPollerObject, PLPollerObject cachedPollerObject)
        {
            // Copy event bindings and subscribe to object. 
            if (cachedPollerObject != null)
            {
                // Copy all event subscribers to new object ready for notification.
                CopyAllBindings(newPollerObject, cachedPollerObject);
                // Remove cached event object from all browsers
                RemoveAllBindings(cachedPollerObject);
            }
            // Add bindings for new objects in cache
            else
            {
                // Reached for an object whose OID was not cached before. A replaced object keeps
                // its subscribers through the copy above instead.
                AddAllBindings(newPollerObject);
            }
        }

        /// <summary>
        /// Copies all bindings including subscription to server when needed
        /// </summary>
        /// <param name="newPollerObject"></param>
        /// <param name="cachedPollerObject"></param>
        private void CopyAllBindings(PLPollerObject newPollerObject, PLPollerObject cachedPollerObject)
        {
            // The copy runs while the old object still has its subscribers; UpdateBindings removes
            // them only after this.
            newPollerObject.CopyEventsFrom(cachedPollerObject);
            SubscribeToPollerDataProviderEvents(newPollerObject);
        }

        /// <summary>
        /// Adds all bindings including subscription to server when
        /// </summary>
        /// <param name="pollerObject"></param>
        private void AddAllBindings(PLPollerObject pollerObject)
        {
            // SubscribeToPollerObject only has an effect for control points.
            SubscribeToPollerObject(pollerObject);
            SubscribeToPollerDataProviderEvents(pollerObject);
        }

        /// <summary>
        /// Clears and unsubscribe all objects
        /// </summary>
        private void ClearCache()
        {
            // Objects are unbound inside the loop and the dictionary is cleared only afterwards,
            // since changing it during the foreach would throw.
            foreach (PLPollerObject pollerObject in Cache.Values)
            {
                // Remove cached event object from browsers
                RemoveAllBindings(pollerObject);
            }
            // Removes all objects in cache.
            Cache.Clear();
        }

        /// <summary>
        /// Removes all bindings for the object with the attached OID
        /// </summary>
        /// <param name="oid"></param>
        private void RemoveObjectAndBindings(long oid)
        {
            PLPollerObject pollerObject;
            // Unknown OIDs are ignored.
            if (Get(oid, out pollerObject))
            {
                RemoveObjectAndBindings(pollerObject);
            }
        }

        /// <summary>
        /// Removes all bindings for the attached object
        /// </summary>
        /// <param name="pollerObject"></param>
        private void RemoveObjectAndBindings(PLPollerObject pollerObject)
        {
            RemoveAllBindings(pollerObject);
            Cache.Remove(pollerObject.OID);
        }

        /// <summary>
        /// Removes all bindings including subscription towards server
        /// </summary>
        /// <param name="pollerObject"></param>
        private void RemoveAllBindings(PLPollerObject pollerObject)
        {
            // Must be called before UnsubscribeFromPollerItem
            pollerObject.RemoveAllSubscribers();
            UnsubscribeFromPollerObject(pollerObject);
            UnsubscribeFromObserverSubjectEvents(pollerObject);
        }

        /// <summary>
        /// When an object is updated on the server and pushed to client. Server push must be enabled for screen objects to receive events.
        /// Object must be present in cache.
        /// </summary>
        /// <param name="oid"></param>
        private void OnUpdateObjectInCache(long oid)
        {
            PLPollerObject updatedPollerObject;
            // Handler for a control point's DataDirty. The reload replaces the cached object and
            // moves its subscribers to the new instance.
            Load(oid, out updatedPollerObject);
        }

        /// <summary>
        /// Must be called after newPollerObject has been updated from server
        /// </summary>
        /// <param name="newPollerObject"></param>
        private void UpdateTreeNodeInfo(PLPollerObject newPollerObject)
        {
            // Null input is ignored. The old node is removed before the new one is added, so each
            // OID appears once; OID is the collection's identity.
            if (newPollerObject != null)
            {
                // Remove objects
                TreeNodeInfoList.Remove(newPollerObject.OID);
                // Add
                PLTreeNodeInfo treeInfoNode = null;
                if (newPollerObject is PLControlPoint)
                {
                    treeInfoNode = PLTreeNodeInfoControlpointFactory.GetControlUnitInfo(newPollerObject as PLControlPoint);
                }
                else if (newPollerObject is PLLocalityConnection)
                {
                    treeInfoNode = PLTreeNodeInfoLocalityConnectionFactory.GetConnectionInfo(newPollerObject as PLLocalityConnection);
                }
                else if (newPollerObject is PLLocality)
                {
                    treeInfoNode = PLTreeNodeInfoLocalityFactory.GetLocalityInfo(newPollerObject as PLLocality);
                }
                // treeInfoNode stays null when the object is none of the three types checked
                // above.
                TreeNodeInfoList.Add(treeInfoNode);
            }
        }

        private void UpdateStatForLocalityAndConnection(ITreeNodeInfoLocality locality)
        {
            PLPollerObject pollerObject;
            // Statistics are only pushed when the locality itself is cached. The counts come from
            // the whole tree node list, not from the cache.
            if (locality != null && Get(locality.OID, out pollerObject))
            {
                PLLocality pollerLocality = pollerObject as PLLocality;
                if (pollerLocality != null)
                {
                    pollerLocality.OnUpdateStatisticsControlUnits(PollerStats.GetControlpointStatisticsForLocality(TreeNodeInfoList, locality.OID));

                    // Recalculate localityConnectionStat
                    UpdateStatForLocalityConnection(pollerLocality);
                }
            }
        }

        private void UpdateStatForLocalityConnection(PLLocality lc)
        {
            PLPollerObject pollerConnection;
            if (Get(lc.ConnectionOID, out pollerConnection))
            {
                PLLocalityConnection connection = pollerConnection as PLLocalityConnection;
                if (connection != null)
                {
                    // Counted over every locality the tree links to this connection. The
                    // connection must be cached to receive the result.
                    var localities = TreeNodeInfoList.LocalitiesForConnection(lc.ConnectionOID).ToList();
                    connection.OnUpdateStatisticsLocalities(PollerStats.GetControlpointStatisticsForLocalityConnection(TreeNodeInfoList, localities));
                }
            }
        }

        #region Server Subscriptions

        #region Poller

        /// <summary>
        /// Only control points raise DataDirty; other types are left unsubscribed.
        /// </summary>
        private void SubscribeToPollerObject(IPLPollerObjectData subscribeObject)
        {
            if (subscribeObject is IPLControlpoint)
            {
                ((IPLControlpoint)subscribeObject).DataDirty += new Action<long>(OnUpdateObjectInCache);
            }
        }

        private void UnsubscribeFromPollerObject(IPLPollerObjectData unsubscribeObject)
        {
            // A new delegate still removes the earlier handler, since delegates compare equal by
            // target and method.
            if (unsubscribeObject is IPLControlpoint)
            {
                ((IPLControlpoint)unsubscribeObject).DataDirty -= new Action<long>(OnUpdateObjectInCache);
            }
        }

        #region IPollerObserver
        /// <summary>
        /// Subscribes the object to the polling results of the data provider
        /// </summary>
        private bool SubscribeToPollerDataProviderEvents(IPLPollerObjectData subscribeObject)
        {
            return GetCurrentUpdateEvent(subscribeObject, true);
        }

        /// <summary>
        /// Unsubscribes the object from the polling results of the data provider
        /// </summary>
        private bool UnsubscribeFromObserverSubjectEvents(IPLPollerObjectData unsubscribeObject)
        {
            return GetCurrentUpdateEvent(unsubscribeObject, false);
        }

        /// <summary>
        /// Subscribes or unsubscribes the object to the polling results matching its object type
        /// </summary>
        /// <param name="subscribeObject"></param>
        /// <param name="subscribeToEvent"></param>
        /// <returns></returns>
        private bool GetCurrentUpdateEvent(IPLPollerObjectData subscribeObject, bool subscribeToEvent)
        {
            // Stays true when there is no data provider, even though nothing is subscribed then.
            bool result = true;

            if (m_PollerDataProvider != null)
            {
                // The type comes from the OID itself, not from the object's runtime class.
                UniLockObjectType objectType = UniLockOID.GetTypeFromOID(subscribeObject.OID);

                switch (objectType)
                {
                    case UniLockObjectType.PLControlPoint:
                        SubscribeControlUnit(subscribeObject, subscribeToEvent);
                        break;
                    case UniLockObjectType.PLLocality:
                        result = SubscribeLocality(subscribeObject, subscribeToEvent);
                        break;
                    case UniLockObjectType.PLLocalityConnection:
                    case UniLockObjectType.PLLocalityConnectionCOM:
                    case UniLockObjectType.PLLocalityConnectionIP:
                        SubscribeLocalityConnection(subscribeObject, subscribeToEvent);
                        break;
                    default:
                        {
                            if (SyvotoTrace.Tracer != null)
                                SyvotoTrace.Tracer.TraceWarning("PollerObjectsLayer::GetCurrentUpdateEvent - Unknown Object type : {0}", objectType);
                        }
                        result = false;
                        break;
                }
            }
            return result;
        }



        private void SubscribeLocalityConnection(IPLPollerObjectData subscribeObject, bool subscribeToEvent)
        {
            // Removing a handler that was never added has no effect, so unsubscribing an unbound
            // object changes nothing.
            if (subscribeToEvent)
                m_PollerDataProvider.ResultLocalityIP += subscribeObject.OnPollingResult;
            else
                m_PollerDataProvider.ResultLocalityIP -= subscribeObject.OnPollingResult;
        }

        private bool SubscribeLocality(IPLPollerObjectData subscribeObject, bool subscribeToEvent)
        {
            bool result = true;
            PLLocality _locality = subscribeObject as PLLocality;
            // An OID of locality type on an object that is not a PLLocality counts as failure.
            if (_locality != null)
            {
                LocalityConnectionType localityConnectionType = _locality.ConnectionType;
                switch (localityConnectionType)
                {
                    case LocalityConnectionType.IP:
                        SubscribeLocalityEthernet(subscribeObject, subscribeToEvent);
                        break;
                    case LocalityConnectionType.COM:
                        SubscribeLocalityRS232(subscribeObject, subscribeToEvent);
                        break;
                    case LocalityConnectionType.Modem:
                    case LocalityConnectionType.ModemHayes:
                        SubscribeLocalityModem(subscribeObject, subscribeToEvent);
                        break;
                    case LocalityConnectionType.USB:
                        SubscribeLocalityUSB(subscribeObject, subscribeToEvent);
                        break;
                    default:
                        if (SyvotoTrace.Tracer != null)
                            SyvotoTrace.Tracer.TraceWarning("PollerObjectsLayer::GetCurrentUpdateEvent - Unknown Locality type : {0}", localityConnectionType);
                        result = false;
                        break;
                }
            }
            else
                    result = false;
            return result;
        }

        private void SubscribeLocalityModem(IPLPollerObjectData subscribeObject, bool subscribeToEvent)
        {
            if (subscribeToEvent)
            {
                // Modem localities also get encryption status results. The removal branch below
                // must mirror both events.
                m_PollerDataProvider.ResultLocalityModem += subscribeObject.OnPollingResult;
                m_PollerDataProvider.ResultLocalityEncryptionStatus += subscribeObject.OnPollingResult;
            }
            else
            {
                m_PollerDataProvider.ResultLocalityModem -= subscribeObject.OnPollingResult;
                m_PollerDataProvider.ResultLocalityEncryptionStatus -= subscribeObject.OnPollingResult;
            }
        }

        private void SubscribeLocalityUSB(IPLPollerObjectData subscribeObject, bool subscribeToEvent)
        {
            if (subscribeToEvent)
                m_PollerDataProvider.ResultLocalityUSB += subscribeObject.OnPollingResult;
            else
                m_PollerDataProvider.ResultLocalityUSB -= subscribeObject.OnPollingResult;
        }

        private void SubscribeLocalityRS232(IPLPollerObjectData subscribeObject, bool subscribeToEvent)
        {
            if (subscribeToEvent)
                m_PollerDataProvider.ResultLocalityCOM += subscribeObject.OnPollingResult;
            else
                m_PollerDataProvider.ResultLocalityCOM -= subscribeObject.OnPollingResult;
        }

        private void SubscribeLocalityEthernet(IPLPollerObjectData subscribeObject, bool subscribeToEvent)
        {
            if (subscribeToEvent)
                m_PollerDataProvider.ResultLocalityIP += subscribeObject.OnPollingResult;
            else
                m_PollerDataProvider.ResultLocalityIP -= subscribeObject.OnPollingResult;
        }

        private void SubscribeControlUnit(IPLPollerObjectData subscribeObject, bool subscribeToEvent)
        {
            if (subscribeToEvent)
                m_PollerDataProvider.ResultControlpoint += subscribeObject.OnPollingResult;
            else
                m_PollerDataProvider.ResultControlpoint -= subscribeObject.OnPollingResult;
        }

        #endregion IPollerObserver

        #endregion Poller

        #endregion // Server Subscriptions
    }
}
