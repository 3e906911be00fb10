/*
 * Holds one table setup option with id, name, description, image path and flags for deletion and
 * default choice, as ordered data members; AsObject returns the instance.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api
{
    [DataContract(Name = "PronestorJsonTableSetup", Namespace = "")]
    public class PronestorJsonTableSetup : PronstorJsonObjectBase
    {
        [DataMember(Name = "Id", Order = 1)]
        public int Id { get; set; }

        [DataMember(Name = "Name", Order = 2)]
        public string Name { get; set; }

        [DataMember(Name = "Description", Order = 3)]
        public string Description { get; set; }

        /// <summary>
        /// Deleted entries are kept and marked, not removed from the list.
        /// </summary>
        [DataMember(Name = "Deleted", Order = 4)]
        public bool Deleted { get; set; }

        [DataMember(Name = "ImagePath", Order = 5)]
        public string ImagePath { get; set; }

        [DataMember(Name = "IsDefault", Order = 6)]
        public bool IsDefault { get; set; }

        public override Object AsObject()
        {
            return this;
        }
    }
}
