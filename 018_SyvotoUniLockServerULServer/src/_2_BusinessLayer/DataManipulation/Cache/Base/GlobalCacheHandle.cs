/*
 * Broadcasts a cache-clear signal to every subscriber; ClearCache does nothing when none has
 * subscribed.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base
{
    public static class GlobalCacheHandle
    {
        public static event Action Clear;
        public static void ClearCache()
        {
            Clear?.Invoke();
        }
    }
}
