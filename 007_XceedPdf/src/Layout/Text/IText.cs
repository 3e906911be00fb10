/*
 * Declares the surface of a text element. Alignment and Interval are read-write; Indents and the
 * Atoms collection are read-only. AddContent overloads append characters, strings or images, with
 * optional style, hyperlink, size, image alignment and compressor. AddRichContent takes rich text
 * input, and AddEOP ends a paragraph.
 */
using System.Drawing;
using Xceed.Pdf.Layout.Text.Atoms;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Layout.Text
{
  // **************************************************************************
  // ** Interface IText
  // **************************************************************************

  public interface IText
  {
    // PROPERTIES
    // public Alignment
    TextAlignment Alignment
    {
			get;
			set;
    }


    // public Interval
    float Interval
    {
			get;
			set;
    }

    // public Indents
    Indents Indents
    {
			// Indents has no setter, so callers cannot swap the Indents object through this
			// interface.
			get;
    }

    // public Atoms
    AtomCollection Atoms
    {
			get;
    }


    // METHODS
		// paragraph content
    void AddContent( char ch );
    /// <summary>
    /// The char, char-array and string forms each come in four variants: plain, with a Style, with
    /// a Hyperlink, or with both.
    /// </summary>
    void AddContent( char ch, Style style );
    void AddContent( char ch, Hyperlink hyperlink );
    void AddContent( char ch, Style style, Hyperlink hyperlink );

    void AddContent( char[] text );
    void AddContent( char[] text, Style style );
    void AddContent( char[] text, Hyperlink hyperlink );
    void AddContent( char[] text, Style style, Hyperlink hyperlink );

    void AddContent( string text );
    void AddContent( string text, Style style );
    void AddContent( string text, Hyperlink hyperlink );
    void AddContent( string text, Style style, Hyperlink hyperlink );

    // image content
    void AddContent( System.Drawing.Image image );
    /// <summary>
    /// Image forms add an explicit width and height, an ImageAlignment, and, in the longest form,
    /// an ImageCompressor and a Hyperlink.
    /// </summary>
    void AddContent( System.Drawing.Image image, float width, float height );
    void AddContent( System.Drawing.Image image, ImageAlignment alignment );
    void AddContent( System.Drawing.Image image, float width, float height, ImageAlignment alignment );
    void AddContent( System.Drawing.Image image, float width, float height, ImageAlignment alignment, Hyperlink hyperlink );
    void AddContent( System.Drawing.Image image, float width, float height, ImageAlignment alignment,
						ImageCompressor compressor, Hyperlink hyperlink );

    // rich text content
    void AddRichContent( char[] text );
    /// <summary>
    /// Takes the same char array or string input as AddContent; the distinct name is what selects
    /// rich-text handling over plain content.
    /// </summary>
    void AddRichContent( string text );

    // end of paragraph
    void AddEOP();
	}
}
