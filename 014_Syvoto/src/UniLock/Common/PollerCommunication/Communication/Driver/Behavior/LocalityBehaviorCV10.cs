/*
 * Uses a 5 ms polling break and a 20 ms end-of-string time (4 cycles).
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver.Behavior
{
    public class LocalityBehaviorCV10 : LocalityBehaviorBase, ILocalityBehaviorRS232
    {
        public LocalityBehaviorCV10()
            : base(5, 20)
        {
        }
    }
}
