using System.Collections.Generic;

namespace Syvoto.UniLock.Common.CommonClassLib.Admin
{
    /// <summary>
    /// Start info whose arguments are passed on to the elevated process, one key/value pair each.
    /// </summary>
    public interface IElevatedProcessArgumentInfo
    {
        Dictionary<string, string> ArgumentList { get; }
    }
}
