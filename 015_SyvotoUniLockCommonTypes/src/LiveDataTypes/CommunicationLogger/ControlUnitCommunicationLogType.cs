/*
 * Entry kinds for the control unit communication log, from None at 0 through SendingData at 16.
 * The poll, check and locality check requests each have their response at the next value.
 */
namespace Syvoto.UniLock.Common.Types.LiveDataTypes.CommunicationLogger
{
   public enum ControlUnitCommunicationLogType
   {
      None = 0,
      PollRequest = 1,
      PollResponse = 2,
      CheckRequest = 3,
      CheckResponce = 4,
      LocalityCheckRequest = 5,
      LocalityCheckResponse = 6,
      ControlUnitOffline = 7,
      LocalityOffline = 8,
      ExpectedResponse = 9,
      UnexpectedResponse = 10,
      ExpectedPacketFinishTimeOut = 11,
      ReceiveDataFinished = 12,
      StateChanged = 13,
      TransmitControlUnit = 14,
      DataReceived = 15,
      SendingData = 16
   }
}
