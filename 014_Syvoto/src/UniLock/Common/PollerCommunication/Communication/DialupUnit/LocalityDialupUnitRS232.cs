/*
 * Exposes the RS232 poller driver as a locality dial-up unit. It is configured through the
 * locality behaviour that the constructor passes to the base driver. The remote-initialised
 * callback is empty, so calling it changes no state.
 */
#region Using

using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver.Behavior;

#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DialupUnit
{
    public class LocalityDialupUnitRS232 : PollerDriverRS232, ILocalityDialupUnit
    {
        #region Constructors
        public LocalityDialupUnitRS232(ILocalityBehaviorRS232 localityBehavior)
            : base(localityBehavior)
        {
        }
        #endregion

        #region Methods and Functions

        // 当本地部门到远程部门的连接已经初始化时调用（使用 CV17）
        // 用于完成通讯所需的任何额外设置时（使用 CV10、7 协议）

        public void RemoteUnitInitalizedSuccessfully()
        {
        }
        #endregion
    }
}
