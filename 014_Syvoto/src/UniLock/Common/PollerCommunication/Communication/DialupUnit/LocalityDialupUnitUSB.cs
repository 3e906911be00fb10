/*
 * Exposes the USB poller driver as a locality dial-up unit. Its remote-initialised callback does
 * nothing, leaving all connection handling to the USB driver.
 */
#region Using

using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver;

#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DialupUnit
{
    public class LocalityDialupUnitUSB : PollerDriverUSB, ILocalityDialupUnit
    {
        #region Methods and Functions

        // 当本地部门到远程部门的连接已经初始化时调用（使用 CV17）用于完成通讯所需的任何额外设置时（使用 CV10、7 协议）。

        public void RemoteUnitInitalizedSuccessfully()
        {
        }
        #endregion
    }
}
