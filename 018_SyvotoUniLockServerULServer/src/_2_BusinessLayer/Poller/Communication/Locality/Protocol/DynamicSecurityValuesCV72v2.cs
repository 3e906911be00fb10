/*
 * Implements IDynamicSecurityValuesCV72v2 with a time code getter that always returns
 * DateTime.MinValue, never null.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    public class DynamicSecurityValuesCV72v2 : IDynamicSecurityValuesCV72v2
    {
        #region Methods

        public DateTime? GetTimeCodeAsDateTime()
        {
            return DateTime.MinValue;
        }

        #endregion Methods
    }
}
