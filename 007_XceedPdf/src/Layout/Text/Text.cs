using System;
using System.Collections.Generic;
using System.Drawing;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Layout.Text.Atoms;
using Xceed.Pdf.Layout.Text.Blocks;

namespace Xceed.Pdf.Layout.Text
{
	using ImageCollection = Xceed.Pdf.Layout.Text.Blocks.ImageCollection;
	using Font = System.Drawing.Font;
	/// <summary>
	/// This class represents a text block.
	/// </summary>
	/// <example>
	/// The following example creates a pdf file with 10 text blocks arranged within 2 columns. The first block's text is 
	/// right aligned, the next 2 blocks' text is centered, while the text of the rest of the blocks is left aligned.
	/// Different styles are used, so each block's text has a different look. The first line is indented by 15 points and
	/// block number 7 has a custom interval between its lines.
	/// The same text (simple content + HTML formatted content + HTML formatted content - from a file) is added to 2 additional blocks (with indents set).
	/// <code>
	/// C#
	/// 
	/// class Simple
	/// {
	/// 	static void Main()
	/// 	{
	/// 		PDFLayoutDocument document = new PDFLayoutDocument();
	/// 		Page page;
	/// 		Text text;
	/// 		float y;
	/// 
	/// 		// add page
	/// 		page = document.Pages.Add(new FixedPage(PageSize.Letter, PageOrientation.Portrait));
	/// 
	/// 		// create 10 text blocks with some borders, with different alignment, interval, styles and contents
	/// 		for ( int i = 0; i < 10; i++ )
	/// 		{
	/// 			// text area
	/// 			text = new Text();
	/// 
	/// 			// text appearance
	/// 			text.Alignment = ( ( i == 0 ) ? TextAlignment.Right : ( ( i > 0 && i < 3 ) ? TextAlignment.Center : TextAlignment.Left ) );
	/// 			text.Interval = ( ( i == 6 ) ? 7 : 1 );
	/// 			text.Paddings.All = 5;
	/// 			if ( i == 0 )
	/// 			{
	/// 				text.Indents.First = 15;
	/// 			}
	/// 			else if ( i == 1 )
	/// 				text.Indents.Left = 36f;
	///             else if ( i == 2 )
	///                 text.Indents.Right = 60f;
	/// 			text.Style.Font = new Font( "Courier New", ( ( i == 5 ) ? 15 : 10 ), ( FontStyle.Bold | FontStyle.Italic ) );
	/// 			if ( i == 8 || i == 9 )
	/// 				text.HTMLReader.DefaultStyle.Font = new Font( "Courier New", ( ( i == 8 ) ? 20 : 25 ), ( FontStyle.Bold | FontStyle.Underline ) );
	/// 			text.Style.Brush = new SolidBrush( ( ( i == 3 ) ? Color.Blue : ( i == 4 ) ? Color.Orange : ( i == 8 ) ? Color.CadetBlue : ( i == 9 ) ? Color.DarkOrchid : Color.Black ) );
	/// 			text.Style.Pen = new Pen( Color.Black, 1 );
	/// 
	/// 			// text content
	/// 			text.AddContent( "This is text block number " + ( i + 1 ) + ".\n" );
	/// 			if ( i == 7 )
	/// 			{
	/// 				text.Style.Pen= new Pen( Color.Red, 3 );
	/// 				text.AddContent( "It has the same width as the other blocks, but it has more height due to the custom interval and longer content.\n" );
	/// 			}
	/// 			else if ( i == 8 )
	/// 				text.AddContent( "*** " );
	/// 			else if ( i == 9 )
	/// 				text.AddContent( "$$$ " );
	/// 
    ///             if ( i == 8 || i == 9 )
    ///             {
    ///                 text.AddRichContent( "**This is rich formatted text. This has the same content replicated several times.**\n" );
    ///                 text.AddRichContent( "**This is rich formatted text. This has the same content replicated several times.**\n" );
    ///                 text.AddRichContent( "<font color=\"" + ( ( i == 8 ) ? "Orange" : "Blue" ) + "\"><b>** This rich formatted text comes \nfrom a text file ** </p> </p>\n" );
    ///                 text.AddRichContent( "he<u>re</u><s>re</s></font>" );
    ///             }
    ///             
    /// 
    /// 			// add text to page
    /// 			y = 36 + ( ( i % 5 ) * 86 );
    /// 			page.Content.Add( text, ( ( i < 5 ) ? 36 : 318 ), y, 252, 72 );
    ///         }
    /// 
    /// 		// save and close the document
    /// 		document.Save( "Simple.pdf" );
    /// 		document.Close();
    /// 	}
    /// }
    /// </code>
    /// </example>
    public class Text : Block, IText
    {
        /// <summary>
        /// Gets the default <see cref="Style">style</see> that is used to draw a Text.
        /// </summary>
		public static Style DefaultStyle { get { return _defaultStyle; } }

