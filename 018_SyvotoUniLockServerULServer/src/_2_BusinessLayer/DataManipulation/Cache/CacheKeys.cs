namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache
{
    /// <summary>
    /// Represents the keys that can be used to index the operator cache.
    /// </summary>
    public enum OperatorKeys
    {
        /// <summary>
        /// Lets the cache find operators by oid as well as by Guid.
        /// </summary>
        Oid,
        /// <summary>
        /// Lets the cache find operators by username, which is the string index used by
        /// IOperatorCache.
        /// </summary>
        Username
    }

    /// <summary>
    /// Represents the keys that can be used to index the cached operator groups.
    /// </summary>
    public enum OperatorGroupKeys
    {
        Oid
    }

    /// <summary>
    /// Holds the secondary keys for timetables. The primary key stays a long, and these names
    /// select the extra indexes.
    /// </summary>
    public enum TimetableCacheKeys
    {
        Guid,
        Name
    }

    public enum SpecialDayCalendarCacheKeys
    {
        Guid,
        Name
    }

    public enum SecurityLevelTimetableKeys
    {
        Guid,
        Name
    }

    public enum SharedExceptionCacheKeys
    {
        Guid,
        Name
    }
}
