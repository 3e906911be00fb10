/*
 * Output action codes for the LS10 activate-output command.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public enum LS10ActivateOutputFunctions
    {
        NoChange = 0x30,
        OutputOn = 0x31,
        OutputOff = 0x31,
        Toggle = 0x38
    }
}
