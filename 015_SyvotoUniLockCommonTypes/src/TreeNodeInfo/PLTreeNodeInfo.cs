/*
 * Describes the nodes of a polled tree as data contract objects: control points, localities and
 * locality connections. Static factories take a poller client object, test its runtime type and
 * pick a node class and constructor. That constructor copies the identity, name, polled flag and
 * online status, and sets the object type and polling method for that kind of node. Subclasses add
 * their own fields and chain CopyFrom to the base, so each subclass copy starts with the shared
 * fields. KnownType attributes on the base classes let the serializer carry a subclass wherever a
 * base type is declared.
 */
namespace Syvoto.UniLock.Common.Types.TreeNodeInfo
{
    using Syvoto.SharedLibrary.Interfaces;
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.PollerClientCommunication;
    using System.Runtime.Serialization;

    /// <summary>
    /// These entries let DataContractSerializer handle a control point, locality or connection
    /// instance placed where PLTreeNodeInfo is declared; the deeper subclasses are registered on
    /// their own parents further down.
    /// </summary>
    [KnownType(typeof(PLTreeNodeInfoControlpoint))]
    [KnownType(typeof(PLTreeNodeInfoLocality))]
    [KnownType(typeof(PLTreeNodeInfoLocalityConnection))]
    [DataContract(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    public class PLTreeNodeInfo : ITreeNodeInfo, ICopyable<PLTreeNodeInfo>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PLTreeNodeInfo(long oid, UniLockObjectType objectType, PollingMethod pollingMethod, string name, bool pollingActive, ULNodeStatus pollingStatus)
        {
            this.OID = oid;
            this.ObjectType = objectType;
            this.PollingMethod = pollingMethod;
            this.Name = name;
            this.PollingActive = pollingActive;
            this.OnlineStatus = pollingStatus;
        }

        /// <summary>
        /// DataContractSerializer fills these properties without running any constructor, so a
        /// deserialized node skips the connection-type checks that the locality constructors make.
        /// </summary>
        [DataMember]
        public long OID { get; set; }

        [DataMember]
        public UniLockObjectType ObjectType { get; set; }

        [DataMember]
        public PollingMethod PollingMethod { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool PollingActive { get; set; }

        [DataMember]
        public ULNodeStatus OnlineStatus { get; set; }

        /// <summary>
        /// Convenience method to copy values from external PLTreeNodeInfo object.
        /// </summary>
        public void CopyFrom(PLTreeNodeInfo source)
        {
            // A null source is not an error here: it resets this object through Clear instead of
            // copying.
            if (source != null)
            {
                this.OID = source.OID;
                this.ObjectType = source.ObjectType;
                this.PollingMethod = source.PollingMethod;
                this.Name = source.Name;
                this.PollingActive = source.PollingActive;
                this.OnlineStatus = source.OnlineStatus;
            }
            else
            {
                this.Clear();
            }
        }

        /// <summary>
        /// Convenience method to clear the contents of an object.
        /// </summary>
        public void Clear()
        {
            // ObjectType is not reset, so a cleared node keeps its kind; PollingMethod falls back
            // to Continuous, the value the control point and plain locality constructors use.
            this.OID = 0;
            this.PollingMethod = PollingMethod.Continuous;
            this.Name = string.Empty;
            this.PollingActive = false;
            this.OnlineStatus = ULNodeStatus.Unknown;
        }

        /// <summary>
        /// ToString override for convenience only.
        /// </summary>
        public override string ToString()
        {
            // Example: a node named Door with Continuous polling prints its OID through ToHex,
            // followed by ": (Door-Continuous)".
            return string.Format("{0}: ({1}-{2})", this.OID.ToHex(), Name, PollingMethod);
        }
    }

    [DataContract(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    public class PLTreeNodeInfoControlpoint : PLTreeNodeInfo, ITreeNodeInfoControlpoint, ITreeNodeInfo, ICopyable<PLTreeNodeInfoControlpoint>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PLTreeNodeInfoControlpoint(long oid, UniLockObjectType objectType, PollingMethod pollingMethod, string name, bool pollingActive, ULNodeStatus onlineStatus, uint localityOID )
            : base(oid, objectType, pollingMethod, name, pollingActive, onlineStatus)
        {
            // The uint argument widens into the long property, so any value passed here fits.
            this.LocalityOID = localityOID;
        }

        /// <summary>
        /// Build a data transfer class from the poller client object.
        /// </summary>
        public PLTreeNodeInfoControlpoint(PLControlPoint source)
            : base(source.OID, UniLockObjectType.KPunkt, PollingMethod.Continuous, source.Name, source.Polled, source.OnlineStatus)
        {
            // The base call fixes this node as a KPunkt with Continuous polling and takes
            // PollingActive from the source's Polled flag, leaving only the locality link to copy
            // here.
            this.LocalityOID = source.LocalityOID;
        }

        [DataMember]
        public long LocalityOID { get; set; }

        /// <summary>
        /// Convenience method to copy values from external PLTreeNodeInfoControlpoint object.
        /// </summary>
        public void CopyFrom(PLTreeNodeInfoControlpoint source)
        {
            base.CopyFrom(source);
            this.LocalityOID = source.LocalityOID;
        }

    }

    public class PLTreeNodeInfoControlpointFactory
    {
        /// <summary>
        /// The result is typed as the base class, but it is still the control point subclass at run
        /// time, and the KnownType list on the base lets it serialize as such.
        /// </summary>
        public static PLTreeNodeInfo GetControlUnitInfo(PLControlPoint newPollerObject)
        {
            return new PLTreeNodeInfoControlpoint(newPollerObject);
        }
    }


    /// <summary>
    /// Registers the modem subclass so a modem locality node can be serialized where
    /// PLTreeNodeInfoLocality or PLTreeNodeInfo is declared.
    /// </summary>
    [KnownType(typeof(PLTreeNodeInfoLocalityHayesModem))]
    [DataContract(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    public class PLTreeNodeInfoLocality : PLTreeNodeInfo, ITreeNodeInfoLocality, ITreeNodeInfo, ICopyable<PLTreeNodeInfoLocality>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PLTreeNodeInfoLocality(long oid, UniLockObjectType objectType, PollingMethod pollingMethod, string name, bool pollingActive, ULNodeStatus onlineStatus, IPLLocalityConnection connection)
            : base(oid, objectType, pollingMethod, name, pollingActive, onlineStatus)
        {
            // Only the connection's kind and OID are kept, not the connection object itself, so
            // the node stays a flat data contract.
            this.ConnectionType = connection.GetConnectionType();
            this.ConnectionOID = connection.OID;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        public PLTreeNodeInfoLocality(PLLocality source)
            : base(source.OID, UniLockObjectType.Lokalitet, PollingMethod.Continuous, source.Name, source.Polled, source.OnlineStatus)
        {
            // This overload is for localities without a dedicated constructor: the CV17, Ethernet
            // and HayesModem connection types are refused with ArgumentException, and any other
            // type falls through to Init.
            switch (source.ConnectionType)
            {
                case LocalityConnectionType.CV17:
                    {
                        throw new System.ArgumentException("This constructor is not allowed for IP Modem localities");
                    }

                case LocalityConnectionType.Ethernet:
                    {
                        throw new System.ArgumentException("This constructor is not allowed for IP localities");
                    }

                case LocalityConnectionType.HayesModem:
                    {
                        throw new System.ArgumentException("This constructor is not allowed for Modem localities");
                    }
            }
            Init(source);
        }

        /// <summary>
        /// Unlike the plain overload, a CV72 locality keeps the source's own PollingMethod and is
        /// not checked against connection types.
        /// </summary>
        public PLTreeNodeInfoLocality(PLLocalityCV72 source)
            : base(source.OID, UniLockObjectType.Lokalitet, source.PollingMethod, source.Name, source.Polled, source.OnlineStatus)
        {
            Init(source);
        }

        /// <summary>
        /// Modem localities get TimeLimited polling whatever the source reports.
        /// </summary>
        public PLTreeNodeInfoLocality(PLLocalityHayesModem source)
            : base(source.OID, UniLockObjectType.Lokalitet, PollingMethod.TimeLimited, source.Name, source.Polled, source.OnlineStatus)
        {
            Init(source);
        }

        [DataMember]
        public LocalityConnectionType ConnectionType { get; set; }

        [DataMember]
        public long ConnectionOID { get; set; }

        /// <summary>
        /// Convenience method to copy values from external PLTreeNodeInfoLocality object.
        /// </summary>
        public void CopyFrom(PLTreeNodeInfoLocality source)
        {
            base.CopyFrom(source);
            this.ConnectionType = source.ConnectionType;
            this.ConnectionOID = source.ConnectionOID;
        }

        /// <summary>
        /// Shared by the three source constructors; because it takes the PLLocality base type, it
        /// copies the same two connection fields whichever subclass is passed in.
        /// </summary>
        private void Init(PLLocality source)
        {
            this.ConnectionType = source.ConnectionType;
            this.ConnectionOID = source.ConnectionOID;
        }
    }

    /// <summary>
    /// Registers the CV17 and modem connection subclasses so they can be serialized where the
    /// connection base type is declared.
    /// </summary>
    [KnownType(typeof(PLTreeNodeInfoLocalityConnectionCV17))]
    [KnownType(typeof(PLTreeNodeInfoLocalityConnectionHayesModem))]
    [DataContract(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    public class PLTreeNodeInfoLocalityConnection: PLTreeNodeInfo, ITreeNodeInfoLocalityConnection, ITreeNodeInfo
    {
        public PLTreeNodeInfoLocalityConnection(uint OID, UniLockObjectType objectType, PollingMethod pollingMethod, string name, bool pollingActive, ULNodeStatus onlineStatus, LocalityConnectionType connectionType )
             : base(OID, objectType, pollingMethod, name, pollingActive, onlineStatus)
        {
            this.ConnectionType = connectionType;
        }

        public PLTreeNodeInfoLocalityConnection(PLLocalityConnection source)
            : base(source.OID, UniLockObjectType.LokalitetsForbindelse, source.PollingMethod, source.Name, source.Polled, source.OnlineStatus)
        {
            Name = source.Name;
            // The kind comes from the source's GetConnectionType, so a plain connection node
            // reports whatever the poller object returns; the CV17 and modem subclasses replace it
            // afterwards.
            ConnectionType = source.GetConnectionType();
        }

        /// <summary>
        /// The protected setter means only this class and its subclasses can set the kind; the CV17
        /// and modem subclasses use it to overwrite whatever their base constructor stored.
        /// </summary>
        [DataMember]
        public LocalityConnectionType ConnectionType { get; protected set; }

        public override string ToString()
        {
            // Example: a connection named Line1 of kind HayesModem with TimeLimited polling prints
            // as "Line1: HayesModem, TimeLimited"; unlike the base format, the OID is not shown.
            return string.Format("{0}: {1}, {2}", Name, ConnectionType, PollingMethod);
        }
    }

    [DataContract(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    public class PLTreeNodeInfoLocalityConnectionCV17 : PLTreeNodeInfoLocalityConnection
    {
        public PLTreeNodeInfoLocalityConnectionCV17(uint OID, UniLockObjectType objectType, PollingMethod pollingMethod, string name, bool pollingActive, ULNodeStatus onlineStatus, LocalityConnectionType connectionType)
            : base(OID, objectType, pollingMethod, name, pollingActive, onlineStatus, connectionType)
        {
            // The connectionType argument is passed to the base and then overwritten, so every
            // instance built here reports CV17.
            ConnectionType = LocalityConnectionType.CV17;
        }
        public PLTreeNodeInfoLocalityConnectionCV17( PLLocalityConnection source )
            : base(source)
        {
            // base(source) stored the result of GetConnectionType; it is replaced with CV17
            // whatever the source returned.
            ConnectionType = LocalityConnectionType.CV17;
        }
    }

    public class PLTreeNodeInfoLocalityConnectionFactory
    {
        public static PLTreeNodeInfo GetConnectionInfo(PLLocalityConnection connection)
        {
            // The first matching test wins: HayesModem, then CV17, and any other connection falls
            // back to the plain class whose kind comes from the source.
            if (connection is PLLocalityConnectionHayesModem)
            {
                return new PLTreeNodeInfoLocalityConnectionHayesModem(connection);
            }

            if (connection is PLLocalityConnectionCV17)
            {
                return new PLTreeNodeInfoLocalityConnectionCV17(connection);
            }

            return new PLTreeNodeInfoLocalityConnection(connection);
        }
    }

    [DataContract(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    public class PLTreeNodeInfoLocalityConnectionHayesModem : PLTreeNodeInfoLocalityConnection
    {
        public PLTreeNodeInfoLocalityConnectionHayesModem(uint OID, UniLockObjectType objectType, PollingMethod pollingMethod, string name, bool pollingActive, ULNodeStatus onlineStatus, LocalityConnectionType connectionType)
            : base(OID, objectType, pollingMethod, name, pollingActive, onlineStatus, connectionType)
        {
            // As in the CV17 subclass, the passed connectionType is overwritten, so every instance
            // built here reports HayesModem.
            ConnectionType = LocalityConnectionType.HayesModem;
        }

        public PLTreeNodeInfoLocalityConnectionHayesModem(PLLocalityConnection source)
            : base(source)
        {
            // Replaces the kind that base(source) took from GetConnectionType.
            ConnectionType = LocalityConnectionType.HayesModem;
        }
    }

    public class PLTreeNodeInfoLocalityFactory
    {
        public static PLTreeNodeInfo GetLocalityInfo(PLLocality newPollerObject)
        {
            // Each cast picks a matching constructor overload at compile time. Modem localities
            // yield the modem subclass; the others yield a plain PLTreeNodeInfoLocality.
            if (newPollerObject is PLLocalityCV72)
            {
                return new PLTreeNodeInfoLocality(newPollerObject as PLLocalityCV72);
            }

            if (newPollerObject is PLLocalityCV12)
            {
                // CV12 localities use the plain overload, so they get Continuous polling and still
                // go through its connection-type check.
                return new PLTreeNodeInfoLocality(newPollerObject);
            }

            if (newPollerObject is PLLocalityHayesModem)
            {
                // The modem subclass also carries the COM port; its constructor throws for
                // connection kinds other than HayesModem and CV17.
                return new PLTreeNodeInfoLocalityHayesModem(newPollerObject as PLLocalityHayesModem);
            }

            // Any other locality goes through the plain overload, which throws ArgumentException
            // if its connection type is CV17, Ethernet or HayesModem.
            return new PLTreeNodeInfoLocality(newPollerObject);
        }
    }

    [DataContract(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    public class PLTreeNodeInfoLocalityHayesModem : PLTreeNodeInfoLocality, ITreeNodeInfoLocalityHayesModem, ITreeNodeInfoLocality, ITreeNodeInfo
    {
        public PLTreeNodeInfoLocalityHayesModem(PLLocalityHayesModem source)
            : base(source)
        {
            // The base constructor copies only the shared and connection fields, so the port has
            // to be taken from the source here.
            this.Comport = source.Comport;
            this.PollingMethod = PollingMethod.TimeLimited;
            // base(source) binds to the PLLocalityHayesModem overload, which already set
            // TimeLimited polling and copied ConnectionType through Init; this switch therefore
            // acts as a check on that kind.
            switch (source.ConnectionType)
            {
                // Example: a source whose ConnectionType is CV17 is accepted and kept, while
                // Ethernet reaches the default branch and throws with the type named in the
                // message.
                case LocalityConnectionType.HayesModem:
                case LocalityConnectionType.CV17:
                    {
                        this.ConnectionType = source.ConnectionType;
                        break;
                    }

                default:
                    {
                        throw new System.ArgumentException(string.Format("Unsupported modem connection method {0}", source.ConnectionType));
                    }
            }
        }

        /// <summary>
        /// Stored as a byte, so port numbers range from 0 to 255.
        /// </summary>
        [DataMember]
        public byte Comport { get; set; }

        /// <summary>
        /// Convenience method to copy values from external PLTreeNodeInfoLocalityHayesModem object.
        /// </summary>
        public void CopyFrom(PLTreeNodeInfoLocalityHayesModem source)
        {
            // Runs the locality copy first, which handles the shared and connection fields, and
            // then adds the port that only this subclass owns.
            base.CopyFrom(source);
            this.Comport = source.Comport;
        }
    }
}
