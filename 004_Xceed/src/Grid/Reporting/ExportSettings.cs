/*
 * Keeps export settings in a table keyed by name, so that a setting never assigned can be told
 * apart from one assigned its default value. Each getter returns the stored value or a fixed
 * default, and each Is...Defined property reports whether that setter ever ran. PdfExportSettings
 * keeps its PDF options in the same table through the protected helpers.
 */
using System.Collections;
using System.Drawing.Printing;

namespace Xceed.Grid.Reporting
{
  /// <summary>
  /// The settings of an export: the page layout and range and the document's properties. Only the
  /// settings that were assigned are applied to the exported document.
  /// </summary>
  public class ExportSettings
  {
    /// <summary>
    /// Once a setting is assigned, even to null, it stays defined, because no code removes keys.
    /// </summary>
    private readonly Hashtable m_values = new Hashtable();

    protected object Get( string name, object defaultValue )
    {
      // Uses ContainsKey rather than a null check, so an assigned null is returned as it is. For
      // example, Title set to null reads null, not string.Empty.
      return m_values.ContainsKey( name ) ? m_values[ name ] : defaultValue;
    }

    protected void Set( string name, object value )
    {
      m_values[ name ] = value;
    }

    protected bool IsDefined( string name )
    {
      return m_values.ContainsKey( name );
    }

    public bool Landscape { get { return (bool) Get( "Landscape", false ); } set { Set( "Landscape", value ); } }
    public Margins Margins { get { return (Margins) Get( "Margins", null ); } set { Set( "Margins", value ); } }
    public PaperSize PaperSize { get { return (PaperSize) Get( "PaperSize", null ); } set { Set( "PaperSize", value ); } }
    /// <summary>
    /// FromPage and ToPage read 0 until assigned. IsFromPageDefined and IsToPageDefined tell an
    /// explicit 0 from an unset value.
    /// </summary>
    public int FromPage { get { return (int) Get( "FromPage", 0 ); } set { Set( "FromPage", value ); } }
    public int ToPage { get { return (int) Get( "ToPage", 0 ); } set { Set( "ToPage", value ); } }
    public string Title { get { return (string) Get( "Title", string.Empty ); } set { Set( "Title", value ); } }
    public string Author { get { return (string) Get( "Author", string.Empty ); } set { Set( "Author", value ); } }
    public string Description { get { return (string) Get( "Description", string.Empty ); } set { Set( "Description", value ); } }
    public string Keywords { get { return (string) Get( "Keywords", string.Empty ); } set { Set( "Keywords", value ); } }

    public bool IsLandscapeDefined { get { return IsDefined( "Landscape" ); } }
    public bool IsMarginsDefined { get { return IsDefined( "Margins" ); } }
    public bool IsPaperSizeDefined { get { return IsDefined( "PaperSize" ); } }
    public bool IsFromPageDefined { get { return IsDefined( "FromPage" ); } }
    public bool IsToPageDefined { get { return IsDefined( "ToPage" ); } }
    public bool IsTitleDefined { get { return IsDefined( "Title" ); } }
    public bool IsAuthorDefined { get { return IsDefined( "Author" ); } }
    public bool IsDescriptionDefined { get { return IsDefined( "Description" ); } }
    public bool IsKeywordsDefined { get { return IsDefined( "Keywords" ); } }
  }

  /// <summary>The settings of an export to PDF: compression and the password that encrypts the file.</summary>
  public class PdfExportSettings : ExportSettings
  {
    /// <summary>
    /// Compression defaults to on. Reading the property does not define it, so
    /// IsUseCompressionDefined stays false until the setter runs.
    /// </summary>
    public bool UseCompression { get { return (bool) Get( "UseCompression", true ); } set { Set( "UseCompression", value ); } }
    public string EncryptionPassword { get { return (string) Get( "EncryptionPassword", null ); } set { Set( "EncryptionPassword", value ); } }

    public bool IsUseCompressionDefined { get { return IsDefined( "UseCompression" ); } }
    public bool IsEncryptionPasswordDefined { get { return IsDefined( "EncryptionPassword" ); } }
  }
}
