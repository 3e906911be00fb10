/*
 * Returns a pair of ObjectIdentifiers for the static areas as a value tuple.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring
{
    public interface IStaticAreaResolver
    {
        ValueTuple<ObjectIdentifiers, ObjectIdentifiers> GetStaticAreas();
    }
}
