using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    /// Licence state reported by the web API; DemoRoundsSpent and DemoRoundEnds apply only when
    /// IsDemo is true.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class WebAPILicenseInformation
    {
        /// <summary>
        /// Is the server running in demo mode?
        /// </summary>
        [DataMember]
        public bool IsDemo { get; set; }

        /// <summary>
        /// If running in demo mode: How many rounds have been spent on the demo license. 
        /// Remember: A round is only ticked on demo rounds if a round is visited.
        /// </summary>
        [DataMember]
        public int DemoRoundsSpent { get; set; }

        /// <summary>
        /// If running in demo mode: When do the demo rounds expire?
        /// </summary>
        [DataMember]
        public DateTime? DemoRoundEnds { get; set; }

        /// <summary>
        /// Is the server running with a license?
        /// </summary>
        [DataMember]
        public bool HasLicense { get; set; }
    }
}
