/*
 * Describes an SQL column data type as an immutable value. It is made of a ULSqlDataType kind plus
 * up to four parameters: a length or scale, a precision, a type name and a schema name. The static
 * factory members pick the kind and fill in only the parameters that kind uses. Every public
 * constructor ends in one private constructor that sets all five properties, and any parameter
 * that is not supplied becomes 0 or string.Empty. The setters are private, so the only way to get
 * a changed type is to build a new instance, for example through the copy constructor.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation
{
    public class ULDataType
    {
        #region static Members

        /// <summary>
        /// Each read of a static property like this one builds a new instance. Two reads of BigInt
        /// are therefore separate objects, and comparing them compares references unless ULDataType
        /// defines equality elsewhere.
        /// </summary>
        public static ULDataType BigInt { get { return new ULDataType(ULSqlDataType.BigInt); } }
        /// <summary>
        /// The length is stored in MaxLengthOrScale, and Precision stays 0.
        /// </summary>
        public static ULDataType Binary(int maxLength) { return new ULDataType(ULSqlDataType.Binary, maxLength); }
        public static ULDataType Bit { get { return new ULDataType(ULSqlDataType.Bit); } }
        public static ULDataType Char(int maxLength) { return new ULDataType(ULSqlDataType.Char, maxLength); }
        public static ULDataType Date { get { return new ULDataType(ULSqlDataType.Date); } }
        public static ULDataType DateTime { get { return new ULDataType(ULSqlDataType.DateTime); } }
        /// <summary>
        /// The scale goes into the same MaxLengthOrScale slot that string and binary lengths use.
        /// The DataType kind tells which meaning applies.
        /// </summary>
        public static ULDataType DateTime2(int scale) { return new ULDataType(ULSqlDataType.DateTime2, scale); }
        public static ULDataType DateTimeOffset(int scale) { return new ULDataType(ULSqlDataType.DateTimeOffset, scale); }
        /// <summary>
        /// Decimal(2, 10) gives DataType Decimal, MaxLengthOrScale 2 and Precision 10. The first
        /// argument is the scale and the second is the precision.
        /// </summary>
        public static ULDataType Decimal(int scale, int precision) { return new ULDataType(ULSqlDataType.Decimal, scale, precision); }
        public static ULDataType Float { get { return new ULDataType(ULSqlDataType.Float); } }
        public static ULDataType Geography { get { return new ULDataType(ULSqlDataType.Geography); } }
        public static ULDataType Geometry { get { return new ULDataType(ULSqlDataType.Geometry); } }
        public static ULDataType HierarchyId { get { return new ULDataType(ULSqlDataType.HierarchyId); } }
        public static ULDataType Image { get { return new ULDataType(ULSqlDataType.Image); } }
        public static ULDataType Int { get { return new ULDataType(ULSqlDataType.Int); } }
        public static ULDataType Money { get { return new ULDataType(ULSqlDataType.Money); } }
        public static ULDataType NChar(int maxLength) { return new ULDataType(ULSqlDataType.NChar, maxLength); }
        public static ULDataType NText { get { return new ULDataType(ULSqlDataType.NText); } }
        public static ULDataType Numeric(int scale, int precision) { return new ULDataType(ULSqlDataType.Numeric, scale, precision); }
        public static ULDataType NVarChar(int maxLength) { return new ULDataType(ULSqlDataType.NVarChar, maxLength); }
        /// <summary>
        /// NVarCharMax carries no length: MaxLengthOrScale is 0 and the unbounded size comes from
        /// the kind alone. NVarChar(n) is the bounded form.
        /// </summary>
        public static ULDataType NVarCharMax { get { return new ULDataType(ULSqlDataType.NVarCharMax); } }
        public static ULDataType Real { get { return new ULDataType(ULSqlDataType.Real); } }
        public static ULDataType SmallDateTime { get { return new ULDataType(ULSqlDataType.SmallDateTime); } }
        public static ULDataType SmallInt { get { return new ULDataType(ULSqlDataType.SmallInt); } }
        public static ULDataType SmallMoney { get { return new ULDataType(ULSqlDataType.SmallMoney); } }
        public static ULDataType SysName { get { return new ULDataType(ULSqlDataType.SysName); } }
        public static ULDataType Text { get { return new ULDataType(ULSqlDataType.Text); } }
        public static ULDataType Time(int fractionalSecondScale) { return new ULDataType(ULSqlDataType.Time, fractionalSecondScale); }
        public static ULDataType Timestamp { get { return new ULDataType(ULSqlDataType.Timestamp); } }
        public static ULDataType TinyInt { get { return new ULDataType(ULSqlDataType.TinyInt); } }
        public static ULDataType UniqueIdentifier { get { return new ULDataType(ULSqlDataType.UniqueIdentifier); } }
        /// <summary>
        /// The type name is stored in Type, and Schema is string.Empty when no schema is given.
        /// </summary>
        public static ULDataType UserDefinedDataType(string type) { return new ULDataType(ULSqlDataType.UserDefinedDataType, type); }
        /// <summary>
        /// This overload keeps both names: the first argument becomes Type and the second becomes
        /// Schema.
        /// </summary>
        public static ULDataType UserDefinedDataType(string type, string schema) { return new ULDataType(ULSqlDataType.UserDefinedDataType, type, schema); }
        public static ULDataType UserDefinedTableType(string type) { return new ULDataType(ULSqlDataType.UserDefinedTableType, type); }
        public static ULDataType UserDefinedTableType(string type, string schema) { return new ULDataType(ULSqlDataType.UserDefinedTableType, type, schema); }
        public static ULDataType UserDefinedType(string type) { return new ULDataType(ULSqlDataType.UserDefinedType, type); }
        public static ULDataType UserDefinedType(string type, string schema) { return new ULDataType(ULSqlDataType.UserDefinedType, type, schema); }
        public static ULDataType VarBinary(int maxLength) { return new ULDataType(ULSqlDataType.VarBinary, maxLength); }
        public static ULDataType VarBinaryMax { get { return new ULDataType(ULSqlDataType.VarBinaryMax); } }
        public static ULDataType VarChar(int maxLength) { return new ULDataType(ULSqlDataType.VarChar, maxLength); }
        public static ULDataType VarCharMax { get { return new ULDataType(ULSqlDataType.VarCharMax); } }
        public static ULDataType Variant { get { return new ULDataType(ULSqlDataType.Variant); } }
        /// <summary>
        /// Xml takes a name rather than a length. It is stored in Type, just as for the
        /// user-defined kinds.
        /// </summary>
        public static ULDataType Xml(string type) { return new ULDataType(ULSqlDataType.Xml, type); }
        public static ULDataType Xml(string type, string schema) { return new ULDataType(ULSqlDataType.Xml, type, schema); }

        #endregion


        /// <summary>
        /// Copies all five values from source into a new instance. Reading source's properties
        /// throws NullReferenceException when source is null.
        /// </summary>
        public ULDataType(ULDataType source)
            : this(source.DataType, source.MaxLengthOrScale, source.Precision, source.Type, source.Schema)
        { }

        /// <summary>
        /// The kind alone, with numbers set to 0 and strings set to string.Empty.
        /// </summary>
        public ULDataType(ULSqlDataType dataType) : this(dataType, 0, 0, string.Empty, string.Empty) { }
        public ULDataType(ULSqlDataType dataType, int maxLengthOrScale) : this(dataType, maxLengthOrScale, 0, string.Empty, string.Empty) { }
        public ULDataType(ULSqlDataType dataType, int maxLengthOrScale, int precision) : this(dataType, maxLengthOrScale, precision, string.Empty, string.Empty) { }
        /// <summary>
        /// These string overloads set both numbers to 0, so Type and Schema are the only parameters
        /// they carry.
        /// </summary>
        public ULDataType(ULSqlDataType dataType, string type) : this(dataType, 0, 0, type, string.Empty) { }
        public ULDataType(ULSqlDataType dataType, string type, string schema) : this(dataType, 0, 0, type, schema) { }
        /// <summary>
        /// Every construction path ends here, so all five properties are always assigned and the
        /// strings are never left null by the public overloads. A caller can still pass null
        /// explicitly.
        /// </summary>
        private ULDataType(ULSqlDataType dataType, int maxLengthOrScale, int precision, string type, string schema)
        {
            DataType = dataType;
            MaxLengthOrScale = maxLengthOrScale;
            Precision = precision;
            Type = type;
            Schema = schema;
        }

        /// <summary>
        /// The setters are private and only the constructor assigns these properties, so the values
        /// never change after construction.
        /// </summary>
        public ULSqlDataType DataType { get; private set; }
        /// <summary>
        /// Holds a maximum length for character and binary kinds, and a scale for Decimal, Numeric,
        /// DateTime2, DateTimeOffset and Time. It is 0 when the kind takes neither.
        /// </summary>
        public int MaxLengthOrScale { get; private set; }
        public int Precision { get; private set; }
        public string Type { get; private set; }
        public string Schema { get; private set; }
    }
}
