using Syvoto.SharedLibrary.Crypto;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.Credentials
{
    /// <summary>
    /// Klasse zur Behandlung von Anmeldedaten von Usern.
    /// </summary>
    public class CredentialsHandler : ICredentialsHandler
    {
        #region Constructors + Destructor

        /// <summary>
        /// Konstruktor der Klasse.
        /// </summary>
        public CredentialsHandler()
            : this( new NonceGenerator() )
        {
        }


        /// <summary>
        /// Konstruktor der Klasse.
        /// </summary>
        /// <param name="nonceGenerator">Generator für den Nonce.</param>
        protected CredentialsHandler( INonceGenerator nonceGenerator )
        {
            // Defaults to POST because the digest value includes the method, and this interface
            // only sends POST.
            Method = "POST";
            m_Digest = new Digest( string.Empty, nonceGenerator );
        }

        #endregion

        #region Fields

        /// <summary>
        /// Realm is stored in the Digest object itself. All other values are kept here and passed
        /// in on each call.
        /// </summary>
        readonly Digest m_Digest;

        #endregion

        #region Properties

        // Nur POST-Methoden werden von dieser Schnittstelle angeboten, Implementierung der Security-Methode muss einen POST auszuführen können.
        public string Method
        {
            get;
            set;
        }


        /// <summary>
        /// Nonce.
        /// </summary>
        public string Nonce
        {
            get;
            set;
        }


        /// <summary>
        /// Username.
        /// </summary>
        public string Username
        {
            get;
            set;
        }


        /// <summary>
        /// Passwort
        /// </summary>
        public string Password
        {
            get;
            set;
        }


        /// <summary>
        /// Realm
        /// </summary>
        public string Realm
        {
            get
            {
                return m_Digest.Realm;
            }
            set
            {
                m_Digest.Realm = value;
            }
        }


        /// <summary>
        /// Uri 
        /// </summary>
        public string Uri
        {
            get;
            set;
        }

        #endregion


        #region Methods

        /// <summary>
        /// Builds the header from the current Realm, Nonce, Username, Password, Method and Uri. Set
        /// these first; an empty Nonce after a cleared login is used as it is.
        /// </summary>
        public string GetAuthorizationString()
        {
            var serverDigestHeader = new ServerDigestHeader( Realm, Nonce );
            var clientDigestValues = new ClientDigestValues( Username, Password, Method, Uri );
            return m_Digest.Encrypt( serverDigestHeader, clientDigestValues ).ToString();
        }

        #endregion
    }
}
