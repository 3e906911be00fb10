/*
 * A list of DASBase objects serialized as the "LocalDASs" collection contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    [CollectionDataContract(Name = "LocalDASs", Namespace = "")]
    public class LocalDASs : List<DASBase>
    {
        public LocalDASs()
            : base()
        {
        }
    }
}
