/*
 * Abstract base for locality connections. It owns one dialup unit and relays that unit's
 * DataReceived, ConnectionAborted and DataStringEndReached events to its own subscribers, so
 * listeners stay attached to the connection even when a subclass swaps the unit. Subclasses pick
 * the unit in their constructors and decide which of Init, Open, InitRemoteUnit and
 * ConnectRemoteUnit does real work. Sending, closing and releasing pass straight through to the
 * unit.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection
{
    using CommonClassLib;
    using Driver;
    using DialupUnit;
    using DataPacket;
    using System;
    using Types.DataContracts.Enums;
    using Types.LiveDataTypes.Connection;
    using Types.LiveDataTypes.Locality;

    public abstract class LocalityConnectionBase : ILocalityConnection, IPollerDriver
    {
        /// <summary>
        /// Written only through the DialupUnit property setter, so the event wiring follows every
        /// replacement.
        /// </summary>
        private ILocalityDialupUnit m_DialupUnit;

        public abstract LocalityConnectionMethod ConnectionMethod { get; }

        public int MaxTimeout
        {
            // Reports 0 when no dialup unit is set; otherwise it reports the unit's own value.
            get { return DialupUnit != null ? DialupUnit.MaxTimeout : 0; }
        }

        public ConnectStatus ConnectionStatus
        {
            get { return DialupUnit.ConnectionStatus; }
        }

        public abstract void Init(ILocalityConnectionSetup connectionSetup);

        public abstract void Open();

        public abstract void InitRemoteUnit(ILocality setup);

        public abstract void ConnectRemoteUnit(ILocality remoteUnit);
        public event Action DataStringEndReached;
        public event Action<byte[], int, UInt16> DataReceived;
        public event Action ConnectionAborted;

        public ILocalityDialupUnit DialupUnit
        {
            get { return m_DialupUnit; }
            // Order matters here. Unhooking runs while the field still holds the old unit, so that
            // unit's events stop reaching this object. Hooking after the assignment attaches the
            // handlers to the new unit. Assigning null only detaches the old unit.
            protected set
            {
                UnhookDialupUnit();
                m_DialupUnit = value;
                HookDialupUnit();
            }
        }

        /// <summary>
        /// Plain flag with no logic in this class; each subclass constructor clears it.
        /// </summary>
        public bool IsConnectionBusy { get; set; }

        public void RemoteUnitInitalizedSuccessfully()
        {
            DialupUnit.RemoteUnitInitalizedSuccessfully();
        }

        public CommunicationStatus SendPacket(IDataPacketTransmit packet)
        {
            return DialupUnit.SendPacket(packet);
        }

        /// <summary>
        /// Default does nothing; a subclass overrides it to forward cancelling to its unit.
        /// </summary>
        public virtual void CancelConnection()
        {
        }

        public void Close()
        {
            // Close and Release do nothing when no unit is set.
            if (DialupUnit != null) DialupUnit.Close();
        }

        public void Release()
        {
            if (DialupUnit != null) DialupUnit.Release();
        }

        /// <summary>
        /// Protected so subclasses can raise the abort themselves; it is also the handler hooked to
        /// the unit's own abort event.
        /// </summary>
        protected void OnConnectionAborted()
        {
            if (ConnectionAborted != null) ConnectionAborted();
        }

        private void OnDataStringEndReached()
        {
            // Copying the delegate to a local makes the null check and the call see the same
            // invocation list.
            var handler = DataStringEndReached;
            if (handler != null) handler();
        }

        private void OnDataReceived(byte[] dataBytes, Int32 noOfBytes, UInt16 elapsedMilliseconds)
        {
            if (DataReceived != null) DataReceived(dataBytes, noOfBytes, elapsedMilliseconds);
        }

        private void HookDialupUnit()
        {
            // A null unit is skipped, so setting DialupUnit to null hooks nothing.
            if (DialupUnit != null)
            {
                DialupUnit.DataReceived += OnDataReceived;
                DialupUnit.ConnectionAborted += OnConnectionAborted;
                DialupUnit.DataStringEndReached += OnDataStringEndReached;
            }
        }

        /// <summary>
        /// Protected so a subclass can detach the current unit before replacing it. Removing
        /// handlers that were never added has no effect in C#, so calling this ahead of the setter,
        /// which unhooks again, changes nothing.
        /// </summary>
        protected void UnhookDialupUnit()
        {
            if (DialupUnit != null)
            {
                DialupUnit.DataReceived -= OnDataReceived;
                DialupUnit.ConnectionAborted -= OnConnectionAborted;
                DialupUnit.DataStringEndReached -= OnDataStringEndReached;
            }
        }
    }
}
