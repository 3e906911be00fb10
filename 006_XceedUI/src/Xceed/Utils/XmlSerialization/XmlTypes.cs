using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace Xceed.Utils.XmlSerialization
{
  /// <summary>
  /// A color as XmlSerializer can write it: the name of a known color, or #AARRGGBB.
  /// An empty value is Color.Empty.
  /// </summary>
  public class XmlColor
  {
    public XmlColor()
    {
    }

    public XmlColor( Color color )
    {
      if( color.IsEmpty )
        this.Value = string.Empty;
      else if( color.IsNamedColor )
        this.Value = color.Name;
      else
        this.Value = "#" + color.ToArgb().ToString( "X8", CultureInfo.InvariantCulture );
    }

    [XmlText]
    public string Value;

    public Color ToColor()
    {
      if( string.IsNullOrEmpty( this.Value ) )
        return Color.Empty;

      if( this.Value.StartsWith( "#", StringComparison.Ordinal ) )
        return Color.FromArgb( int.Parse( this.Value.Substring( 1 ), NumberStyles.HexNumber, CultureInfo.InvariantCulture ) );

      return Color.FromName( this.Value );
    }
  }

  /// <summary>A font as XmlSerializer can write it: family, size, unit and style.</summary>
  public class XmlFont
  {
    public XmlFont()
    {
    }

    public XmlFont( Font font )
    {
      this.FamilyName = font.FontFamily.Name;
      this.Size = font.Size;
      this.Unit = font.Unit;
      this.Style = font.Style;
    }

    [XmlAttribute]
    public string FamilyName;

    [XmlAttribute]
    public float Size;

    [XmlAttribute]
    public GraphicsUnit Unit = GraphicsUnit.Point;

    [XmlAttribute]
    public FontStyle Style = FontStyle.Regular;

    public Font ToFont()
    {
      return new Font( this.FamilyName, this.Size, this.Style, this.Unit );
    }
  }

  /// <summary>An image as XmlSerializer can write it: its encoded bytes (base 64 in the XML).</summary>
  public class XmlImage
  {
    public XmlImage()
    {
    }

    public XmlImage( Image image )
    {
      using( MemoryStream stream = new MemoryStream() )
      {
        // An image made in memory has no encoder for its raw format; it is kept as PNG.
        ImageFormat format = image.RawFormat;
        if( format.Equals( ImageFormat.MemoryBmp ) )
          format = ImageFormat.Png;

        try
        {
          image.Save( stream, format );
        }
        catch( ArgumentNullException )
        {
          stream.SetLength( 0 );
          image.Save( stream, ImageFormat.Png );
        }

        this.Data = stream.ToArray();
      }
    }

    [XmlText]
    public byte[] Data;

    public Image ToImage()
    {
      if( this.Data == null || this.Data.Length == 0 )
        return null;

      return Image.FromStream( new MemoryStream( this.Data ) );
    }
  }
}
