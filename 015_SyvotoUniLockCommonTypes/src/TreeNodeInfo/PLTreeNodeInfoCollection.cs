using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.Types.TreeNodeInfo
{
    /// <summary>
    /// Tree node info collection
    /// </summary>
    public class PLTreeNodeInfoCollection : ITreeNodeInfoCollection, IEnumerable<ITreeNodeInfo>
    {
        /// <summary>
        /// Init node dictionary
        /// </summary>
        public PLTreeNodeInfoCollection()
        {
            // Init node dictionary
            m_NodeDic = new Dictionary<Int64, ITreeNodeInfo>();
        }


        /// <summary>
        /// Collection nodes 
        /// </summary>
        private readonly Dictionary<Int64, ITreeNodeInfo> m_NodeDic;


        /// <summary>
        /// Collection with filtered nodes if the filter list has been set.
        /// </summary>
        private Dictionary<Int64, ITreeNodeInfo> m_FilteredNodeDic;


        /// <summary>
        /// Collection with all locality connections
        /// </summary>
        private Dictionary<Int64, ITreeNodeInfoLocalityConnection> m_LocalityConnections;


        /// <summary>
        /// Localities with polling method = Continuous and connectiontype = LAN or USB or RS232
        /// </summary>
        private Dictionary<Int64, ITreeNodeInfoLocality> m_ContinuousPolledLocalities;


        /// <summary>
        /// Localities with connection method = LAN and polling method = Timelimited
        /// </summary>
        private Dictionary<Int64, ITreeNodeInfoLocality> m_TimePolledIPLocalities;


        /// <summary>
        /// Hayes modem localities sorted according to their modem connections
        /// </summary>
        private SortedList<Int64, List<ITreeNodeInfoLocality>> m_ModemLocalities;


        /// <summary>
        /// Ip modem localities sorted according to their ip modem connections
        /// </summary>
        private SortedList<Int64, List<ITreeNodeInfoLocality>> m_IpModemLocalityConnections;


        /// <summary>
        /// List with tree node status to filter the tree by
        /// </summary>
        private List<ULNodeStatus> m_FilterList;


        /// <summary>
        /// Indicates that filteret nodes should be used for collection methods if possible.
        /// </summary>
        private bool m_UseFilter;


        /// <summary>
        /// Gets the filtered node dic if the filterlist has been set 
        /// </summary>
        private Dictionary<Int64, ITreeNodeInfo> FilteredNodeDic
        {
            // Rebuilt on every read, so status changes and newly added nodes are always reflected.
            get
            {
                if (UseFilter)
                {
                    // With the filter on, this is a new snapshot holding only nodes whose
                    // OnlineStatus is in m_FilterList. An empty filter list gives an empty result.
                    m_FilteredNodeDic = m_NodeDic.Where(n => m_FilterList.Contains(n.Value.OnlineStatus)).ToDictionary(k => k.Key, e => e.Value);
                }
                else
                {
                    // With the filter off, the live dictionary itself is returned, so callers
                    // enumerating it must not add or remove nodes meanwhile.
                    m_FilteredNodeDic = m_NodeDic;
                }

                return m_FilteredNodeDic;
            }
        }


        /// <summary>
        /// Gets localities
        /// </summary>
        public Dictionary<Int64, ITreeNodeInfoLocality> Localities
        {
            get
            {
                // Ignores the filter, so every node typed Lokalitet is returned whatever its
                // online status. A new dictionary is built on every read.
                return m_NodeDic.Where(n => n.Value.ObjectType == UniLockObjectType.Lokalitet).ToDictionary(k => k.Key, e => e.Value as ITreeNodeInfoLocality);
            }
        }


        /// <summary>
        /// Gets localities which uses continous polling
        /// </summary>
        public Dictionary<Int64, ITreeNodeInfoLocality> ContinuousPolledLocalities
        {
            get
            {
                // Built once on first read and then kept. Later Add or Remove calls do not
                // change it; Clear resets it.
                if (m_ContinuousPolledLocalities == null)
                {
                    // Taken from Localities, so the online status filter does not apply here.
                    m_ContinuousPolledLocalities = Localities.Where(n => n.Value.ObjectType == UniLockObjectType.Lokalitet
                                                                      && n.Value.PollingMethod == PollingMethod.Continuous
                                                                      && (n.Value.ConnectionType == LocalityConnectionType.Ethernet
                                                                          || n.Value.ConnectionType == LocalityConnectionType.USB
                                                                          || n.Value.ConnectionType == LocalityConnectionType.RS232))
                                                                             .ToDictionary(k => k.Key, e => e.Value);
                }

                return m_ContinuousPolledLocalities;
            }
        }


        /// <summary>
        /// Gets localities of type LAN with Time limited polling method
        /// </summary>
        public Dictionary<Int64, ITreeNodeInfoLocality> TimePolledIPLocalities
        {
            get
            {
                if (m_TimePolledIPLocalities == null)
                {
                    // Only Ethernet localities count here. Other connection types with
                    // time-limited polling are left out.
                    m_TimePolledIPLocalities = Localities.Where(n => n.Value.ConnectionType == LocalityConnectionType.Ethernet
                                                                  && n.Value.PollingMethod == PollingMethod.TimeLimited)
                                                                             .ToDictionary(k => k.Key, e => e.Value);
                }

                return m_TimePolledIPLocalities;
            }
        }


        /// <summary>
        /// Gets localities sorted according to their modem connections
        /// </summary>
        public SortedList<Int64, List<ITreeNodeInfoLocality>> ModemLocalityConnections
        {
            get
            {
                // Built once on first read from the unfiltered nodes and then kept, like the other
                // grouped collections.
                if (m_ModemLocalities == null)
                {
                    GetModemLocalityConnections(out m_ModemLocalities, LocalityConnectionType.HayesModem);
                }

                return m_ModemLocalities;
            }
        }


        /// <summary>
        /// Gets localities sorted according to their ip modem connections
        /// </summary>
        public SortedList<Int64, List<ITreeNodeInfoLocality>> IpModemLocalityConnections
        {
            get
            {
                if (m_IpModemLocalityConnections == null)
                {
                    // CV17 connections make up the IP modem group.
                    GetModemLocalityConnections(out m_IpModemLocalityConnections, LocalityConnectionType.CV17);
                }

                return m_IpModemLocalityConnections;
            }
        }


        /// <summary>
        /// Gets controlpoints
        /// </summary>
        public Dictionary<Int64, ITreeNodeInfoControlpoint> Controlpoints
        {
            get
            {
                // Unlike Localities, this honours the filter when UseFilter is set.
                return FilteredNodeDic.Where(n => n.Value.ObjectType == UniLockObjectType.KPunkt).ToDictionary(k => k.Key, e => e.Value as ITreeNodeInfoControlpoint);
            }
        }


        /// <summary>
        /// Gets the locality connections
        /// </summary>
        public Dictionary<Int64, ITreeNodeInfoLocalityConnection> LocalityConnections
        {
            get
            {
                // Cached on first read and taken from all nodes, not the filtered set.
                if (m_LocalityConnections == null)
                {
                    m_LocalityConnections = m_NodeDic.Where(n => n.Value.ObjectType == UniLockObjectType.LokalitetsForbindelse).ToDictionary(k => k.Key, e => e.Value as ITreeNodeInfoLocalityConnection);
                }

                return m_LocalityConnections;
            }
        }


        /// <summary>
        /// Gets count
        /// </summary>
        public Int32 Count
        {
            // Counts all nodes, whether the filter is on or not.
            get { return m_NodeDic.Count; }
        }


        /// <summary>
        /// Gets or sets UseFilter.
        /// </summary>
        public bool UseFilter
        {
            get
            {
                return m_UseFilter;
            }
            set
            {
                // Setting the same value again does nothing.
                if (m_UseFilter != value)
                {
                    m_UseFilter = value;
                    // reset filter collection if the filter is toggled
                    m_FilteredNodeDic = null;
                }
            }
        }


        /// <summary>
        /// Clear data 
        /// </summary>
        public void Clear()
        {
            // Clear dictionary
            m_NodeDic.Clear();
            // The filteret dictionary is cleared
            m_FilteredNodeDic = null;
            // Cached groupings are rebuilt on next read
            m_LocalityConnections = null;
            m_ContinuousPolledLocalities = null;
            m_TimePolledIPLocalities = null;
            m_ModemLocalities = null;
            m_IpModemLocalityConnections = null;
        }


        /// <summary>
        /// Adds or replaces an object in the tree
        /// </summary>
        /// <param name="node"></param>
        public void Add(PLTreeNodeInfo node)
        {
            // A null node is ignored.
            if (node != null)
            {
                // Remove if exist in the collection
                m_NodeDic.Remove(node.OID);

                // This cannot hit a duplicate key because any node with this OID was removed just
                // above. A newer node therefore replaces the old one.
                m_NodeDic.Add(node.OID, node);

                // Reset filtered collection
                m_FilteredNodeDic = null;
            }
        }


        /// <summary>
        /// Adds the data object to dictionary
        /// </summary>
        /// <param name="data"></param>
        public void Add(List<PLTreeNodeInfo> data)
        {
            if (data != null)
            {
                // Null entries in the list are skipped by the single-node Add.
                foreach (PLTreeNodeInfo treeNode in data)
                {
                    // Add node
                    this.Add(treeNode);
                }
            }
        }


        /// <summary>
        /// Remove node from the dictionary
        /// </summary>
        public bool Remove(long oid)
        {
            // Returns false when the OID is not present.
            return (m_NodeDic.Remove(oid));
        }


        /// <summary>
        /// Gets controlpoints for the locality with the supplied oid
        /// </summary>
        /// <param name="oid"></param>
        /// <returns></returns>
        public IEnumerable<ITreeNodeInfoControlpoint> ControlpointsForLocality(Int64 oid)
        {
            // Runs lazily, so the filtered set is read when enumeration starts, not when this
            // method is called.
            foreach (var node in FilteredNodeDic)
            {
                if (node.Value.ObjectType == UniLockObjectType.KPunkt)
                {
                    // The null-conditional makes a KPunkt node that is not an
                    // ITreeNodeInfoControlpoint compare as unequal, so it is skipped.
                    if ((node.Value as ITreeNodeInfoControlpoint)?.LocalityOID == oid)
                    {
                        yield return node.Value as ITreeNodeInfoControlpoint;
                    }
                }
            }
        }


        /// <summary>
        /// Gets the localities for the supplied connection oid
        /// </summary>
        /// <param name="oid"></param>
        /// <returns></returns>
        public IEnumerable<ITreeNodeInfoLocality> LocalitiesForConnection(Int64 oid)
        {
            // Localities are picked by interface, not by ObjectType. The filter applies when
            // UseFilter is set.
            IEnumerable<ITreeNodeInfoLocality> localities = FilteredNodeDic.Values.OfType<ITreeNodeInfoLocality>();
            foreach (var locality in localities)
            {
                if (locality.ConnectionOID == oid)
                {
                    yield return locality;
                }
            }
        }


        /// <summary>
        /// Gets the node info for a poller system part
        /// </summary>
        /// <param name="oid"></param>
        /// <returns></returns>
        public ITreeNodeInfo GetTreeNodeInfo(Int64 oid)
        {
            ITreeNodeInfo retValue = null;
            // TryGetValue leaves retValue null for an unknown OID.
            m_NodeDic.TryGetValue(oid, out retValue);
            return retValue;
        }


        /// <summary>
        /// Gets the object name for the supplied oid
        /// </summary>
        /// <returns></returns>
        public string GetObjectName(Int64 OID)
        {
            // An unknown OID yields an empty string rather than null.
            string name = String.Empty;
            ITreeNodeInfo treeNodeInfo = GetTreeNodeInfo(OID);
            if (treeNodeInfo != null)
            {
                name = treeNodeInfo.Name;
            }

            return name;
        }


        /// <summary>
        /// Adds a filter to the collection
        /// </summary>
        /// <param name="filterList"></param>
        public void AddFilter(List<ULNodeStatus> filterList)
        {
            //Set filter
            m_FilterList = filterList;

            // Set UseFilter to true
            this.UseFilter = true;
        }


        /// <summary>
        /// Updates the online status in the dictionary for the supplied oid
        /// if the status has changed an updated locality node is returned
        /// </summary>
        /// <param name="newOnlineStatus"></param>
        /// <returns></returns>
        public ITreeNodeInfoLocality OnUpdatePollerItemOnlineStatus(ObjectOnlineStatus newOnlineStatus)
        {
            // Stays 0 unless the status really changed on a known KPunkt or Lokalitet node.
            // Unchanged or unknown objects therefore end in a lookup of OID 0.
            Int64 localityOid = 0;
            bool changed = false;
            ITreeNodeInfo node = GetTreeNodeInfo(newOnlineStatus.ObjectOID);
            if (node != null)
            {
                // Only a real change is written and reported.
                if (node.OnlineStatus != newOnlineStatus.OnlineStatus)
                {
                    changed = true;

                    // Set the new status
                    node.OnlineStatus = newOnlineStatus.OnlineStatus;
                }
            }

            if (changed)
            {
                // The type is read from the OID itself, not from the stored node's ObjectType.
                switch (UniLockOID.GetTypeFromOID(newOnlineStatus.ObjectOID))
                {
                    // A control point change reports its owning locality, found through
                    // LocalityOID.
                    case UniLockObjectType.KPunkt:
                        ITreeNodeInfoControlpoint controlpoint = null;
                        controlpoint = node as ITreeNodeInfoControlpoint;
                        if (controlpoint != null)
                        {
                            localityOid = controlpoint.LocalityOID;
                        }
                        break;
                    case UniLockObjectType.Lokalitet:
                        localityOid = newOnlineStatus.ObjectOID;
                        break;
                }
            }
            // The as cast gives null if the OID found is not a locality node.
            return GetTreeNodeInfo(localityOid) as ITreeNodeInfoLocality;
        }


        #region IEnumerable<ITreeNodeInfo> Members

        /// <summary>
        /// IEnumerable interface
        /// </summary>
        /// <returns></returns>
        public IEnumerator<ITreeNodeInfo> GetEnumerator()
        {
            // Enumerates all nodes and ignores the filter. The dictionary must not change during
            // enumeration.
            foreach (KeyValuePair<long, ITreeNodeInfo> keyValuePair in m_NodeDic)
            {
                yield return keyValuePair.Value;
            }
        }

        #endregion


        #region IEnumerable Members

        /// <summary>
        /// IEnumerable interface
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (KeyValuePair<long, ITreeNodeInfo> keyValuePair in m_NodeDic)
            {
                yield return keyValuePair.Value;
            }
        }

        #endregion


        /// <summary>
        /// Analyzes a specific connection type and sorts localities according to it
        /// </summary>
        private void GetModemLocalityConnections(out SortedList<Int64, List<ITreeNodeInfoLocality>> modemLocalityConnections, LocalityConnectionType connectionMethod)
        {
            // The out field is written here first, so it is null if the method throws below.
            modemLocalityConnections = null;

            // Get all modem connections of the supplied type
            IEnumerable<ITreeNodeInfo> allModems;

            // Only HayesModem and CV17 are supported. Any other type throws ArgumentException.
            switch (connectionMethod)
            {
                case LocalityConnectionType.HayesModem:
                    // To count, a node must be of the given class and also carry the matching
                    // ConnectionType.
                    allModems = GetAllModemLocalityConnections<PLTreeNodeInfoLocalityConnectionHayesModem>(connectionMethod);
                    modemLocalityConnections = GetLocalitiesForConnections(allModems);
                    break;
                case LocalityConnectionType.CV17:
                    allModems = GetAllModemLocalityConnections<PLTreeNodeInfoLocalityConnectionCV17>(connectionMethod);
                    modemLocalityConnections = GetLocalitiesForConnections(allModems);
                    break;
                default:
                    throw new ArgumentException(string.Format("Unsupported modem connection method {0}", connectionMethod));
            }
        }


        /// <summary>
        /// Gets the localities for each of the supplied connections
        /// </summary>
        /// <param name="allModems"></param>
        /// <returns></returns>
        private SortedList<Int64, List<ITreeNodeInfoLocality>> GetLocalitiesForConnections(IEnumerable<ITreeNodeInfo> allModems)
        {
            SortedList<Int64, List<ITreeNodeInfoLocality>> modemLocalityConnections = new SortedList<Int64, List<ITreeNodeInfoLocality>>();

            // Foreach modem connection
            foreach (ITreeNodeInfo modem in allModems)
            {
                // Keys are modem OIDs in ascending order. A modem with no localities still gets an
                // entry with an empty list.
                modemLocalityConnections.Add(modem.OID, GetLocalitiesInConnection(modem.OID));
            }

            return modemLocalityConnections;
        }


        /// <summary>
        /// Gets the localities of the given modem oid
        /// </summary>
        /// <param name="modemOID"></param>
        /// <returns></returns>
        private List<ITreeNodeInfoLocality> GetLocalitiesInConnection(Int64 modemOID)
        {
            // Get any localities that use this modem connection
            return Localities.Values.Where(l => l.ConnectionOID == modemOID).ToList();
        }


        /// <summary>
        /// Get all modem connections of the supplied type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="connectionMethod"></param>
        /// <returns></returns>
        private IEnumerable<ITreeNodeInfo> GetAllModemLocalityConnections<T>(LocalityConnectionType connectionMethod) where T : ITreeNodeInfoLocalityConnection
        {
            // Deferred, so it is evaluated only when GetLocalitiesForConnections enumerates it.
            return m_NodeDic.Values.Where(n => n is T && ((T)n).ConnectionType == connectionMethod);
        }
    }
}
