/*
 * Returns a time code as a nullable DateTime.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    public interface IDynamicSecurityValuesCV72v2
    {
        DateTime? GetTimeCodeAsDateTime();
    }
}
