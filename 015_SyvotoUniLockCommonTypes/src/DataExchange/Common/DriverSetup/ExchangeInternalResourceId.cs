using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    /// <summary>
    /// Defines the <see cref="ExchangeInternalResourceId" />
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public class ExchangeInternalResourceId : SerializableObject, IExchangeInternalResourceId
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeInternalResourceId" /> class.
        /// </summary>
        public ExchangeInternalResourceId()
                    : this(Guid.Empty, String.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeInternalResourceId" /> class.
        /// </summary>
        /// <param name="guid">The guid<see cref="Guid" /></param>
        /// <param name="name">The name<see cref="string" /></param>
        public ExchangeInternalResourceId(Guid guid, string name)
        {
            // Shares Init_Exe with Init; the parameterless constructor passes Guid.Empty and an
            // empty name.
            Init_Exe(guid, name);
        }

        /// <summary>
        /// Gets the Guid
        /// </summary>
        [DataMember]
        public Guid Guid { get; set; }

        /// <summary>
        /// Gets the Name
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// The Init
        /// </summary>
        protected override void Init()
        {
            // Resets to Guid.Empty and an empty name instead of null, so Name can be used without
            // a null check.
            Init_Exe(Guid.Empty, String.Empty);
        }

        /// <summary>
        /// The Init_Exe
        /// </summary>
        /// <param name="guid">The guid<see cref="Guid"/></param>
        /// <param name="name">The name<see cref="string"/></param>
        private void Init_Exe(Guid guid, string name)
        {
            Guid = guid;
            Name = name;
        }
    }
}