        /// <summary>
        /// Gets the <see cref="HTMLReader">HTML reader</see> that is internally used by Text.
        /// </summary>
        public static HTMLReader HTMLReader { get { return _htmlReader; } }

        /// <summary>
        /// Shared by every Text whose style is null when content is added; changing its members
        /// changes the look of all such blocks.
        /// </summary>
        private static Style _defaultStyle;
        /// <summary>
        /// One reader instance serves every Text, so AddRichContent on any block goes through this
        /// shared object.
        /// </summary>
        private static HTMLReader _htmlReader;


        private TextAlignment _alignment;
        private float _interval;
        private Indents _indents;
        private AtomCollection _atoms;
        private LineCollection _lines;
        private VerticalAlignment _verticalAlignment;
        private StringTrimming _trimming;
        private bool _clipPartialLines;
        private bool _multiLine;
        private Style _lastStyle;
        private bool _allTextFit;
        private float _yPosAlignDelta;


        static Text()
        {
            _defaultStyle = new Style();
            _defaultStyle.Font = new Font( "Arial", 12 );
            _defaultStyle.Brush = new SolidBrush( Color.Black );
            _defaultStyle.Pen = new Pen( Color.Black, 1 );

            _htmlReader = new HTMLReader();
        }

        /// <summary>
        /// Initializes a new empty <see cref="Text"/> object.
        /// </summary>
        public Text()
        {
            _alignment = TextAlignment.Left;
            _interval = 0;
            _indents = new Indents();
            _atoms = new AtomCollection();
            _lines = null;
            _verticalAlignment = VerticalAlignment.Top;
            _trimming = StringTrimming.Word;
            _clipPartialLines = false;
            _multiLine = true;
            _lastStyle = null;
            _allTextFit = true;
            _yPosAlignDelta = 0;
        }

        /// <summary>
        /// Gets or sets the horizontal <see cref="TextAlignment">alignment</see> associated with the Text.
        /// </summary>
        public TextAlignment Alignment
        {
            get { return _alignment; }
            set { _alignment = value; }
        }

        /// <returns>
        /// <para>The interval between text lines that is associated with this Text.</para>
        /// <para>The default value is 0.</para>
        /// </returns>
        /// <param name="value">
        /// <para>The new custom interval between text lines associated with this Text.</para>
        /// <para>Set the value greated than 0 to increase that interval and value less than 0 to decrease that interval.</para>
        /// </param>
        public float Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        /// <summary>
        /// Gets the <see cref="Indents">Indents</see> that are associated with the text of the Text.
        /// </summary>
        public Indents Indents { get { return _indents; } }

        /// <summary>
        /// Gets the <see cref="AtomCollection">atoms</see> that compose the texts of the block.
        /// </summary>
        public AtomCollection Atoms { get { return _atoms; } }

        /// <summary>
        /// Gets the <see cref="LineCollection">lines</see> that compose the text of the block.
        /// </summary>
        public LineCollection Lines { get { return _lines; } }

        /// <summary>
        /// Gets the <see cref="VerticalAlignment">alignment</see> associated with the Text.
        /// </summary>
		public VerticalAlignment VerticalAlignment
		{
			get { return _verticalAlignment; }
			set { _verticalAlignment = value; }
		}

        /// <summary>
        /// Gets or sets the associated <see cref="Text"/> trimming being performed. 
        /// </summary>
        /// <remarks>
        /// Contrary to the Windows implementation (custom methods are invoked through the StringFormat object), only the following values 
        /// make sense for use in this class: 
        /// StringTrimming.None, StringTrimming.Word, StringTrimming.Character, StringTrimming.EllipsisWord and StringTrimming.EllipsisCharacter
        /// </remarks>
		public StringTrimming Trimming
		{
			get { return _trimming; }
			// EllipsisPath has no path-aware handling here, so it is stored as EllipsisCharacter;
			// reading the property back never returns EllipsisPath.
			set { _trimming = ( ( value != StringTrimming.EllipsisPath ) ? value : StringTrimming.EllipsisCharacter ); }
		}

		/// <summary>
		/// Gets or sets whether only whole lines are drawn in the text or not.
		/// </summary>
		public bool ClipPartialLines
		{
			get { return _clipPartialLines; }
			set { _clipPartialLines = value; }
		}

        /// <summary>
        /// Sets whether the text should be able to have more than one line or not.
        /// </summary>
		public bool MultiLine
		{
			get { return _multiLine; }
			set { _multiLine = value; }
		}
        
        /// <summary>
		/// Adds a character to the end of the current text.
		/// </summary>
		/// <param name="ch">the added character
		/// </param>
		public void AddContent( char ch )
		{
			AddContent( ch, _style, null );
		}

		/// <summary>
		/// Adds a character to the end of the current text.
		/// </summary>
		/// <param name="ch">the added character
		/// </param>
		/// <param name="style">the style used (font, background, frame, foreground)
		/// </param>
		public void AddContent( char ch, Style style )
		{
			AddContent( ch, style, null );
		}

