/*
 * Lists alarm log grouping views. Default is an alias of Undefined, value zero.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    public enum AlarmLogGroupingViewType
    {
        Undefined,
        SystemLog,
        SystemLogWho,
        ControlPointLog,
        ControlPointLogWho,

        Default = Undefined,
    }
}
