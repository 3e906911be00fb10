/*
 * Turns a run of text atoms into measured layout units, fits inline images into a line's height,
 * and places lines horizontally for an alignment. ComposeUnits sets fonts on the shared Graphics
 * only to measure characters. Its units are then broken into lines and handed to AdjustLine and
 * Align, which set line ascent, height, indent, image offsets and per-unit extra width. The nested
 * Helper keeps open underline, strikeout and hyperlink spans across successive drawing calls, so
 * each start on the Graphics gets one matching end.
 */
using System;
using System.Drawing;
using Xceed.Pdf.Layout.Text.Atoms;
using Xceed.Pdf.Layout.Text.Blocks;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Layout.Text
{
	using Image = Xceed.Pdf.Layout.Text.Blocks.Image;
	using ImageCollection = Xceed.Pdf.Layout.Text.Blocks.ImageCollection;
    /// <summary>
    /// A Text Module utilities class.
    /// Must not be used publicly.
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// Walks the atoms in order and emits one unit for each separator character and each image,
        /// and one Word for each unbroken run of other characters. A Word holds one Brick for each
        /// stretch of unchanged style and hyperlink. For example, "ab c" in a single style gives
        /// Word(one brick "ab"), SpaceSeparator, Word(one brick "c").
        /// </summary>
        public static UnitCollection ComposeUnits( AtomCollection atoms, Graphics graphics )
        {
            UnitCollection units = new UnitCollection();

            // The current word and brick receive the following characters until a separator or
            // image clears them. The ascent, descent and height are the cached metrics of the
            // current style, and they are remeasured only when the style reference changes.
            Word word = null;
            Brick brick = null;
            float ascent = 0;
            float descent = 0;
            float height = 0;
            Style style = null;
            Hyperlink hyperlink = null;

            int atomIndex = 0;
            int atomCount = atoms.Size;

            while( atomIndex < atomCount )
            {
                Atom atom = atoms[ atomIndex ];
             
                switch( atom.Type )
                {
                    case AtomType.Char:
                        {
                            CharAtom cAtom = ( CharAtom ) atom;
                            bool styleChanged = false;

                            // Styles are compared by reference, so the font is set and measured
                            // only on a change. A null style falls back to the default style,
                            // which then counts as the current style.
                            if( style != cAtom.Style )
                            {
                                style = cAtom.Style;
                                if( style == null )
                                    style = Text.DefaultStyle;

                                LocalFont localFont = style.LocalFont;
                                System.Drawing.Font font = style.Font;

                                // A LocalFont on the style wins over the System.Drawing font.
                                if( localFont != null )
                                    graphics.LocalFont = localFont;
                                else
                                    graphics.Font = font;

                                graphics.CharSpacing = style.CharSpacing;

                                // The metrics are taken from the full-size font, before any
                                // shrinking for a font variant below.
                                FontMetrics fontMetrics = graphics.FontMetrics;
                                ascent = fontMetrics.Ascent;
                                descent = fontMetrics.Descent;
                                height = fontMetrics.Height;

                                // A non-normal variant draws with a font 5 units smaller, but
                                // never below 1. A size-4 font becomes size 1, not -1.
                                if( style.FontVariant != FontVariant.Normal )
                                {
                                    if( localFont != null )
                                    {
                                        float size = localFont.Size - 5;
                                        if( size <= 0 )
                                            size = 1;
                                        graphics.LocalFont = new LocalFont( localFont.Name, localFont.Style, size );
                                    }
                                    else
                                    {
                                        float size = font.Size - 5;
                                        if( size <= 0 )
                                            size = 1;
                                        graphics.Font = new System.Drawing.Font( font.Name, size, font.Style );
                                    }

                                    // For subscript the ascent is the reduced font's height minus
                                    // the full font's descent. With descent 2 and a reduced height
                                    // of 7, the ascent is 5 instead of the full font's value.
                                    if( style.FontVariant == FontVariant.Subscript )
                                        ascent = graphics.FontMetrics.Height - descent;
                                }

                                // Forces a new brick even inside a word, so each brick carries a
                                // single style.
                                styleChanged = true;
                            }

                            // Measured with whatever font the graphics holds now, which is the
                            // reduced one for a variant style.
                            float width = graphics.CharWidth( cAtom.Char );

                            Separator separator = null;

                            // Only these four characters become separators. Every other character
                            // joins the current word.
                            switch( cAtom.Char )
                            {
                                case ' ':
                                    separator = new SpaceSeparator();
                                    break;
                                case '\t':
                                    separator = new TabSeparator();
                                    break;
                                case '\r':
                                    separator = new EOLSeparator();
                                    break;
                                case '\n':
                                    separator = new EOPSeparator();
                                    break;
                            }

                            if( separator != null )
                            {
                                // The hyperlink is tracked at separators too, so the next
                                // character compares against the separator's link.
                                hyperlink = cAtom.Hyperlink;

                                separator.Width = width;
                                separator.Height = height;
                                separator.Ascent = ascent;
                                separator.Style = style;
                                separator.Hyperlink = hyperlink;

                                // Spaces and tabs take the style's word or tab spacing when it is
                                // nonzero, else the measured character width. Line and paragraph
                                // ends get a fixed width of 10.
                                switch( separator.Subtype )
                                {
                                    case SeparatorType.Space:
                                        if( style.WordSpacing != 0 )
                                            separator.Width = style.WordSpacing;
                                        break;
                                    case SeparatorType.Tab:
                                        if( style.TabSpacing != 0 )
                                            separator.Width = style.TabSpacing;
                                        break;
                                    case SeparatorType.EOL:
                                        separator.Width = 10;
                                        break;
                                    case SeparatorType.EOP:
                                        separator.Width = 10;
                                        break;
                                }

                                units.Add( separator );

                                // A separator ends the word, so the next character opens a new
                                // Word.
                                word = null;
                                brick = null;
                            }
                            else
                            {
                                // A new brick starts at a word start, on a style change or on a
                                // hyperlink change. A new Word is created only when none is open.
                                if( ( word == null ) || styleChanged || ( hyperlink != cAtom.Hyperlink ) )
                                {
                                    hyperlink = cAtom.Hyperlink;

                                    if( word == null )
                                    {
                                        word = new Word();
                                        units.Add( word );
                                    }

                                    brick = new Brick();
                                    brick.Ascent = ascent;
                                    brick.Height = height;
                                    brick.Style = style;
                                    brick.Hyperlink = hyperlink;

                                    // The word's ascent and height are the maximum over its
                                    // bricks.
                                    if( word.Ascent < ascent )
                                        word.Ascent = ascent;
                                    if( word.Height < height )
                                        word.Height = height;

                                    word.Bricks.Add( brick );
                                }

                                // The width goes to both the word and its current brick, so the
                                // word's width is the sum of its bricks' widths.
                                word.Width += width;
                                brick.Width += width;
                                brick.Text.Add( cAtom.Char );
                            }
                        }
                        break;
                    case AtomType.Image:
                        {
                            ImageAtom iAtom = ( ImageAtom ) atom;

                            Image image = new Image();

                            hyperlink = iAtom.Hyperlink;

                            // A width or height that is zero or negative on the atom falls back to
                            // the image's own size, each dimension separately.
                            if( iAtom.Width > 0 )
                                image.Width = iAtom.Width;
                            else
                                image.Width = iAtom.InternalImage.Width;

                            if( iAtom.Height > 0 )
                                image.Height = iAtom.Height;
                            else
                                image.Height = iAtom.InternalImage.Height;

                            // The vertical offset stays 0 here. AdjustLine sets it once the line's
                            // images are known.
                            image.Ascent = 0;
                            image.Hyperlink = hyperlink;

                            image.InternalImage = iAtom.InternalImage;
                            image.Alignment = iAtom.Alignment;
                            image.Compressor = iAtom.Compressor;

                            units.Add( image );

                            // An image ends the current word just as a separator does.
                            word = null;
                            brick = null;
                        }
                        break;
                }

                // Atoms of any other type are skipped without producing a unit.
                atomIndex++;
            }

            return units;
        }

        /// <summary>
        /// Grows the line so its images fit, then sets each image's offset from the top of the
        /// image band. The images collection is emptied on return.
        /// </summary>
        public static void AdjustLine( Line line, ImageCollection images )
        {
            // With no images the line is left untouched.
            if( images.Size == 0 )
                return;

            float height = 0;
            float ascent = 0;

            int imageIndex = 0;
            int imageCount = images.Size;

            // The image band's height is the tallest image.
            while( imageIndex < imageCount )
            {
                Image image = images[ imageIndex ];

                if( height < image.Height )
                    height = image.Height;

                imageIndex++;
            }

            // If every image is shorter than the line's ascent, the band is the ascent itself and
            // the ascent does not grow. Otherwise each image's alignment decides how far the
            // ascent must rise.
            if( height < line.Ascent )
            {
                height = line.Ascent;
                ascent = line.Ascent;
            }
            else
            {
                imageIndex = 0;
                imageCount = images.Size;

                // Top images add 0, Bottom images add the full band height, and Middle images add
                // the midpoint between the band and the text ascent. The largest value wins.
                while( imageIndex < imageCount )
                {
                    Image image = images[ imageIndex ];

                    float a = 0;

                    switch( image.Alignment )
                    {
                        case ImageAlignment.Middle:
                            // With a band of 20 and a line ascent of 8, a Middle image asks for an
                            // ascent of 14.
                            a = ( height + line.Ascent ) / 2;
                            break;
                        case ImageAlignment.Bottom:
                            a = height;
                            break;
                    }

                    if( ascent < a )
                        ascent = a;

                    imageIndex++;
                }
            }

            // The text descent is saved before the ascent changes, so it is kept below the new
            // baseline.
            float descent = line.Height - line.Ascent;

            if( line.Ascent < ascent )
                line.Ascent = ascent;

            if( line.Height < height )
                line.Height = height;

            // Line ascent 8 and height 10 (descent 2) with one Bottom image of 20: the ascent
            // becomes 20, the height 20 and then 22.
            if( ( line.Ascent + descent ) > line.Height )
                line.Height = line.Ascent + descent;

            imageIndex = 0;
            imageCount = images.Size;

            // Each image is placed inside the band: flush at the top, centred, or flush at the
            // bottom. Any negative offset is clamped to 0.
            while( imageIndex < imageCount )
            {
                Image image = images[ imageIndex ];

                switch( image.Alignment )
                {
                    case ImageAlignment.Top:
                        image.Ascent = 0;
                        break;
                    case ImageAlignment.Middle:
                        image.Ascent = ( height - image.Height ) / 2;
                        break;
                    case ImageAlignment.Bottom:
                        image.Ascent = height - image.Height;
                        break;
                }

                if( image.Ascent < 0 )
                    image.Ascent = 0;

                imageIndex++;
            }

            // The list is consumed, so the next line starts with no pending images.
            images.Clear();
        }

        /// <summary>
        /// Sets every line's Indent and, for Justify, each unit's ExtraWidth. Null or empty input
        /// does nothing.
        /// </summary>
        public static void Align( LineCollection lines, float width, Indents indents, TextAlignment alignment, bool first, bool last )
        {
            if( lines == null )
                return;

            if( lines.Size == 0 )
                return;

            int lineIndex = 0;
            int lineCount = lines.Size;

            while( lineIndex < lineCount )
            {
                Line line = lines[ lineIndex ];

                UnitCollection units = line.Units;
                int unitIndex = 0;
                int unitCount = units.Size;

                // ExtraWidth is reset on every unit first, so no stretch from an earlier pass
                // survives a change of alignment.
                while( unitIndex < unitCount )
                {
                    Unit unit = units[ unitIndex ];
                    unit.ExtraWidth = 0;
                    unitIndex++;
                }

                lineIndex++;
            }

            // The width left between the side indents, for example 200 - 10 - 10 = 180.
            float openWidth = width - indents.Left - indents.Right;

            switch( alignment )
            {
                case TextAlignment.Left:
                    {
                        Line line;

                        lineIndex = 0;
                        while( lineIndex < lineCount )
                        {
                            line = lines[ lineIndex ];

                            line.Indent = indents.Left;

                            // When first is set, only the first line also gets the first-line
                            // indent.
                            if( first )
                            {
                                if( lineIndex == 0 )
                                    line.Indent += indents.First;
                            }

                            lineIndex++;
                        }
                    }
                    return;
                case TextAlignment.Center:
                    {
                        Line line;

                        lineIndex = 0;
                        while( lineIndex < lineCount )
                        {
                            line = lines[ lineIndex ];

                            // With open width 180, active width 100 and left indent 10, the indent
                            // is 40 + 10 = 50.
                            line.Indent = ( openWidth - line.ActiveWidth ) / 2 + indents.Left;

                            if( first )
                            {
                                if( lineIndex == 0 )
                                    line.Indent += indents.First;
                            }

                            lineIndex++;
                        }
                    }
                    return;
                case TextAlignment.Right:
                    {
                        Line line;

                        lineIndex = 0;
                        while( lineIndex < lineCount )
                        {
                            line = lines[ lineIndex ];

                            // With the same numbers, the line ends at the right indent: 180 - 100
                            // + 10 = 90.
                            line.Indent = openWidth - line.ActiveWidth + indents.Left;

                            if( first )
                            {
                                if( lineIndex == 0 )
                                    line.Indent += indents.First;
                            }

                            lineIndex++;
                        }
                    }
                    return;
                case TextAlignment.Justify:
                    {
                        Line line;

                        lineIndex = 0;
                        while( lineIndex < lineCount )
                        {
                            line = lines[ lineIndex ];
                            // The index is advanced before the tests, so lineIndex == lineCount
                            // marks the last line and lineIndex == 1 marks the first.
                            lineIndex++;

                            // Lines flagged Wrapped, and the final line when last is set, keep the
                            // left indent and get no stretch.
                            if( ( line.Wrapped ) || ( last && lineIndex == lineCount ) )
                            {
                                line.Indent = indents.Left;
                            }
                            else
                            {
                                UnitCollection units = line.Units;
                                // The free space is shared among the ActiveCount - 1 leading
                                // units. With open width 180, active width 150 and 4 active units,
                                // each of the first 3 units gets 10.
                                int unitCount = line.ActiveCount - 1;

                                if( unitCount > 0 )
                                {
                                    float extraWidth = ( openWidth - line.ActiveWidth ) / unitCount;

                                    int unitIndex = 0;

                                    while( unitIndex < unitCount )
                                    {
                                        Unit unit = units[ unitIndex ];
                                        unit.ExtraWidth = extraWidth;
                                        unitIndex++;
                                    }
                                }

                                line.Indent = indents.Left;
                            }

                            if( first )
                            {
                                // Same first-line rule as the other cases, tested after the early
                                // increment.
                                if( lineIndex == 1 )
                                    line.Indent += indents.First;
                            }
                        }
                    }
                    return;
            }
        }

        /// <summary>
        /// Keeps the state of open underline, strikeout and hyperlink spans between drawing calls.
        /// Update opens and closes spans only on transitions, and EndUnderline and EndStrikeout
        /// close whatever is still open. Hyperlink spans have no end method here. Their state is
        /// exposed through HyperlinkStarted and Hyperlink.
        /// </summary>
        public class Helper
        {
            /// <summary>
            /// These flags record whether a span is open on the graphics, so each start is paired
            /// with exactly one end.
            /// </summary>
            private bool _hyperlinkStarted;
            private bool _underlineStarted;
            private bool _strikeoutStarted;
            private Hyperlink _hyperlink;

            public Helper()
            {
                _hyperlinkStarted = false;
                _underlineStarted = false;
                _strikeoutStarted = false;
                _hyperlink = null;
            }

            public bool HyperlinkStarted
            {
                get
                {
                    return _hyperlinkStarted;
                }
                set
                {
                    _hyperlinkStarted = value;
                }
            }

            public bool UnderlineStarted
            {
                get
                {
                    return _underlineStarted;
                }
                set
                {
                    _underlineStarted = value;
                }
            }

            public bool StrikeoutStarted
            {
                get
                {
                    return _strikeoutStarted;
                }
                set
                {
                    _strikeoutStarted = value;
                }
            }

            public Hyperlink Hyperlink
            {
                get
                {
                    return _hyperlink;
                }
                set
                {
                    _hyperlink = value;
                }
            }

            /// <summary>
            /// Selects the font for a style, shrinking it by 5 (minimum 1) for variants as
            /// ComposeUnits does. It then brings the underline, strikeout and hyperlink spans in
            /// line with the new style and link, and sets the brush and character spacing.
            /// </summary>
            public void Update( Graphics graphics, Style style, Hyperlink hyperlink )
            {
                if( style == null )
                    style = Text.DefaultStyle;

                LocalFont localFont = style.LocalFont;
                System.Drawing.Font font = style.Font;
                // Underline and strikeout are read from the style's own font, so a reduced variant
                // font keeps its decorations.
                FontStyle fontStyle = FontStyle.Regular;

                if( style.FontVariant == FontVariant.Normal )
                {
                    if( localFont != null )
                    {
                        graphics.LocalFont = localFont;
                        fontStyle = localFont.Style;
                    }
                    else
                    {
                        graphics.Font = font;
                        fontStyle = font.Style;
                    }
                }
                else
                {
                    if( localFont != null )
                    {
                        float size = localFont.Size - 5;
                        if( size <= 0 )
                            size = 1;
                        graphics.LocalFont = new LocalFont( localFont.Name, localFont.Style, size );
                        fontStyle = localFont.Style;
                    }
                    else
                    {
                        float size = font.Size - 5;
                        if( size <= 0 )
                            size = 1;
                        graphics.Font = new System.Drawing.Font( font.Name, size, font.Style );
                        fontStyle = font.Style;
                    }
                }

                // A span starts only when the style turns the decoration on and ends only when it
                // turns it off. Repeated styles leave it open.
                if( ( fontStyle & FontStyle.Underline ) == FontStyle.Underline )
                {
                    if( !_underlineStarted )
                    {
                        graphics.StartUnderline();
                        _underlineStarted = true;
                    }
                }
                else
                {
                    if( _underlineStarted )
                    {
                        graphics.EndUnderline();
                        _underlineStarted = false;
                    }
                }

                if( ( fontStyle & FontStyle.Strikeout ) == FontStyle.Strikeout )
                {
                    if( !_strikeoutStarted )
                    {
                        graphics.StartStrikeout();
                        _strikeoutStarted = true;
                    }
                }
                else
                {
                    if( _strikeoutStarted )
                    {
                        graphics.EndStrikeout();
                        _strikeoutStarted = false;
                    }
                }

                // On a link change the open link is closed first, then the new one is opened if it
                // is non-null. A null link just closes the span.
                if( _hyperlink != hyperlink )
                {
                    _hyperlink = hyperlink;

                    if( _hyperlinkStarted )
                    {
                        graphics.EndHyperlink();
                        _hyperlinkStarted = false;
                    }

                    if( _hyperlink != null )
                    {
                        graphics.StartHyperlink( _hyperlink.HRef );
                        _hyperlinkStarted = true;
                    }
                }

                graphics.Brush = style.Brush;
                graphics.CharSpacing = style.CharSpacing;
            }

            /// <summary>
            /// Closes the underline span only if one is open, so calling it twice is harmless.
            /// </summary>
            public void EndUnderline( Graphics graphics )
            {
                if( _underlineStarted )
                {
                    graphics.EndUnderline();
                    _underlineStarted = false;
                }
            }

            /// <summary>
            /// Closes the strikeout span only if one is open, so calling it twice is harmless.
            /// </summary>
            public void EndStrikeout( Graphics graphics )
            {
                if( _strikeoutStarted )
                {
                    graphics.EndStrikeout();
                    _strikeoutStarted = false;
                }
            }
        }
    }
}
