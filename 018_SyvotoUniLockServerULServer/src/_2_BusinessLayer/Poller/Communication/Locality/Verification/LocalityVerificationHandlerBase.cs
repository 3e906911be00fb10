/*
 * When verification of a CV72 locality fails, switches the shared driver factory between the V1
 * and V2 protocol variants. VerificationFailed picks the direction from the current protocol type
 * and the connection's busy flag, and brackets any switch with the LocalityChanging and
 * LocalityChanged events. A switch releases the old protocol, installs a new encryption factory,
 * then builds the new protocol from that encryption factory and the locality's live data.
 * ChangeCV72Version instead saves a new version to the database, closes the connection and always
 * ends by throwing ConnectionChangedException so the caller retries.
 */
using System.Collections.Generic;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Verification
{
    /// <summary>
    /// Base handler for verifying cv72, temporarily switch protocol.
    /// </summary>
    public class LocalityVerificationHandlerBase
    {
        /// <summary>
        /// Holds the current protocol, encryption factory, connection and communication handler;
        /// the switch methods replace parts of it in place, and both events pass this same
        /// instance.
        /// </summary>
        protected IPollerDriverFactory m_Factory;
	    private readonly IPollerObjectsFinder m_PollerObjectsFinder;
	    private readonly IPollerObjects m_PollerObjectsContainer;

	    public LocalityVerificationHandlerBase(
            IPollerDriverFactory factory, 
            IPollerObjects pollerObjectsContainer,
            IPollerObjectsFinder pollerObjectsFinder)
        {
            m_Factory = factory;
		    m_PollerObjectsContainer = pollerObjectsContainer;
		    m_PollerObjectsFinder = pollerObjectsFinder;
        }

        public event System.Action<IPollerDriverFactory> LocalityChanging;

        public event System.Action<IPollerDriverFactory> LocalityChanged;

	    /// <summary>
	    /// Chooses by current state: a V1 protocol is always switched to V2, busy or not; any other
	    /// protocol is switched to V1 only when the connection is not busy. For example, a busy
	    /// connection on V2 makes no switch, but both events are still raised.
	    /// </summary>
	    public void VerificationFailed(ILocality locality)
	    {
		    OnLocalityChanging();
		    if (!m_Factory.GetLocalityConnection().IsConnectionBusy  ||  IsLocalityProtocolV1())
		    {
			    if (IsLocalityProtocolV1())
			    {
				    TryAsCV72v2(locality);
			    }
			    else
			    {
				    TryAsCV72v1(locality);
			    }
		    }
		    OnLocalityChanged();
	    }

	    /// <summary>
	    /// Closes the connection before saving the new version with a system operator session, then
	    /// throws ConnectionChangedException, so this method never returns normally and callers
	    /// must let that exception reach the retry logic.
	    /// </summary>
	    protected void ChangeCV72Version(ILocality locality, CV72Version newVersion)
	    {
		    //  Close the connection
		    m_Factory.GetLocalityCommunicationHandler().Close();

		    //  Change protocol version
		    _0_ServerController.ServerController.ServerComponents.BizManager.DataManipulation.Gateway.ChangeCV72Version(locality.OID, newVersion,
			    new dbSessionInfo(Syvoto.UniLock.Common.CommonClassLib.Operators.SystemOperator.Instance,
				    Syvoto.UniLock.Common.CommonClassLib.Operators.BuiltInOperatorGroup.Instance,  null, SoftwareNumber.E_UNILOCK_POLLER_2012), true, true);

            DebugInfo.AddMethodInfo(string.Format("Saved CV72 '{0}' as {1}", locality.Name, newVersion), true);

            //  Throw a connection changed exception to retry.
            throw new Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler.ConnectionChangedException("Locality saved as CV72 " + newVersion.ToString());
	    }

	    /// <summary>
	    /// The encryption factory is set before the protocol is built because the protocol
	    /// constructor reads it back from m_Factory. The security object is passed through an "as"
	    /// cast, so non-V1 security data yields null.
	    /// </summary>
	    private void TryAsCV72v1(ILocality locality)
	    {
		    DebugInfo.AddMethodInfo($"Failed verifying CV72 '{locality.Name}' as V2. Trying as V1", true);

		    //  Release old protocol
		    m_Factory.GetLocalityProtocol().Release();

		    //  Set encryption factory
		    m_Factory.SetEncryptionFactory(new EncryptionFactoryCV72v1(locality.Security as ISecurityV1Data));

		    //  Set and add V1 protocol to handler
		    m_Factory.SetLocalityProtocol(new ProtocolCV72v1(m_Factory.GetEncryptionFactory(), GetLiveData(locality.OID)));

		    //  Switch back to idle to complete verification and detect communication protocol again
		    m_Factory.GetLocalityConnection().IsConnectionBusy = false;
	    }

	    /// <summary>
	    /// The locality is reloaded as a V2 object so that its Security holds V2 data; the
	    /// reassignment is local to this method. Unlike the V1 path, the busy flag is not cleared;
	    /// the factory is handed to the communication handler only when that handler is
	    /// LocalityCommunicationHandlerCV72v2.
	    /// </summary>
	    private void TryAsCV72v2(ILocality locality)
	    {
		    DebugInfo.AddMethodInfo($"Failed verifying CV72 '{locality.Name}' as V1. Trying as V2", true);

		    //  Load V2 locality instead of V1
		    locality = GetLocalityV2(locality);

		    //  Release old protocol
		    m_Factory.GetLocalityProtocol().Release();

		    //  Set encryption factory
		    m_Factory.SetEncryptionFactory(new EncryptionFactoryV2(locality.Security as ISecurityV2Data));

		    //  Set and add V2 protocol to handler
		    m_Factory.SetLocalityProtocol(new ProtocolCV72v2(m_Factory.GetEncryptionFactory(), GetLiveData(locality.OID)));

		    //  Switch back to idle to complete verification and detect communication protocol again
		    ILocalityCommunicationHandler localityCommunicationHandler = m_Factory.GetLocalityCommunicationHandler();
		    (localityCommunicationHandler as LocalityCommunicationHandlerCV72v2)?.SetFactory(m_Factory);
	    }

	    /// <summary>
	    /// The finder's boolean result is not checked; whatever the out parameter holds is returned
	    /// as the protocol's live data.
	    /// </summary>
	    private ILiveData GetLiveData(long oid)
	    {
		    ILocalityLiveData liveData;
		    m_PollerObjectsFinder.GetLocalityLiveData(oid, out liveData);
		    return liveData;
	    }

	    /// <summary>
	    /// Compares exact runtime types, so a subclass of ProtocolCV72v2 does not count as V2.
	    /// </summary>
	    private bool IsLocalityProtocolV2()
		{
			return m_Factory.GetLocalityProtocol().GetType() == typeof(ProtocolCV72v2);
		}

		/// <summary>
		/// Exact type match as above; a subclass of ProtocolCV72v1 makes VerificationFailed take
		/// the non-V1 branch.
		/// </summary>
		private bool IsLocalityProtocolV1()
		{
			return m_Factory.GetLocalityProtocol().GetType() == typeof(ProtocolCV72v1);
		}

		/// <summary>
		/// Loads the stored V2 security for the locality's OID and wraps its encryption key, access
		/// code and net ID.
		/// </summary>
		private ISecurityV2Data GetSecurityV2Data(ILocality locality)
		{
			DomainSecurityV2 newSecurity;
			_0_ServerController.ServerController.ServerComponents.BizManager.DataManipulation.SecurityV2.Load(locality.OID, out newSecurity);
			return new SecurityV2Data(newSecurity.EncryptionKey, newSecurity.AccessCode, newSecurity.NetID);
		}

		/// <summary>
		/// Loads the gateway record and the V2 security by OID; only the gateway, connector,
		/// security and poller objects container go into the new LDLocalityCV72v2.
		/// </summary>
		private ILocality GetLocalityV2(ILocality locality)
		{
			Gateway gw;
			GatewayConnector connector;
			DomainSecurityV2 security;
			ModemSetup setup;
			DomainEncryptionAccessCode accessCode;
			List<dbListCustomData> exData;

			_0_ServerController.ServerController.ServerComponents.BizManager.DataManipulation.Gateway.Load(out gw,
				out connector, out setup, out accessCode, out exData, locality.OID);

			_0_ServerController.ServerController.ServerComponents.BizManager.DataManipulation.SecurityV2.Load(locality.OID, out security);

			return new LDLocalityCV72v2(gw, connector, security, m_PollerObjectsContainer);
		}

		/// <summary>
		/// Raised before the busy check, so subscribers see it even when no switch happens.
		/// </summary>
		private void OnLocalityChanging()
		{
			LocalityChanging?.Invoke(m_Factory);
		}

		private void OnLocalityChanged()
		{
			LocalityChanged?.Invoke(m_Factory);
		}
	}
}
