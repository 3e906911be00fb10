/*
 * Holds a time period as Start and End DateTime values plus a time zone name kept as a plain
 * string, with no link enforced between them; AsObject returns the instance.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api
{
    [DataContract(Name = "PronestorJsonPeriod", Namespace = "")]
    public class PronestorJsonPeriod : PronstorJsonObjectBase
    {
        [DataMember(Name = "Start", Order = 1)]
        public DateTime Start { get; set; }

        [DataMember(Name = "End", Order = 2)]
        public DateTime End { get; set; }

        [DataMember(Name = "TimeZone", Order = 3)]
        public string TimeZone { get; set; }

        public override Object AsObject()
        {
            return this;
        }
    }
}