		/// <summary>
		/// Adds a character to the end of the current text.
		/// </summary>
		/// <param name="ch">the added character
		/// </param>
		/// <param name="hyperlink">the link associated with the character
		/// </param>
		public void AddContent( char ch, Hyperlink hyperlink )
		{
			AddContent( ch, _style, hyperlink );
		}

		/// <summary>
		/// Adds a character to the end of the current text.
		/// </summary>
		/// <param name="ch">the added character
		/// </param>
		/// <param name="style">the style used (font, background, frame, foreground)
		/// </param>
		/// <param name="hyperlink">the link associated with the character
		/// </param>
		public void AddContent( char ch, Style style, Hyperlink hyperlink )
		{
			if ( style == null )
			{
				style = DefaultStyle;
			}

			// Handle Newline Characters
			if ( ch == '\n' )
			{
				// Line breaks are stored as '\r', the same as the string overloads below produce,
				// so a single char and a string give the same atoms.
				ch = '\r';
			}

			CharAtom ca = new CharAtom( ch, style, hyperlink );
			_atoms.Add( ca );
		}

		/// <summary>
		/// Adds a string to the end of the current text.
		/// </summary>
		/// <param name="text">the added string
		/// </param>
		public void AddContent( char[] text )
		{
			AddContent( new string( text ), _style, null );
		}

		/// <summary>
		/// Adds a string to the end of the current text.
		/// </summary>
		/// <param name="text">the added string
		/// </param>
		/// <param name="style">the style used (font, background, frame, foreground)
		/// </param>
		public void AddContent( char[] text, Style style )
		{
			AddContent( new string( text ), style, null );
		}

		/// <summary>
		/// Adds a string to the end of the current text.
		/// </summary>
		/// <param name="text">the added string
		/// </param>
		/// <param name="hyperlink">the link associated with the string
		/// </param>
		public void AddContent( char[] text, Hyperlink hyperlink )
		{
			AddContent( new string( text ), _style, hyperlink );
		}

		/// <summary>
		/// Adds a string to the end of the current text.
		/// </summary>
		/// <param name="text">the added string
		/// </param>
		/// <param name="style">the style used (font, background, frame, foreground)
		/// </param>
		/// <param name="hyperlink">the link associated with the string
		/// </param>
		public void AddContent( char[] text, Style style, Hyperlink hyperlink )
		{
			AddContent( new string( text ), style, hyperlink );
		}

		/// <summary>
		/// Adds a string to the end of the current text.
		/// </summary>
		/// <param name="text">the added string
		/// </param>
		public void AddContent( string text )
		{
			AddContent( text, _style, null );
		}

		/// <summary>
		/// Adds a string to the end of the current text.
		/// </summary>
		/// <param name="text">the added string
		/// </param>
		/// <param name="style">the style used (font, background, frame, foreground)
		/// </param>
		public void AddContent( string text, Style style )
		{
			AddContent( text, style, null );
		}

		/// <summary>
		/// Adds a string to the end of the current text.
		/// </summary>
		/// <param name="text">the added string
		/// </param>
		/// <param name="hyperlink">the link associated with the string
		/// </param>
		public void AddContent( string text, Hyperlink hyperlink )
		{
			AddContent( text, _style, hyperlink );
		}

		/// <summary>
		/// Adds a string to the end of the current text.
		/// </summary>
		/// <param name="text">the added string
		/// </param>
		/// <param name="style">the style used (font, background, frame, foreground)
		/// </param>
		/// <param name="hyperlink">the link associated with the string
		/// </param>
		public void AddContent( string text, Style style, Hyperlink hyperlink )
		{
			if ( text == null )
				return;

			if ( style == null )
			{
				style = DefaultStyle;
			}

			// Only the string overloads record the style used for the ellipsis in Trim; characters
			// and images added later do not change it, so the ellipsis takes the style of the last
			// string added.
			_lastStyle = style;

			// "\r\n" must be collapsed before lone '\n' is replaced; in the other order "\r\n"
			// would become "\r\r" and yield an extra empty line.
			text = text.Replace( "\r\n", "\r" );
			text = text.Replace( "\n", "\r" );

			Atom atom;
			for ( int i = 0, n = text.Length; i < n; i++ )
			{
				char ch = text[ i ];
				atom = new CharAtom( ch, style, hyperlink );
				_atoms.Add( atom );
			}
		}

        /// <summary>
		/// Adds an image to the end of the current text.
		/// </summary>
		/// <param name="image">the added image
		/// </param>
		public void AddContent( System.Drawing.Image image )
		{
			AddContent( image, 0, 0, Xceed.Pdf.Layout.Text.ImageAlignment.Bottom, null );
		}

		/// <summary>
		/// Adds an image to the end of the current text.
		/// </summary>
		/// <param name="image">the added image
		/// </param>
		/// <param name="width">the width of the image
		/// </param>
		/// <param name="height">the height of the image
		/// </param>
		public void AddContent( System.Drawing.Image image, float width, float height )
		{
			AddContent( image, width, height, Xceed.Pdf.Layout.Text.ImageAlignment.Bottom, null );
		}

