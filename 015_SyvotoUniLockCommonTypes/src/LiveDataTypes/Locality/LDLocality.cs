/*
 * Represents one polled gateway (a "locality") in live data. It is an abstract base that holds
 * identity, a polling flag, a connection setup and an event-raising list of control points, with a
 * concrete subclass for each connection method. Create is the usual entry point: it picks the
 * subclass from the connector's ConnectionMethod, the subclass constructor copies the Gateway
 * fields and builds a connection setup through LocalityConnectionSetupFactory, and then the
 * control point list is filled from a container. Existing instances are refreshed through the
 * CopyFrom overloads, which route to the CopyProperties helpers. The Gateway-based refreshes
 * update the existing connection setup in place rather than replacing it, and several members hold
 * a lock on the instance itself while they work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Syvoto.SharedLibrary.Collections;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.SharedLibrary.Interfaces;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality
{
    public abstract class LDLocality : LDNodeType, ILocality, IEquatable<ILocality>, ICopyable<ILocality>
    {
        #region Fields

        /// <summary>
        /// Poller notification sink, kept so that subclass Clone methods can hand the same sink to
        /// the copy. It may be null, in which case the list events are never wired.
        /// </summary>
        protected IPollerObjectsChanged m_PollerObjects;
        ILocalityConnectionSetup m_ConnectionSetup;

        #endregion Fields
        
        #region Constructors

        /// <summary>
        /// Every constructor passes through this one, so the control point list exists and its
        /// events are wired before any copy step runs.
        /// </summary>
        protected LDLocality(long oid, Guid guid, IPollerObjectsChanged pollerObjects)
        {
            Init(oid, guid, pollerObjects);
        }

        /// <summary>
        /// Copy constructor: Init sets the identity, then CopyProperties(ILocality) overwrites OID,
        /// Guid and Name, takes a clone of the connection setup and refills the control point list
        /// from the source.
        /// </summary>
        protected LDLocality(ILocality locality, IPollerObjectsChanged pollerObjects) 
            : this(locality.OID, locality.Guid, pollerObjects)
        {
            CopyProperties(locality);
        }
        
        /// <summary>
        /// Builds the locality from persisted gateway data. The connection setup type follows the
        /// connector's ConnectionMethod, and PollingMethod reads through that setup, so the setup
        /// must be assigned before PollingMethod is used.
        /// </summary>
        protected LDLocality(Gateway locality, GatewayConnector connection, DomainSecurityV2 securityV2, IPollerObjectsChanged pollerObjects, ModemSetup modemSetup)
            : this(locality.OID, locality.Guid, pollerObjects)
        {
            CopyProperties_exe(locality);
            ConnectionSetup = LocalityConnectionSetupFactory.CreateConnection(connection, modemSetup, securityV2);
        }

        #endregion Constructors

        #region Properties

        public ListWithEvents<LDControlPoint> ControlPoints { get; protected set; }

        public Guid Guid { get; set; }

        public bool PollingAktiv { get; set; }

        /// <summary>
        /// Not stored: it is read from ConnectionSetup each time.
        /// </summary>
        public PollingMethod PollingMethod { get { return ConnectionSetup.PollingMethod; }  }

        public ILocalityConnectionSetup ConnectionSetup { get { return m_ConnectionSetup; } set { m_ConnectionSetup = value; } }

        /// <summary>
        /// Nothing in this class assigns this value; here it is only compared in Equals.
        /// </summary>
        public UInt16 ChecksumSpecialdays { get; protected set; }

        public ISecurity Security { get; protected set; }

        #endregion Properties

        #region Methodes

        // Public Methodes

        public static ILocality Create(Gateway source, GatewayConnector connection, DomainSecurityV2 securityV2, IPollerObjectsChanged pollerObjectsChanged, IControlUnitContainer controlUnitContainer, ModemSetup modemSetup)
        {
            ILocality locality;

            // HayesModem and CV17 share one locality class but get different setups from the
            // factory. Any method not listed falls back to CV10, just as the factory falls back to
            // RS232.
            switch (connection.ConnectionMethod)
            {
                case LocalityConnectionType.RS232:
                    locality = new LDLocalityCV10(source, connection, pollerObjectsChanged);
                    break;
                    
                case LocalityConnectionType.USB:
                    locality = new LDLocalityCV12(source, connection, pollerObjectsChanged);
                    break;

                case LocalityConnectionType.HayesModem:
                case LocalityConnectionType.CV17:
                    locality = new LDLocalityCV61(source, connection, securityV2, pollerObjectsChanged, modemSetup);
                    break;

                case LocalityConnectionType.Ethernet:
                    // Ethernet is split by the gateway's CV72Version: only V2 gets the v2 class,
                    // and any other value gets v1.
                    if (source.CV72Version == CV72Version.V2)
                    {
                        locality = new LDLocalityCV72v2(source, connection, securityV2, pollerObjectsChanged);
                    }
                    else
                    {
                        locality = new LDLocalityCV72v1(source, connection, pollerObjectsChanged);
                    }
                    break;

                default:
                    locality = new LDLocalityCV10(source, connection, pollerObjectsChanged);
                    break;
            }
            
            // Guid is assigned again here, although the constructors already copy it from the same
            // source through CopyProperties_exe.
            locality.Guid = source.Guid;
            
            // Replaces the list contents with those control points in the container whose
            // LocalityOID matches this locality's OID. A null container leaves the list empty.
            AddControlUnits(locality, controlUnitContainer);
            
            return locality;
        }
        
        public virtual void CopyFrom(ILocality source)
        {
            CopyProperties(source);
        }
        
        /// <summary>
        /// Calls the virtual CopyProperties, so subclass overrides, such as the port or ID switch
        /// update, run as well.
        /// </summary>
        public virtual void CopyFrom(Gateway source, GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 securityV2)
        {
            CopyProperties(source, connection, modemSetup, securityV2);
        }
        
        /// <summary>
        /// Takes the same data in a different parameter order. This route goes to a private,
        /// non-overridable helper that skips the connection update when connection is null.
        /// </summary>
        public virtual void CopyFrom(GatewayConnector connection, ModemSetup modemSetup, Gateway locality, DomainSecurityV2 security)
        {
            CopyProperties(connection, modemSetup, locality, security);
        }

        public abstract ILocality Clone();

        /// <summary>
        /// Counts the control points whose status is anything other than NotPolled. For example,
        /// three points of which one is NotPolled give 2, and a null list gives 0.
        /// </summary>
        public int NumberOfPolledKPunkts
        {
            get
            {
                int count = 0;
                if (ControlPoints != null)
                {
                    foreach (var kp in ControlPoints)
                    {
                        if (kp.OnlineStatus.OnlineStatus != ULNodeStatus.NotPolled)
                        {
                            count++;
                        }
                    }
                }
                return count;
            }
        }
        
        public virtual void Output()
        {
            StringBuilder outputText = new StringBuilder();

            // The text is built while the instance lock is held; the trace call runs after the
            // lock is released.
            lock (this)
            {
                outputText.AppendFormat("OID = {0}", OID);
                outputText.AppendLine();

                outputText.AppendFormat("Name = {0}", Name);
                outputText.AppendLine();

                outputText.AppendFormat("PollingMethod = {0}", PollingMethod);
                outputText.AppendLine();
                
                outputText.AppendFormat("KPunkts.Count = {0}", ControlPoints.Count);
                outputText.AppendLine();

                outputText.AppendFormat("PollingAktiv = {0}", PollingAktiv);
                outputText.AppendLine();
            }

            SyvotoTrace.Tracer.TraceInformation("LDLocality::Output  {0}", outputText.ToString());
        }
        
        /// <summary>
        /// Control points are compared first by count, then by OID position by position, so lists
        /// [A,B] and [B,A] are unequal. Name and Guid are not compared. ConnectionSetup and
        /// Security are compared only when both sides have one; if either side is null, that field
        /// is skipped rather than counted as a difference.
        /// </summary>
        public virtual bool Equals(ILocality other)
        {
            bool result = ControlPoints.Count == other.ControlPoints.Count;

            // The early return matters because the loop below indexes other.ControlPoints with
            // this list's indices.
            if (result == false)
            {
                return result;
            }
            
            for (int i = 0; i < ControlPoints.Count; i++)
            {
                result &= ControlPoints[i].OID == other.ControlPoints[i].OID;
            }

            result &= PollingAktiv == other.PollingAktiv;
            result &= PollingMethod == other.PollingMethod;
            result &= ChecksumSpecialdays == other.ChecksumSpecialdays;

            if (ConnectionSetup != null && other.ConnectionSetup != null)
            {
                result &= ConnectionSetup.Equals(other.ConnectionSetup);
            }

            if (Security != null && other.Security != null)
            {
                result &= Security.Equals(other.Security);
            }

            return result;
        }

        /// <summary>
        /// Base defaults: the address and encryption checks report equal, and the locality reports
        /// that it is not a modem, unless a subclass overrides these.
        /// </summary>
        public virtual bool IsAddressEqual(ILocality other)
        {
            return true;
        }

        public virtual bool IsEncryptionEqual(ILocality other)
        {
            return true;
        }

        public virtual bool IsModem()
        {
            return false;
        }

        public virtual void PrepareConnect()
        { }
        
        // Private Methodes

        private void Init(long oid, Guid guid, IPollerObjectsChanged pollerObjects)
        {
            lock (this)
            {
                OID = oid;

                Guid = guid;

                // Each instance gets a fresh list. Removed and Added are wired to the poller's
                // ItemRemoved and ItemAdded handlers.
                ControlPoints = new ListWithEvents<LDControlPoint>();
                m_PollerObjects = pollerObjects;

                if (pollerObjects != null)
                {
                    ControlPoints.Removed +=pollerObjects.ItemRemoved;
                    ControlPoints.Added +=pollerObjects.ItemAdded;
                }
                
                // A new locality starts with polling switched on until a copy step overwrites
                // PollingAktiv.
                PollingAktiv = true;
            }
        }
        private static void AddControlUnits(ILocality locality, IControlUnitContainer controlUnitContainer)
        {
            if (controlUnitContainer == null)
            {
                return;
            }
            
            // ToList takes a snapshot of the matching control points before the list is cleared
            // and refilled.
            IEnumerable<LDControlPoint> newlist = controlUnitContainer.Controlpoints.Where<LDControlPoint>(cu => cu.LocalityOID == locality.OID).ToList();
            
            locality.ControlPoints.Clear(true);
            locality.ControlPoints.AddRange(newlist, true);
        }
        
        private void CopyProperties(ILocality source)
        {
            if (source != null)
            {
                OID = source.OID;
                Name = source.Name;
                Guid = source.Guid;

                PollingAktiv = source.PollingAktiv;
                // The setup is taken through the source's Clone() rather than by sharing the
                // source's object.
                ConnectionSetup = source.ConnectionSetup.Clone();
                CopyControlUnits(source);
            }
        }
        
        /// <summary>
        /// Runs only when source is non-null. The existing connection setup is updated in place
        /// from the connector, modem setup and security.
        /// </summary>
        protected virtual void CopyProperties(Gateway source, GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 securityV2)
        {
            if (source != null)
            {
                lock (this)
                {
                    CopyProperties_exe(source);
                    ConnectionSetup.CopyProperties(connection, modemSetup, securityV2);
                }
            }
        }
        
        /// <summary>
        /// Maps the gateway's ObjectName to Name and PollingActive to PollingAktiv. The gateway is
        /// dereferenced directly, so callers must pass a non-null one.
        /// </summary>
        private void CopyProperties_exe(Gateway source)
        {
            OID = source.OID;
            Name = source.ObjectName;
            Guid = source.Guid;
            PollingAktiv = source.PollingActive;
        }
        
        private void CopyProperties(GatewayConnector connection, ModemSetup modemSetup, Gateway locality, DomainSecurityV2 security)
        {
            lock (this)
            {
                CopyProperties_exe(locality);
                if (connection != null)
                {
                    ConnectionSetup.CopyProperties(connection, modemSetup, security);
                }
            }
        }

        /// <summary>
        /// Replaces the whole list with the source's control points instead of merging the two
        /// lists.
        /// </summary>
        private void CopyControlUnits(ILocality source)
        {
            ControlPoints.Clear(true);
            ControlPoints.AddRange(source.ControlPoints, true);
        }
        
        /// <summary>
        /// Finds the concrete class that Create would pick by building a throwaway instance with no
        /// security, poller or container. Because the container is null, no control points are
        /// attached.
        /// </summary>
        public static Type GetType(Gateway source, GatewayConnector connection, ModemSetup modemSetup)
        {
            ILocality locality = LDLocality.Create(source, connection, null, null, null, modemSetup);

            return locality.GetType();
        }
        #endregion Methodes
    }
}
