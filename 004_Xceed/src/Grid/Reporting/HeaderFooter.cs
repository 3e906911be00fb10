/*
 * Holds the layout and appearance settings of one header or footer section of a report: three
 * positional elements, background color and image, top and bottom border lines, font, foreground
 * color, margins, height limits and vertical alignment. Each setter compares the new value with
 * its private field and raises the matching Changed event only when the value really changes.
 * Element and border objects are created lazily on first read, and IsXDefined plus ResetX let
 * callers tell whether one exists. Hidden Xml-prefixed properties carry values through
 * XmlSerializer via wrapper types and yield null or false for unset values so they are left out.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using Xceed.Grid.Collections;
using Xceed.Utils.XmlSerialization;
using System.Xml.Serialization;

namespace Xceed.Grid.Reporting
{
  /// <summary>
  /// Implements ICustomTypeDescriptor so that property discovery (a property grid, for example)
  /// goes through the explicit members at the end of the class rather than plain reflection.
  /// </summary>
  public class HeaderFooter : ICustomTypeDescriptor
  {
    /// <summary>
    /// Leaves all three elements null, so none counts as defined until it is first read or
    /// assigned.
    /// </summary>
    public HeaderFooter()
    {
    }

    /// <summary>
    /// Stores the given instances as they are; any of them may be null, in which case that element
    /// is created lazily on first read.
    /// </summary>
    public HeaderFooter( HeaderFooterElement leftElement, HeaderFooterElement centerElement, HeaderFooterElement rightElement )
    {
      m_left = leftElement;
      m_center = centerElement;
      m_right = rightElement;
    }

    /// <summary>
    /// Hidden from XML serialization because the getter never returns null and would force an
    /// element to exist; XmlLeftElement carries the value instead.
    /// </summary>
    [XmlIgnore]
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
    [TypeConverter( "Xceed.Grid.Design.BlankExpandableObjectConverter,Xceed.Grid.v3.9.Design,Version=3.9.16174.19370,Culture=neutral,PublicKeyToken=ba83ff368b7563c6" )]
    [System.ComponentModel.Description( "The left element of the header or footer section." )]
    [Design.EndUserBrowsable( false )]
    public HeaderFooterElement LeftElement
    {
      get
      {
        // Lazy creation: merely reading this property creates an element, after which
        // IsLeftElementDefined reports true.
        if( m_left == null )
          m_left = new HeaderFooterElement();

        return m_left;
      }
    }

    /// <summary>
    /// Lets callers and XmlLeftElement test for an element without triggering the lazy creation in
    /// LeftElement.
    /// </summary>
    [System.ComponentModel.Browsable( false )]
    public bool IsLeftElementDefined
    {
      get
      {
        return ( m_left != null );
      }
    }

    /// <summary>
    /// Drops the current element; the next LeftElement read creates a new empty one, so any
    /// reference kept by a caller is no longer attached to this section.
    /// </summary>
    public void ResetLeftElement()
    {
      m_left = null;
    }

    /// <summary>
    /// Serialization-only view of the left element, hidden from designers and editors.
    /// </summary>
    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [XmlElement( "LeftElement" )]
    public HeaderFooterElement XmlLeftElement
    {
      get
      {
        // Returning null for an undefined element keeps it out of the XML and avoids creating an
        // empty one just by serializing.
        if( !this.IsLeftElementDefined )
          return null;

        return this.LeftElement;
      }
      set
      {
        // Adopts the deserialized instance directly; a null value leaves the element undefined,
        // the same as ResetLeftElement.
        m_left = value;
      }
    }

    /// <summary>
    /// Same lazy pattern as LeftElement, serialized through XmlCenterElement.
    /// </summary>
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
    [TypeConverter( "Xceed.Grid.Design.BlankExpandableObjectConverter,Xceed.Grid.v3.9.Design,Version=3.9.16174.19370,Culture=neutral,PublicKeyToken=ba83ff368b7563c6" )]
    [System.ComponentModel.Description( "The center element of the header or footer section." )]
    [Design.EndUserBrowsable( false )]
    [XmlIgnore]
    public HeaderFooterElement CenterElement
    {
      get
      {
        // Reading creates and keeps an element, so IsCenterElementDefined becomes true after any
        // read.
        if( m_center == null )
          m_center = new HeaderFooterElement();

        return m_center;
      }
    }

    [System.ComponentModel.Browsable( false )]
    public bool IsCenterElementDefined
    {
      get
      {
        return ( m_center != null );
      }
    }

    /// <summary>
    /// Discards the element; the next CenterElement read yields a fresh default one.
    /// </summary>
    public void ResetCenterElement()
    {
      m_center = null;
    }

    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [XmlElement( "CenterElement" )]
    public HeaderFooterElement XmlCenterElement
    {
      get
      {
        // Undefined elements serialize as nothing rather than as an empty element.
        if( !this.IsCenterElementDefined )
          return null;

        return this.CenterElement;
      }
      set
      {
        // Null leaves the center element undefined; otherwise the given instance is kept as is.
        m_center = value;
      }
    }

    /// <summary>
    /// Same lazy pattern as LeftElement, serialized through XmlRightElement.
    /// </summary>
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
    [TypeConverter( "Xceed.Grid.Design.BlankExpandableObjectConverter,Xceed.Grid.v3.9.Design,Version=3.9.16174.19370,Culture=neutral,PublicKeyToken=ba83ff368b7563c6" )]
    [System.ComponentModel.Description( "The right element of the header or footer section." )]
    [Design.EndUserBrowsable( false )]
    [XmlIgnore]
    public HeaderFooterElement RightElement
    {
      get
      {
        // Reading creates and keeps an element, so IsRightElementDefined becomes true after any
        // read.
        if( m_right == null )
          m_right = new HeaderFooterElement();

        return m_right;
      }
    }

    [System.ComponentModel.Browsable( false )]
    public bool IsRightElementDefined
    {
      get
      {
        return ( m_right != null );
      }
    }

    /// <summary>
    /// Discards the element; the next RightElement read yields a fresh default one.
    /// </summary>
    public void ResetRightElement()
    {
      m_right = null;
    }

    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [XmlElement( "RightElement" )]
    public HeaderFooterElement XmlRightElement
    {
      get
      {
        // Undefined elements serialize as nothing rather than as an empty element.
        if( !this.IsRightElementDefined )
          return null;

        return this.RightElement;
      }
      set
      {
        // Null leaves the right element undefined; otherwise the given instance is kept as is.
        m_right = value;
      }
    }

    /// <summary>
    /// Color.Empty stands for "not set" here; ShouldSerializeBackColor and ResetBackColor rely on
    /// that.
    /// </summary>
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.Description( "The background color of the header or footer section." )]
    [Design.EndUserDisplayName( "Background Color" )]
    [XmlIgnore]
    public Color BackColor
    {
      get
      {
        return m_backColor;
      }
      set
      {
        // Assigning the current color is a no-op, so BackColorChanged fires only on an actual
        // change.
        if( m_backColor == value )
          return;

        m_backColor = value;
        this.OnBackColorChanged( EventArgs.Empty );
      }
    }

    /// <summary>
    /// Writes the field directly rather than through the setter, so no BackColorChanged is raised
    /// by a reset.
    /// </summary>
    public void ResetBackColor()
    {
      m_backColor = Color.Empty;
    }

    /// <summary>
    /// Follows the ComponentModel ShouldSerialize naming pattern; only a non-empty color counts as
    /// set.
    /// </summary>
    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [System.ComponentModel.Browsable( false )]
    public bool ShouldSerializeBackColor()
    {
      return ( m_backColor.IsEmpty == false );
    }

    /// <summary>
    /// Handlers receive this section as sender and EventArgs.Empty.
    /// </summary>
    [System.ComponentModel.Category( "Property Changed" )]
    [System.ComponentModel.Description( "Raised when the value of the BackColor property is changed" )]
    public event System.EventHandler BackColorChanged;
    protected virtual void OnBackColorChanged( EventArgs e )
    {
      if( BackColorChanged != null )
        BackColorChanged( this, e );
    }

    /// <summary>
    /// Wraps the color in a serializable XmlColor for XmlSerializer, hidden from designers.
    /// </summary>
    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [XmlElement( "BackColor" )]
    public Xceed.Utils.XmlSerialization.XmlColor XmlBackColor
    {
      get
      {
        // A new wrapper is built on every read, even for Color.Empty; ShouldSerializeXmlBackColor
        // decides whether it is written.
        return new Xceed.Utils.XmlSerialization.XmlColor( this.BackColor );
      }
      set
      {
        // Goes through the BackColor setter, so deserializing a different color raises
        // BackColorChanged.
        this.BackColor = value.ToColor();
      }
    }

    /// <summary>
    /// XmlSerializer honors ShouldSerialize{Name} methods, so an empty back color produces no
    /// BackColor element.
    /// </summary>
    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [System.ComponentModel.Browsable( false )]
    public bool ShouldSerializeXmlBackColor()
    {
      return this.ShouldSerializeBackColor();
    }

    /// <summary>
    /// Hidden from XML directly; XmlBackgroundImage carries it as an XmlImage wrapper.
    /// </summary>
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.DefaultValue( null )]
    [System.ComponentModel.Description( "The background image of the header or footer section." )]
    [Design.EndUserDisplayName( "Background Image" )]
    [XmlIgnore]
    public Image BackgroundImage
    {
      get
      {
        return m_backgroundImage;
      }
      set
      {
        // Compares references, not pixels: assigning a different Image object with identical
        // content still counts as a change and raises the event.
        if( object.ReferenceEquals( m_backgroundImage, value ) )
          return;

        m_backgroundImage = value;
        this.OnBackgroundImageChanged( EventArgs.Empty );
      }
    }

    /// <summary>
    /// Clears the field without disposing the image and without raising BackgroundImageChanged.
    /// </summary>
    public void ResetBackgroundImage()
    {
      m_backgroundImage = null;
    }

    /// <summary>
    /// Only a non-null image counts as set.
    /// </summary>
    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [System.ComponentModel.Browsable( false )]
    public bool ShouldSerializeBackgroundImage()
    {
      return ( m_backgroundImage != null );
    }

    [System.ComponentModel.Category( "Property Changed" )]
    [System.ComponentModel.Description( "Raised when the value of the BackgroundImage property is changed" )]
    public event System.EventHandler BackgroundImageChanged;
    protected virtual void OnBackgroundImageChanged( EventArgs e )
    {
      if( BackgroundImageChanged != null )
        BackgroundImageChanged( this, e );
    }

    /// <summary>
    /// Serialization-only view of the background image, hidden from designers and editors.
    /// </summary>
    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [XmlElement( "BackgroundImage", IsNullable = true )]
    public Xceed.Utils.XmlSerialization.XmlImage XmlBackgroundImage
    {
      get
      {
        // No image means no wrapper, and ShouldSerializeXmlBackgroundImage then leaves the element
        // out.
        if( this.BackgroundImage == null )
          return null;

        return new Xceed.Utils.XmlSerialization.XmlImage( this.BackgroundImage );
      }
      set
      {
        // A null wrapper clears the image; otherwise the decoded image is assigned through the
        // setter, which raises the change event.
        this.BackgroundImage = ( value == null ) ? (Image)null : value.ToImage();
      }
    }

    /// <summary>
    /// Ties the XML element's presence to whether an image is set.
    /// </summary>
    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [System.ComponentModel.Browsable( false )]
    public bool ShouldSerializeXmlBackgroundImage()
    {
      return this.ShouldSerializeBackgroundImage();
    }

    /// <summary>
    /// Has no Reset or ShouldSerialize pair; designers compare against the DefaultValue attribute,
    /// which matches the field's initial MiddleCenter.
    /// </summary>
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.DefaultValue( typeof( ContentAlignment ), "MiddleCenter" )]
    [System.ComponentModel.Description( "The alignment of the header or footer section's background image." )]
    [Design.EndUserDisplayName( "Background Image Alignment" )]
    public ContentAlignment BackgroundImageAlignment
    {
      get
      {
        return m_backgroundImageAlignment;
      }
      set
      {
        // Unchanged values return early so BackgroundImageAlignmentChanged fires only on a real
        // change.
        if( m_backgroundImageAlignment == value )
          return;

        m_backgroundImageAlignment = value;
        this.OnBackgroundImageAlignmentChanged( EventArgs.Empty );
      }
    }

    [System.ComponentModel.Category( "Property Changed" )]
    [System.ComponentModel.Description( "Raised when the value of the BackgroundImageAlignment property is changed" )]
    public event System.EventHandler BackgroundImageAlignmentChanged;
    protected virtual void OnBackgroundImageAlignmentChanged( EventArgs e )
    {
      if( BackgroundImageAlignmentChanged != null )
        BackgroundImageAlignmentChanged( this, e );
    }

    /// <summary>
    /// The stored value starts as the enum's default, set by the field declaration below; no Reset
    /// or ShouldSerialize pair exists.
    /// </summary>
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.DefaultValue( typeof( ImageStyle ), "Stretch" )]
    [System.ComponentModel.Description( "The style of the header or footer section's background image." )]
    [Design.EndUserDisplayName( "Background Image Style" )]
    public ImageStyle BackgroundImageStyle
    {
      get
      {
        return m_backgroundImageStyle;
      }
      set
      {
        // Unchanged values return early so BackgroundImageStyleChanged fires only on a real
        // change.
        if( m_backgroundImageStyle == value )
          return;

        m_backgroundImageStyle = value;
        this.OnBackgroundImageStyleChanged( EventArgs.Empty );
      }
    }

    [System.ComponentModel.Category( "Property Changed" )]
    [System.ComponentModel.Description( "Raised when the value of the BackgroundImageStyle property is changed" )]
    public event System.EventHandler BackgroundImageStyleChanged;
    protected virtual void OnBackgroundImageStyleChanged( EventArgs e )
    {
      if( BackgroundImageStyleChanged != null )
        BackgroundImageStyleChanged( this, e );
    }

    /// <summary>
    /// Hidden from XML; XmlTopBorder writes it only when some line attribute is actually defined.
    /// </summary>
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
    [TypeConverter( typeof( Design.ReportLineConverter ) )]
    [System.ComponentModel.Description( "The report style of the header or footer's top border." )]
    [Design.EndUserDisplayName( "Line Above" )]
    [XmlIgnore]
    public ReportLine TopBorder
    {
      get
      {
        // Creates and keeps the line on first read, so IsTopBorderDefined becomes true even if
        // nothing is then set on it.
        if( m_topBorder == null )
          return ( m_topBorder = new ReportLine() );

        return m_topBorder;
      }
    }

    /// <summary>
    /// Tests for the line object without creating it.
    /// </summary>
    [System.ComponentModel.Browsable( false )]
    public bool IsTopBorderDefined
    {
      get
      {
        return ( m_topBorder != null );
      }
    }

    /// <summary>
    /// Drops the line object; the next TopBorder read creates a fresh one with nothing defined.
    /// </summary>
    public void ResetTopBorder()
    {
      m_topBorder = null;
    }

    /// <summary>
    /// A line object that exists but has no dash style, color or thickness defined is treated as
    /// not worth serializing, so an unused lazily created border stays out of the output.
    /// </summary>
    private bool ShouldSerializeTopBorder()
    {
      if( !this.IsTopBorderDefined )
        return false;

      // Safe to read here: the check above guarantees the field already holds an instance, so no
      // new one is created.
      ReportLine topBorder = this.TopBorder;
      return ( topBorder.IsDashStyleDefined || topBorder.IsForeColorDefined || topBorder.IsThicknessDefined );
    }

    /// <summary>
    /// Serialization-only view of the top border; null makes XmlSerializer omit the element.
    /// </summary>
    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [XmlElement( "TopBorder" )]
    public ReportLine XmlTopBorder
    {
      get
      {
        // Returns null both when no line exists and when the existing one has nothing defined.
        if( !this.ShouldSerializeTopBorder() )
          return null;

        return this.TopBorder;
      }
      set
      {
        // A null value resets the border instead of storing null, keeping the state the same as
        // ResetTopBorder.
        if( value == null )
        {
          this.ResetTopBorder();
          return;
        }

        // Adopts the deserialized line instance directly, without raising any event.
        m_topBorder = value;
      }
    }

    /// <summary>
    /// Same pattern as TopBorder, serialized through XmlBottomBorder.
    /// </summary>
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
    [TypeConverter( typeof( Design.ReportLineConverter ) )]
    [System.ComponentModel.Description( "The report style of the header or footer's bottom border." )]
    [Design.EndUserDisplayName( "Line Below" )]
    [XmlIgnore]
    public ReportLine BottomBorder
    {
      get
      {
        // Lazy creation: reading makes IsBottomBorderDefined true.
        if( m_bottomBorder == null )
          m_bottomBorder = new ReportLine();

        return m_bottomBorder;
      }
    }

    [System.ComponentModel.Browsable( false )]
    public bool IsBottomBorderDefined
    {
      get
      {
        return ( m_bottomBorder != null );
      }
    }

    /// <summary>
    /// Drops the line object; the next BottomBorder read creates a fresh one with nothing defined.
    /// </summary>
    public void ResetBottomBorder()
    {
      m_bottomBorder = null;
    }

    /// <summary>
    /// Like ShouldSerializeTopBorder: an existing line with no dash style, color or thickness
    /// defined is not written.
    /// </summary>
    private bool ShouldSerializeBottomBorder()
    {
      if( !this.IsBottomBorderDefined )
        return false;

      // The defined check above ensures this read does not create a new line.
      ReportLine bottomBorder = this.BottomBorder;
      return ( bottomBorder.IsDashStyleDefined || bottomBorder.IsForeColorDefined || bottomBorder.IsThicknessDefined );
    }

    /// <summary>
    /// Serialization-only view of the bottom border; null makes XmlSerializer omit the element.
    /// </summary>
    [System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [XmlElement( "BottomBorder" )]
    public ReportLine XmlBottomBorder
    {
      get
      {
        // Returns null both when no line exists and when it has nothing defined.
        if( !this.ShouldSerializeBottomBorder() )
          return null;

        return this.BottomBorder;
      }
      set
      {
        // Null resets the border so the field is left null rather than holding an empty line.
        if( value == null )
        {
          this.ResetBottomBorder();
          return;
        }

        // Adopts the deserialized line instance directly, without raising any event.
        m_bottomBorder = value;
      }
    }

    /// <summary>
    /// Null means no section-specific font; XmlFont carries the value in XML.
    /// </summary>
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.DefaultValue( null )]
    [System.ComponentModel.Description( "The header or footer section's font." )]
    [Design.EndUserBrowsable( false )]
    [XmlIgnore]
    public Font Font
    {
      get
      {
        return m_font;
      }
      set
      {
        // Reference comparison: a new Font with the same family, size and style still raises
        // FontChanged.
        if( object.ReferenceEquals( m_font, value ) )
          return;

        m_font = value;
        this.OnFontChanged( EventArgs.Empty );
      }
    }

    /// <summary>
    /// Clears the field without raising FontChanged and without disposing the font.
    /// </summary>
    public void ResetFont()
    {
      m_font = null;
    }

    /// <summary>
    /// Only a non-null font counts as set.
    /// </summary>
    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [System.ComponentModel.Browsable( false )]
    public bool ShouldSerializeFont()
    {
      return ( m_font != null );
    }

    [System.ComponentModel.Category( "Property Changed" )]
    [System.ComponentModel.Description( "Raised when the value of the Font property is changed" )]
    public event System.EventHandler FontChanged;
    protected virtual void OnFontChanged( EventArgs e )
    {
      if( FontChanged != null )
        FontChanged( this, e );
    }

    /// <summary>
    /// Serialization-only view of the font, hidden from designers and editors.
    /// </summary>
    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [XmlElement( "Font", IsNullable = true )]
    public Xceed.Utils.XmlSerialization.XmlFont XmlFont
    {
      get
      {
        // No font means no wrapper, and ShouldSerializeXmlFont then leaves the element out.
        if( this.Font == null )
          return null;

        return new Xceed.Utils.XmlSerialization.XmlFont( this.Font );
      }
      set
      {
        // A null wrapper clears the font; otherwise the rebuilt font goes through the setter and
        // raises FontChanged.
        this.Font = ( value == null ) ? (Font)null : value.ToFont();
      }
    }

    /// <summary>
    /// Ties the XML element's presence to whether a font is set.
    /// </summary>
    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [System.ComponentModel.Browsable( false )]
    public bool ShouldSerializeXmlFont()
    {
      return this.ShouldSerializeFont();
    }

    /// <summary>
    /// Color.Empty stands for "not set", as with BackColor.
    /// </summary>
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.Description( "The foreground color of the header or footer section." )]
    [Design.EndUserBrowsable( false )]
    [XmlIgnore]
    public Color ForeColor
    {
      get
      {
        return m_foreColor;
      }
      set
      {
        // Unchanged values return early so ForeColorChanged fires only on a real change.
        if( m_foreColor == value )
          return;

        m_foreColor = value;
        this.OnForeColorChanged( EventArgs.Empty );
      }
    }

    /// <summary>
    /// Writes the field directly, so no ForeColorChanged is raised by a reset.
    /// </summary>
    public void ResetForeColor()
    {
      m_foreColor = Color.Empty;
    }

    /// <summary>
    /// Only a non-empty color counts as set.
    /// </summary>
    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [System.ComponentModel.Browsable( false )]
    public bool ShouldSerializeForeColor()
    {
      return ( m_foreColor.IsEmpty == false );
    }

    [System.ComponentModel.Category( "Property Changed" )]
    [System.ComponentModel.Description( "Raised when the value of the ForeColor property is changed" )]
    public event System.EventHandler ForeColorChanged;
    protected virtual void OnForeColorChanged( EventArgs e )
    {
      if( ForeColorChanged != null )
        ForeColorChanged( this, e );
    }

    /// <summary>
    /// Serialization-only view of the foreground color as an XmlColor wrapper.
    /// </summary>
    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [XmlElement( "ForeColor" )]
    public Xceed.Utils.XmlSerialization.XmlColor XmlForeColor
    {
      get
      {
        // A new wrapper is built on every read; ShouldSerializeXmlForeColor decides whether it is
        // written.
        return new Xceed.Utils.XmlSerialization.XmlColor( this.ForeColor );
      }
      set
      {
        // Goes through the ForeColor setter, so a different deserialized color raises
        // ForeColorChanged.
        this.ForeColor = value.ToColor();
      }
    }

    /// <summary>
    /// An empty foreground color produces no ForeColor element in the XML.
    /// </summary>
    [System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never )]
    [System.ComponentModel.Browsable( false )]
    public bool ShouldSerializeXmlForeColor()
    {
      return this.ShouldSerializeForeColor();
    }

    /// <summary>
    /// Runtime-only setting: hidden from designers, not designer-serialized and excluded from XML,
    /// with no Xml counterpart, so it is lost on a save and reload.
    /// </summary>
    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [System.ComponentModel.DefaultValue( null )]
    [XmlIgnore]
    public IFormatProvider FormatProvider
    {
      get
      {
        return m_formatProvider;
      }
      set
      {
        // Reference comparison; assigning the same provider object again raises no event.
        if( object.ReferenceEquals( m_formatProvider, value ) )
          return;

        m_formatProvider = value;
        this.OnFormatProviderChanged( EventArgs.Empty );
      }
    }

    [System.ComponentModel.Category( "Property Changed" )]
    [System.ComponentModel.Description( "Raised when the value of the FormatProvider property is changed." )]
    public event System.EventHandler FormatProviderChanged;
    protected virtual void OnFormatProviderChanged( EventArgs e )
    {
      if( FormatProviderChanged != null )
        FormatProviderChanged( this, e );
    }

    /// <summary>
    /// Default true matches the field's initial value, so an untouched section is not written out
    /// by the designer.
    /// </summary>
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.DefaultValue( true )]
    [System.ComponentModel.Description( "Indicates if the aspect ratio of the background image should be preserved." )]
    [Design.EndUserDisplayName( "Preserve Image Aspect Ratio" )]
    [System.ComponentModel.Editor( "Xceed.Grid.Reporting.Design.UnitValueEditor, Xceed.Grid.v3.9,Version=3.9.16174.19370,Culture=neutral,PublicKeyToken=ba83ff368b7563c6", typeof( UITypeEditor ) )]
    public bool PreserveImageAspectRatio
    {
      get
      {
        return m_preserveImageAspectRatio;
      }
      set
      {
        // Unchanged values return early so PreserveImageAspectRatioChanged fires only on a real
        // change.
        if( m_preserveImageAspectRatio == value )
          return;

        m_preserveImageAspectRatio = value;
        this.OnPreserveImageAspectRatioChanged( EventArgs.Empty );
      }
    }

    [System.ComponentModel.Category( "Property Changed" )]
    [System.ComponentModel.Description( "Raised when the value of the PreserveImageAspectRatio property is changed." )]
    public event System.EventHandler PreserveImageAspectRatioChanged;
    protected virtual void OnPreserveImageAspectRatioChanged( EventArgs e )
    {
      if( PreserveImageAspectRatioChanged != null )
        PreserveImageAspectRatioChanged( this, e );
    }

    /// <summary>
    /// Units are hundredths of an inch, per the description; zero is the default and the smallest
    /// accepted value.
    /// </summary>
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.DefaultValue( 0 )]
    [System.ComponentModel.Description( "The height of the header or footer section's top margin, in hundredths of an inch." )]
    [System.ComponentModel.Editor( "Xceed.Grid.Reporting.Design.UnitValueEditor, Xceed.Grid.v3.9,Version=3.9.16174.19370,Culture=neutral,PublicKeyToken=ba83ff368b7563c6", typeof( UITypeEditor ) )]
    [Design.EndUserDisplayName( "Margin Above" )]
    public int TopMargin
    {
      get
      {
        return m_topMargin;
      }
      set
      {
        // The equality check comes before validation, so reassigning the current value never
        // throws.
        if( m_topMargin == value )
          return;

        // Negative margins are rejected and the stored value is left unchanged.
        if( value < 0 )
          throw new ArgumentOutOfRangeException( "TopMargin", value, "TopMargin must be greater than or equal to zero." );

        m_topMargin = value;
        this.OnTopMarginChanged( EventArgs.Empty );
      }
    }

    [System.ComponentModel.Category( "Property Changed" )]
    [System.ComponentModel.Description( "Raised when the value of the TopMargin property is changed" )]
    public event System.EventHandler TopMarginChanged;
    protected virtual void OnTopMarginChanged( EventArgs e )
    {
      if( TopMarginChanged != null )
        TopMarginChanged( this, e );
    }

    /// <summary>
    /// Units are hundredths of an inch; zero is the default and the smallest accepted value.
    /// </summary>
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.DefaultValue( 0 )]
    [System.ComponentModel.Description( "The height of the header or footer section's bottom margin, in hundredths of an inch." )]
    [System.ComponentModel.Editor( "Xceed.Grid.Reporting.Design.UnitValueEditor, Xceed.Grid.v3.9,Version=3.9.16174.19370,Culture=neutral,PublicKeyToken=ba83ff368b7563c6", typeof( UITypeEditor ) )]
    [Design.EndUserDisplayName( "Margin Below" )]
    public int BottomMargin
    {
      get
      {
        return m_bottomMargin;
      }
      set
      {
        // The equality check comes before validation, so reassigning the current value never
        // throws.
        if( m_bottomMargin == value )
          return;

        // Negative margins are rejected and the stored value is left unchanged.
        if( value < 0 )
          throw new ArgumentOutOfRangeException( "BottomMargin", value, "BottomMargin must be greater than or equal to zero." );

        m_bottomMargin = value;
        this.OnBottomMarginChanged( EventArgs.Empty );
      }
    }

    [System.ComponentModel.Category( "Property Changed" )]
    [System.ComponentModel.Description( "Raised when the value of the BottomMargin property is changed" )]
    public event System.EventHandler BottomMarginChanged;
    protected virtual void OnBottomMarginChanged( EventArgs e )
    {
      if( BottomMarginChanged != null )
        BottomMarginChanged( this, e );
    }

    /// <summary>
    /// Kept no greater than MaxHeight whenever MaxHeight is bounded; the setter enforces this by
    /// raising MaxHeight.
    /// </summary>
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.DefaultValue( 0 )]
    [System.ComponentModel.Description( "The minimum height of the header or footer section, in hundredths of an inch." )]
    [System.ComponentModel.Editor( "Xceed.Grid.Reporting.Design.UnitValueEditor, Xceed.Grid.v3.9,Version=3.9.16174.19370,Culture=neutral,PublicKeyToken=ba83ff368b7563c6", typeof( UITypeEditor ) )]
    [Design.EndUserDisplayName( "Minimum Allowed Height" )]
    public int MinHeight
    {
      get
      {
        return m_minHeight;
      }
      set
      {
        // Besides skipping the event, this early return ends the mutual calls between the
        // MinHeight and MaxHeight setters.
        if( m_minHeight == value )
          return;

        // Negative heights throw before any field or event is touched.
        if( value < 0 )
          throw new ArgumentOutOfRangeException( "MinHeight", value, "MinHeight must be greater than or equal to zero." );

        m_minHeight = value;

        // With a bounded maximum, a larger minimum raises it. Example: min 0, max 50, set
        // MinHeight = 80 stores 80, sets MaxHeight = 80 (MaxHeightChanged fires, and its own check
        // 80 < 80 is false), then MinHeightChanged fires. With max -1 nothing else changes.
        if( ( m_maxHeight >= 0 ) && ( m_minHeight > m_maxHeight ) )
          this.MaxHeight = m_minHeight;

        this.OnMinHeightChanged( EventArgs.Empty );
      }
    }

    [System.ComponentModel.Category( "Property Changed" )]
    [System.ComponentModel.Description( "Raised when the value of the MinHeight property is changed." )]
    public event System.EventHandler MinHeightChanged;
    protected virtual void OnMinHeightChanged( EventArgs e )
    {
      if( MinHeightChanged != null )
        MinHeightChanged( this, e );
    }

    /// <summary>
    /// -1 means unbounded and is the default; the setter keeps MinHeight no greater than any
    /// bounded maximum.
    /// </summary>
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.DefaultValue( -1 )]
    [System.ComponentModel.Description( "The maximum height of the header or footer section, in hundredths of an inch. A value of -1 indicates there is no maximum height." )]
    [System.ComponentModel.Editor( "Xceed.Grid.Reporting.Design.UnitValueEditor, Xceed.Grid.v3.9,Version=3.9.16174.19370,Culture=neutral,PublicKeyToken=ba83ff368b7563c6", typeof( UITypeEditor ) )]
    [Design.EndUserDisplayName( "Maximum Allowed Height" )]
    public int MaxHeight
    {
      get
      {
        return m_maxHeight;
      }
      set
      {
        // Besides skipping the event, this early return ends the mutual calls between the
        // MaxHeight and MinHeight setters.
        if( m_maxHeight == value )
          return;

        // Accepts -1 (no maximum) and any non-negative value; anything lower throws.
        if( value < -1 )
          throw new ArgumentOutOfRangeException( "MaxHeight", value, "MaxHeight must be greater than or equal to -1." );

        m_maxHeight = value;

        // A bounded maximum below the minimum pulls the minimum down. Example: min 60, set
        // MaxHeight = 40 stores 40, sets MinHeight = 40 (MinHeightChanged fires first), then
        // MaxHeightChanged fires. Setting -1 never touches MinHeight.
        if( ( m_maxHeight >= 0 ) && ( m_maxHeight < m_minHeight ) )
          this.MinHeight = m_maxHeight;

        this.OnMaxHeightChanged( EventArgs.Empty );
      }
    }

    [System.ComponentModel.Category( "Property Changed" )]
    [System.ComponentModel.Description( "Raised when the value of the MaxHeight property is changed." )]
    public event System.EventHandler MaxHeightChanged;
    protected virtual void OnMaxHeightChanged( EventArgs e )
    {
      if( MaxHeightChanged != null )
        MaxHeightChanged( this, e );
    }

    /// <summary>
    /// Default matches the field's initial VerticalAlignment.Default value.
    /// </summary>
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.DefaultValue( typeof( Xceed.Grid.VerticalAlignment ), "Default" )]
    [System.ComponentModel.Description( "The vertical alignment of the header or footer section's content." )]
    [Design.EndUserDisplayName( "Vertical Alignment" )]
    public Xceed.Grid.VerticalAlignment VerticalAlignment
    {
      get
      {
        return m_verticalAlignment;
      }
      set
      {
        // Unchanged values return early so VerticalAlignmentChanged fires only on a real change.
        if( m_verticalAlignment == value )
          return;

        m_verticalAlignment = value;
        this.OnVerticalAlignmentChanged( EventArgs.Empty );
      }
    }

    [System.ComponentModel.Category( "Property Changed" )]
    [System.ComponentModel.Description( "Raised when the value of the VerticalAlignment property is changed" )]
    public event System.EventHandler VerticalAlignmentChanged;
    protected virtual void OnVerticalAlignmentChanged( EventArgs e )
    {
      if( VerticalAlignmentChanged != null )
        VerticalAlignmentChanged( this, e );
    }

    #region ICustomTypeDescriptor Members

    /// <summary>
    /// Each member below passes noCustomTypeDesc = true so TypeDescriptor reads the class by
    /// reflection instead of calling back into this interface, which would otherwise recurse
    /// forever.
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

    string ICustomTypeDescriptor.GetComponentName()
    {
      return TypeDescriptor.GetComponentName( this, true );
    }

    /// <summary>
    /// Every property described for this object is declared on the object itself, so it is its own
    /// owner.
    /// </summary>
    object ICustomTypeDescriptor.GetPropertyOwner( PropertyDescriptor pd )
    {
      return this;
    }

    AttributeCollection ICustomTypeDescriptor.GetAttributes()
    {
      return TypeDescriptor.GetAttributes( this, true );
    }

    /// <summary>
    /// Gets the reflected, attribute-filtered descriptors and wraps each one in
    /// EndUserPropertyDescriptor, so every property seen through this interface carries that
    /// wrapper.
    /// </summary>
    PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties( Attribute[] attributes )
    {
      PropertyDescriptorCollection propertiesDescriptors = TypeDescriptor.GetProperties( this, attributes, true );
      // A new collection is built on every call; descriptors are not cached between calls.
      PropertyDescriptorCollection newPropDesc = new PropertyDescriptorCollection( null );

      foreach( PropertyDescriptor currentDesc in propertiesDescriptors )
      {
        newPropDesc.Add( new Design.EndUserPropertyDescriptor( currentDesc ) );
      }

      return newPropDesc;
    }

    /// <summary>
    /// Same wrapping as the filtered overload, without an attribute filter.
    /// </summary>
    PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
    {
      PropertyDescriptorCollection propertiesDescriptors = TypeDescriptor.GetProperties( this, true );
      PropertyDescriptorCollection newPropDesc = new PropertyDescriptorCollection( null );

      foreach( PropertyDescriptor currentDesc in propertiesDescriptors )
      {
        newPropDesc.Add( new Design.EndUserPropertyDescriptor( currentDesc ) );
      }

      return newPropDesc;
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

    string ICustomTypeDescriptor.GetClassName()
    {
      return TypeDescriptor.GetClassName( this, true );
    }

    #endregion

    /// <summary>
    /// Color.Empty marks an unset color; both color fields start unset.
    /// </summary>
    private Color m_backColor = Color.Empty;
    private Image m_backgroundImage;
    private ContentAlignment m_backgroundImageAlignment = ContentAlignment.MiddleCenter;
    private ImageStyle m_backgroundImageStyle;
    private ReportLine m_topBorder;
    private ReportLine m_bottomBorder;
    private Font m_font;
    private Color m_foreColor = Color.Empty;
    private IFormatProvider m_formatProvider;
    /// <summary>
    /// Starts true to match the DefaultValue attribute on PreserveImageAspectRatio.
    /// </summary>
    private bool m_preserveImageAspectRatio = true;
    private int m_topMargin;
    private int m_bottomMargin;
    private int m_minHeight;
    /// <summary>
    /// -1 is the "no maximum" sentinel that the MinHeight and MaxHeight setters test with &gt;= 0.
    /// </summary>
    private int m_maxHeight = -1;
    private Xceed.Grid.VerticalAlignment m_verticalAlignment = Xceed.Grid.VerticalAlignment.Default;

    /// <summary>
    /// Null until first read or assigned; null is what the IsXElementDefined properties test.
    /// </summary>
    private HeaderFooterElement m_left;
    private HeaderFooterElement m_center;
    private HeaderFooterElement m_right;
  }
}