		/// <summary>
		/// Adds an image to the end of the current text.
		/// </summary>
		/// <param name="image">the added image
		/// </param>
		/// <param name="alignment">the alignment of the image with respect to the text 
		/// </param>
		public void AddContent( System.Drawing.Image image, Xceed.Pdf.Layout.Text.ImageAlignment alignment )
		{
			AddContent( image, 0, 0, alignment, null );
		}

		/// <summary>
		/// Adds an image to the end of the current text.
		/// </summary>
		/// <param name="image">the added image
		/// </param>
		/// <param name="width">the width of the image
		/// </param>
		/// <param name="height">the height of the image
		/// </param>
		/// <param name="alignment">the alignment of the image with respect to the text 
		/// </param>
		public void AddContent( System.Drawing.Image image, float width, float height, Xceed.Pdf.Layout.Text.ImageAlignment alignment )
		{
			AddContent( image, width, height, alignment, null );
		}

		/// <summary>
		/// Adds an image to the end of the current text.
		/// </summary>
		/// <param name="image">the added image
		/// </param>
		/// <param name="width">the width of the image
		/// </param>
		/// <param name="height">the height of the image
		/// </param>
		/// <param name="alignment">the alignment of the image with respect to the text 
		/// </param>
		/// <param name="hyperlink">the hyperlink associated with the image
		/// </param>
		public void AddContent( System.Drawing.Image image, float width, float height, Xceed.Pdf.Layout.Text.ImageAlignment alignment, Hyperlink hyperlink )
		{
			ImageAtom ia = new ImageAtom( image, width, height, alignment, null, hyperlink );
			_atoms.Add( ia );
		}

		/// <summary>
		/// Adds an image to the end of the current text.
		/// </summary>
		/// <param name="image">the added image
		/// </param>
		/// <param name="width">the width of the image
		/// </param>
		/// <param name="height">the height of the image
		/// </param>
		/// <param name="alignment">the alignment of the image with respect to the text
		/// </param>
		/// <param name="compressor">the compressor to use for the image
		/// </param>
		/// <param name="hyperlink">the hyperlink associated with the image
		/// </param>
		public void AddContent( System.Drawing.Image image, float width, float height, Xceed.Pdf.Layout.Text.ImageAlignment alignment, ImageCompressor compressor, Hyperlink hyperlink )
		{
			ImageAtom ia = new ImageAtom( image, width, height, alignment, compressor, hyperlink );
			_atoms.Add( ia );
		}

		/// <summary>
		/// Adds a rich text to the end of the current text.
		/// </summary>
		/// <param name="text">the rich text
		/// </param>
		public void AddRichContent( char[] text )
		{
			AddRichContent( new string( text ) );
		}

		/// <summary>
		/// Adds a rich text to the end of the current text.
		/// </summary>
		/// <param name="text">the rich text
		/// </param>
		public void AddRichContent( string text )
		{
			HTMLReader.Read( this, text );
		}

		/// <summary>
		/// Adds an end of paragraph to the end of the current text.
		/// </summary>
		public void AddEOP()
		{
			// AddEOP stores '\n' itself, unlike AddContent, which maps '\n' to '\r'.
			CharAtom ca = new CharAtom( '\n', _style );
			_atoms.Add( ca );
		}
        
