/*
 * Serializable list of full Door records, marked as a status object like DoorInfos.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Common.Types.PollerClientCommunication;

    using RequestResults;

    [CollectionDataContract(Name = @"Doors", Namespace = "")]
    public class Doors : List<Door>, IStatusObject
    {
    }
}
