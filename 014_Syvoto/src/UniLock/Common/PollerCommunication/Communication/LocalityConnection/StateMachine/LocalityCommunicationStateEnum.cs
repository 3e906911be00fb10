namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine
{
    /// <summary>
    /// Idle is the first value, so a default value means ready.
    /// </summary>
    public enum LocalityCommunicationStateEnum
    {
        Idle, // Ready for communication
        Transmitting,
        WaitingForResponse,
        Receiving,
        EmptyBuffer // Intermediate state for emptying buffer
    }
}