        /// <summary>
        /// Draws the Text into the specified Graphics context.
        /// </summary>
		public override void Draw( Graphics graphics )
		{
			// Get the position of the text
            PointF pos = ClientToView( 0, 0 );
            float x = pos.X;
            float y = pos.Y;

			// Everything drawn until RestoreClip is clipped to the block rectangle, so overflowing
			// lines and images are cut at the outer edge.
			graphics.SaveClip( x, y, _width, _height );

			DrawBackground( graphics, x, y, _width, _height, _backColor );

			if ( _lines != null )
			{
				Utils.Helper helper = new Utils.Helper();

				// Only half of each border width is taken off, since the border stroke is centred
				// on the block edge. A 2-point left border with 5 points of padding gives lx = 1 +
				// 5 = 6.
				float lx = _borders.Left.Width / 2 + _paddings.Left;
				// _yPosAlignDelta comes from AlignVertical in Measure, so Draw depends on Measure
				// having run first.
				float ly = _borders.Top.Width / 2 + _paddings.Top + _yPosAlignDelta;

                pos = ClientToView( lx, ly );
                lx = pos.X;
                ly = pos.Y;

				Line line;
				float ascent;
                UnitCollection units;
				Unit unit;

                // Lines
                for ( int i = 0, n = _lines.Size; i < n; i++ )
				{
					line = _lines[ i ];
                    units = line.Units;
					ascent = line.Ascent;
                    // line.Indent is added once per line; lx is reset to pos.X after the line, so
                    // indents never add up across lines.
                    lx += line.Indent;


                    // Units
                    for ( int j = 0, m2 = units.Size; j < m2; j++ )
					{
                        unit = units[ j ];


                        switch ( unit.Type )
                        {
                            case UnitType.Word:
                                {
                                    // Bricks (composing the units)
                                    Word word = (Word)unit;
                                    BrickCollection bricks = word.Bricks;
                                    Brick brick = null;

                                    float bx = lx;
                                    // by is the shared baseline of the line. Each brick is then
                                    // raised by its own ascent so bricks of different fonts line
                                    // up on it.
                                    float by = ly + ascent;

                                    for ( int k = 0, m3 = bricks.Size; k < m3; k++ )
                                    {
                                        brick = bricks[ k ];
                                        helper.Update( graphics, brick.Style, brick.Hyperlink );
                                        graphics.DrawSolidString( bx, by - brick.Ascent, brick.Text.Buffer, brick.Text.Size );
                                        bx += brick.Width;
                                    }

                                    if ( brick != null )
                                    {
                                        // Extra width is the space Align added after the word. The
                                        // text position is moved past it so that open underline,
                                        // strikeout and hyperlink runs cover the gap.
                                        float extraWidth = word.ExtraWidth;
                                        if ( extraWidth > 0 )
                                        {
                                            by -= brick.Ascent;
                                            graphics.TextPosition( bx, by );
                                            graphics.ShiftTextPosition( extraWidth, 0 );

                                            // Update the hyperlink if necessary
                                            if ( helper.HyperlinkStarted && j < line.ActiveCount )
                                            {
                                                graphics.HyperlinkArea( bx, by, extraWidth, brick.Height );
                                            }
                                        }
                                    }
                                    break;
                                }
                            case UnitType.Separator:
                                {
                                    Separator sep = (Separator)unit;
                                    // Separators after the active part of the line end the current
                                    // underline and strikeout, so the decoration does not run into
                                    // trailing spaces.
                                    if ( j >= line.ActiveCount )
                                    {
                                        helper.Update( graphics, sep.Style, sep.Hyperlink );
                                        helper.EndUnderline( graphics );
                                        helper.EndStrikeout( graphics );
                                    }
                                    else
                                    {
                                        helper.Update( graphics, sep.Style, sep.Hyperlink );
                                    }

                                    float sx = lx;
                                    float sy = ly + ascent - sep.Ascent;
                                    float sw = sep.Width;
                                    float sh = sep.Height;

                                    float extraWidth = sep.ExtraWidth;

                                    // Separators are not drawn as glyphs. Only the text position
                                    // is advanced, by the separator width plus any extra width
                                    // from alignment.
                                    graphics.TextPosition( sx, sy );
                                    graphics.ShiftTextPosition( sw + extraWidth, 0 );


                                    // Update the hyperlink if necessary
                                    if ( helper.HyperlinkStarted && j < line.ActiveCount )
                                    {
                                        graphics.HyperlinkArea( sx, sy, sw + extraWidth, sh );
                                    }
                                    break;
                                }
                            case UnitType.Image:
                                {
                                    // Image
                                    Xceed.Pdf.Layout.Text.Blocks.Image image = (Xceed.Pdf.Layout.Text.Blocks.Image) unit;
                                    // Images have no style, so only the hyperlink state is updated
                                    // here.
                                    helper.Update( graphics, null, image.Hyperlink );

                                    float ix = lx;
                                    // The image is placed by its own Ascent from the line top, not
                                    // from the line baseline as text is.
                                    float iy = ly + image.Ascent;
                                    float iw = image.Width;
                                    float ih = image.Height;

                                    if ( image.Compressor == null )
                                        graphics.DrawImage( image.InternalImage, ix, iy, iw, ih );
                                    else
                                        graphics.DrawImage( image.InternalImage, image.Compressor, ix, iy, iw, ih );

                                    if ( helper.HyperlinkStarted )
                                        graphics.HyperlinkArea( ix, iy, iw, ih );
                                    break;
                                }
                        }

                        // Every unit type advances by its width plus the extra width from
                        // alignment, so this must match the widths Align distributed.
                        lx += unit.Width;
                        lx += unit.ExtraWidth;
					}

                    lx = pos.X;
					ly += line.Height;
					// The interval goes only between lines, never after the last one, the same as
					// the height sum in Measure.
					if ( i < n - 1 )
						ly += _interval;
				}

				// Close any unclosed link or decoration
				if ( helper.HyperlinkStarted )
					graphics.EndHyperlink();
				if ( helper.UnderlineStarted )
					graphics.EndUnderline();
				if ( helper.StrikeoutStarted )
					graphics.EndStrikeout();
			}

			DrawBorders( graphics, x, y, _width, _height, _borders );

			graphics.RestoreClip();
		}

