using System;

namespace Xceed.Reporting.Paper
{
  /// <summary>
  /// Three-way comparison of doubles that treats values within a small tolerance as equal.
  /// </summary>
  internal class FloatingPoint
  {
    /// <summary>
    /// Returns 0 when the two values are close, 1 when x sorts after y and -1 otherwise. NaN sorts
    /// after every other value.
    /// </summary>
    public static int Compare( double x, double y )
    {
      int result;
      long A = BitConverter.DoubleToInt64Bits( x );
      long B = BitConverter.DoubleToInt64Bits( y );

      // The tolerance test runs first, so values that are close but not equal never reach the
      // ordering checks below.
      if( AlmostEqualUlpsFinal( A, B, 10 ) )
        return 0;

      // NaN in x ranks above everything, including a NaN in y, so two NaNs give 1.
      if( Double.IsNaN( x ) )
        return 1;

      if( Double.IsNaN( y ) )
        return -1;

      // An arithmetic shift of the sign bit gives -1 for a negative value and 0 otherwise.
      int signA = (int) ( A >> 63 );
      int signB = (int) ( B >> 63 );

      if( signA == signB )
      {
          result = x > y ? 1 : -1;
      }
      else
      {
        // The signs differ here, so signA - signB is -1 when only x is negative and 1 when only y
        // is negative.
        result = signA - signB;
      }

      return result;
    }

    public static bool AlmostEqualUlpsFinal( long A, long B, int maxUlps )
    {
      // Make ints lexicographically ordered as a twos-complement int
      long intA = A;
      if( intA < 0 ) intA = long.MinValue - intA;

      // Make ints lexicographically ordered as a twos-complement int
      long intB = B;
      if( intB < 0 ) intB = long.MinValue - intB;

      // Now we can just test for closeness
      // The distance is taken unsigned: opposite values such as 2 and -2 lie 2^63 apart, past long.
      ulong intDiff = ( intA >= intB ) ? (ulong) ( intA - intB ) : (ulong) ( intB - intA );

      return ( intDiff <= (ulong) maxUlps );
    }
  }
}
