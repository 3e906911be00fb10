using System.Runtime.Serialization;

using Syvoto.General.Management;

namespace Syvoto.UniLock.Common.CommonClassLib.DAS
{
    /// <summary>
    /// Relates a control point to a DAS group.
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class ControlPointDASRelation
    {
        /// <summary>
        /// Gets the control point name.
        /// </summary>
        [DataMember]
        public string ControlPointName { get; private set; }

        /// <summary>
        /// Gets the DAS group OID.
        /// </summary>
        [DataMember]
        public long DasGroupOid { get; private set; }

        /// <summary>
        /// Neither the name nor the OID is validated, so a null name or any long value is accepted.
        /// </summary>
        public ControlPointDASRelation(string controlPointName, long dasGroupOid)
        {
            // Both properties have private setters, so a relation cannot be changed after
            // construction except by deserialization.
            ControlPointName = controlPointName;
            DasGroupOid = dasGroupOid;
        }
    }
}
