/*
 * A serializable pair of an external resource id and its display name, defaulting to empty
 * strings.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ExchangeExternalResourceId : SerializableObject, IExchangeExternalResourceId
    {
        public ExchangeExternalResourceId() : this(String.Empty, String.Empty)
        { }

        public ExchangeExternalResourceId(String resourceId, String name)
        {
            Init_Exe(resourceId, name);
        }

        [DataMember]
        public String ResourceId { get; set; }

        [DataMember]
        public String Name { get; set; }

        /// <summary>
        /// Resets both values to empty strings, the same state the parameterless constructor
        /// produces.
        /// </summary>
        protected override void Init()
        {
            Init_Exe(String.Empty, String.Empty);
        }

        /// <summary>
        /// Shared by the constructors and Init so that both set the two properties the same way.
        /// </summary>
        private void Init_Exe(String resourceId, String name)
        {
            ResourceId = resourceId;
            Name = name;
        }
    }
}
