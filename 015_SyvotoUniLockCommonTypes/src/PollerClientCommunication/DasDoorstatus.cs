/*
 * Four door states numbered 0 to 3; NoSurveillance is the default.
 */
namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public enum DASDoorStatus
    {
        NoSurveillance,
        DoorOpen,
        DoorClosed,
        Alert
    }
}
