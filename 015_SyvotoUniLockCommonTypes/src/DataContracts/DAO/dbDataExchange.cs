namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    using System.Runtime.Serialization;

    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;

    /// <summary>
    /// Data exchange type used in database.
    /// </summary>
    [DataContract(Namespace = DataContractNamespace.Namespace)]
    public class dbDataExchange : dbBaseType
    {
        /// <summary>
        /// The m_OID.
        /// </summary>
        private long m_OID;

        /// <summary>
        /// The m_ExchangeType.
        /// </summary>
        private DataExchangeType m_ExchangeType;

        /// <summary>
        /// The m_ChannelType.
        /// </summary>
        private int m_ChannelType = 0;

        /// <summary>
        /// The m_ChannelNumber.
        /// </summary>
        private DataExchangeChannelNumber m_ChannelNumber = 0;

        /// <summary>
        /// The m_ChannelActive.
        /// </summary>
        private bool m_ChannelActive = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="dbDataExchange"/> class.
        /// </summary>
        public dbDataExchange()
        {
            // Setting every property through its setter records all columns as changed, even on a
            // blank record.
            TypeName = "Data exchange";
            this.ExchangeType = DataExchangeType.Unknown;
            this.ChannelType = 0;
            // The field initializer gives 0. The setter then assigns Unknown explicitly, which
            // also records the column.
            this.ChannelNumber = DataExchangeChannelNumber.Unknown;
            this.ChannelActive = false;

            this.ObjectType = UniLockObjectType.DataExchange;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="dbDataExchange"/> class.
        /// </summary>
        /// <param name="oid">
        /// The oid.
        /// </param>
        /// <param name="exchangeType">
        /// The exchange type.
        /// </param>
        /// <param name="channelType">
        /// The channel type.
        /// </param>
        /// <param name="channelNumber">
        /// The channel number.
        /// </param>
        /// <param name="channelActive">
        /// The channel active.
        /// </param>
        public dbDataExchange(long oid, DataExchangeType exchangeType, int channelType, DataExchangeChannelNumber channelNumber, bool channelActive) : this()
        {
            // This runs after the parameterless constructor, so these values overwrite the
            // defaults and the columns keep only the given values.
            this.OID = oid;
            this.ExchangeType = exchangeType;
            this.ChannelType = channelType;
            this.ChannelNumber = channelNumber;
            this.ChannelActive = channelActive;
        }

        /// <summary>
        /// Gets or sets OID of current instance.
        /// </summary>
        [DataMember]
        public long OID
        {
            get
            {
                return this.m_OID;
            }

            set
            {
                // The OID is tracked as an ordinary column here, under the name "OID".
                this.m_ColumnNameObjects["OID"] = this.m_OID = value;
            }
        }

        /// <summary>
        /// Gets or sets ExchangeType of current instance.
        /// </summary>
        [DataMember]
        public DataExchangeType ExchangeType
        {
            get
            {
                return this.m_ExchangeType;
            }

            set
            {
                this.m_ColumnNameObjects["ExchangeType"] = this.m_ExchangeType = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the channel.
        /// </summary>
        /// <value>
        /// The type of the channel.
        /// </value>
        [DataMember]
        public int ChannelType
        {
            get
            {
                return this.m_ChannelType;
            }

            set
            {
                // ChannelType is a plain int, not an enum, so no range is enforced on it.
                this.m_ColumnNameObjects["ChannelType"] = this.m_ChannelType = value;
            }
        }

        /// <summary>
        /// Gets or sets the channel number.
        /// </summary>
        /// <value>
        /// The channel number.
        /// </value>
        [DataMember]
        public DataExchangeChannelNumber ChannelNumber
        {
            get
            {
                return this.m_ChannelNumber;
            }

            set
            {
                this.m_ColumnNameObjects["ChannelNumber"] = this.m_ChannelNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the channel active.
        /// </summary>
        /// <value>
        /// The channel active.
        /// </value>
        [DataMember]
        public bool ChannelActive
        {
            get
            {
                return this.m_ChannelActive;
            }

            set
            {
                this.m_ColumnNameObjects["ChannelActive"] = this.m_ChannelActive = value;
            }
        }
    }
}
