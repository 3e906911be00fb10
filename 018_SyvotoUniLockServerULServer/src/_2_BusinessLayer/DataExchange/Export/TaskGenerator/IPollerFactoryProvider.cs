/*
 * Looks things up by oid: a person directly, and control point and time table names through out
 * parameters with a bool result.
 */
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
    public interface IPollerFactoryProvider
    {
        LDPerson GetPerson(long oid);

        bool GetControlpointName(long oid, out string name);

        bool GetTimeTableName(long oid, out string name);
    }
}
