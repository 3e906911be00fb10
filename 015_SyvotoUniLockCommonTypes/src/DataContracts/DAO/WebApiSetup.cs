using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    /// Web api server data used by services and manager
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/datacontracts/2010/02/03")]
    public class WebApiSetup
    {
        /// <summary>
        /// DataContractSerializer does not run this constructor when deserializing, so the values
        /// set in Init apply only to objects created in code; members missing from the data arrive
        /// as null, 0 or false.
        /// </summary>
        public WebApiSetup()
        {
            Init();
        }

        /// <summary>
        /// Server configuration database id. Client usage is unspecified.
        /// </summary>
        [DataMember]
        public Guid Guid { get; set; }

        /// <summary>
        /// Certificate name / subject name property
        /// </summary>
        [DataMember]
        public string CertificateName { get; set; }

        /// <summary>
        /// Certicifate thumbprint - uniquely identifying the certificate
        /// </summary>
        [DataMember]
        public string CertificateThumbprint { get; set; }

        /// <summary>
        /// Should requests be logged
        /// </summary>        
        [DataMember]
        public bool LogRequests { get; set; }

        /// <summary>
        /// Logging rolling period
        /// </summary>        
        [DataMember]
        public int LogRollingPeriod { get; set; }

        /// <summary>
        /// Port number for the server
        /// </summary>
        [DataMember]
        public int Port { get; set; }

        /// <summary>
        /// If the server should be started.
        /// </summary>
        [DataMember]
        public bool StartServer { get; set; }

        /// <summary>
        /// if this server instance needs to be manually shutdown (eg. need to reset certificate)
        /// </summary>
        [DataMember]
        public bool ManualShutdown { get; set; }

        /// <summary>
        /// Trial end time
        /// </summary>
        [DataMember]
        public DateTime? DemoRoundEnds { get; set; }

        /// <summary>
        /// Trial counter
        /// </summary>
        [DataMember]
        public int DemoRoundsSpent { get; set; }

        private void Init()
        {
            // A new setup does not start the server until StartServer is set.
            StartServer = false;
            Port = 9251;
            CertificateName = string.Empty;
            CertificateThumbprint = string.Empty;
            // Request logging is on unless it is turned off explicitly.
            LogRequests = true;
            LogRollingPeriod = 30;
            ManualShutdown = false;
            DemoRoundsSpent = 0;
            // Null means no trial end time has been set.
            DemoRoundEnds = null;
        }
    }
}