		/// <summary>
		/// Computes the size of the Text using the specified Graphics context.
		/// </summary>
		/// <remarks>
		/// The Measure method is the first step in the positioning and drawing of the Block; it must be called once, but only once for each layout.
		/// </remarks>
		public override void Measure( Graphics graphics )
		{
			// This is the inner width: half of each border plus the padding is removed. A
			// 252-point block with 1-point borders and 5-point padding leaves 252 − 0.5 − 0.5 − 5
			// − 5 = 241.
			float w = _width - _borders.Left.Width / 2 - _borders.Right.Width / 2 - _paddings.Left - _paddings.Right;
			float h = 0;

			UnitCollection units = Utils.ComposeUnits( _atoms, graphics );
			// _allTextFit starts from the width check in ComposeLines, and the height check below
			// can clear it further.
			_lines = ComposeLines( units, w, _indents.First, _indents.Left, _indents.Right, _multiLine, out _allTextFit );

			// Compute the full-height
			if ( _lines != null )
			{
                int size = _lines.Size;
                int lastLineIndex = 0;
                Line line = null;
                for ( int i = 0; i < size; i++ )
				{
					lastLineIndex = i;
                    line = _lines[ i ];
					if ( line != null )
					{
                        h += line.Height;

                        // The line does not fit in the height that is set to the Text. So, remove it and stop adding content
                        if ( _heightIsFixed && ( h > _height - _borders.Top.Width / 2 - _borders.Bottom.Width / 2 - _paddings.Top - _paddings.Bottom ) )
                        {
                            // With ClipPartialLines the line that overflows is dropped, along with
                            // the interval before it. Otherwise it is kept and later cut by the
                            // clip in Draw.
                            if ( _clipPartialLines )
                            {
                                // If the first line already overflows, this makes lastLineIndex
                                // −1, and the branch below then clears all lines.
                                lastLineIndex--;
                                h -= line.Height;

                                if ( i > 0 )
                                    h -= _interval;
                            }

                            _allTextFit = false;
                            break;
                        }
					}

					// The interval is added after a line only when another line follows, so h
					// holds the n line heights plus n − 1 intervals.
					if ( i < size - 1 )
						h += _interval;
				}

				// don't draw any text
				if ( lastLineIndex < 0 )
				{
					_lines.Clear();
					h = 0;
				}
                else if ( lastLineIndex < size - 1 )
                {
                    // partial text
                    LineCollection newLines = new LineCollection();

                    for ( int i = 0; i <= lastLineIndex; i++ )
                    {
                        newLines.Add( _lines[ i ] );
                    }

                    _lines = newLines;
				}
				// we have already the height
			}

			// When the height is not fixed, the block grows to its content, and AlignVertical then
			// returns with no offset.
			if ( !_heightIsFixed )
				_height = h + _borders.Top.Width / 2 + _borders.Bottom.Width / 2 + _paddings.Top + _paddings.Bottom;

			// The order matters. Vertical alignment uses the height before trimming, and Align
			// must run after Trim so that the ellipsis word is counted in the horizontal layout.
			AlignVertical( h ); // Vertically align the text.

			Trim( graphics );

            Align();
		}

