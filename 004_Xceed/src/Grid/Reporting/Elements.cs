/*
 * Holds the appearance settings of one part of a report header or footer, plus the settings used
 * for image export. Each HeaderFooterElement property stores a private field and raises its own
 * change event only when the new value differs from the old one. Font, ForeColor and Image are
 * kept out of direct XML serialization and are persisted through wrapper properties whose
 * ShouldSerialize methods defer to the originals. The class serves its own type description, so
 * every property descriptor handed to a property grid is wrapped in an EndUserPropertyDescriptor.
 * ImageExportSettings records whether its resolution was set explicitly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml.Serialization;

using Xceed.Grid;
using Xceed.Grid.Reporting.Design;
using Xceed.Utils.XmlSerialization;



namespace Xceed.Grid.Reporting
{
  /// <summary>
  /// Implements ICustomTypeDescriptor so that designers and property grids get their descriptors
  /// from the explicit members at the end of the class rather than straight from reflection.
  /// </summary>
  public class HeaderFooterElement : ICustomTypeDescriptor
  {
    public HeaderFooterElement()
    {
    }




    #region FontProperty PROPERTY

    [DefaultValue( null )]
    [XmlIgnore()]
    [Localizable( true )]
    [Category( "Appearance" )]
    [Description( "The font of this part of the header or footer." )]
    public Font Font
    {
      get
      {
        return m_font;
      }
      set
      {
        // Font does not overload ==, so this is a reference comparison: assigning an equal but
        // distinct Font instance still raises FontChanged.
        Font oldValue = m_font;

        if( oldValue == value )
          return;

        m_font = value;

        this.OnFontChanged( EventArgs.Empty );
      }
    }

    /// <summary>
    /// Clears the field directly instead of going through the setter, so FontChanged is not raised
    /// by a reset.
    /// </summary>
    public void ResetFont()
    {
      m_font = null;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    [Browsable( false )]
    public bool ShouldSerializeFont()
    {
      // A null font is the unset state matching DefaultValue(null), so the designer writes nothing
      // for it.
      if( this.Font == null )
        return false;

      return true;
    }

    [Category( "Property Changed" )]
    [Description( "Raised when the value of the Font property is changed" )]
    public event EventHandler FontChanged;

    /// <summary>
    /// Raises the event only when at least one handler is attached; an override has to call this
    /// base method to keep the event firing.
    /// </summary>
    protected virtual void OnFontChanged( EventArgs e )
    {
      if( this.FontChanged != null )
        this.FontChanged( this, e );
    }

    #endregion FontProperty PROPERTY

    #region XmlFont PROPERTY

    [EditorBrowsable( EditorBrowsableState.Never )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [System.Xml.Serialization.XmlElement( "Font", IsNullable = true )]
    [Browsable( false )]
    public XmlFont XmlFont
    {
      get
      {
        // Builds a new wrapper on every read, so changes made to the returned object do not reach
        // the element.
        if( this.Font != null )
          return new XmlFont( this.Font );
        else
          return null;
      }
      set
      {
        // Assigns through the Font setter, so deserializing raises FontChanged whenever the value
        // differs.
        if( value == null )
          this.Font = null;
        else
          this.Font = value.ToFont();
      }
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    [Browsable( false )]
    public bool ShouldSerializeXmlFont()
    {
      // Deferring keeps the XML path and the designer path in agreement about when a font is
      // persisted.
      return this.ShouldSerializeFont();
    }

    #endregion XmlFont PROPERTY

    #region ForeColor PROPERTY

    [EndUserDisplayName( "Font Color" )]
    [XmlIgnore()]
    [Localizable( true )]
    [Category( "Appearance" )]
    [Description( "The foreground color of this part of the header or footer." )]
    public Color ForeColor
    {
      get
      {
        return m_foreColor;
      }
      set
      {
        Color oldValue = m_foreColor;

        if( oldValue == value )
          return;

        m_foreColor = value;

        this.OnForeColorChanged( EventArgs.Empty );
      }
    }

    public void ResetForeColor()
    {
      // Like ResetFont, this writes the field directly and raises no ForeColorChanged.
      m_foreColor = Color.Empty;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    [Browsable( false )]
    public bool ShouldSerializeForeColor()
    {
      // Color.Empty is treated as unset, so only an explicitly assigned color is persisted.
      if( this.ForeColor == Color.Empty )
        return false;

      return true;
    }

    [Category( "Property Changed" )]
    [Description( "Raised when the value of the ForeColor property is changed" )]
    public event EventHandler ForeColorChanged;

    protected virtual void OnForeColorChanged( EventArgs e )
    {
      if( this.ForeColorChanged != null )
        this.ForeColorChanged( this, e );
    }

    #endregion ForeColor PROPERTY

    #region XmlForeColor PROPERTY

    [EditorBrowsable( EditorBrowsableState.Never )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [System.Xml.Serialization.XmlElement( "ForeColor" )]
    [Browsable( false )]
    public XmlColor XmlForeColor
    {
      get
      {
        return new XmlColor( this.ForeColor );
      }
      set
      {
        this.ForeColor = value.ToColor();
      }
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    [Browsable( false )]
    public bool ShouldSerializeXmlForeColor()
    {
      return this.ShouldSerializeForeColor();
    }

    #endregion XmlForeColor PROPERTY

    #region FormatProvider PROPERTY

    /// <summary>
    /// Hidden from the property browser and ignored by both serializers, so this value lives only
    /// at run time and has no Reset or ShouldSerialize pair.
    /// </summary>
    [DefaultValue( null )]
    [XmlIgnore()]
    [Browsable( false )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public IFormatProvider FormatProvider
    {
      get
      {
        return m_formatProvider;
      }
      set
      {
        IFormatProvider oldValue = m_formatProvider;

        if( oldValue == value )
          return;

        m_formatProvider = value;

        this.OnFormatProviderChanged( EventArgs.Empty );
      }
    }

    [Category( "Property Changed" )]
    [Description( "Raised when the value of the FormatProvider property is changed." )]
    public event EventHandler FormatProviderChanged;

    protected virtual void OnFormatProviderChanged( EventArgs e )
    {
      if( this.FormatProviderChanged != null )
        this.FormatProviderChanged( this, e );
    }

    #endregion FormatProvider PROPERTY

    #region Image PROPERTY

    [DefaultValue( null )]
    [XmlIgnore()]
    [Localizable( true )]
    [Category( "Appearance" )]
    [Description( "The image displayed in this part of the header or footer." )]
    public Image Image
    {
      get
      {
        return m_image;
      }
      set
      {
        Image oldValue = m_image;

        // Image does not overload ==, so only a different instance counts as a change.
        if( oldValue == value )
          return;

        m_image = value;

        this.OnImageChanged( EventArgs.Empty );
      }
    }

    public void ResetImage()
    {
      // Writes the field directly, so no ImageChanged is raised.
      m_image = null;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    [Browsable( false )]
    public bool ShouldSerializeImage()
    {
      if( this.Image == null )
        return false;

      return true;
    }

    [Category( "Property Changed" )]
    [Description( "Raised when the value of the Image property is changed" )]
    public event EventHandler ImageChanged;

    protected virtual void OnImageChanged( EventArgs e )
    {
      if( this.ImageChanged != null )
        this.ImageChanged( this, e );
    }

    #endregion Image PROPERTY

    #region XmlImage PROPERTY

    [EditorBrowsable( EditorBrowsableState.Never )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [System.Xml.Serialization.XmlElement( "Image", IsNullable = true )]
    [Browsable( false )]
    public XmlImage XmlImage
    {
      get
      {
        if( this.Image != null )
          return new XmlImage( this.Image );
        else
          return null;
      }
      set
      {
        if( value == null )
          this.Image = null;
        else
          this.Image = value.ToImage();
      }
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    [Browsable( false )]
    public bool ShouldSerializeXmlImage()
    {
      return this.ShouldSerializeImage();
    }

    #endregion XmlImage PROPERTY

    #region ImageStyle PROPERTY

    /// <summary>
    /// ImageStyle has no Reset or ShouldSerialize pair; the designer relies on the DefaultValue
    /// attribute to decide whether to write it.
    /// </summary>
    [EndUserDisplayName( "Image Style" )]
    [Localizable( true )]
    [Category( "Appearance" )]
    [DefaultValue( typeof( ImageStyle ), "Stretch" )]
    [Description( "Indicates the style with which the image is displayed." )]
    public ImageStyle ImageStyle
    {
      get
      {
        return m_imageStyle;
      }
      set
      {
        ImageStyle oldValue = m_imageStyle;

        if( oldValue == value )
          return;

        m_imageStyle = value;

        this.OnImageStyleChanged( EventArgs.Empty );
      }
    }

    [Category( "Property Changed" )]
    [Description( "Raised when the value of the ImageStyle property is changed" )]
    public event EventHandler ImageStyleChanged;

    protected virtual void OnImageStyleChanged( EventArgs e )
    {
      if( this.ImageStyleChanged != null )
        this.ImageStyleChanged( this, e );
    }

    #endregion ImageStyle PROPERTY

    #region TextFormat PROPERTY

    [EndUserDisplayName( "Text" )]
    [Localizable( true )]
    [Category( "Appearance" )]
    [DefaultValue( "" )]
    [Description( "A string used to dynamically create the header or footer element's text. Use %DATETIME% to print current date, %PAGE% to print page number and %TOTALPAGES% to print the total number of pages." )]
    public string TextFormat
    {
      get
      {
        return m_textFormat;
      }
      set
      {
        // Null is rejected; the empty string, which is the initial value, stands for no text.
        if( value == null )
          throw new ArgumentNullException( "TextFormat" );

        string oldValue = m_textFormat;

        // The unchanged-value check runs before validation, so reassigning the current text skips
        // the scan.
        if( oldValue == value )
          return;

        // Only the parity of the percent signs is checked, not what sits between them. For
        // example, "Page %PAGE% of %TOTALPAGES%" holds four and is accepted, while "50% off" holds
        // one and throws ArgumentException, leaving the previous text in place.
        int count = 0;
        char[] characters = value.ToCharArray();

        foreach( char currentChar in characters )
        {
          if( currentChar == '%' )
            count++;
        }

        if( ( count % 2 ) != 0 )
          throw new ArgumentException( "The TextFormat property must contain an even number of percent (%) characters.", "TextFormat" );

        m_textFormat = value;

        this.OnTextFormatChanged( EventArgs.Empty );
      }
    }

    [Category( "Property Changed" )]
    [Description( "Raised when the value of the TextFormat property is changed" )]
    public event EventHandler TextFormatChanged;

    protected virtual void OnTextFormatChanged( EventArgs e )
    {
      if( this.TextFormatChanged != null )
        this.TextFormatChanged( this, e );
    }

    #endregion TextFormat PROPERTY

    #region VerticalAlignment PROPERTY

    [EndUserDisplayName( "Vertical Alignment" )]
    [Localizable( true )]
    [Category( "Appearance" )]
    [DefaultValue( typeof( VerticalAlignment ), "Default" )]
    [Description( "The vertical alignment of the content of this part of the header or footer." )]
    public VerticalAlignment VerticalAlignment
    {
      get
      {
        return m_verticalAlignment;
      }
      set
      {
        VerticalAlignment oldValue = m_verticalAlignment;

        if( oldValue == value )
          return;

        m_verticalAlignment = value;

        this.OnVerticalAlignmentChanged( EventArgs.Empty );
      }
    }

    [Category( "Property Changed" )]
    [Description( "Raised when the value of the VerticalAlignment property is changed" )]
    public event EventHandler VerticalAlignmentChanged;

    protected virtual void OnVerticalAlignmentChanged( EventArgs e )
    {
      if( this.VerticalAlignmentChanged != null )
        this.VerticalAlignmentChanged( this, e );
    }

    #endregion VerticalAlignment PROPERTY

    #region Private Members


    private Font m_font;
    /// <summary>
    /// Empty color, empty text and VerticalAlignment.Default are the values that the
    /// ShouldSerialize checks and DefaultValue attributes treat as unset.
    /// </summary>
    private Color m_foreColor = Color.Empty;
    private IFormatProvider m_formatProvider;
    private Image m_image;
    private ImageStyle m_imageStyle;
    private String m_textFormat = string.Empty;
    private VerticalAlignment m_verticalAlignment = VerticalAlignment.Default;
    #endregion Private Members

    #region ICustomTypeDescriptor Members

    /// <summary>
    /// Each member forwards to TypeDescriptor with noCustomTypeDesc set to true, which bypasses
    /// this implementation and so avoids recursing back into it.
    /// </summary>
    TypeConverter ICustomTypeDescriptor.GetConverter()
    {
      return TypeDescriptor.GetConverter( this, true );
    }

    EventDescriptorCollection ICustomTypeDescriptor.GetEvents( Attribute[] attributes )
    {
      return TypeDescriptor.GetEvents( this, attributes, true );
    }

    EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
    {
      return TypeDescriptor.GetEvents( this, true );
    }

    String ICustomTypeDescriptor.GetComponentName()
    {
      return TypeDescriptor.GetComponentName( this, true );
    }

    object ICustomTypeDescriptor.GetPropertyOwner( PropertyDescriptor pd )
    {
      // The element itself owns every property it exposes, including the wrapped ones.
      return this;
    }

    AttributeCollection ICustomTypeDescriptor.GetAttributes()
    {
      return TypeDescriptor.GetAttributes( this, true );
    }

    PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties( Attribute[] attributes )
    {
      // Every reflected descriptor is wrapped in an EndUserPropertyDescriptor and none is removed,
      // so the returned count equals the reflected count.
      PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties( this, attributes, true );
      PropertyDescriptorCollection filteredPdc = new PropertyDescriptorCollection( null );

      foreach( PropertyDescriptor pd in pdc )
      {
        filteredPdc.Add( new EndUserPropertyDescriptor( pd ) );
      }

      return filteredPdc;
    }

    PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
    {
      // Same wrapping as the overload above, but without filtering by attributes.
      PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties( this, true );
      PropertyDescriptorCollection filteredPdc = new PropertyDescriptorCollection( null );

      foreach( PropertyDescriptor pd in pdc )
      {
        filteredPdc.Add( new EndUserPropertyDescriptor( pd ) );
      }

      return filteredPdc;
    }

    object ICustomTypeDescriptor.GetEditor( Type editorBaseType )
    {
      return TypeDescriptor.GetEditor( this, editorBaseType, true );
    }

    PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
    {
      return TypeDescriptor.GetDefaultProperty( this, true );
    }

    EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
    {
      return TypeDescriptor.GetDefaultEvent( this, true );
    }

    String ICustomTypeDescriptor.GetClassName()
    {
      return TypeDescriptor.GetClassName( this, true );
    }

    #endregion

  }

  /// <summary>
  /// Represents the settings used when exporting to an image.
  /// </summary>
  public class ImageExportSettings : ExportSettings
  {
    public ImageExportSettings()
    {
    }

    #region Resolution Property

    /// <summary>
    /// Any assignment marks the resolution as defined, even one that sets it to Fine, its current
    /// value.
    /// </summary>
    public ImageExportResolution Resolution
    {
      get
      {
        return m_resolution;
      }
      set
      {
        m_resolution = value;
        m_isResolutionDefined = true;
      }
    }

    /// <summary>
    /// Lets a consumer tell an explicitly chosen Fine apart from the default Fine.
    /// </summary>
    public bool IsResolutionDefined
    {
      get
      {
        return m_isResolutionDefined;
      }
    }

    /// <summary>
    /// Restores both the value and the flag, returning to the state of a newly created instance.
    /// </summary>
    public void ResetResolution()
    {
      m_resolution = ImageExportResolution.Fine;
      m_isResolutionDefined = false;
    }

    #endregion Resolution Property

    #region Private Members

    private bool m_isResolutionDefined;
    private ImageExportResolution m_resolution = ImageExportResolution.Fine;

    #endregion Private Members
  }



}
