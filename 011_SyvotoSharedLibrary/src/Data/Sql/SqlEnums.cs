namespace Syvoto.SharedLibrary.Data.Sql
{
    /// <summary>
    /// Comparison operators. Bit 0x1000 marks string comparisons (their format has a {0} slot),
    /// bit 0x10000 marks date-part comparisons, which are the plain operator plus 0xFF00.
    /// </summary>
    public enum SqlOperator : uint
    {
        Nothing = 0,
        Equal = 0x101,
        NotEqual = 0x102,
        GreaterThan = 0x103,
        GreaterThanOrEqual = 0x104,
        LessThan = 0x105,
        LessThanOrEqual = 0x106,
        True = 0x107,
        False = 0x108,
        IsNull = 0x109,
        IsNotNull = 0x10A,

        LikeContains = 0x1001,
        LikeCustom = 0x1002,
        LikeEndsWith = 0x1003,
        LikeStartsWith = 0x1004,
        RawStringComparision = 0x1005,

        DatePartEqual = Equal + 0xFF00,
        DatePartNotEqual = NotEqual + 0xFF00,
        DatePartGreaterThan = GreaterThan + 0xFF00,
        DatePartGreaterThanOrEqual = GreaterThanOrEqual + 0xFF00,
        DatePartLessThan = LessThan + 0xFF00,
        DatePartLessThanOrEqual = LessThanOrEqual + 0xFF00
    }

    /// <summary>
    /// The SQL type a .NET value of an expression is written as.
    /// </summary>
    public enum BasicValueTypes
    {
        String,
        Char,
        Bit,
        TinyInt,
        SmallInt,
        Int,
        BigInt,
        DateTime
    }

    public enum BitAssignmentOperator
    {
        And,
        Or,
        Not
    }

    /// <summary>
    /// How an expression is joined to the one before it.
    /// </summary>
    public enum ExpressionBindingType
    {
        NOBINDING,
        AND,
        OR
    }
}