        /// <summary>
		/// Composes the text by measuring the units and returning the lines.
		/// </summary>
		/// <param name="units">the units to compose
		/// </param>
		/// <param name="width">the width of the composition
		/// </param>
		/// <param name="multiline">a flag which indicates if the composition should be multiline
		/// </param>
		/// <param name="allTextFit">a flag which indicates if the unit fit or not
		/// </param>
		/// <returns> the created lines
		/// </returns>
        private static LineCollection ComposeLines( UnitCollection units, float width, float firstIndent, float leftIndent, float rightIndent, bool multiline, out bool allTextFit )
		{
            // allTextFit is cleared only when a non-separator unit goes past the width in
            // single-line mode, or when there is a single unit, since otherwise wrapping absorbs
            // the overflow.
            allTextFit = true;

			LineCollection lines = new LineCollection();

			// Left and right indents narrow every line. The first indent is added to the first
			// line's running width instead.
			width -= leftIndent;
			width -= rightIndent;

			// Build the current line
			Line line = new Line();
			line.Width += firstIndent;
			line.ActiveWidth = line.Width;
			int unitCount = 0;
			int activeCount = 0;

			// Build lines
            Unit unit = null;
            ImageCollection images = new ImageCollection();
            int i = 0;
            int size = units.Size;
            for ( ; i < size; i++ )
			{
                unit = units[ i ];
				line.Width += unit.Width;
                // Separators never cause a wrap, so trailing spaces may run past the width.
                // ActiveWidth and ActiveCount track the part before them.
                if ( unit.Type != UnitType.Separator )
                {
                    if ( line.Width > width )
                    {
                        // Check if the text fit in the width
                        if ( !multiline || ( size == 1 ) )
                            allTextFit = false;
                    }

                    // Doesn't fit
                    if ( line.Width > width && unitCount > 0 )
                    {
                        // In single-line mode the overflowing unit's width stays counted, because
                        // the unit is appended to this same line below before returning.
                        if ( multiline )
                            line.Width -= unit.Width;
                        // Every unit counted before the overflowing one is marked active.
                        line.ActiveCount = activeCount + 1;

                        // Adjust the line according to the images
                        Utils.AdjustLine( line, images );

                        // Add a new line
                        lines.Add( line );
                        
                        // Don't need to continue
                        if ( !multiline )
                        {
                            // Adjust the active width for last line
                            line.ActiveWidth = line.Width;

                            // Add the remaining unit
                            if ( unit.Type != UnitType.Image )
                            {
                                if ( line.Height < unit.Height )
                                    line.Height = unit.Height;
                                if ( line.Ascent < unit.Ascent )
                                    line.Ascent = unit.Ascent;
                            }
                            line.Units.Add( unit );

                            // Don't add more text
                            return lines;
                        }

                        // The new line starts with the unit that did not fit. Its width is counted
                        // here, and the unit itself is appended below.
                        line = new Line();
                        line.Width = unit.Width;
                        line.ActiveWidth = unit.Width;
                        unitCount = 0;
                        activeCount = 0;
                    }
                    else
                    {
                        line.ActiveWidth = line.Width;
                        activeCount = unitCount;
                    }
                }

                // Append the unit
                if ( unit.Type == UnitType.Image )
                {
                    // Images do not raise the line height or ascent directly. They are collected
                    // for AdjustLine.
                    images.Add( (Xceed.Pdf.Layout.Text.Blocks.Image) unit );
                }
                else
                {
                    if ( line.Height < unit.Height )
                        line.Height = unit.Height;
                    if ( line.Ascent < unit.Ascent )
                        line.Ascent = unit.Ascent;
                }

                line.Units.Add( unit );
                unitCount++;

				// End of paragraph
                if ( unit is EOLSeparator )
				{
					line.ActiveCount = activeCount + 1;
					line.Wrapped = true;

                    // Adjust the line according to the images
                    Utils.AdjustLine( line, images );

					lines.Add( line );

					line = new Line();
					unitCount = 0;
					activeCount = 0;
				}
			}

            // Last lines
            if ( size > 0 )
            {
                line.ActiveCount = activeCount + 1;

                // Adjust the line according to the images
                Utils.AdjustLine( line, images );
                lines.Add( line );
            }

			return lines;
		}

		/// <summary>
		/// Aligns the lines to respect the Text alignment.
		/// </summary>
		public void Align()
		{
            // This must use the same inner width as Measure, or the alignment would not match the
            // line breaking.
            float w = _width - _borders.Left.Width / 2 - _borders.Right.Width / 2 - _paddings.Left - _paddings.Right;
            Utils.Align( _lines, w, _indents, _alignment, true, true );
		}

		/// <summary>
		/// Align on vertically the current lines.
		/// </summary>
		/// <param name="linesHeight">Height of all lines in the block.</param>
		private void AlignVertical( float linesHeight )
		{
			// The offset is reset on every Measure, so a value from an earlier layout never
			// remains.
			_yPosAlignDelta = 0;

			// Nothing to do - top alignment
			if ( !_heightIsFixed )
				return;

			float h = _height - _borders.Top.Width / 2 - _borders.Bottom.Width / 2 - _paddings.Top - _paddings.Bottom;

			// The offset can be negative when the lines are taller than the space, which moves the
			// text up for Middle and Bottom. Top always stays at 0.
			if ( _verticalAlignment == VerticalAlignment.Middle )
				_yPosAlignDelta = ( h - linesHeight ) / 2;
			else if ( _verticalAlignment == VerticalAlignment.Bottom )
				_yPosAlignDelta = h - linesHeight;
		}

        /// <summary>
		/// Trims the current lines according to the Text trimming.
		/// </summary>
		private void Trim( Graphics graphics )
		{
			// Only the last kept line is trimmed, and only when some text did not fit.
			if ( _allTextFit || _trimming == StringTrimming.None || _lines == null || _lines.Size == 0 )
				return;

			int i = _lines.Size - 1;
			Line line = _lines[ i ];

            // The available width mirrors ComposeLines: the side indents are subtracted, and the
            // first indent too when the only line left is the first one.
            float width = ( _width - _borders.Left.Width / 2 - _borders.Right.Width / 2 - _paddings.Left - _paddings.Right - _indents.Left - _indents.Right );
            if ( i == 0 )
                width -= _indents.First;

			TrimLineEndingSeparators( line );

			// Set the Ellipsis when needed
			Word ew = null;
			float ewWidth = 0;
			if ( _trimming == StringTrimming.EllipsisCharacter || _trimming == StringTrimming.EllipsisWord )
			{
				ew = GetEllipsisWord( graphics, _lastStyle ?? _style ?? DefaultStyle );
				// The ellipsis width is reserved before trimming, so the loop shortens the line
				// until the text and "..." together fit.
				ewWidth = ew.Width;
			}

			// Trim the part of the line to fit the clip area
			while ( line.Width + ewWidth > width )
			{
                // character trimming always occurs, even when word trimming has been set.
                // this happens because the last word can be longer than the width, 
                // so it's impossible to fit it in, no mater how much it is trimmed
				if ( _trimming == StringTrimming.EllipsisCharacter || _trimming == StringTrimming.Character || ( line.Units.Size == 1 ) )
				{
                    if ( !TrimLineLastChar( graphics, line ) )
						break;
				}
				else
				{
					// Word trimming removes whole words but keeps the last one. When it cannot go
					// further, the loop ends even if the line is still too wide.
					if ( !TrimLineLastWord( line ) )
						break;
				}
			}

			// Separators left after trimming are removed so that the ellipsis sits right after the
			// last kept character or word.
			TrimLineEndingSeparators( line );

			if ( ew != null )
			{
				// The ellipsis is appended after the existing units and counts in both Width and
				// ActiveWidth, so Align treats it as visible text.
				line.Units.Add( ew );
				line.Width += ew.Width;
				line.ActiveWidth += ew.Width;
			}
		}

