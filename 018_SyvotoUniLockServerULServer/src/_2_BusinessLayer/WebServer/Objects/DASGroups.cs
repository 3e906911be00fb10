/*
 * A list of DASGroup objects serialized as the "DASGroups" collection contract with an empty
 * namespace.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    [CollectionDataContract(Name = "DASGroups", Namespace = "")]
    public class DASGroups : List<DASGroup>
    {
        public DASGroups() : base()
        {
        }
    }
}
