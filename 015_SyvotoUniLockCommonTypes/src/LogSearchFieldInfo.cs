#region using with familiar
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
#endregion

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// Summary description for LogSearchFieldInfo.
    /// </summary>
    public class LogSearchFieldInfo
    {
        /// <summary>
        /// Has no members; the type only carries its name.
        /// </summary>
        public LogSearchFieldInfo()
        {
        }
    }
}
