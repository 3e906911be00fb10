/*
 * A modem-based locality dial-up unit with no behaviour of its own. Opening, sending and closing
 * all come from LocalityDialupModem over the wrapped driver.
 */
#region Using

using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver;

#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DialupUnit
{
    public class LocalityDialupUnitHayesModem : LocalityDialupModem, ILocalityDialupUnit
    {
        #region Constructors
        public LocalityDialupUnitHayesModem(IPollerDriver connectionDriver)
            : base(connectionDriver)
        {
        }
        #endregion
    }
}
