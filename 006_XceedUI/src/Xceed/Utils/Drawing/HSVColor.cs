/*
 * Converts a System.Drawing Color to hue, saturation and value and back. The Color constructor
 * runs RGBToHSV, which assigns through the range-checking properties. ToColor runs HSVToRGB on the
 * stored fields. Hue is kept in [0, 360), and saturation and value in [0, 1]. Alpha is dropped, so
 * ToColor yields an opaque color.
 */
using System;
using System.Drawing;


namespace Xceed.Utils.Drawing
{
  internal class HSVColor
  {
    double m_hue;
    double m_saturation;
    double m_value;

    public HSVColor( Color color )
    {
      RGBToHSV( color );
    }

    public HSVColor( double hue, double saturation, double value )
    {
      this.Hue = hue;
      this.Saturation = saturation;
      this.Value = value;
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

        // 360 and 0 name the same hue, so only 0 is stored.
        m_hue = ( value == 360 ) ? 0 : value;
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

    public double Value
    {
      get
      {
        return m_value;
      }
      set
      {
        if( ( value < 0 ) || ( value > 1 ) )
          throw new ArgumentOutOfRangeException( "Value", value, "The value must be a between 0 and 1." );

        m_value = value;
      }
    }

    public Color ToColor()
    {
      return this.HSVToRGB();
    }

    Color HSVToRGB()
    {
      double r = 0;
      double g = 0;
      double b = 0;

      // With zero saturation the hue is ignored and all three channels equal the value, which
      // gives a gray.
      if( m_saturation == 0 )
      {
        r = m_value;
        g = m_value;
        b = m_value;
      }
      else
      {
        if( m_hue == 360 )
          m_hue = 0;

        // The hue splits into one of six 60-degree sectors, with f as the position inside the
        // sector. For example, hue=90 gives sector 1.5, iSector 1 and f 0.5. With S=V=1 that gives
        // p=0 and q=0.5, so (0.5, 1, 0).
        double sector = m_hue / 60;
        int iSector = ( int )Math.Floor( sector );
        double f = sector - iSector;

        double p = m_value * ( 1 - m_saturation );
        double q = m_value * ( 1 - ( m_saturation * f ) );
        double t = m_value * ( 1 - ( m_saturation * ( 1 - f ) ) );

        // Because the stored hue is below 360, iSector is 0 to 5, and each case picks which
        // channel is at full value, rising, falling or at minimum.
        switch( iSector )
        {
          case 0:
            r = m_value;
            g = t;
            b = p;
            break;
          case 1:
            r = q;
            g = m_value;
            b = p;
            break;
          case 2:
            r = p;
            g = m_value;
            b = t;
            break;
          case 3:
            r = p;
            g = q;
            b = m_value;
            break;
          case 4:
            r = t;
            g = p;
            b = m_value;
            break;
          case 5:
            r = m_value;
            g = p;
            b = q;
            break;
        }
      }

      // Each channel is truncated after scaling, and the three-argument FromArgb sets alpha to
      // 255.
      return Color.FromArgb( ( int )( r * 255 ), ( int )( g * 255 ), ( int )( b * 255 ) );
    }

    void RGBToHSV( Color color )
    {
      double r = color.R / 255.0;
      double g = color.G / 255.0;
      double b = color.B / 255.0;

      double max = Math.Max( Math.Max( r, g ), b );
      double min = Math.Min( Math.Min( r, g ), b );

      double hue = 0;
      double saturation = 0;
      double value = 0;

      // The value is the maximum value of R, G and B.
      value = max;

      // Saturation is calculated from the maximum and the minimum values of R, G and B.
      if( max != 0 )
        saturation = ( max - min ) / max;
      else
        saturation = 0;

      if( saturation == 0 )
        hue = 0;
      else
      {
        // Determining the hue varies depending of which value is the predominant one.
        double delta = max - min;
        // The final else branch covers blue as the largest channel. For (0,0,1) it gives 4+0,
        // which becomes 240 after scaling.
        if( r == max )
          hue = ( g - b ) / delta;
        else if( g == max )
          hue = 2 + ( ( b - r ) / delta );
        else
          hue = 4 + ( ( r - g ) / delta );
      }

      // This scales from sixths to degrees. For grays the hue is already 0 and stays 0.
      hue *= 60;

      if( hue < 0 )
        hue += 360;

      this.Hue = hue;
      this.Saturation = saturation;
      this.Value = value;
    }

  }
}
