/*
 * Holds a weekly schedule as a start and an end string for each day, ordered Monday through Sunday
 * as members 1 to 14. The times stay as text and are neither parsed nor checked against each
 * other, and AsObject returns the instance.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api
{
    [DataContract(Name = "PronestorJsonWeekSchema", Namespace = "")]
    public class PronestorJsonWeekSchema : PronstorJsonObjectBase
    {
        /// <summary>
        /// Each day uses a consecutive pair of Order values, start then end: Monday 1 and 2, up to
        /// Sunday 13 and 14.
        /// </summary>
        [DataMember(Name = "MondayStart", Order = 1)]
        public string MondayStart { get; set; }

        [DataMember(Name = "MondayEnd", Order = 2)]
        public string MondayEnd { get; set; }

        [DataMember(Name = "TuesdayStart", Order = 3)]
        public string TuesdayStart { get; set; }

        [DataMember(Name = "TuesdayEnd", Order = 4)]
        public string TuesdayEnd { get; set; }

        [DataMember(Name = "WednesdayStart", Order = 5)]
        public string WednesdayStart { get; set; }

        [DataMember(Name = "WednesdayEnd", Order = 6)]
        public string WednesdayEnd { get; set; }

        [DataMember(Name = "ThursdayStart", Order = 7)]
        public string ThursdayStart { get; set; }

        [DataMember(Name = "ThursdayEnd", Order = 8)]
        public string ThursdayEnd { get; set; }

        [DataMember(Name = "FridayStart", Order = 9)]
        public string FridayStart { get; set; }

        [DataMember(Name = "FridayEnd", Order = 10)]
        public string FridayEnd { get; set; }

        /// <summary>
        /// The weekend entries follow the same pattern, so a day with no hours can only be shown by
        /// what these strings hold.
        /// </summary>
        [DataMember(Name = "SaturdayStart", Order = 11)]
        public string SaturdayStart { get; set; }

        [DataMember(Name = "SaturdayEnd", Order = 12)]
        public string SaturdayEnd { get; set; }

        [DataMember(Name = "SundayStart", Order = 13)]
        public string SundayStart { get; set; }

        [DataMember(Name = "SundayEnd", Order = 14)]
        public string SundayEnd { get; set; }

        public override object AsObject()
        {
            return this;
        }
    }
}
