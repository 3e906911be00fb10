/*
 * Reports the web API's state: a status with optional details and reason, the port, a
 * manual-shutdown flag, and nested license and certificate information.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class WebAPIStatusInformation
    {
        /// <summary>
        /// License information starts as an empty object, but certificate information stays null.
        /// Callers must null-check CertificateInformation; GetDaysTilCertificateExpires already
        /// does this check itself.
        /// </summary>
        public WebAPIStatusInformation()
        {
            Status = WebAPIStatus.Unknown;
            StatusDetails = null;
            LicenseInformation = new WebAPILicenseInformation();
            CertificateInformation = null;
        }
        
        [DataMember]
        public WebAPILicenseInformation LicenseInformation { get; set; }
        
        [DataMember]
        public CertificateInformation CertificateInformation { get; set; }

        [DataMember]
        public WebAPIStatus Status { get; set; }
        
        [DataMember]
        public string StatusDetails { get; set; }
        
        [DataMember]
        public WebAPIStatusReason? StatusReason { get; set; }
        
        [DataMember]
        public long Port { get; set; }

        /// <summary>
        /// This value is set if the web api has been manually shutdown
        /// </summary>
        [DataMember]
        public bool ManualShutdown { get; set; }
        
        /// <summary>
        /// RunningWithInfo counts as running. Every other status, including the default Unknown,
        /// does not.
        /// </summary>
        public bool IsRunning()
        {
            return (Status == WebAPIStatus.Running || Status == WebAPIStatus.RunningWithInfo);
        }

        public double GetDaysTilCertificateExpires()
        {
            // The null-conditional covers both a missing CertificateInformation and a missing
            // expiry date, and -1 is returned for either. The call below therefore always has
            // both.
            if (this.CertificateInformation?.ExpireDate == null)
            {
                return -1;
            }

            return this.CertificateInformation.GetDaysTilCertificateExpires();
        }
    }
}
