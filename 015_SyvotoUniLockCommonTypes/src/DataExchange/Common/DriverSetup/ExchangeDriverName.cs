using System;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Import;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    /// <summary>
    /// Defines the <see cref="ExchangeDriverName" />
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public class ExchangeDriverName : SerializableObject
    {
        /// <summary>
        /// Used only by the parameterless constructor, which gives the name "None-Unknown".
        /// </summary>
        private const string NONE = "None";
        /// <summary>
        /// Puts the channel first and the exchange type second, for example
        /// "{channel}-{exchangeType}".
        /// </summary>
        private const string NAME_FORMAT = "{0}-{1}";

        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeDriverName"/> class.
        /// </summary>
        /// <param name="exchangeType">The exchangeType<see cref="DataExchangeType"/></param>
        /// <param name="channelType">The channelType<see cref="ExportChannelType"/></param>
        public ExchangeDriverName(DataExchangeType exchangeType, ExportChannelType channelType)
        {
            Init_Exe(String.Format(NAME_FORMAT, channelType, exchangeType));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeDriverName"/> class.
        /// </summary>
        /// <param name="exchangeType">The exchangeType<see cref="DataExchangeType"/></param>
        /// <param name="channelType">The channelType<see cref="ImportChannelType"/></param>
        public ExchangeDriverName(DataExchangeType exchangeType, ImportChannelType channelType)
        {
            Init_Exe(String.Format(NAME_FORMAT, channelType, exchangeType));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeDriverName"/> class.
        /// </summary>
        public ExchangeDriverName()
        {
            Init_Exe(String.Format(NAME_FORMAT, NONE, DataExchangeType.Unknown));
        }

        /// <summary>
        /// Gets the Name
        /// </summary>
        [DataMember]
        public string Name { get; private set; }

        /// <summary>
        /// The GetItemDescription
        /// </summary>
        /// <param name="description">The description<see cref="string"/></param>
        /// <param name="info">The info<see cref="string"/></param>
        /// <returns>The <see cref="string"/></returns>
        public string GetItemDescription(string description, string info = "")
        {
            // Joins with single spaces, so an empty info still leaves a trailing space; for
            // example "A-B AutoSyncTime ".
            string fulldescription = String.Join(" ", Name, description, info);
            // Caps descriptions at 50 characters. A 60-character join is cut to its first 50, and
            // anything shorter is kept whole.
            int length = Math.Min(fulldescription.Length, 50);
            return fulldescription.Substring(0, length);
        }

        /// <summary>
        /// The Init
        /// </summary>
        protected override void Init()
        {
            // Resets to an empty string, not to the "None-Unknown" name the parameterless
            // constructor produces.
            Init_Exe(String.Empty);
        }

        /// <summary>
        /// The Init_Exe
        /// </summary>
        /// <param name="name">The name<see cref="string"/></param>
        private void Init_Exe(string name)
        {
            Name = name;
        }
    }
}
