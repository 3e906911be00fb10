namespace Xceed.Pdf.Utils
{
  /// <summary>
  /// Pairs a System.Drawing font with the PDF font made for it, so the PDF font is reused.
  /// </summary>
  public class FontLink
  {
    // Fields
    private System.Drawing.Font _internalFont;
    private LocalFont _localFont;
    private Font _font;

    // Constructors
    public FontLink(System.Drawing.Font internalFont, Font font)
    {
      _internalFont = internalFont;
      _font = font;
    }

    public FontLink(LocalFont localFont, Font font)
    {
      _localFont = localFont;
      _font = font;
    }

    // Properties
    public System.Drawing.Font InternalFont
    {
      get { return _internalFont; }
    }

    public LocalFont LocalFont
    {
      get { return _localFont; }
    }

    public Font Font
    {
      get { return _font; }
    }

    // Methods
    /// <summary>True for a drawing font equal to this link's (same family, size, style and unit).</summary>
    public bool Equals(System.Drawing.Font internalFont)
    {
      if (_font == null || internalFont == null)
        return false;

      return internalFont.Equals(_internalFont);
    }

    /// <summary>True for a local font file equal to this link's (same file, name, style and size).</summary>
    public bool Equals(LocalFont localFont)
    {
      if (_font == null || localFont == null || _localFont == null)
        return false;

      return (object)localFont == (object)_localFont
        || (localFont.FullName == _localFont.FullName && localFont.Name == _localFont.Name
            && localFont.Style == _localFont.Style && localFont.Size == _localFont.Size);
    }

    /// <summary>True when the PDF font maps to the same internal (base font) name.</summary>
    public bool Equals(string internalName)
    {
      if (_font == null || internalName == null)
        return false;

      return internalName == _font.InternalName;
    }
  }
}
