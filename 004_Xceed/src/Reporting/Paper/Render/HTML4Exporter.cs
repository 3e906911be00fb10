/*
 * Turns report drawing calls (text, images, fills and lines) into absolutely positioned HTML div
 * elements, written to an in-memory UTF-8 body. Alongside the body, it collects the CSS rules
 * those elements need in several StyleDictionary tables. Each table is keyed by the hash of a
 * string built from the style's properties, so elements with equal properties share one generated
 * class. Images are saved or copied into BaseDirectory and referenced by file name. A caller reads
 * Body and the CSS dictionaries after exporting to assemble the page, and must do so before
 * disposing, because Dispose closes the body writer and clears it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

using Xceed.Utils.Streams;

namespace Xceed.Reporting.Paper.Render
{
	using Image = System.Drawing.Image;

	/// <summary>
	/// Each Export method works on the current state held by Exporter (Bounds, Font, Brush, Pen,
	/// Text, alignment). It appends markup to BodyWriter and adds any missing CSS rule to the
	/// matching dictionary.
	/// </summary>
	internal class HTML4Exporter : Exporter
	{
		public HTML4Exporter( string baseDirectory, string baseFilename )
		{
			this.Initialize( baseDirectory, baseFilename );
		}

		/// <summary>
		/// The body writer uses UTF8Encoding(false), so no byte order mark is written at the start
		/// of Body. The Adler-32 ChecksumStream is reused by MakeImageFilename to name generated
		/// images after their encoded content.
		/// </summary>
		private void Initialize( string baseDirectory, string baseFilename )
		{
			this.CSSCommonStylesInternal = new StyleDictionary();
			this.CSSFontStylesInternal = new StyleDictionary();
			this.CSSLineStylesInternal = new StyleDictionary();
			this.CSSImageStylesInternal = new StyleDictionary();
			this.CSSFillStylesInternal = new StyleDictionary();

			this.BodyInternal = new MemoryStream();
			this.BodyWriter = new StreamWriter( this.BodyInternal, new System.Text.UTF8Encoding( false ) );

			this.ChecksumStream = new ChecksumStream( new Adler32ChecksumAlgorithm() );

			this.BaseDirectory = baseDirectory;
			this.BaseFilename = baseFilename;
		}


		/// <summary>
		/// Closing BodyWriter also closes BodyInternal underneath it. After this runs, the Body
		/// getter can no longer work, because BodyWriter is null.
		/// </summary>
		protected override void Dispose( bool disposeManagedResources )
		{
			if( disposeManagedResources )
			{
				this.BodyWriter.Close();

				this.ChecksumStream.Close();

				this.BodyWriter = null;
				this.ChecksumStream = null;
			}

			// The derivied class has disposed of its managed resources,
			// now dispose of the base class' managed resources.
			base.Dispose( disposeManagedResources );
		}



		public override void ExportText( bool multiline )
		{
			string cssStyleName;

			string textDivEnd = string.Empty;

			// When the brush is not solid, Exporter.SolidBrush is used with its Color overwritten
			// by this.Color. Only a colour survives from any other brush type.
			SolidBrush solidBrush = this.Brush as SolidBrush;
			if( solidBrush == null )
			{
				solidBrush = Exporter.SolidBrush;
				solidBrush.Color = this.Color;
			}

			// Without word wrap, text is always treated as single-line, which gives white-space:
			// pre in the rule below.
			if( !this.WordWrap )
				multiline = false;

			// The key holds every property that appears in the generated rule: font name, size,
			// horizontal alignment and text direction, multiline flag and colour. Bold, italic,
			// underline and strikeout are left out because they are written as inline tags, so they
			// never split a class.
			StringBuilder cssStyleIdBuilder = new StringBuilder();
			cssStyleIdBuilder.Append( this.Font.Name );
			cssStyleIdBuilder.Append( this.Font.Size );
			cssStyleIdBuilder.Append( this.HorizontalAlignment );
			cssStyleIdBuilder.Append( this.TextDirectionRightToLeft );
			cssStyleIdBuilder.Append( multiline );
			cssStyleIdBuilder.Append( solidBrush.Color );
			// The class name is this hash printed in hex. For example, a hash of -1 gives class
			// "fffffffff", that is "f" followed by "ffffffff". Equal property strings map to one
			// shared rule.
			int cssStyleId = cssStyleIdBuilder.ToString().GetHashCode();

			if( ( cssStyleName = CSSFontStylesInternal[ cssStyleId ] ) == null )
			{
				Color fontColor = solidBrush.Color;
				string fontFamily = this.MakeGenericFontFamilyStyleString( this.Font );
				string textAlign = this.MakeTextAlignStyleString( this.HorizontalAlignment );

				// The quoted font name comes first, with a generic family as the fallback. The
				// hash is written into the selector, so the rule text and the class attribute
				// below always agree.
				cssStyleName = string.Format( System.Globalization.CultureInfo.InvariantCulture, ".f{0:x} {{ position: absolute; overflow: hidden; font-family: \"{1}\", {5}; font-size: {2}pt; text-align: {6}; white-space: {4}; color: {3} }}",
					cssStyleId,
					this.Font.Name,
					this.Font.SizeInPoints,
					this.MakeColorStyleString( fontColor ),
					multiline ? "normal" : "pre",
					fontFamily,
					textAlign );

				this.CSSFontStylesInternal[ cssStyleId ] = cssStyleName;
			}

			// Top-aligned text needs one div. Middle and bottom alignment wrap the text in two
			// more divs styled by the valign rules. Those two extra divs are closed by textDivEnd
			// when the text is finished.
			if( this.VerticalAlignment == StringAlignment.Near )
			{
				this.BodyWriter.Write( string.Format( System.Globalization.CultureInfo.InvariantCulture, "<div style=\"{0}\" class=\"f{1:x}\">", this.MakeAbsolutePositionStyleString( this.Bounds ), cssStyleId ) );
			}
			else
			{
				string divAlignClassName = string.Empty;
				textDivEnd = "</div></div>";

				if( this.VerticalAlignment == StringAlignment.Center )
					divAlignClassName = "Middle";

				if( this.VerticalAlignment == StringAlignment.Far )
					divAlignClassName = "Bottom";

				this.BodyWriter.Write( string.Format( System.Globalization.CultureInfo.InvariantCulture, "<div style=\"{0}; display: table\" class=\"f{1:x}\"><div class=\"valign{2}Outer\"><div class=\"valign{2}Inner\">", this.MakeAbsolutePositionStyleString( this.Bounds ), cssStyleId, divAlignClassName ) );
			}

			// Shared rules are stored under fixed hash keys the first time they are needed, so
			// each one appears at most once however many text items use it.
			if( this.VerticalAlignment == StringAlignment.Center )
			{
				cssStyleId = VerticalMiddleStringHashCode;
				if( ( cssStyleName = CSSCommonStylesInternal[ cssStyleId ] ) == null )
				{
					cssStyleName = ".valignMiddleOuter { #position: absolute; #top: 50%; display: table-cell; vertical-align: middle }\n.valignMiddleInner { #position: relative; #top: -50% }";
					CSSCommonStylesInternal[ cssStyleId ] = cssStyleName;
				}
			}

			if( this.VerticalAlignment == StringAlignment.Far )
			{
				cssStyleId = VerticalBottomStringHashCode;
				if( ( cssStyleName = CSSCommonStylesInternal[ cssStyleId ] ) == null )
				{
					cssStyleName = ".valignBottomOuter { #position: absolute; #top: 100%; display: table-cell; vertical-align: bottom }\n.valignBottomInner { #position: relative; #top: -100% }";
					CSSCommonStylesInternal[ cssStyleId ] = cssStyleName;
				}
			}

			// Opening tags are appended and closing tags are inserted at the front, so they nest
			// in reverse. Bold plus italic gives "<b><i>" and "</i></b>".
			StringBuilder sbBegin = new StringBuilder();
			StringBuilder sbEnd = new StringBuilder();

			FontStyle fontStyle = this.Font.Style;

			if( ( fontStyle & FontStyle.Bold ) != 0 )
			{
				sbBegin.Append( "<b>" );
				sbEnd.Insert( 0, "</b>" );
			}

			if( ( fontStyle & FontStyle.Italic ) != 0 )
			{
				sbBegin.Append( "<i>" );
				sbEnd.Insert( 0, "</i>" );
			}

			// Both decorations share one span. With strikeout and underline set, the class
			// attribute becomes "s u", and both rules are registered.
			if( ( fontStyle & ( FontStyle.Underline | FontStyle.Strikeout ) ) != 0 )
			{
				StringBuilder cssTextDecoration = new StringBuilder( 3 );

				if( ( fontStyle & FontStyle.Strikeout ) != 0 )
				{
					cssStyleId = StrikeoutStringHashCode;
					if( ( cssStyleName = CSSCommonStylesInternal[ cssStyleId ] ) == null )
					{
						cssStyleName = ".s { text-decoration: line-through }";
						CSSCommonStylesInternal[ cssStyleId ] = cssStyleName;
					}

					if( cssTextDecoration.Length <= 0 )
						cssTextDecoration.Append( 's' );
					else
						cssTextDecoration.Append( " s" );
				}

				if( ( fontStyle & FontStyle.Underline ) != 0 )
				{
					cssStyleId = UnderlineStringHashCode;
					if( ( cssStyleName = CSSCommonStylesInternal[ cssStyleId ] ) == null )
					{
						cssStyleName = ".u { text-decoration: underline }";
						CSSCommonStylesInternal[ cssStyleId ] = cssStyleName;
					}

					if( cssTextDecoration.Length <= 0 )
						cssTextDecoration.Append( 'u' );
					else
						cssTextDecoration.Append( " u" );
				}

				sbBegin.AppendFormat( System.Globalization.CultureInfo.InvariantCulture, "<span class=\"{0}\">", cssTextDecoration.ToString() );
				sbEnd.Insert( 0, "</span>" );
			}

			// & must be replaced first; doing it later would turn the &lt; produced below into
			// &amp;lt;. Newlines become <br> only after escaping, so the tag itself is not
			// escaped. This rewrites this.Text in place.
			this.Text = this.Text.Replace( "&", "&amp;" );
			this.Text = this.Text.Replace( "<", "&lt;" );
			this.Text = this.Text.Replace( ">", "&gt;" );
			this.Text = this.Text.Replace( "\"", "&quot;" );
			this.Text = this.Text.Replace( "\n", "<br>" );

			this.BodyWriter.Write( sbBegin.ToString() );
			this.BodyWriter.Write( this.Text );
			this.BodyWriter.Write( sbEnd.ToString() );
			this.BodyWriter.WriteLine( "</div>{0}", textDivEnd );
		}

		/// <summary>
		/// GIF, JPEG, PNG and BMP images keep their format. A named file is copied into
		/// BaseDirectory under its bare file name, overwriting any file already there. An unnamed
		/// image is saved under a checksum-based name. Every other format is re-encoded as GIF with
		/// a generated name.
		/// </summary>
		public override void ExportImage( string filename, Image image, ImageAttributes attributes, WrapMode wrapMode, RectangleD targetBounds, RectangleD portionBounds )
		{
			ImageFormat rawFormat = image.RawFormat;

			if( ( rawFormat.Equals( ImageFormat.Gif ) ) ||
				( rawFormat.Equals( ImageFormat.Jpeg ) ) ||
				( rawFormat.Equals( ImageFormat.Png ) ) ||
				( rawFormat.Equals( ImageFormat.Bmp ) ) )
			{
				if( ( filename != null ) && ( filename.Length > 0 ) )
				{
					string sourceFilename = filename;
					filename = Path.GetFileName( filename );

					string imageTarget = Path.Combine( this.BaseDirectory, filename );
					File.Copy( sourceFilename, imageTarget, true );
				}
				else
				{
					filename = this.MakeImageFilename( this.BaseFilename, image, rawFormat );

					string imageTarget = Path.Combine( this.BaseDirectory, filename );
					image.Save( imageTarget );
				}
			}
			else
			{
				rawFormat = ImageFormat.Gif;
				filename = this.MakeImageFilename( this.BaseFilename, image, rawFormat );

				string imageTarget = Path.Combine( this.BaseDirectory, filename );
				image.Save( imageTarget, rawFormat );
			}

			string cssStyleName;

			string cssZBackground;
			// TileFlipXY and any other mode not listed fall back to "repeat".
			switch( wrapMode )
			{
				case WrapMode.Clamp:
					cssZBackground = "no-repeat";
					break;

				case WrapMode.Tile:
					cssZBackground = "repeat";
					break;

				case WrapMode.TileFlipX:
					cssZBackground = "repeat-x";
					break;

				case WrapMode.TileFlipY:
					cssZBackground = "repeat-y";
					break;

				default:
					cssZBackground = "repeat";
					break;
			}

			// Both the clipping box rule and the inner image rule are shared by all images and
			// registered once.
			int cssStyleId = ImageBoxStringHashCode;
			if( ( cssStyleName = this.CSSCommonStylesInternal[ cssStyleId ] ) == null )
			{
				cssStyleName = ".imgbox { position: absolute; overflow: hidden }";
				this.CSSCommonStylesInternal[ cssStyleId ] = cssStyleName;
			}

			cssStyleId = ImageStringHashCode;
			if( ( cssStyleName = this.CSSCommonStylesInternal[ cssStyleId ] ) == null )
			{
				cssStyleName = ".img { position: relative }";
				this.CSSCommonStylesInternal[ cssStyleId ] = cssStyleName;
			}

			// Tiled images are drawn as a CSS background, so they need a per-image class. It is
			// keyed by file name plus wrap mode, which lets the same file tiled two ways get two
			// rules.
			if( wrapMode != WrapMode.Clamp )
			{
				StringBuilder cssUniqueStringBuilder = new StringBuilder();
				cssUniqueStringBuilder.Append( filename );
				cssUniqueStringBuilder.Append( wrapMode );
				cssStyleId = cssUniqueStringBuilder.ToString().GetHashCode();

				if( ( cssStyleName = this.CSSImageStylesInternal[ cssStyleId ] ) == null )
				{
					cssStyleName = string.Format( System.Globalization.CultureInfo.InvariantCulture, ".i{0:x} {{ background: transparent; background: url('{1}'); background-repeat: {2} }}", cssStyleId, filename, cssZBackground );
					this.CSSImageStylesInternal[ cssStyleId ] = cssStyleName;
				}
			}

			// The inner element is positioned inside the imgbox div, so its offset must be
			// relative to this.Bounds. With Bounds.X 100 and target X 90, the image sits at left
			// -10px and the outer div's overflow: hidden clips it.
			targetBounds.X = targetBounds.X - this.Bounds.X;
			targetBounds.Y = targetBounds.Y - this.Bounds.Y;

			if( wrapMode != WrapMode.Clamp )
			{
				this.BodyWriter.WriteLine(
					string.Format( System.Globalization.CultureInfo.InvariantCulture, "<div style=\"{0}\" class=\"imgbox\"><div style=\"{1}\" class=\"img i{2:x}\"></div></div>",
						this.MakeAbsolutePositionStyleString( this.Bounds ),
						this.MakeAbsolutePositionStyleString( targetBounds ),
						cssStyleId ) );

				return;
			}


			// Clamp mode uses a real img element, sized by width and height attributes and
			// positioned by an inline style. this.Text is placed in the alt attribute.
			this.BodyWriter.WriteLine( 
				string.Format( System.Globalization.CultureInfo.InvariantCulture, "<div style=\"{0}\" class=\"imgbox\"><img src=\"{1}\" alt=\"{2}\" {4} style=\"{3}\" class=\"img\"></div>",
					this.MakeAbsolutePositionStyleString( this.Bounds ),
					filename,
					this.Text,
					this.MakeAbsolutePositionStyleString( targetBounds.Location ),
					this.MakeSizeHtmlString( targetBounds.Size ) ) );
		}

		/// <summary>
		/// Only solid and hatch brushes produce output, and a hatch fill is drawn in its foreground
		/// colour alone. Any other brush type writes nothing. This method adds nothing to
		/// CSSFillStylesInternal.
		/// </summary>
		public override void ExportFill()
		{
			bool visible;
			Color fillColor;

			SolidBrush solidBrush = this.Brush as SolidBrush;
			HatchBrush hatchBrush = this.Brush as HatchBrush;

			if( solidBrush != null )
			{
				fillColor = solidBrush.Color;
				visible = true;
			}
			else if( hatchBrush != null )
			{
				fillColor = hatchBrush.ForegroundColor;
				visible = true;
			}
			else
			{
				fillColor = Color.Transparent;
				visible = false;
			}

			if( visible )
			{
				string cssStyleName;

				int cssStyleId = FillStringHashCode;
				if( ( cssStyleName = this.CSSCommonStylesInternal[ cssStyleId ] ) == null )
				{
					cssStyleName = ".fill { position: absolute; overflow: hidden }";
					this.CSSCommonStylesInternal[ cssStyleId ] = cssStyleName;
				}

				this.BodyWriter.WriteLine(
					string.Format( System.Globalization.CultureInfo.InvariantCulture, "<div style=\"{0}; background-color: {1}\" class=\"fill\"></div>",
						this.MakeAbsolutePositionStyleString( this.Bounds ),
						this.MakeColorStyleString( fillColor ) ) );
			}
		}

		/// <summary>
		/// A line counts as vertical only when x1 equals x2 exactly. Every other line, including
		/// diagonals, is drawn as a horizontal top border. Its length comes from this.Bounds rather
		/// than from the end points.
		/// </summary>
		public override void ExportLine( double x1, double y1, double x2, double y2 )
		{
			string cssStyleName;

			bool isVertical = ( x1 == x2 );

			// Widths below one pixel are raised to 1, so hairline and zero-width pens still show.
			// The raised value is also what goes into the style key.
			float cssPenWidth = this.Pen.Width;
			if( cssPenWidth < 1f )
				cssPenWidth = 1f;

			StringBuilder cssUniqueStringBuilder = new StringBuilder();
			cssUniqueStringBuilder.Append( isVertical );
			cssUniqueStringBuilder.Append( this.Pen.Color );
			cssUniqueStringBuilder.Append( cssPenWidth );
			cssUniqueStringBuilder.Append( this.Pen.DashStyle );
			int cssStyleId = cssUniqueStringBuilder.ToString().GetHashCode();

			if( ( cssStyleName = this.CSSLineStylesInternal[ cssStyleId ] ) == null )
			{
				string cssPenSide;
				if( isVertical )
					cssPenSide = "left";
				else
					cssPenSide = "top";

				Color cssPenColor = this.Pen.Color;

				string cssBorderLineStyle = this.MakeBorderStyleStyleString( this.Pen );

				cssStyleName = string.Format( System.Globalization.CultureInfo.InvariantCulture, ".l{0:x} {{ position: absolute; border-{4}-width: {1:####################.###;;0}px; border-{4}-color: {2}; border-{4}-style: {3} }}", cssStyleId, cssPenWidth, this.MakeColorStyleString( cssPenColor ), cssBorderLineStyle, cssPenSide );
				this.CSSLineStylesInternal[ cssStyleId ] = cssStyleName;
			}

			string dimension;
			if( isVertical )
				dimension = string.Format( System.Globalization.CultureInfo.InvariantCulture, "height: {0:F2}px", this.Bounds.Height );
			else
				dimension = string.Format( System.Globalization.CultureInfo.InvariantCulture, "width: {0:F2}px", this.Bounds.Width );

			this.BodyWriter.WriteLine(
				string.Format( System.Globalization.CultureInfo.InvariantCulture, "<div style=\"left:{0:####################.###;;0}px; top:{1:####################.###;;0}px; {2}\" class=\"l{3:x}\"></div>",
					x1,
					y1,
					dimension,
					cssStyleId ) );
		}

		public override void ExportSpace()
		{
		}

		/// <summary>
		/// The custom format writes up to three decimals with no trailing zeros. Its empty negative
		/// section lets negatives reuse the first pattern with a minus sign, and its last section
		/// prints zero as "0", since "#" alone would print nothing. So 12.5 gives "12.5", 3.14159
		/// gives "3.142" and 0 gives "0".
		/// </summary>
		protected string MakeAbsolutePositionStyleString( RectangleD bounds )
		{
			string ret = string.Format( System.Globalization.CultureInfo.InvariantCulture,
				"left:{0:####################.###;;0}px; top:{1:####################.###;;0}px; width:{2:####################.###;;0}px; height:{3:####################.###;;0}px",
				bounds.Left, bounds.Top, bounds.Width, bounds.Height );
			return ret;
		}

		protected string MakeAbsolutePositionStyleString( PointD location )
		{
			string ret = string.Format( System.Globalization.CultureInfo.InvariantCulture,
				"left:{0:####################.###;;0}px; top:{1:####################.###;;0}px",
				location.X, location.Y );
			return ret;
		}

		/// <summary>
		/// Produces HTML attributes, not CSS, for the img tag's width and height.
		/// </summary>
		protected string MakeSizeHtmlString( SizeD size )
		{
			string ret = string.Format( System.Globalization.CultureInfo.InvariantCulture,
				"width={0:####################.###;;0} height={1:####################.###;;0}",
				size.Width, size.Height );
			return ret;
		}

		/// <summary>
		/// Only a colour equal to Color.Transparent becomes "transparent". Any other colour is
		/// written as rgb() with its alpha dropped.
		/// </summary>
		protected string MakeColorStyleString( Color color )
		{
			string ret;
			if( !color.Equals( Color.Transparent ) )
				ret = string.Format( System.Globalization.CultureInfo.InvariantCulture, "rgb({0},{1},{2})", color.R, color.G, color.B );
			else
				ret = "transparent";
			return ret;
		}

		/// <summary>
		/// DashDot and Custom are drawn as dashed, and DashDotDot as dotted. Solid and any unlisted
		/// style become "solid".
		/// </summary>
		protected string MakeBorderStyleStyleString( Pen pen )
		{
			string ret;
			switch( pen.DashStyle )
			{
				case DashStyle.Dash:
				case DashStyle.DashDot:
				case DashStyle.Custom:
					ret = "dashed";
					break;
				case DashStyle.Dot:
				case DashStyle.DashDotDot:
					ret = "dotted";
					break;
				default:
					ret = "solid";
					break;
			}
			return ret;
		}

		/// <summary>
		/// The checksum is reset, and the image is encoded into the checksum stream, so equal
		/// encoded images get equal names. If encoding fails, the image's hash code is used
		/// instead. For base file "report.htm", checksum 0x1a2b and PNG format, the result is
		/// "report_i1a2b.png".
		/// </summary>
		protected string MakeImageFilename( string filename, Image image, ImageFormat format )
		{
			this.ChecksumStream.Checksum = 0;
			try
			{
				image.Save( this.ChecksumStream, format );
			}
			catch( Exception )
			{
				// GetHashCode is very inferior as a replacement for a true
				// checksum, and can cause collisions when randomly generating
				// images. However, it will only be used when saving the image
				// fails, which should be a very rare occurrence.
				this.ChecksumStream.Checksum = image.GetHashCode();
			}

			string ret;
			int checksum = this.ChecksumStream.Checksum;
			string extension;

			if( format.Equals( ImageFormat.Bmp ) )
				extension = "bmp";
			else if( format.Equals( ImageFormat.Emf ) )
				extension = "emf";
			else if( format.Equals( ImageFormat.Exif ) )
				extension = "exif";
			else if( format.Equals( ImageFormat.Gif ) )
				extension = "gif";
			else if( format.Equals( ImageFormat.Icon ) )
				extension = "ico";
			else if( format.Equals( ImageFormat.Jpeg ) )
				extension = "jpg";
			else if( format.Equals( ImageFormat.MemoryBmp ) )
				extension = "bmp";
			else if( format.Equals( ImageFormat.Png ) )
				extension = "png";
			else if( format.Equals( ImageFormat.Tiff ) )
				extension = "tiff";
			else if( format.Equals( ImageFormat.Wmf ) )
				extension = "wmf";
			else
				extension = "img";

			// Argument {1} is not referenced by the format string. The directory and extension of
			// the base file name are dropped.
			ret = string.Format( System.Globalization.CultureInfo.InvariantCulture, "{0}_i{2:x}.{3}", Path.GetFileNameWithoutExtension( filename ), null, checksum, extension );
			return ret;
		}

		/// <summary>
		/// Maps a font to a CSS generic family for the fallback in the font rule. It reads the
		/// family from the font's LOGFONT first, then guesses from the name.
		/// </summary>
		protected string MakeGenericFontFamilyStyleString( Font font )
		{
			string ret;
			try
			{
				LOGFONT logFont = new LOGFONT();
				font.ToLogFont( logFont );

				// The whole byte is compared, so any value other than the five listed families,
				// including 0, goes to the name checks.
				FontFamilies fontFamily = (FontFamilies)logFont.lfPitchAndFamily;
				string fontName;
				switch( fontFamily )
				{
					case FontFamilies.FF_ROMAN:
						ret = "serif";
						break;
					case FontFamilies.FF_SWISS:
						ret = "sans-serif";
						break;
					case FontFamilies.FF_MODERN:
						ret = "monospace";
						break;
					case FontFamilies.FF_SCRIPT:
						ret = "cursive";
						break;
					case FontFamilies.FF_DECORATIVE:
						ret = "fantasy";
						break;
					default:
						// The checks run in order and "sans" is tested before "serif". A name
						// containing both, such as "Sans Serif", gives sans-serif. A name matching
						// nothing gives serif.
						fontName = font.Name.ToLower();
						if( fontName.IndexOf( "sans" ) >= 0 )
							ret = "sans-serif";
						else if( ( fontName.IndexOf( "roman" ) >= 0 ) || ( fontName.IndexOf( "serif" ) >= 0 ) )
							ret = "serif";
						else if( ( fontName.IndexOf( "courier" ) >= 0 ) || ( fontName.IndexOf( "mono" ) >= 0 ) )
							ret = "monospace";
						else if( ( fontName.IndexOf( "script" ) >= 0 ) || ( fontName.IndexOf( "cursive" ) >= 0 ) )
							ret = "cursive";
						else if( ( fontName.IndexOf( "arial" ) >= 0 ) || ( fontName.IndexOf( "verdana" ) >= 0 ) || ( fontName.IndexOf( "tahoma" ) >= 0 ) || ( fontName.IndexOf( "helvetica" ) >= 0 ) || ( fontName.IndexOf( "swiss" ) >= 0 ) )
							ret = "sans-serif";
						else
							ret = "serif";
						break;
				}
			}
			catch( System.Security.SecurityException )
			{
				// If ToLogFont is refused with a SecurityException, serif is used as the generic
				// family.
				ret = "serif";
			}

			return ret;
		}

		/// <summary>
		/// For right-to-left text, Near and Far swap sides: Near becomes right and Far becomes
		/// left, while Center is unchanged.
		/// </summary>
		protected string MakeTextAlignStyleString( StringAlignment horizontalAlignment )
		{
			string ret;
			if( this.TextDirectionRightToLeft == false )
			{
				switch( horizontalAlignment )
				{
					case StringAlignment.Center:
						ret = "center";
						break;
					case StringAlignment.Far:
						ret = "right";
						break;
					default:
						ret = "left";
						break;
				}
			}
			else
			{
				switch( horizontalAlignment )
				{
					case StringAlignment.Center:
						ret = "center";
						break;
					case StringAlignment.Far:
						ret = "left";
						break;
					default:
						ret = "right";
						break;
				}
			}

			return ret;
		}

		/// <summary>
		/// These properties expose the rule tables. Keys are the int hashes and values are complete
		/// CSS rule texts, some holding two rules separated by a newline.
		/// </summary>
		public IDictionary CSSCommonStyles
		{
			get
			{
				return this.CSSCommonStylesInternal;
			}
		}

		public IDictionary CSSFontStyles
		{
			get
			{
				return this.CSSFontStylesInternal;
			}
		}

		public IDictionary CSSLineStyles
		{
			get
			{
				return this.CSSLineStylesInternal;
			}
		}

		public IDictionary CSSImageStyles
		{
			get
			{
				return this.CSSImageStylesInternal;
			}
		}

		public IDictionary CSSFillStyles
		{
			get
			{
				return this.CSSFillStylesInternal;
			}
		}

		/// <summary>
		/// Flushing first makes sure all text buffered by BodyWriter is in the stream. The stream's
		/// position is returned as it stands, at the end of the written data.
		/// </summary>
		public MemoryStream Body
		{
			get
			{
				this.BodyWriter.Flush();
				return this.BodyInternal;
			}
		}


		/// <summary>
		/// Each table maps a style hash to rule text. A null lookup result means the rule has not
		/// been generated yet.
		/// </summary>
		protected StyleDictionary CSSCommonStylesInternal;
		protected StyleDictionary CSSFontStylesInternal;
		protected StyleDictionary CSSLineStylesInternal;
		protected StyleDictionary CSSImageStylesInternal;
		protected StyleDictionary CSSFillStylesInternal;

		protected StreamWriter BodyWriter;
		protected MemoryStream BodyInternal;
		protected string BaseFilename;
		/// <summary>
		/// Image files are written here, and img src and background url values hold only the file
		/// name. This means the HTML is expected to sit in this directory.
		/// </summary>
		public string BaseDirectory;

		/// <summary>
		/// These are precomputed keys for the shared rules in CSSCommonStylesInternal, so no lookup
		/// has to hash the class name again.
		/// </summary>
		protected static readonly int ImageBoxStringHashCode = "imgbox".GetHashCode();
		protected static readonly int ImageStringHashCode = "img".GetHashCode();
		protected static readonly int FillStringHashCode = "fill".GetHashCode();
		protected static readonly int UnderlineStringHashCode = "u".GetHashCode();
		protected static readonly int StrikeoutStringHashCode = "s".GetHashCode();
		protected static readonly int VerticalMiddleStringHashCode = "valignMiddleOuter".GetHashCode();
		protected static readonly int VerticalBottomStringHashCode = "valignBottomOuter".GetHashCode();
		private ChecksumStream ChecksumStream;

		/// <summary>
		/// A string-typed wrapper over DictionaryBase. Its Hashtable store returns null for a
		/// missing key, which the Export methods use to tell whether a rule already exists.
		/// </summary>
		public class StyleDictionary : DictionaryBase
		{
			public StyleDictionary()
			{
			}
			public string this[ int key ]
			{
				get	{
					return (string)Dictionary[ key ];
				}
				set	{
					Dictionary[ key ] = value;
				}
			}
		}

		/// <summary>
		/// Sequential layout that Font.ToLogFont fills in. The face name is marshalled as a fixed
		/// 32-character buffer. Only lfPitchAndFamily is read here.
		/// </summary>
		[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto )]
		public class LOGFONT
		{
			public int lfHeight = 0;
			public int lfWidth = 0;
			public int lfEscapement = 0;
			public int lfOrientation = 0;
			public int lfWeight = 0;
			public byte lfItalic = 0;
			public byte lfUnderline = 0;
			public byte lfStrikeOut = 0;
			public byte lfCharSet = 0;
			public byte lfOutPrecision = 0;
			public byte lfClipPrecision = 0;
			public byte lfQuality = 0;
			public byte lfPitchAndFamily = 0;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 32 )]
			public string lfFaceName = string.Empty;
		}

		/// <summary>
		/// These are the values MakeGenericFontFamilyStyleString compares lfPitchAndFamily against
		/// to choose a generic CSS family.
		/// </summary>
		public enum FontFamilies : byte
		{
			FF_DONTCARE = 0,   /* Don't care or don't know. */
			FF_ROMAN = 16,     /* Variable stroke width, serifed. */
			FF_SWISS = 32,     /* Variable stroke width, sans-serifed. */
			FF_MODERN = 48,    /* Constant stroke width, serifed or sans-serifed. */
			FF_SCRIPT = 64,    /* Cursive, etc. */
			FF_DECORATIVE = 80    /* Ancient, etc. */
		}
	}
}
