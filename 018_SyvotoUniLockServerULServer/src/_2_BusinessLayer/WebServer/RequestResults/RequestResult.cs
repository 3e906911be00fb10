/*
 * Base reply for the web server, holding a status code, its enum name, a description and the
 * requested path, all written as an XML data contract. Constructors fill these from a StatusIDEnum
 * and look up a default description when none is given. They also capture the request path when
 * running inside a service call. Subclasses supply the payload through AsObject, and Content
 * serializes whatever that returns, so a subclass that overrides AsObject replaces the whole body
 * rather than adding to it.
 */
using System.ServiceModel;

using Syvoto.SharedLibrary.Web;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults
{
    /// <summary>
    /// Each subclass that may be sent where a RequestResult is declared is listed as a known type
    /// for both the data contract serializer and XmlSerializer.
    /// </summary>
    [DataContract(Name = "RequestResult", Namespace = "")]
    [KnownType(typeof(SessionStatus))]
    [XmlInclude(typeof(SessionStatus))]
    [KnownType(typeof(UnauthorizedRequestResult))]
    [XmlInclude(typeof(UnauthorizedRequestResult))]
    [KnownType(typeof(StatusResult))]
    [XmlInclude(typeof(StatusResult))]
    [KnownType(typeof(OperationResult))]
    [XmlInclude(typeof(OperationResult))]
    [KnownType(typeof(ImportResult))]
    [XmlInclude(typeof(ImportResult))]
    [KnownType(typeof(UniLockLogResult))]
    [XmlInclude(typeof(UniLockLogResult))]
    [KnownType(typeof(UniLockObjectsResult))]
    [XmlInclude(typeof(UniLockObjectsResult))]
    public class RequestResult : IWebServerReply
    {
        public RequestResult(StatusIDEnum id)
            : this(id, GetDescription(id)) { }

        /// <summary>
        /// StatusText is the enum member's name, so it always matches StatusID without a separate
        /// lookup table.
        /// </summary>
        public RequestResult(StatusIDEnum id, string description)
        {
            StatusID = (int)id;
            StatusText = id.ToString();
            Description = description;

            // Outside a WCF operation OperationContext.Current is null, and PathAndQuery then
            // stays null.
            if (OperationContext.Current != null)
            {
                PathAndQuery = OperationContext.Current.IncomingMessageProperties.Via.PathAndQuery;
            }
        }

        /// <summary>
        /// Leaves every property at its default, giving XmlSerializer the parameterless constructor
        /// it needs.
        /// </summary>
        public RequestResult() { }

        [DataMember(Name = "StatusID", Order = 1)]
        public int StatusID { get; set; }

        [DataMember(Name = "StatusText", Order = 2)]
        public string StatusText { get; set; }

        [DataMember(Name = "Description", Order = 3)]
        public string Description { get; set; }

        [DataMember(Name = "PathAndQuery", Order = 4)]
        public string PathAndQuery { get; set; }

        #region IWebServerReply Members
        public string ContentType { get { return "text/xml"; } }

        public bool IsSerializable { get { return true; } }

        public virtual object AsObject()
        {
            return this;
        }

        /// <summary>
        /// The reply's body: what AsObject gives, written as its XML data contract.
        /// </summary>
        public byte[] Content
        {
            get
            {
                // A null from AsObject, such as a StatusResult with no StatusObject, falls back to
                // serializing the result itself.
                object value = AsObject() ?? this;
                using (var stream = new System.IO.MemoryStream())
                {
                    // The serializer is built for the runtime type, so the root element follows
                    // that type's contract, not RequestResult's.
                    new DataContractSerializer(value.GetType()).WriteObject(stream, value);
                    return stream.ToArray();
                }
            }
        }

        #endregion IWebServerReply Members

        /// <summary>
        /// Produces "StatusID(StatusText) - Description", and drops the dash part when Description
        /// is null or empty.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Description))
            {
                return string.Format("{0}({1}) - {2}", StatusID, StatusText, Description);
            }
            return string.Format("{0}({1})", StatusID, StatusText);
        }

        protected static string GetDescription(StatusIDEnum id)
        {
            switch (id)
            {
                case StatusIDEnum.BadRequest:
                    return "Forespørgslen indeholder ikke de korrekte parametre.";
                case StatusIDEnum.Unauthorized:
                    return "Login er påkrævet.";
                case StatusIDEnum.Forbidden:
                    return "Funktion er ikke tilladt.";
                case StatusIDEnum.NotFound:
                    return "Den ønskede resource blev ikke fundet.";
                case StatusIDEnum.InternalError:
                    return "Intern fejl i Webserveren.";
                case StatusIDEnum.NotImplemented:
                    return "Funktionen er ikke implementeret.";
                // Any other status gets an empty description, which ToString then leaves out.
                default:
                    return string.Empty;
            }
        }
    }
}
