/*
 * A serializable data contract that holds string keys mapped to long values, kept in key order.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.AdgangsStatistik
{
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class SortedStringDictionary : dbBaseType
    {
        public SortedStringDictionary()
        {
            // DataContractSerializer skips constructors, so this default applies only to instances
            // created in code.
            Elements = new SortedDictionary<string, long>();
        }

        [DataMember]
        public SortedDictionary<string, long> Elements { get; set; }
    }
}
