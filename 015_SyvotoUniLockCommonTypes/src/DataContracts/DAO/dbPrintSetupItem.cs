/*
 * Stores one item of a print setup: an item id, an order, a description and a value that is a
 * bool, a number or text. The ValidFields bit mask records which value fields a constructor
 * filled, and IsBoolValid, IsNumberValid and IsTextValid read that mask. The value overloads chain
 * through the four-argument constructor, then set one value and its bit. The shorter overloads
 * pass 0 as ItemOrder. Every setter mirrors its value into the inherited m_ColumnNameObjects map.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbPrintSetupItem : dbBaseTypeID
    {
        #region Constructors

        /// <summary>
        /// ItemId, ItemOrder, Description and ValidFields are not touched here, so they keep their
        /// field defaults of 0, 0, null and 0.
        /// </summary>
        public dbPrintSetupItem()
            : base()
        {
            TypeName = "Print setup item";
            
            ObjectType = UniLockObjectType.PrintSetupItem;
        }

        /// <summary>
        /// Sets only identity and description. ValidFields stays 0, so all three Is...Valid flags
        /// read false.
        /// </summary>
        public dbPrintSetupItem(long oid, long itemId, long itemOrder, string description)
            : this()
        {
            OID = oid;
            ItemId = itemId;
            ItemOrder = itemOrder;
            Description = description;
        }

        /// <summary>
        /// Chains to the four-argument constructor, then stores the bool and sets bit 1 (IDBool).
        /// </summary>
        public dbPrintSetupItem(long oid, long itemId, long itemOrder, bool itemValue, string description = "")
            : this(oid, itemId, itemOrder, description)
        {
            BoolValue = itemValue;
            IsBoolValid = true;
        }

        public dbPrintSetupItem(long oid, long itemId, bool itemValue, string description = "")
            : this(oid, itemId, 0, itemValue, description) { }

        /// <summary>
        /// Stores the number and sets bit 2 (IDNumber).
        /// </summary>
        public dbPrintSetupItem(long oid, long itemId, long itemOrder, int itemValue, string description = "")
            : this(oid, itemId, itemOrder, description)
        {
            NumberValue = itemValue;
            IsNumberValid = true;
        }

        public dbPrintSetupItem(long oid, long itemId, int itemValue, string description = "")
            : this(oid, itemId, 0, itemValue, description) { }

        /// <summary>
        /// A call with three numbers and one string binds to the four-argument constructor instead,
        /// because C# prefers the candidate that needs no default arguments. The string then
        /// becomes Description and IsTextValid stays false. Passing a description as well reaches
        /// this overload, which sets TextValue and bit 4 (IDText).
        /// </summary>
        public dbPrintSetupItem(long oid, long itemId, long itemOrder, string itemValue, string description = "")
            : this(oid, itemId, itemOrder, description)
        {
            TextValue = itemValue;
            IsTextValid = true;
        }

        public dbPrintSetupItem(long oid, long itemId, string itemValue, string description = "")
            : this(oid, itemId, 0, itemValue, description) { }

        #endregion
        #region Members
        private long m_ItemId;
        private long m_ItemOrder;
        private string m_Description;
        /// <summary>
        /// Bit 1 marks BoolValue as set, bit 2 NumberValue and bit 4 TextValue, following the
        /// constants below.
        /// </summary>
        private uint m_ValidFields;
        private bool m_BoolValue;
        private int m_NumberValue;
        private string m_TextValue;
        #endregion

        #region Properties

        [DataMember]
        public long ItemId
        {
            get { return m_ItemId; }
            set { m_ColumnNameObjects["ItemId"] = m_ItemId = value; }
        }

        [DataMember]
        public long ItemOrder
        {
            get { return m_ItemOrder; }
            set { m_ColumnNameObjects["ItemOrder"] = m_ItemOrder = value; }
        }

        [DataMember]
        public string Description
        {
            get { return m_Description; }
            set { m_ColumnNameObjects["Description"] = m_Description = value; }
        }

        [DataMember]
        public uint ValidFields
        {
            get { return m_ValidFields; }
            // The mask is a DataMember and has its own column entry, so validity travels with the
            // values.
            set { m_ColumnNameObjects["ValidFields"] = m_ValidFields = value; }
        }

        [DataMember]
        public bool BoolValue
        {
            get { return m_BoolValue; }
            set { m_ColumnNameObjects["BoolValue"] = m_BoolValue = value; }
        }

        [DataMember]
        public int NumberValue
        {
            get { return m_NumberValue; }
            set { m_ColumnNameObjects["NumberValue"] = m_NumberValue = value; }
        }

        [DataMember]
        public string TextValue
        {
            get { return m_TextValue; }
            set { m_ColumnNameObjects["TextValue"] = m_TextValue = value; }
        }

        #endregion
        #region ValidFields
        private const uint IDBool = 1 << 0;
        private const uint IDNumber = 1 << 1;
        private const uint IDText = 1 << 2;

        public bool IsBoolValid
        {
            get { return IsValid(IDBool); }
            // The assigned value is ignored, and the bit is always set. Assigning false does not
            // clear it; only the ValidFields setter can remove bits.
            private set { SetValidField(IDBool); }
        }

        public bool IsNumberValid
        {
            get { return IsValid(IDNumber); }
            private set { SetValidField(IDNumber); }
        }

        public bool IsTextValid
        {
            get { return IsValid(IDText); }
            private set { SetValidField(IDText); }
        }

        private bool IsValid(uint fieldId)
        {
            // Tests a single bit. With ValidFields 5 (binary 101), IDBool 1 and IDText 4 test true
            // and IDNumber 2 tests false.
            return ((ValidFields & fieldId) != default(uint));
        }

        private void SetValidField(uint fieldId)
        {
            // Goes through the ValidFields property rather than the field, so the updated mask
            // also reaches m_ColumnNameObjects.
            ValidFields |= fieldId;
        }


        #endregion
    }
}
