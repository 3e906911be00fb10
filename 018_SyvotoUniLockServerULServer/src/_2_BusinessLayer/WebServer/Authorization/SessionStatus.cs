/*
 * Holds the session state sent back to a web client: session ID, initialization vector, login
 * status, username and full name. The DataContract and XmlSerializer attributes give every
 * property a fixed wire name, so both serializers produce the same names. The parameterless
 * constructor yields a not-logged-in status with empty strings instead of nulls.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Syvoto.SharedLibrary.Web;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;


    /// <summary>
    /// An empty Namespace keeps the contract out of any XML namespace, so clients can read the bare
    /// names.
    /// </summary>
    [DataContract(Name = "SessionStatus", Namespace = "")]
    public class SessionStatus : IStatusObject
    {
        public SessionStatus(string sessionID, string initializationVector, SessionStatusEnum status, string username, string fullname)
        {
            Status = status;
            SessionID = sessionID;
            InitializationVector = initializationVector;
            Username = username;
            Fullname = fullname;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor, and this one also gives callers
        /// a ready "not logged in" answer.
        /// </summary>
        public SessionStatus()
        {
            Status = SessionStatusEnum.NotLoggedIn;
            SessionID = string.Empty;
            InitializationVector = string.Empty;
            Username = string.Empty;
            Fullname = string.Empty;
        }


        #region Session Management Objects and Methods
        /// <summary>
        /// XmlSerializer writes these properties as attributes, while DataContractSerializer writes
        /// them as elements in the given Order.
        /// </summary>
        [XmlAttribute(AttributeName = "SessionID")]
        [DataMember(Name = "SessionID", Order = 1)]
        public string SessionID { get; set; }

        [XmlAttribute(AttributeName = "InitializationVector")]
        [DataMember(Name = "InitializationVector", Order = 2)]
        public string InitializationVector { get; set; }

        [XmlAttribute(AttributeName = "Status")]
        [DataMember(Name = "Status", Order = 3)]
        public SessionStatusEnum Status { get; set; }

        [XmlAttribute(AttributeName = "Username")]
        [DataMember(Name = "Username", Order = 4)]
        public string Username { get; set; }

        [XmlAttribute(AttributeName = "Fullname")]
        [DataMember(Name = "Fullname", Order = 5)]
        public string Fullname { get; set; }
        #endregion

    }
}
