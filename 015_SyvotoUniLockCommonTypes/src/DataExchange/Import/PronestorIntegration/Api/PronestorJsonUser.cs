/*
 * Holds one user record with id, login, initials, full name, email, phone numbers and a deletion
 * flag, as ordered data members. AsObject returns the instance itself.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api
{
    [DataContract(Name = "PronestorJsonUser", Namespace = "")]
    public class PronestorJsonUser : PronstorJsonObjectBase
    {
        [DataMember(Name = "Id", Order = 1)]
        public int Id { get; set; }

        [DataMember(Name = "Login", Order = 2)]
        public string Login { get; set; }

        [DataMember(Name = "Initials", Order = 3)]
        public string Initials { get; set; }

        [DataMember(Name = "FullName", Order = 4)]
        public string FullName { get; set; }

        [DataMember(Name = "EmailAddress", Order = 5)]
        public string EmailAddress { get; set; }

        [DataMember(Name = "Phone", Order = 6)]
        public string Phone { get; set; }

        [DataMember(Name = "MobilePhone", Order = 7)]
        public string MobilePhone { get; set; }

        /// <summary>
        /// A deleted user still comes through as a record, so consumers check this flag.
        /// </summary>
        [DataMember(Name = "IsDeleted", Order = 8)]
        public bool IsDeleted { get; set; }

        public override Object AsObject()
        {
            return this;
        }
    }
}
