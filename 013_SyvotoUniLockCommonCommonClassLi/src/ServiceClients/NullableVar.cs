using System;

namespace Syvoto.UniLock.Common.CommonClassLib.ServiceClients
{
    /// <summary>
    /// The value of a nullable search parameter, or the type's default when it has none.
    /// </summary>
    public static class NullableVar
    {
        public static DateTime GetDateTime(DateTime? value)
        {
            return value ?? default(DateTime);
        }

        public static long GetLong(long? value)
        {
            return value ?? 0;
        }
    }
}
