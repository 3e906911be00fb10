/*
 * Holds one settings object's values in six dictionaries, one per value type, each keyed by value
 * name. The same name can exist in several dictionaries without clashing, because each type has
 * its own store.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class OperatorSettingsObject
    {
        [DataMember]
        public Dictionary<string, bool> BoolElements { get; set; } = new Dictionary<string, bool>();

        [DataMember]
        public Dictionary<string, string> StringElements { get; set; } = new Dictionary<string, string>();

        [DataMember]
        public Dictionary<string, long> LongElements { get; set; } = new Dictionary<string, long>();

        /// <summary>
        /// Kept apart from LongElements even though both hold long values, so an id and a plain
        /// number under the same name do not overwrite each other.
        /// </summary>
        [DataMember]
        public Dictionary<string, long> OidElements { get; set; } = new Dictionary<string, long>();

        [DataMember]
        public Dictionary<string, DateTime> DatetimeElements { get; set; } = new Dictionary<string, DateTime>();

        [DataMember]
        public Dictionary<string, double> DoubleElements { get; set; } = new Dictionary<string, double>();
    }
}
