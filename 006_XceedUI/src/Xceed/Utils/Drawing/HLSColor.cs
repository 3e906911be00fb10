/*
 * Converts a System.Drawing Color to hue, lightness and saturation and back. The Color constructor
 * runs RGBToHLS, which stores its results through the validating properties. ToColor runs HLSToRGB
 * on the stored fields. Hue is kept in [0, 360), and lightness and saturation in [0, 1]. The
 * input's alpha is not kept, so ToColor returns an opaque color.
 */
using System;
using System.Drawing;

namespace Xceed.Utils.Drawing
{
  internal class HLSColor
  {
    double m_hue;
    double m_lightness;
    double m_saturation;

    public HLSColor( Color color )
    {
      RGBToHLS( color );
    }

    public HLSColor( double hue, double lightness, double saturation )
    {
      this.Hue = hue;
      this.Lightness = lightness;
      this.Saturation = saturation;
    }

    public double Hue
    {
      get
      {
        return m_hue;
      }
      set
      {
        if( ( value < 0 ) || ( value > 360 ) )
          throw new ArgumentOutOfRangeException( "Hue", value, "The hue must be a between 0 and 360." );

        // 360 is folded to 0 so that a hue has only one stored form.
        m_hue = ( value == 360 ) ? 0 : value;
      }
    }

    public double Lightness
    {
      get
      {
        return m_lightness;
      }
      set
      {
        if( ( value < 0 ) || ( value > 1 ) )
          throw new ArgumentOutOfRangeException( "Lightness", value, "The lightness must be a between 0 and 1." );

        m_lightness = value;
      }
    }

    public double Saturation
    {
      get
      {
        return m_saturation;
      }
      set
      {
        if( ( value < 0 ) || ( value > 1 ) )
          throw new ArgumentOutOfRangeException( "Saturation", value, "The saturation must be a between 0 and 1." );

        m_saturation = value;
      }
    }

    public Color ToColor()
    {
      return this.HLSToRGB();
    }


    Color HLSToRGB()
    {
      double r, g, b;
      double temp1, temp2;

      // temp2 is the upper channel level and temp1 the lower. For example, L=0.25 and S=0.5 give
      // temp2=0.375 and temp1=0.125.
      if( m_lightness <= 0.5 )
        temp2 = m_lightness * ( 1 + m_saturation );
      else
        temp2 = ( m_lightness + m_saturation ) - ( m_lightness * m_saturation );

      temp1 = 2 * m_lightness - temp2;

      if( m_saturation == 0 )
      {
        r = g = b = m_lightness;
      }
      else
      {
        // Red samples the hue 120 degrees ahead and blue 120 degrees behind. GetColorValue wraps
        // these into the circle once.
        r = GetColorValue( temp1, temp2, ( m_hue + 120 ) );
        g = GetColorValue( temp1, temp2, m_hue );
        b = GetColorValue( temp1, temp2, ( m_hue - 120 ) );
      }

      // Scaling truncates rather than rounds: 0.5*255=127.5 becomes 127.
      return Color.FromArgb( ( int )( r * 255 ), ( int )( g * 255 ), ( int )( b * 255 ) );
    }

    void RGBToHLS( Color color )
    {
      double r = color.R / 255.0;
      double g = color.G / 255.0;
      double b = color.B / 255.0;

      double max = Math.Max( Math.Max( r, g ), b );
      double min = Math.Min( Math.Min( r, g ), b );

      double hue = 0;
      double saturation = 0;
      double lightness = 0;

      // get the lightness value 
      lightness = ( max + min ) / 2;

      // if max and min are the same, the color is gray and has no hue or saturation.
      if( max == min )
      {
        saturation = 0;
        hue = 0;
      }
      else
      {
        // determine the saturation
        if( lightness <= 0.5 )
          saturation = ( max - min ) / ( max + min );
        else
          saturation = ( max - min ) / ( 2 - max - min );

        // determine the hue
        double delta = max - min;
        // Hue is first measured in sixths of the circle, depending on which channel is largest.
        // Pure red (1,0,0) gives max=1, min=0, L=0.5, S=1 and hue 0.
        if( r == max )
          hue = ( g - b ) / delta;
        else if( g == max )
          hue = 2 + ( ( b - r ) / delta );
        else if( b == max )
          hue = 4 + ( ( r - g ) / delta );

        hue *= 60;

        // The result is negative only when red is the largest channel and blue exceeds green. For
        // (1,0,0.5), (0-0.5)/1*60 gives -30, which becomes 330.
        if( hue < 0 )
          hue += 360;
      }

      // Going through the properties makes the range checks apply to computed values too.
      this.Hue = hue;
      this.Saturation = saturation;
      this.Lightness = lightness;
    }

    /// <summary>
    /// Returns a channel level for a hue. It ramps from n1 to n2 over [0,60), stays at n2 over
    /// [60,180), ramps back over [180,240), and is n1 otherwise. Only a single 360 wrap is applied,
    /// which covers the inputs -120 to 480.
    /// </summary>
    double GetColorValue( double n1, double n2, double hue )
    {
      double value = n1;

      if( hue > 360 )
        hue -= 360;
      else if( hue < 0 )
        hue += 360;

      // For example, hue=30 with n1=0.125 and n2=0.375 gives 0.125+0.25*30/60=0.25.
      if( hue < 60 )
        value = n1 + ( n2 - n1 ) * hue / 60;
      else if( hue < 180 )
        value = n2;
      else if( hue < 240 )
        value = n1 + ( n2 - n1 ) * ( 240 - hue ) / 60;

      return value;
    }
  }
}
