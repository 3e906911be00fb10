/*
 * Holds Type objects for object, string, the built-in numeric types, char, bool, DateTime,
 * TimeSpan and Guid in static readonly fields. Callers can compare against a shared field instead
 * of writing typeof each time. The fields are set once when the type initializes.
 */
using System;

namespace Xceed.Utils
{
  internal sealed class SystemTypes
  {
    /// <summary>
    /// The private constructor prevents instances.
    /// </summary>
    private SystemTypes()
    {
    }

    public static readonly Type ObjectType = typeof( object );
    public static readonly Type StringType = typeof( string );
    public static readonly Type Int16Type = typeof( Int16 );
    public static readonly Type UInt16Type = typeof( UInt16 );
    public static readonly Type Int32Type = typeof( Int32 );
    public static readonly Type UInt32Type = typeof( UInt32 );
    public static readonly Type Int64Type = typeof( Int64 );
    public static readonly Type UInt64Type = typeof( UInt64 );
    public static readonly Type ByteType = typeof( byte );
    public static readonly Type SByteType = typeof( SByte );
    public static readonly Type DecimalType = typeof( decimal );
    public static readonly Type DoubleType = typeof( double );
    public static readonly Type SingleType = typeof( Single );
    public static readonly Type CharType = typeof( char );
    public static readonly Type BooleanType = typeof( bool );
    public static readonly Type DateTimeType = typeof( DateTime );
    public static readonly Type TimeSpanType = typeof( TimeSpan );
    public static readonly Type GuidType = typeof( Guid );
  }
}
