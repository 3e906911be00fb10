/*
 * Holds one participant record as named data members, with Order fixing their sequence and an
 * empty namespace; AsObject returns the instance itself.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api
{
    [DataContract(Name = "PronestorJsonParticipant", Namespace = "")]
    public class PronestorJsonParticipant : PronstorJsonObjectBase
    {
        [DataMember(Name = "FullName", Order = 1)]
        public string FullName { get; set; }

        [DataMember(Name = "Company", Order = 2)]
        public string Company { get; set; }

        [DataMember(Name = "Email", Order = 3)]
        public string Email { get; set; }

        [DataMember(Name = "IsPrivate", Order = 4)]
        public bool IsPrivate { get; set; }

        [DataMember(Name = "IsExternal", Order = 5)]
        public bool IsExternal { get; set; }

        [DataMember(Name = "PhoneNumber", Order = 6)]
        public string PhoneNumber { get; set; }

        public override Object AsObject()
        {
            return this;
        }
    }
}
