/*
 * Provides static color helpers. Light and Dark convert through HLSColor and move the lightness
 * toward 1 or 0 by a fraction. Merge blends two colors channel by channel. GetColorPattern reads
 * four-byte entries from a fixed byte table. Light, Dark and Merge return opaque colors.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace Xceed.Utils.Drawing
{
  internal sealed class XceedColor
  {
    /// <summary>
    /// The private constructor prevents instances.
    /// </summary>
    XceedColor()
    {
    }

    public static Color Light( Color color, double percent )
    {
      if( ( percent < 0 ) || ( percent > 1 ) )
        throw new ArgumentOutOfRangeException( "percent", percent, "The percentage must be greater than or equal to zero and less than or equal to 1." );

      HLSColor hlsColor = new HLSColor( color );
      // Moves lightness that fraction of the way to white. With L=0.4 and percent 0.5,
      // 0.4+0.6*0.5=0.7. Percent 1 gives white.
      hlsColor.Lightness += ( 1 - hlsColor.Lightness ) * percent;
      return hlsColor.ToColor();
    }

    public static Color Dark( Color color, double percent )
    {
      if( ( percent < 0 ) || ( percent > 1 ) )
        throw new ArgumentOutOfRangeException( "percent", percent, "The percentage must be greater than or equal to zero and less than or equal to 1." );

      HLSColor hlsColor = new HLSColor( color );
      // Scales lightness down by the fraction. With L=0.4 and percent 0.5 the result is 0.2.
      // Percent 1 gives black.
      hlsColor.Lightness -= hlsColor.Lightness * percent;
      return hlsColor.ToColor();
    }

    public static Color Merge( Color firstColor, double firstColorWeight, Color secondColor )
    {
      // Each channel is rounded. R values of 200 and 100 with a weight of 0.25 give 50+75=125. The
      // weight is not range-checked, and a channel outside 0..255 makes FromArgb throw an
      // ArgumentException.
      return Color.FromArgb(
          ( int )Math.Round( ( firstColor.R * firstColorWeight ) + ( secondColor.R * ( 1 - firstColorWeight ) ) ),
          ( int )Math.Round( ( firstColor.G * firstColorWeight ) + ( secondColor.G * ( 1 - firstColorWeight ) ) ),
          ( int )Math.Round( ( firstColor.B * firstColorWeight ) + ( secondColor.B * ( 1 - firstColorWeight ) ) ) );
    }

    internal static Color GetColorPattern( int colorIndex )
    {
      if( ( colorIndex < 0 ) || ( colorIndex >= ( _styleColorPatterns.Length / 4 ) ) )
        throw new ArgumentOutOfRangeException( "colorIndex", colorIndex, "The color index must be between 0 and " + ( _styleColorPatterns.Length / 4 ).ToString( CultureInfo.InvariantCulture ) );

      // Each entry is four consecutive bytes passed to FromArgb as alpha, red, green and blue.
      return Color.FromArgb( _styleColorPatterns[ ( colorIndex * 4 ) ],
                             _styleColorPatterns[ ( colorIndex * 4 ) + 1 ],
                             _styleColorPatterns[ ( colorIndex * 4 ) + 2 ],
                             _styleColorPatterns[ ( colorIndex * 4 ) + 3 ] );
    }

    /// <summary>
    /// Read as a flat array in groups of four. Integer division makes any trailing bytes past the
    /// last full group unreachable.
    /// </summary>
    static byte[] _styleColorPatterns = new byte[]{ 11, 55, 186, 143, 56, 44, 73, 91, 68, 12, 94, 107, 95, 10, 140, 203,
                                                            10, 93, 122, 88, 95, 61, 93, 91, 33, 11, 134, 241, 52, 93, 123, 87,
                                                            86, 58, 44, 69, 28, 59, 186, 253, 50, 30, 125, 82, 45, 52, 89, 44,
                                                            47, 12, 143, 251, 77, 44, 73, 47, 89, 55, 107, 44, 23, 10, 186, 200,
                                                            9, 93, 90, 80, 110, 61, 88, 123, 4, 79, 131, 204, 50, 26, 122, 95,
                                                            110, 10, 107, 18, 95, 20, 137, 143, 54, 40, 15, 10, 92, 63, 71, 94,
                                                            36, 54, 133, 251, 77, 101, 74, 20, 45, 125, 28, 28, 106, 79, 194, 143,
                                                            5, 24, 72, 104, 105, 79, 121, 93, 25, 59, 148, 204, 63, 26, 15, 116,
                                                            83, 10, 18, 44 };
  }
}
