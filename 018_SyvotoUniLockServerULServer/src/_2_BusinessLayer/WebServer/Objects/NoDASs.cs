/*
 * A list of DoorInfo objects serialized as the "NoDASs" collection contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    [CollectionDataContract(Name = "NoDASs", Namespace = "")]
    public class NoDASs : List<DoorInfo>
    {
        public NoDASs()
            : base()
        {
        }
    }
}
