/*
 * Adapts Hayes-style modem traffic to the protocol base. It recognises packets of this protocol by
 * their Hayes transmit and receive packet types. It decides whether a received response answers a
 * transmitted command and treats Busy, NoAnswer and NoDialtone replies as failed communication. It
 * also maps modem response values to receive packets and yields command-mode and hangup steps for
 * disconnecting. Several answers are fixed: nacks are never reported, every received packet counts
 * as valid, relay packets pass through unchanged, and there are no verification steps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.SymbolStore;
using System.Linq;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.PollerCommunication.Communication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
	public class ProtocolHayesModem : ProtocolBase
	{
		/// <summary>
		/// Matched by plain equality in IsFailed, so a Command value carrying one of these flags
		/// together with another would equal no entry and would not count as a failure.
		/// </summary>
		private static readonly List<HayesModemCommand> m_FailedResponses =
			new List<HayesModemCommand>
				{
					HayesModemCommand.Busy,
					HayesModemCommand.NoAnswer,
					HayesModemCommand.NoDialtone
				};

		public ProtocolHayesModem( IEncryptionFactory encryptionFactory, ILiveData liveData ) : base( encryptionFactory, liveData )
		{
			// nothing to do
		}

		public override bool IsPacketExpected( IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket )
		{
			return IsExpected( transmittedPacket, receivedPacket );
		}

		public static bool IsExpected( IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket )
		{
			var result = false;
			var transmitCommand = transmittedPacket as DataPacketTransmitHayesModem;
			var receiveCommand = receivedPacket as DataPacketReceiverHayesModem;

			// If either packet is not a Hayes packet, the pair is never expected.
			if( transmitCommand != null
				&& receiveCommand != null )
			{
				// Matches when the reply shares any flag with the expected set. For example,
				// expected Ok|Error and received Error gives a nonzero AND, so the result is true.
				// A command with no expected response accepts any Hayes reply.
				result = ( ( receiveCommand.Command & transmitCommand.ExpectedResponse ) != HayesModemCommand.None
							|| !transmitCommand.HasExpectedResponse() );
			}

			DebugInfo.AddMethodInfo( $"Expected = {result}" );
			return result;
		}

		public bool IsRelayPacket(IDataPacket packet) { return false; }
		public bool IsPacketNack(IDataPacket packet) { return false;}
	
		public override bool IsCommunicationFailed( IDataPacket packet )
		{
			return IsFailed( packet );
		}

		public static bool IsFailed( IDataPacket packet )
		{
			var hayesPacket = packet as DataPacketReceiverHayesModem;
			// Packets of other protocols never count as a failed modem connection here.
			if( hayesPacket == null )
			{
				return false;
			}

			return m_FailedResponses.Contains( hayesPacket.Command );
		}

		public bool IsPacketsUsingCurrentProtocol( IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket )
		{
			// Both packets must be Hayes packets. The single-packet check below accepts either
			// direction on its own.
			return ( transmittedPacket is DataPacketTransmitHayesModem
					&& receivedPacket is DataPacketReceiverHayesModem );
		}

		public static bool IsCurrentProtocol( IDataPacket packet )
		{
			return ( packet is DataPacketTransmitHayesModem
					|| packet is DataPacketReceiverHayesModem );
		}

		public bool IsPacketUsingCurrentProtocol( IDataPacket packet )
		{
			return IsCurrentProtocol( packet );
		}

		public IEnumerable<IDataPacketTransmit> GetVerificationSteps()
		{
			return new List<IDataPacketTransmit>();
		}

		/// <summary>
		/// No relay wrapping is added; the same packet is returned.
		/// </summary>
		public IDataPacketTransmit GetRelayPacket( IDataPacketTransmit localityPacket ){ return localityPacket; }

		public IDataPacketTransmit GetCheckUnitPacket()
		{
			// Null signals that this protocol has no check-unit packet.
			return null;
		}
		public IEnumerable<ICommunicationStep> GetDisconnectRemoteUnitSteps( ConnectStatus connectionStatus )
		{
			return DisconnectRemoteUnitSteps( connectionStatus );
		}

		/// <summary>
		/// This is an iterator, so nothing is built until it is enumerated. For Connected or
		/// Connecting it yields exactly two steps, command mode first and then hangup. Any other
		/// status yields no steps.
		/// </summary>
		public static IEnumerable<ICommunicationStep> DisconnectRemoteUnitSteps( ConnectStatus connectionStatus )
		{
			if( ( connectionStatus == ConnectStatus.Connected )
				|| ( connectionStatus == ConnectStatus.Connecting ) )
			{
				// to be safe, we need to move the status to command mode so we can ensure that we are in conversation mode.  if we are in command mode already, it will flash.
				yield return new GotoCommandModeStep( DataPacketTransmitHayesModem.GetGotoCommandModeCommand() );
			}

			// The repeated condition keeps the hangup behind the command-mode step, so the hangup
			// is sent only after the modem has been asked to leave data mode.
			if( ( connectionStatus == ConnectStatus.Connected )
				|| ( connectionStatus == ConnectStatus.Connecting ) )
			{
				yield return new HangupStep( DataPacketTransmitHayesModem.GetHangupCommand() );
			}
		}

		public static DataPacketReceiverHayesModem GetHayesModemPacketForReceive(ModemResponse response)
		{
			switch( response )
			{
				case ModemResponse.Busy:
					return DataPacketReceiverHayesModem.GetResponseBusy();
					
				case ModemResponse.Carrier:
					return DataPacketReceiverHayesModem.GetResponseCarrier();

				case ModemResponse.Connect:
					return DataPacketReceiverHayesModem.GetResponseConnect();

				case ModemResponse.Error:
					return DataPacketReceiverHayesModem.GetResponseError();

				case ModemResponse.NoAnswer:
					return DataPacketReceiverHayesModem.GetResponseNoAnswer();
					
				case ModemResponse.NoCarrier:
					return DataPacketReceiverHayesModem.GetResponseNoCarrier();

				case ModemResponse.NoDialtone:
					return DataPacketReceiverHayesModem.GetResponseNoDialtone();

				case ModemResponse.Ok:
					return DataPacketReceiverHayesModem.GetResponseOk();

				case ModemResponse.Ring:
					return DataPacketReceiverHayesModem.GetResponseRing();

				// Any response value without its own case also falls through to the None packet.
				case ModemResponse.None:
				default:
					return DataPacketReceiverHayesModem.GetResponseNone();
			}
		}

		protected IDataPacketTransmit GetDialCommand( ILocalityPhoneModem remoteUnit )
		{
			DebugInfo.AddMethodInfoWithCaller();
			// The remoteUnit argument is dereferenced here without a null check.
			return DataPacketTransmitHayesModem.GetDialCommand( remoteUnit.DialNumber );
		}

		protected IDataPacketTransmit GetInitalizationCommand()
		{
			DebugInfo.AddMethodInfoWithCaller();
			return DataPacketTransmitHayesModem.GetInitString();
		}

		protected override bool IsNack( IDataPacket packet )
		{
			return false;
		}

		protected override bool IsPacketValid( IDataPacketReceiver packet )
		{
			return true;
		}
	}
}
