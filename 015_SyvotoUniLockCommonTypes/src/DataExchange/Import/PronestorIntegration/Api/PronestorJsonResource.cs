/*
 * Holds one resource record as seventeen ordered data members, including a nested category, a week
 * schema and lists of attributes and table setups. No validation or conversion is done here, and
 * AsObject returns the instance itself.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api
{
    [DataContract(Name = "PronestorJsonResource", Namespace = "")]
    public class PronestorJsonResource : PronstorJsonObjectBase
    {
        [DataMember(Name = "Id", Order = 1)]
        public int Id { get; set; }

        [DataMember(Name = "Name", Order = 2)]
        public string Name { get; set; }

        [DataMember(Name = "Type", Order = 3)]
        public int Type { get; set; }

        /// <summary>
        /// This is a nested object, so the category is carried in full rather than as an id alone.
        /// </summary>
        [DataMember(Name = "Category", Order = 4)]
        public PronestorJsonResourceCategory Category { get; set; }

        [DataMember(Name = "LocationId", Order = 5)]
        public int LocationId { get; set; }

        [DataMember(Name = "Description", Order = 6)]
        public string Description { get; set; }

        [DataMember(Name = "Capacity", Order = 7)]
        public int Capacity { get; set; }

        /// <summary>
        /// These minutes are int here, whereas ImportMsExchangeServerResource keeps its pre and
        /// post minutes as uint.
        /// </summary>
        [DataMember(Name = "PreMinutes", Order = 8)]
        public int PreMinutes { get; set; }

        [DataMember(Name = "PostMinutes", Order = 9)]
        public int PostMinutes { get; set; }

        /// <summary>
        /// Kept as raw strings; this type does not parse them.
        /// </summary>
        [DataMember(Name = "AvailableTime", Order = 10)]
        public string AvailableTime { get; set; }

        [DataMember(Name = "AvailableBeforeClock", Order = 11)]
        public string AvailableBeforeClock { get; set; }

        [DataMember(Name = "WeekSchema", Order = 12)]
        public PronestorJsonWeekSchema WeekSchema { get; set; }

        /// <summary>
        /// These lists stay null when the incoming data has no such member, so callers must allow
        /// for null as well as empty.
        /// </summary>
        [DataMember(Name = "Attributes", Order = 13)]
        public List<string> Attributes { get; set; }

        [DataMember(Name = "TableSetups", Order = 14)]
        public List<PronestorJsonTableSetup> TableSetups { get; set; }

        /// <summary>
        /// A deleted resource is still carried as a record, marked only by this flag.
        /// </summary>
        [DataMember(Name = "IsDeleted", Order = 15)]
        public bool IsDeleted { get; set; }

        [DataMember(Name = "PermissionType", Order = 16)]
        public int PermissionType { get; set; }

        [DataMember(Name = "RequiresBookingNote", Order = 17)]
        public bool RequiresBookingNote { get; set; }

        public override Object AsObject()
        {
            return this;
        }
    }
}
