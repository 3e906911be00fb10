/*
 * Carries one name, which data-contract serialization writes as element "Name" with no XML
 * namespace.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    [DataContract(Name = "UniLockObjectBase", Namespace = "")]
    public class UniLockObjectBase
    {
        [DataMember(Name = "Name", Order = 1)]
        public string Name { get; private set; }

        /// <summary>
        /// Because the setter is private, this constructor is the only place where code sets Name.
        /// </summary>
        public UniLockObjectBase(string name) => Name = name;
    }
}
