/*
 * Shared definitions for schema changes: a SQL Server data type enum, foreign key actions and
 * index key types whose alias names share values with a main member, and name patterns for primary
 * keys, foreign keys and indexes.
 */
using System;

namespace Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation
{
	/// <summary>
	/// None is the first member and so has value 0, which means an unset ULSqlDataType reads as
	/// None.
	/// </summary>
	public enum ULSqlDataType
	{
		None,
		BigInt,
		Binary,
		Bit,
		Char,
		Date,
		DateTime,
		DateTime2,
		DateTimeOffset,
		Decimal,
		Float,
		Geography,
		Geometry,
		HierarchyId,
		Image,
		Int,
		Money,
		NChar,
		NText,
		Numeric,
		NVarChar,
		NVarCharMax,
		Real,
		SmallDateTime,
		SmallInt,
		SmallMoney,
		SysName,
		Text,
		Time,
		Timestamp,
		TinyInt,
		UniqueIdentifier,
		UserDefinedDataType,
		UserDefinedTableType,
		UserDefinedType,
		VarBinary,
		VarBinaryMax,
		VarChar,
		VarCharMax,
		Variant,
		Xml
	}

	/// <summary>
	/// Because aliases share values, Enum.ToString may print any of the names for one value, and
	/// two names compare equal; compare values, not names.
	/// </summary>
	public enum ULForeignKeyAction
	{
		NoAction,
		Cascade,
		SetDefault,
		SetNull,

		// Other names the callers use.
		None = NoAction, DoNothing = NoAction, Restrict = NoAction, ForeignKeyNoAction = NoAction,
		CASCADE = Cascade, CascadeDelete = Cascade, ForeignKeyCascade = Cascade
	}

	/// <summary>
	/// None is value 0, so default and unset fields count as a plain index, the same as all the
	/// plain-index aliases.
	/// </summary>
	public enum ULIndexKeyType
	{
		None,
		DriPrimaryKey,
		DriUniqueKey,

		// Other names the callers use: a plain index, a primary key, a unique key.
		Default = None, Standard = None, Normal = None, NonUnique = None, NonUniqueNonClusteredKey = None, NonClustered = None,
		Clustered = None, Column = None, Asc = None, ASCVarchar = None, DESCVarchar = None,
		PrimaryKey = DriPrimaryKey, ClusteredPrimaryKey = DriPrimaryKey,
		Unique = DriUniqueKey, UniqueNonClusteredKey = DriUniqueKey
	}

	public static class SchemaManipulationDefinitions
	{

		/// <summary>
		/// These are composite format strings for string.Format: PrimaryKeyFormat with Door gives
		/// PK_Door, and ForeignKeyFormat with Door and Area gives FK_Door_Area.
		/// </summary>
		public const string PrimaryKeyFormat = "PK_{0}";
		public const string ForeignKeyFormat = "FK_{0}_{1}";
		public const string IndexFormat = "IX_{0}";
		public const string UniqueIndexFormat = "UX_{0}";

	}
}
