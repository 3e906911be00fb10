using System;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Bit flags, so values can be OR-ed and tested with HasFlag. Each member uses its own bit,
    /// doubling from 0x01 up to 0x2000.
    /// </summary>
    [Flags]
    public enum HayesModemCommand
    {
        /// <summary>
        /// Zero, so HasFlag(None) is always true and cannot be used to test for an empty set.
        /// </summary>
        None = 0,  // Initalization value
        Unknown = 0x01,  // Invalid value normally is if a new Command was received
        Busy = 0x02,  // Modem is busy, normal modem busy state
        Carrier = 0x04,  // Callers modem is transmitting when connection
        Connect = 0x08,  // Remote modem has answered the call, signal that the modlems got connected
        Error = 0x10,  // An error occurred, normally if ther are problems with the received signal
        NoAnswer = 0x20,  // No Answer, if no one answers the phone
        NoCarrier = 0x40,  // No carrier signal if the modem hangs up
        NoDialtone = 0x80,  // No Dial tone, if the modem is not able to get the dial tone when calling
        Ok = 0x100,  // Sucessfull command run
        Ring = 0x200,  // Ringing
        /// <summary>
        /// From this member on, the values are commands sent to the modem rather than responses
        /// received from it. They share the same bit space.
        /// </summary>
        InitString = 0x400, // Send InitString
        DialCommand = 0x800, // Send the DialCommand
        /// <summary>
        /// Bit 0x1000. Any new member needs a power of two above 0x2000 to stay clear of existing
        /// flags.
        /// </summary>
        GotoCommandMode = 0x1000, // Modem disconnect by a delay and three times of a special charater
        HangupModem = 0x2000, // Hangup by sending the hangup command of the modem
    }
}
