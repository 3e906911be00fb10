/*
 * Status reply whose body is a single status object rather than the result envelope. AsObject
 * returns StatusObject, so RequestResult.Content serializes that object alone.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults
{
    #region Status object results
    [DataContract(Name = "StatusResult",Namespace = "")]
    [XmlInclude(typeof(SessionStatus))]
    [KnownType(typeof(PollerInfo))]
    [KnownType(typeof(DASRoot))]
    [KnownType(typeof(Doors))]
    [KnownType(typeof(Door))]
    [XmlInclude(typeof(PollerInfo))]
    [XmlInclude(typeof(DASRoot))]
    [XmlInclude(typeof(Doors))]
    [XmlInclude(typeof(Door))]
    public class StatusResult : RequestResult
    {
        public StatusResult(StatusIDEnum id, IStatusObject statusObject)
            : base(id)
        {
            StatusObject = statusObject;
        }

        public StatusResult(StatusIDEnum id, string description)
            : base(id, description)
        { }
        public StatusResult(StatusIDEnum id)
            : base(id)
        { }
        public StatusResult()
            : base()
        { }

        /// <summary>
        /// Declared dynamic, so it is written as object and serialization relies on the concrete
        /// types listed as known types on the class.
        /// </summary>
        [DataMember(Name = "StatusObject", Order = 4)]
        public dynamic StatusObject { get; set; }

        /// <summary>
        /// When StatusObject is null, Content falls back to serializing the whole StatusResult.
        /// </summary>
        public override dynamic AsObject()
        {
            return StatusObject;
        }
    }

    #endregion Status object results
}