		private static Word GetEllipsisWord( Graphics graphics, Style style )
		{
			AtomCollection atoms = new AtomCollection( 3 );
			atoms.Add( new CharAtom( '.', style ) );
			atoms.Add( new CharAtom( '.', style ) );
			atoms.Add( new CharAtom( '.', style ) );

            UnitCollection units = Utils.ComposeUnits( atoms, graphics );
			// Three periods with no separator compose into one unit, taken here as a single Word.
			return (Word) units[ 0 ];
		}

        private static bool TrimLineLastChar( Graphics graphics, Line line )
		{
			if ( line == null || line.Units.Size == 0 )
				return false;

            Unit unit;
			for ( int i = line.Units.Size - 1; i >= 0; i-- )
			{
                unit = line.Units[ i ];

                // Trailing separators are dropped while the search moves back to the last word
                // that has a character.
                if ( unit.Type == UnitType.Separator )
				{
                    line.Width -= unit.Width;
					line.ActiveWidth -= unit.Width;
                    line.Units.Remove( i );
				}
                else if ( unit.Type == UnitType.Word )
                {
                    Word word = (Word) unit;
                    for ( int j = word.Bricks.Size - 1; j >= 0; j-- )
                    {
                        Brick brick = word.Bricks[ j ];
                        if ( brick.Text.Size > 0 )
                        {
                            // The width is taken from the graphics context's current font state.
                            float w = graphics.CharWidth( brick.Text[ brick.Text.Size - 1 ] );
                            brick.Text.Remove( brick.Text.Size - 1 );
                            brick.Width -= w;
                            word.Width -= w;
                            line.Width -= w;
                            line.ActiveWidth -= w;
                            // Only one character is removed per call. The caller loops until the
                            // line fits.
                            return true;
                        }
                    }
                }
            }

			// This returns false when no word has characters left, which stops the trim loop.
			return false;
		}

		private static bool TrimLineLastWord( Line line )
		{
			if ( line == null || line.Units.Size == 0 )
				return false;

            Unit unit;
            for ( int i = line.Units.Size - 1; i >= 0; i-- )
			{
				unit = line.Units[ i ];

                if ( unit.Type == UnitType.Separator )
				{
                    line.Width -= unit.Width;
					line.ActiveWidth -= unit.Width;
                    line.Units.Remove( i );
				}
                else if ( unit.Type == UnitType.Word )
				{
                    // We need to KEEP at least one unit
                    if ( line.Units.Size == 1 )
                        return false;

					line.Width -= unit.Width;
					line.ActiveWidth -= unit.Width;
                    line.Units.Remove( i );

					return true;
				}
			}

			return false;
		}

		private static void TrimLineEndingSeparators( Line line )
		{
			if ( line == null || line.Units.Size == 0 )
				return;

            Unit unit;
			for ( int i = line.Units.Size - 1; i >= 0; i-- )
			{
				unit = line.Units[ i ];

                if ( unit.Type != UnitType.Separator )
					break;

				line.Width -= unit.Width;
				// ActiveWidth is reduced only when the separator was part of the active width,
				// that is, when removing it takes Width below ActiveWidth.
				if ( line.Width < line.ActiveWidth )
					line.ActiveWidth -= unit.Width;

                line.Units.Remove( i );
			}
		}

        /// <summary>
        /// Releases the data calculated with its <see cref="Block.Measure(Graphics)">Measure</see> method.
        /// </summary>
        /// <remarks>
        /// This method lets the Block recompute its size with a different <see cref="Graphics"/> context (typically calling
        /// its <see cref="Block.Measure(Graphics)">Measure</see> method, not by using <see cref="Block.Layout"/> (which is not public for Block).
        /// </remarks>
        public override void DropLayout()
        {
            // Clearing the lines makes Draw output only the background and borders until Measure
            // runs again.
            _lines = null;
            base.DropLayout();
        }
	}
}
