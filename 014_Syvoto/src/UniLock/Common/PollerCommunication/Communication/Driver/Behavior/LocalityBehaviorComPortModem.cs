/*
 * Uses a 5 ms polling break and a 200 ms end-of-string time (40 cycles).
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver.Behavior
{
    public class LocalityBehaviorComPortModem : LocalityBehaviorBase, ILocalityBehaviorRS232
    {
        public LocalityBehaviorComPortModem()
            : base(5, 200)
        {
        }
    }
}
