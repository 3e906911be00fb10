/*
 * Serializable data contract for one calendar booking whose start and stop times arrive as
 * strings. BeginDateTime and EndDateTime parse those strings on every read and yield null rather
 * than throwing when a value cannot be parsed. AsObject hands back the instance unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.WinkasIntegration.Api
{
    [DataContract(Name = "WinkasJsonCalendarbooking", Namespace = "")]
    public class WinkasJsonCalendarbooking : WinkasJsonObjectBase
    {
        [DataMember(Name = "Start", Order = 1)]
        public string Start { get; set; }
        [DataMember(Name = "Stop", Order = 2)]
        public string Stop { get; set; }
        [DataMember(Name = "Subject", Order = 3)]
        public string Subject { get; set; }
        [DataMember(Name = "Description", Order = 4)]
        public string Description { get; set; }
        [DataMember(Name = "Bemark", Order = 5)]
        public string Bemark { get; set; }
        
        /// <summary>
        /// Parsed on each access using the current culture, so the same Start text can parse
        /// differently on machines with different regional settings.
        /// </summary>
        public DateTime? BeginDateTime
        {
            get
            {
                DateTime temp;
                // TryParse returns false for a null, empty or malformed Start, which becomes null
                // here instead of an exception.
                return !DateTime.TryParse(Start, out temp) ?
                    null : 
                    temp;
            }
        }
        
        public DateTime? EndDateTime
        {
            get
            {
                DateTime temp;
                return !DateTime.TryParse(Stop, out temp) ?
                    null : 
                    temp;
            }
        }

        public override object AsObject()
        {
            return this;
        }
    }
}
