/*
 * Two envelope subclasses of RequestResult: one carries a collection of UniLock objects, and the
 * other is a plain status with no payload.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects;
using System.Dynamic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults
{
    #region Status object results

    [DataContract(Name = "UniLockObjectsResult",Namespace = "")]
    [KnownType(typeof(UniLockPersons))]
    [KnownType(typeof(UniLockPerson))]
    [XmlInclude(typeof(UniLockPersons))]
    [XmlInclude(typeof(UniLockPerson))]
    public class UniLockObjectsResult : RequestResult
    {
        public UniLockObjectsResult(StatusIDEnum id, IUniLockObjects uniLockObjects)
            : base(id)
        {
            UniLockObjects = uniLockObjects;
        }

        public UniLockObjectsResult(StatusIDEnum id, string description)
            : base(id, description)
        { }
        public UniLockObjectsResult(StatusIDEnum id)
            : base(id)
        { }
        public UniLockObjectsResult()
            : base()
        { }

        /// <summary>
        /// Declared dynamic, so serialization relies on the person types listed as known types on
        /// the class.
        /// </summary>
        [DataMember(Name = "UniLockObjects", Order = 4)]
        public dynamic UniLockObjects { get; set; }

        /// <summary>
        /// This hides the base method rather than overriding it. RequestResult.Content therefore
        /// still serializes the whole result with its envelope fields, and only callers holding a
        /// UniLockObjectsResult reference get the collection back.
        /// </summary>
        public new dynamic AsObject()
        {
            return UniLockObjects;
        }
    }

    /// <summary>
    /// Adds no members; it only gives the reply its own data contract name, OperationResult.
    /// </summary>
    [DataContract(Name = "OperationResult", Namespace = "")]
    public class OperationResult : RequestResult
    {
        public OperationResult()
        { }

        public OperationResult(StatusIDEnum id)
            : base(id)
        { }
        public OperationResult(StatusIDEnum id, string description)
            : base(id, description)
        { }
    }

    #endregion Status object results
}
