/*
 * A modem-based locality dial-up unit that adds only a switch ID, set once in the constructor.
 * Connecting, sending and closing all come from LocalityDialupModem.
 */
#region Using

#endregion

#region Using

using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver;

#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DialupUnit
{
    public class LocalityDialupUnitCV17 : LocalityDialupModem, ILocalityDialupUnit
    {
        #region Constructors
        public LocalityDialupUnitCV17(IPollerDriver connectionDriver, uint idSwitch)
            : base(connectionDriver)
        {
            IDSwitch = idSwitch;
        }

        public uint IDSwitch { get; private set; }
        #endregion
    }
}
