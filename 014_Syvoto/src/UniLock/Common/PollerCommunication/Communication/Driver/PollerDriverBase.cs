using System;

using System.Diagnostics;

using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.SharedLibrary.Diagnostics;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver
{
    /// <summary>
    /// Station driver base class. 
    /// </summary>
    public abstract class PollerDriverBase
    {
        /// <summary>
        /// Size of the per-driver receive buffer, in bytes.
        /// </summary>
        protected const int ReceiveBufferSize = 1024;

        protected ConnectStatus m_ConnectionStatus;
        protected IAsyncResult m_AsyncResult;
        protected Stopwatch m_PingTimer;
        protected int m_MaxTimeout;

        /// <summary>
        /// Initializes a new instance of the <see cref="PollerDriverBase"/> class.
        /// </summary>
        public PollerDriverBase()
        {
            ConnectionType = ConnectionTypeEnum.Unknown;
            m_ConnectionStatus = ConnectStatus.Closed;
            // Default timeout, exposed through MaxTimeout. Derived drivers may overwrite the
            // field.
            m_MaxTimeout = 6000;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PollerDriverBase"/> class.
        /// </summary>
        /// <param name="typeOfConnection">The type of connection.</param>
        public PollerDriverBase(ConnectionTypeEnum typeOfConnection)
            : this()
        {
            ConnectionType = typeOfConnection;
        }

        /// <summary>
        /// Occurs when data is received.
        /// </summary>
        public event Action<byte[], int, ushort> DataReceived;

        /// <summary>
        /// Occurs when connection fails/disconnected or similar
        /// </summary>
        public event Action ConnectionAborted;

        /// <summary>
        /// Occurs when protocolstring for a Locality communication driver end char is found
        /// </summary>
        public event Action DataStringEndReached;

        public virtual ConnectStatus ConnectionStatus 
        {
            get
            {
                return m_ConnectionStatus;
            }
            protected set
            {
                m_ConnectionStatus = value;
            }
        }

        public ConnectionTypeEnum ConnectionType { get; protected set; }
        
        public virtual string EncryptionKeyString { get { return string.Empty; } }

        public string ThreadName { get; set; }

        public int MaxTimeout { get { return m_MaxTimeout; } }

        protected byte[] m_ReceiveBuffer = new byte[ReceiveBufferSize];

        public virtual void CancelConnection()
        {
        }

        /// <summary>
        /// Releases this instance.
        /// </summary>
        public void Release()
        {
            // A driver still in Opening also counts as connected, so Release closes a connection
            // that is only half open.
            if (IsConnected)
                Close();
        }
        #region ABSTRACT
        /// <summary>
        /// Opens this driverInterface.
        /// </summary>
        public abstract void Open();

        /// <summary>
        /// Sends the packet.
        /// </summary>
        /// <param name="packet">The packet.</param>
        /// <returns></returns>
        public abstract CommunicationStatus SendPacket(IDataPacketTransmit packet);

        /// <summary>
        /// Closes this driverInterface
        /// </summary>
        public abstract void Close();
        #endregion ABSTRACT
        #region PROTECTED
        /// <summary>
        /// Gets a value indicating whether the driver is open or opening.
        /// </summary>
        protected bool IsConnected
        {
            get
            {
                return (ConnectionStatus == ConnectStatus.Open) ||
                       (ConnectionStatus == ConnectStatus.Opening);
            }
        }

        /// <summary>
        /// Called when data is received. Publishes the Event DataReceived.
        /// </summary>
        /// <param name="dataBytes">The data bytes.</param>
        protected virtual void OnDataReceived(byte[] dataBytes, int noOfBytes, ushort elapsedMilliseconds)
        {
            // Copy the delegate to a local before testing it, or a handler unsubscribing on
            // another thread between the check and the call can cause a NullReferenceException.
            if (DataReceived != null)
            {
                DataReceived(dataBytes, noOfBytes, elapsedMilliseconds);
            }
        }

        /// <summary>
        /// Called when connection is aborted. Publishes the Event ConnectionAborted.
        /// </summary>
        protected void OnConnectionAborted()
        {
            if (ConnectionAborted != null)
            {
                ConnectionAborted();
            }
        }

        /// <summary>
        /// Called when data string end is reached. Publishes the Event DataStringEndReached.
        /// </summary>
        protected void OnDataStringEndReached()
        {
            DebugInfo.AddMethodInfo();

            if (DataStringEndReached != null)
            {
                DataStringEndReached();
            }
        }
        /// <summary>
        /// gets the Driver name
        /// </summary>
        /// <returns></returns>
        protected virtual string GetDriverName()
        {
            return string.Empty;
        }
        #endregion PROTECTED
    }
}
