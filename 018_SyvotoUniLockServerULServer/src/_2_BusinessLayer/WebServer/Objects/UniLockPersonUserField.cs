/*
 * One serializable person user field: a numeric field id and its text value.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    [DataContract(Name = "UserField", Namespace = "")]
    public class UniLockPersonUserField
    {
        /// <summary>
        /// The enum is stored as its int value, so the serialized ID is a number; private setters
        /// keep the field fixed after construction.
        /// </summary>
        public UniLockPersonUserField(MasterDataFieldNumber id, string value)
        {
            Id = (int)id;
            Value = value;
        }

        [DataMember(Name = "ID", Order = 1)]
        public int Id { get; private set; }

        [DataMember(Name = "Value", Order = 2)]
        public string Value { get; private set; }
    }
}
