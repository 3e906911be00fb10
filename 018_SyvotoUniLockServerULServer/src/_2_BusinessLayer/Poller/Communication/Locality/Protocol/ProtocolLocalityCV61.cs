using System.Collections.Generic;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
	public class ProtocolLocalityCV61 : ProtocolLocalityHayesModem
	{
		public ProtocolLocalityCV61( IEncryptionFactory encryptionFactory, ILiveData liveData )
		: base( encryptionFactory, liveData )
		{
			//nothing to do
		}

		public IDataPacketTransmit GetAccessCodeRequest( string existingAccessCode )
		{
			DebugInfo.AddMethodInfoWithCaller();
			return DataPacketTransmitCV61.AccessCodeRequest( existingAccessCode );
		}

		public IDataPacketTransmit GetChangeAccessCodeRequest( string existingAccessCode, string newAccessCode )
		{
			DebugInfo.AddMethodInfoWithCaller();
			return DataPacketTransmitCV61.ChangeAccessCodeRequest( existingAccessCode, newAccessCode );
		}

		/// <summary>
		/// This overrides the base, which returns null, so CV61 units always get a data-counter
		/// request as their check packet.
		/// </summary>
		public override IDataPacketTransmit GetCheckUnitPacket()
		{
			DebugInfo.AddMethodInfoWithCaller();
			// normally you would make a real request for something that should come back, however the system likes to have the data count for the full log and that is what we are using here
			//  so, just send the default packet to indicate a failed
			return DataPacketTransmitCV61.DataCountersRequest( CV61DataCounterMode.Default );
		}

		public override IDataPacketTransmit GetProductNameRequest()
		{
			DebugInfo.AddMethodInfoWithCaller();
			return DataPacketTransmitCV61.ProductNameRequest();
		}

		/// <summary>
		/// The product-name request always goes first. The access-code request is added only for
		/// LocalityPhone modems, and m_ModemType is read when the steps are enumerated.
		/// </summary>
		public override IEnumerable<IDataPacketTransmit> GetVerificationSteps()
		{
			yield return GetProductNameRequest();

			if( m_ModemType == ModemType.LocalityPhone )
			{
				yield return GetAccessCodeRequest( GetAccessCode() );
			}
		}

		/// <summary>
		/// This matches the condition that adds the access-code step in GetVerificationSteps, so
		/// keep the two in step.
		/// </summary>
		public override bool IsLocalityCheckable()
		{
			return ( m_ModemType == ModemType.LocalityPhone );
		}
	}
}
