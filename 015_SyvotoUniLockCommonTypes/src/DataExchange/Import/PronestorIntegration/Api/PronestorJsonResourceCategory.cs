/*
 * Holds a resource category with id, name, type, a nested location object and an accounting code
 * as ordered data members; AsObject returns the instance.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api
{
    [DataContract(Name = "PronestorJsonResourceCategory", Namespace = "")]
    public class PronestorJsonResourceCategory : PronstorJsonObjectBase
    {
        [DataMember(Name = "Id", Order = 1)]
        public int Id { get; set; }

        [DataMember(Name = "Name", Order = 2)]
        public string Name { get; set; }

        [DataMember(Name = "Type", Order = 3)]
        public int Type { get; set; }

        /// <summary>
        /// The whole location object is nested here, not just a reference id.
        /// </summary>
        [DataMember(Name = "Location", Order = 4)]
        public PronestorJsonLocation Location { get; set; }

        [DataMember(Name = "AccountingCode", Order = 5)]
        public string AccountingCode { get; set; }

        public override Object AsObject()
        {
            return this;
        }
    }
}
