namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    using System;
    using System.Runtime.Serialization;

    using Syvoto.UniLock.Common.Types.DataContracts.Enums;

    /// <summary>
    /// A single value belonging to a data exchange. It holds one slot per type (text, number, bool,
    /// date-time), and ValidFields says which slots hold data.
    /// </summary>
    [DataContract(Namespace = DataContractNamespace.Namespace)]
    public class dbDataExchangeItem : dbBaseType
    {
        /// <summary>
        /// Each type has its own bit in ValidFields. For example, a number together with text gives
        /// 0b011 = 3.
        /// </summary>
        const uint ID_TEXT = 1 << 0;
        const uint ID_NUMBER = 1 << 1;
        const uint ID_BOOL = 1 << 2;
        const uint ID_DATETIME = 1 << 3;

        private uint m_ItemId;
        private long m_DataExchangeOid;
        private string m_Description;
        /// <summary>
        /// Starts at 0, meaning no value slot is valid.
        /// </summary>
        private uint m_ValidFields;
        private string m_TextValue;
        private int m_NumberValue;
        private bool m_BoolValue;
        private DateTime m_DateTimeValue;
        private uint m_ItemOrder;
        private long m_PrimaryObjectId;

        /// <summary>
        /// Initializes a new instance of the <see cref="dbDataExchangeItem"/> class.
        /// </summary>
        public dbDataExchangeItem()
        {
            TypeName = "Data exchange item";

            this.ObjectType = UniLockObjectType.DataExchangeItem;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="dbDataExchangeItem"/> class with no value.
        /// </summary>
        public dbDataExchangeItem(long dataExchangeOid, uint itemId, string description, uint itemOrder, long primaryObjectId) : this()
        {
            // The value-less constructor never touches ValidFields, so it stays 0 and no
            // "Is...Valid" flag is true.
            this.DataExchangeOid = dataExchangeOid;
            this.ItemID = itemId;
            this.Description = description;
            this.ItemOrder = itemOrder;
            this.PrimaryObjectId = primaryObjectId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="dbDataExchangeItem"/> class with int value.
        /// </summary>
        public dbDataExchangeItem(long dataExchangeOid, uint itemId, int itemValue, string description = "", uint itemOrder = 0, long primaryObjectId = 0) : this(dataExchangeOid, itemId, description, itemOrder, primaryObjectId)
        {
            // The value is set first and then its bit is set. Each typed constructor sets exactly
            // one bit.
            this.NumberValue = itemValue;
            this.IsNumberValid = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="dbDataExchangeItem"/> class with string value.
        /// </summary>
        public dbDataExchangeItem(long dataExchangeOid, uint itemId, string itemValue, string description = "", uint itemOrder = 0, long primaryObjectId = 0) : this(dataExchangeOid, itemId, description, itemOrder, primaryObjectId)
        {
            this.TextValue = itemValue;
            this.IsTextValid = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="dbDataExchangeItem"/> class with bool value.
        /// </summary>
        public dbDataExchangeItem(long dataExchangeOid, uint itemId, bool itemValue, string description = "", uint itemOrder = 0, long primaryObjectId = 0) : this(dataExchangeOid, itemId, description, itemOrder, primaryObjectId)
        {
            this.BoolValue = itemValue;
            this.IsBoolValid = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="dbDataExchangeItem"/> class with datetime value.
        /// </summary>
        public dbDataExchangeItem(long dataExchangeOid, uint itemId, DateTime itemValue, string description = "", uint itemOrder = 0, long primaryObjectId = 0) : this(dataExchangeOid, itemId, description, itemOrder, primaryObjectId)
        {
            this.DateTimeValue = itemValue;
            this.IsDateTimeValid = true;
        }

       /// <summary>
        /// Gets or sets the item id.
        /// </summary>
        /// <value>
        /// The item id.
        /// </value>
        [DataMember]
        public uint ItemID
        {
            get => this.m_ItemId;

            set => this.m_ColumnNameObjects["ItemID"] = this.m_ItemId = value;
        }

        /// <summary>
        /// Gets or sets the data exchange oid.
        /// </summary>
        /// <value>
        /// The data exchange oid.
        /// </value>
        [DataMember]
        public long DataExchangeOid
        {
            get => this.m_DataExchangeOid;

            // The column name differs from the property name, so it must match the database column
            // "DataExchange_OID".
            set => this.m_ColumnNameObjects["DataExchange_OID"] = this.m_DataExchangeOid = value;
        }

        /// <summary>
        /// Gets or sets the item order.
        /// </summary>
        /// <value>
        /// The item order.
        /// </value>
        [DataMember]
        public uint ItemOrder
        {
            get => this.m_ItemOrder;

            set => this.m_ColumnNameObjects["ItemOrder"] = this.m_ItemOrder = value;
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [DataMember]
        public string Description
        {
            get => this.m_Description;

            set => this.m_ColumnNameObjects["Description"] = this.m_Description = value;
        }

        /// <summary>
        /// Gets or sets the text value.
        /// </summary>
        /// <value>
        /// The text value.
        /// </value>
        [DataMember]
        public string TextValue
        {
            get => this.m_TextValue;

            set => this.m_ColumnNameObjects["TextValue"] = this.m_TextValue = value;
        }
        [DataMember]
        public int NumberValue
        {
            get => this.m_NumberValue;

            set => this.m_ColumnNameObjects["NumberValue"] = this.m_NumberValue = value;
        }

        /// <summary>
        /// Gets or sets the bool value.
        /// </summary>
        /// <value>
        /// The bool value.
        /// </value>
        [DataMember]
        public bool BoolValue
        {
            get => this.m_BoolValue;

            set => this.m_ColumnNameObjects["BoolValue"] = this.m_BoolValue = value;
        }

        /// <summary>
        /// Gets or sets the date time value.
        /// </summary>
        /// <value>
        /// The date time value.
        /// </value>
        [DataMember]
        public DateTime DateTimeValue
        {
            get => this.m_DateTimeValue;

            set => this.m_ColumnNameObjects["DateTimeValue"] = this.m_DateTimeValue = value;
        }

        [DataMember]
        public uint ValidFields
        {
            get => this.m_ValidFields;

            // Writing ValidFields directly replaces every flag at once. The private flag setters
            // only ever add bits with OR.
            set => this.m_ColumnNameObjects["ValidFields"] = this.m_ValidFields = value;
        }

        [DataMember]
        public long PrimaryObjectId
        {
            get => this.m_PrimaryObjectId;

            // Stored under the "PrimaryObject_OID" column.
            set => this.m_ColumnNameObjects["PrimaryObject_OID"] = this.m_PrimaryObjectId = value;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is text valid.
        /// </summary>
        public bool IsTextValid
        {
            get => this.IsValid(ID_TEXT);

            // The assigned value is ignored: even assigning false sets the bit. No code here ever
            // clears a bit.
            private set => this.SetValidField(ID_TEXT);
        }

        /// <summary>
        /// Gets a value indicating whether this instance is number valid.
        /// </summary>
        public bool IsNumberValid
        {
            get => this.IsValid(ID_NUMBER);

            private set => this.SetValidField(ID_NUMBER);
        }

        /// <summary>
        /// Gets a value indicating whether this instance is bool valid.
        /// </summary>
        public bool IsBoolValid
        {
            get => this.IsValid(ID_BOOL);

            private set => this.SetValidField(ID_BOOL);
        }

        /// <summary>
        /// Gets a value indicating whether this instance is date time valid.
        /// </summary>
        public bool IsDateTimeValid
        {
            get => this.IsValid(ID_DATETIME);

            private set => this.SetValidField(ID_DATETIME);
        }

        /// <summary>
        /// True when any bit of fieldId is set. Each call passes a single-bit constant.
        /// </summary>
        private bool IsValid(uint fieldId) => (this.ValidFields & fieldId) != 0;

        private void SetValidField(uint fieldId)
        {
            // Goes through the ValidFields setter, so the combined mask is recorded as a changed
            // column.
            this.ValidFields |= fieldId;
        }
    }
}
