/*
 * Task condition that watches one input of a control point, identified by ControlPointId and the
 * Input number, and holds the activation level in Condition.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class DomTaskConditionControlPointInput : DomTaskCondition
    {
        public override TaskConditionType Type => TaskConditionType.ControlPointInput;

        [DataMember]
        public long ControlPointId { get; set; }

        /// <summary>
        /// A byte, so input numbers range from 0 to 255.
        /// </summary>
        [DataMember]
        public byte Input { get; set; }

        [DataMember]
        public InputActivationLevel Condition { get; set; }
    }
}
