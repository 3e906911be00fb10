/*
 * Accepts activity counts and exposes an Updated event with a bool, plus a RaiseEvents switch.
 */
using System;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    public interface IHighLoadHandler
    {
        event Action<bool> Updated;

        bool RaiseEvents { get; set; }
        void AddActivities(long activityCount);
    }
}
