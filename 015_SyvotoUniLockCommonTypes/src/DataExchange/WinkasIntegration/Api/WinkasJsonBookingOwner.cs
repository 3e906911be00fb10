/*
 * Serializable data contract for the owner of a booking: numeric id and type, name or company,
 * mail and mobile contact, plus a key and PIN code string. Members are written in the fixed Order
 * 1–9 under an empty XML namespace.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.WinkasIntegration.Api
{
    [DataContract(Name = "WinkasJsonBookingOwner", Namespace = "")]
    public class WinkasJsonBookingOwner : WinkasJsonObjectBase
    {
        [DataMember(Name = "OwnerId", Order = 1)]
        public int OwnerId { get; set; }
        [DataMember(Name = "OwnerType", Order = 2)]
        public int OwnerType { get; set; }
        [DataMember(Name = "FirstName", Order = 3)]
        public string FirstName { get; set; }
        [DataMember(Name = "LastName", Order = 4)]
        public string LastName { get; set; }
        [DataMember(Name = "CompanyName", Order = 5)]
        public string CompanyName { get; set; }
        [DataMember(Name = "MailAddress", Order = 6)]
        public string MailAddress { get; set; }
        [DataMember(Name = "Mobile", Order = 7)]
        public string Mobile { get; set; }
        [DataMember(Name = "Key", Order = 8)]
        public string Key { get; set; }
        [DataMember(Name = "PINCode", Order = 9)]
        public string PinCode { get; set; }
        
        /// <summary>
        /// Returns the instance itself, so callers working through the base type get this object
        /// with no conversion.
        /// </summary>
        public override object AsObject()
        {
            return this;
        }
    }
}
