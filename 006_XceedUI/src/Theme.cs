/*
 * Defines the drawing contract every concrete theme must meet for buttons, chevrons, caption and
 * window buttons, row and column headers, check boxes, combo boxes, spin and scroll buttons,
 * scroll bars, text boxes, toolbars, trees and groups. Most members are abstract Paint methods in
 * up to three overloads: state and opacity only, then with explicit fore and back colors, then
 * also with a background image. Before painting, callers can use the concrete Calculate methods to
 * split an element's rectangle into parts, and those parts match the rectangle arguments the
 * corresponding Paint overloads take. Three virtual painters layer a back color, a gradient map
 * and an image, and the class raises ThemeChanged through OnThemeChanged. The only state is the
 * static ColumnHeaderMargins field and the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Utils.Drawing;

namespace Xceed.UI
{
	/// <summary>
	/// Subclasses must implement every abstract member below. The virtual Calculate methods and the
	/// three background painters give layouts and fills that a subclass can keep or override, while
	/// the three non-virtual scroll bar Calculate methods cannot be overridden.
	/// </summary>
	public abstract class Theme
	{
        /// <summary>
        /// Static, so one instance is shared by every theme. CalculateColumnHeaderRectangles
        /// removes these one-pixel margins from each header rectangle to get the text area.
        /// ColumnHeaderPaneMargins and RowHeaderBackgroundMargins build their own Margins on each
        /// call instead of returning this field.
        /// </summary>
        public static readonly Margins ColumnHeaderMargins = new Margins(1, 1, 1, 1);

        /// <summary>
        /// Does no work; each concrete theme's constructor runs this empty base first.
        /// </summary>
        public Theme()
        {
        }

		// Methods and properties
        public abstract string Name
        {
            // Concrete themes supply this value; nothing in this class reads it.
            get;
        }

		/// <summary>
		/// Paints a whole push button. The overloads follow the pattern used throughout: this one
		/// leaves colors to the theme, the next takes explicit fore and back colors, and the third
		/// adds a background image with its alignment and ImageStyle. Opacity travels with every
		/// overload, so each implementation decides how to apply it.
		/// </summary>
		public abstract void         PaintButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
                                             
        public abstract void         PaintButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                 Color foreColor, Color backColor, double opacity);

        public abstract void         PaintButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                 Color foreColor, Color backColor, 
                                                 Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                 ImageStyle backgroundImageStyle, double opacity);

        /// <summary>
        /// The horizontal chevron has separate entry points for the whole button, its background
        /// only and its glyph only, so a caller can paint the face and the arrow in separate
        /// passes; the glyph overloads take no background image.
        /// </summary>
        public abstract void         PaintHorizontalChevronButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);

        public abstract void         PaintHorizontalChevronButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                                  Color foreColor, Color backColor, double opacity);

        public abstract void         PaintHorizontalChevronButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                                  Color foreColor, Color backColor, 
                                                                  Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                                  ImageStyle backgroundImageStyle, double opacity);

        /// <summary>
        /// Background-only variants, with the same three overload tiers as the whole chevron
        /// button.
        /// </summary>
        public abstract void         PaintHorizontalChevronButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);

        public abstract void         PaintHorizontalChevronButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState,
                                                                            Color foreColor, Color backColor, double opacity);

        public abstract void         PaintHorizontalChevronButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                                            Color foreColor, Color backColor, 
                                                                            Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                                            ImageStyle backgroundImageStyle, double opacity);

        /// <summary>
        /// Glyph-only variants; with no image tier, only the state, colors and opacity shape the
        /// glyph.
        /// </summary>
        public abstract void         PaintHorizontalChevronGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);

        public abstract void         PaintHorizontalChevronGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                                 Color foreColor, Color backColor, double opacity);

        /// <summary>
        /// Vertical counterpart of the horizontal chevron family above, split the same way into
        /// button, background and glyph.
        /// </summary>
        public abstract void         PaintVerticalChevronButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);

        public abstract void         PaintVerticalChevronButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                                Color foreColor, Color backColor, double opacity);

        public abstract void         PaintVerticalChevronButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                                Color foreColor, Color backColor, 
                                                                Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                                ImageStyle backgroundImageStyle, double opacity);

        public abstract void         PaintVerticalChevronButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);

        public abstract void         PaintVerticalChevronButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState,
                                                                          Color foreColor, Color backColor, double opacity);

        public abstract void         PaintVerticalChevronButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                                          Color foreColor, Color backColor, 
                                                                          Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                                          ImageStyle backgroundImageStyle, double opacity);

        public abstract void         PaintVerticalChevronGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);

        public abstract void         PaintVerticalChevronGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                               Color foreColor, Color backColor, double opacity);

        /// <summary>
        /// Close button family, also split into whole button, background and glyph methods.
        /// </summary>
        public abstract void         PaintCloseButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);

        public abstract void         PaintCloseButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                      Color foreColor, Color backColor, double opacity);

        public abstract void         PaintCloseButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                      Color foreColor, Color backColor, 
                                                      Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                      ImageStyle backgroundImageStyle, double opacity);

        public abstract void         PaintCloseButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);

        public abstract void         PaintCloseButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                                Color foreColor, Color backColor, double opacity);

        public abstract void         PaintCloseButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                                Color foreColor, Color backColor, 
                                                                Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                                ImageStyle backgroundImageStyle, double opacity);

        public abstract void         PaintCloseGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);

        public abstract void         PaintCloseGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                     Color foreColor, Color backColor, double opacity);

        /// <summary>
        /// Minimize, maximize and restore have only the full overload, so callers must always
        /// supply colors and background image settings; there are no background or glyph variants
        /// for them.
        /// </summary>
        public abstract void         PaintMinimizeButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                         Color foreColor, Color backColor, 
                                                         Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                         ImageStyle backgroundImageStyle, double opacity);

        public abstract void         PaintMaximizeButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                         Color foreColor, Color backColor, 
                                                         Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                         ImageStyle backgroundImageStyle, double opacity);

        public abstract void         PaintRestoreButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                        Color foreColor, Color backColor, 
                                                        Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                        ImageStyle backgroundImageStyle, double opacity);

        /// <summary>
        /// Caption button family, split like the close button into whole, background and glyph
        /// methods.
        /// </summary>
        public abstract void         PaintCaptionButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
        
		public abstract void         PaintCaptionButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                        Color foreColor, Color backColor, double opacity);

		public abstract void         PaintCaptionButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                        Color foreColor, Color backColor, 
                                                        Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                        ImageStyle backgroundImageStyle, double opacity);

        public abstract void         PaintCaptionButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);

		public abstract void         PaintCaptionButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                                  Color foreColor, Color backColor, double opacity);

		public abstract void         PaintCaptionButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                                  Color foreColor, Color backColor, 
                                                                  Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                                  ImageStyle backgroundImageStyle, double opacity);

        public abstract void         PaintCaptionGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);

		public abstract void         PaintCaptionGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, 
                                                       Color foreColor, Color backColor, double opacity);

		/// <summary>
		/// Paints one row header. glyphRectangle is a separate area inside the header, of the kind
		/// CalculateRowHeaderRectangle computes, and in every overload it comes last, after
		/// opacity.
		/// </summary>
		public abstract void         PaintRowHeader(Graphics graphics, Rectangle rectangle, RowHeaderUIState uiState, double opacity, 
                                                    Rectangle glyphRectangle);
		
		public abstract void         PaintRowHeader(Graphics graphics, Rectangle rectangle, RowHeaderUIState uiState, 
                                                    Color foreColor, Color backColor, 
                                                    Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                    ImageStyle backgroundImageStyle, double opacity, Rectangle glyphRectangle);
		
		/// <summary>
		/// This colors-only overload is declared after the image overload; overload resolution goes
		/// by parameter types, so the order of declaration does not matter.
		/// </summary>
		public abstract void         PaintRowHeader(Graphics graphics, Rectangle rectangle, RowHeaderUIState uiState, 
                                                    Color foreColor, Color backColor, double opacity, Rectangle glyphRectangle);
        
        /// <summary>
        /// The pane overloads take no UI state argument, unlike the per-header methods above.
        /// </summary>
        public abstract void         PaintRowHeaderPane(Graphics graphics, Rectangle rectangle, double opacity);
        public abstract void         PaintRowHeaderPane(Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, double opacity);
        public abstract void         PaintRowHeaderPane(Graphics graphics, Rectangle rectangle, 
                                                        Color foreColor, Color backColor, 
                                                        Image backgroundImage, ContentAlignment backgroundImageAlignment,
                                                        ImageStyle backgroundImageStyle, double opacity);

        /// <summary>
        /// The first overload takes a ContentAlignment for placing the box, while the other two
        /// take none and draw into the rectangle as given; CalculateCheckBoxRectangles computes a
        /// 13 by 13 box and a text area from such an alignment.
        /// </summary>
        public abstract void         PaintCheckBox(Graphics graphics, Rectangle rectangle, CheckBoxUIState uiState, ContentAlignment alignment, double opacity);

		public abstract void         PaintCheckBox(Graphics graphics, Rectangle rectangle, CheckBoxUIState uiState, 
                                                   Color foreColor, Color backColor, double opacity);

		public abstract void         PaintCheckBox(Graphics graphics, Rectangle rectangle, CheckBoxUIState uiState, 
                                                   Color foreColor, Color backColor, 
                                                   Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                   ImageStyle backgroundImageStyle, double opacity);

        /// <summary>
        /// Splits a check box area into a 13 by 13 box and a text area according to checkAlignment,
        /// after mirroring the alignment when rightToLeft is true. Most alignments trim the text
        /// area by 16 pixels on the side where the box sits, 3 more than the box size, so a small
        /// gap separates box and text. MiddleCenter leaves the text area as the full rectangle.
        /// </summary>
        public virtual void          CalculateCheckBoxRectangles(Rectangle rectangle, CheckBoxUIState uiState, ContentAlignment checkAlignment, bool rightToLeft, out Rectangle checkBoxRectangle, out Rectangle textRectangle)
        {
            // Starting from the full rectangle gives the box the rectangle's X and Y, which the
            // TopLeft case relies on because it sets no coordinates; the size is overwritten at
            // the end.
            checkBoxRectangle = rectangle;

            // If the check alignment is set for RightToLeft, reverse the alignment.
            if (rightToLeft)
            {
                // Only the six left or right alignments are swapped; TopCenter, MiddleCenter and
                // BottomCenter match no case and pass through unchanged. For example, TopLeft with
                // rightToLeft true is laid out as TopRight.
                switch (checkAlignment)
                {
                    case ContentAlignment.BottomLeft:
                        checkAlignment = ContentAlignment.BottomRight;
                        break;

                    case ContentAlignment.BottomRight:
                        checkAlignment = ContentAlignment.BottomLeft;
                        break;

                    case ContentAlignment.MiddleRight:
                        checkAlignment = ContentAlignment.MiddleLeft;
                        break;

                    case ContentAlignment.MiddleLeft:
                        checkAlignment = ContentAlignment.MiddleRight;
                        break;

                    case ContentAlignment.TopRight:
                        checkAlignment = ContentAlignment.TopLeft;
                        break;

                    case ContentAlignment.TopLeft:
                        checkAlignment = ContentAlignment.TopRight;
                        break;
                }
            }

            // The text area also starts as the full rectangle, and each case below trims only the
            // edge the box occupies.
            textRectangle = rectangle;
            switch (checkAlignment)
            {
                // Example: rectangle (0, 0, 100, 40) gives a box at X = (100 - 13) / 2 = 43 and Y
                // = 40 - 13 = 27, and a text area of height 24 that keeps its top edge and full
                // width.
                case ContentAlignment.BottomCenter:
                    {
                        // Set the x-coordinate to center horizontally.
                        checkBoxRectangle.X = rectangle.X + (rectangle.Width - 13) / 2;
                        // Bottom minus 13 puts the box flush against the bottom edge.
                        checkBoxRectangle.Y = rectangle.Bottom - 13;

                        // Trimming only the height keeps the text's top edge fixed, so the text
                        // sits above the box.
                        textRectangle.Height -= 16;
                        break;
                    }
                // Flush with the left and bottom edges; the text keeps its full width and simply
                // loses the bottom 16 pixels.
                case ContentAlignment.BottomLeft:
                    {
                        checkBoxRectangle.X = rectangle.X;
                        checkBoxRectangle.Y = rectangle.Bottom - 13;

                        textRectangle.Height -= 16;

                        break;
                    }
                // Right minus 13 puts the box flush with the right edge; the text trimming matches
                // the other bottom alignments.
                case ContentAlignment.BottomRight:
                    {
                        checkBoxRectangle.X = rectangle.Right - 13;
                        checkBoxRectangle.Y = rectangle.Bottom - 13;

                        textRectangle.Height -= 16;
                        break;
                    }
                // The box is centered both ways and the text area is not trimmed, so text and box
                // share the whole rectangle.
                case ContentAlignment.MiddleCenter:
                    {
                        // Set the x-coordinate to center horizontally.
                        checkBoxRectangle.X = rectangle.X + (rectangle.Width - 13) / 2;
                        // Set the y-coordinate to center vertically.
                        checkBoxRectangle.Y = rectangle.Y + (rectangle.Height - 13) / 2;
                        break;
                    }
                // All nine named ContentAlignment values have their own case, so default is
                // reached only by a value outside them, such as an integer cast to the enum; that
                // value is laid out as MiddleLeft.
                default:
                case ContentAlignment.MiddleLeft:
                    {
                        checkBoxRectangle.X = rectangle.X;
                        // Integer division drops the odd pixel: with Y = 10 and Height = 20 the
                        // box lands at 10 + 7 / 2 = 13, one pixel nearer the top than the bottom.
                        checkBoxRectangle.Y = rectangle.Y + (rectangle.Height - 13) / 2;

                        // Moving X right by 16 while shrinking Width by 16 keeps the text's right
                        // edge where it was.
                        textRectangle.X += 16;
                        textRectangle.Width -= 16;
                        break;
                    }
                // The box is flush right at mid height; the text keeps its X and loses 16 pixels
                // of width on the right.
                case ContentAlignment.MiddleRight:
                    {
                        checkBoxRectangle.X = rectangle.Right - 13;
                        checkBoxRectangle.Y = rectangle.Y + (rectangle.Height - 13) / 2;

                        textRectangle.Width -= 16;
                        break;
                    }
                // Shifting Y down by 16 and shrinking Height by 16 keeps the text's bottom edge
                // fixed, leaving the top strip for the box.
                case ContentAlignment.TopCenter:
                    {
                        // Set the x-coordinate to center horizontally.
                        checkBoxRectangle.X = rectangle.X + (rectangle.Width - 13) / 2;
                        checkBoxRectangle.Y = rectangle.Y;

                        textRectangle.Y += 16;
                        textRectangle.Height -= 16;
                        break;
                    }
                // No box coordinates are set here: the box keeps the rectangle's own X and Y from
                // the initial copy.
                case ContentAlignment.TopLeft:
                    {
                        textRectangle.Y += 16;
                        textRectangle.Height -= 16;
                        break;
                    }
                case ContentAlignment.TopRight:
                    {
                        checkBoxRectangle.X = rectangle.Right - 13;
                        checkBoxRectangle.Y = rectangle.Y;

                        textRectangle.Y += 16;
                        textRectangle.Height -= 16;
                        break;
                    }
            }

            // The box size is fixed whatever the rectangle's size. If the rectangle is narrower
            // than 13, the centered cases compute a negative offset: Width 9 gives X = rectangle.X
            // + (9 - 13) / 2 = rectangle.X - 2, and the box extends past both edges.
            checkBoxRectangle.Width = 13;
            checkBoxRectangle.Height = 13;
        }

        /// <summary>
        /// Paints the selected-state background in three layers, each over the last: a solid back
        /// color, then a gradient map when offsets holds entries, then a background image. offsets
        /// must not be null, because its Length is read unconditionally. PaintHotState and
        /// PaintGroupByRow share the same body, so a theme can override each one separately.
        /// </summary>
        public virtual void          PaintSelectedState(Graphics graphics, Rectangle rectangle, SelectionUIState uiState,
                                                        Color foreColor, Color backColor,
                                                        GradientMode gradientMode, double[] offsets, Color[] colors,
                                                        Image backgroundImage, ContentAlignment backgroundImageAlignment,
                                                        ImageStyle backgroundImageStyle, double opacity)
        {
            // Fill the background in the back color.
            if (backColor != Color.Transparent)
            {
                // The using block disposes the brush as soon as the fill is done. The check above
                // compares against the named Color.Transparent, and Color equality also compares
                // how a color was created, so a fully transparent color built from ARGB values
                // does not match and is still filled.
                using (Brush brush = new SolidBrush(backColor))
                {
                    graphics.FillRectangle(brush, rectangle);
                }
            }

            // Fill the background with the gradient map.
            if (offsets.Length > 0)
            {
                // Only GradientMode.Horizontal yields a horizontal gradient; every other value,
                // including any undefined one, draws vertically.
                GradientStyle style;

                if (gradientMode == GradientMode.Horizontal)
                    style = Xceed.Utils.Drawing.GradientStyle.Horizontal;
                else
                    style = Xceed.Utils.Drawing.GradientStyle.Vertical;

                // DrawTool.DrawGradientMap receives the rectangle and both arrays as they are; how
                // offsets pair with colors is up to that helper.
                DrawTool.DrawGradientMap(graphics, rectangle, style, offsets, colors);
            }

            // Draw the background image if we have one.
            Image image = backgroundImage;
            if (image != null)
            {
                // The parameter's ImageStyle becomes Xceed.Utils.Drawing.ImageStyle through a
                // plain enum cast, which keeps the numeric value, so both enums must keep matching
                // member values for the chosen style to carry over.
                DrawTool.DrawImage(graphics, rectangle, image, backgroundImageAlignment, (Xceed.Utils.Drawing.ImageStyle)backgroundImageStyle, true, 1);
            }
        }

        /// <summary>
        /// Same three-layer fill as PaintSelectedState, kept as a separate virtual so a theme can
        /// give the hot state its own look.
        /// </summary>
        public virtual void          PaintHotState(Graphics graphics, Rectangle rectangle, SelectionUIState uiState,
                                                   Color foreColor, Color backColor,
                                                   GradientMode gradientMode, double[] offsets, Color[] colors,
                                                   Image backgroundImage, ContentAlignment backgroundImageAlignment,
                                                   ImageStyle backgroundImageStyle, double opacity)
        {
            // Fill the background in the back color.
            if (backColor != Color.Transparent)
            {
                using (Brush brush = new SolidBrush(backColor))
                {
                    graphics.FillRectangle(brush, rectangle);
                }
            }

            // Fill the background with the gradient map.
            if (offsets.Length > 0)
            {
                GradientStyle style;

                if (gradientMode == GradientMode.Horizontal)
                    style = Xceed.Utils.Drawing.GradientStyle.Horizontal;
                else
                    style = Xceed.Utils.Drawing.GradientStyle.Vertical;

                DrawTool.DrawGradientMap(graphics, rectangle, style, offsets, colors);
            }

            // Draw the background image if we have one.
            Image image = backgroundImage;
            if (image != null)
            {
                DrawTool.DrawImage(graphics, rectangle, image, backgroundImageAlignment, (Xceed.Utils.Drawing.ImageStyle)backgroundImageStyle, true, 1);
            }
        }

        /// <summary>
        /// Same three-layer fill again, typed by GroupByRowState; the offsets array must likewise
        /// be non-null.
        /// </summary>
        public virtual void          PaintGroupByRow(Graphics graphics, Rectangle rectangle, GroupByRowState uiState,
                                                     Color foreColor, Color backColor,
                                                     GradientMode gradientMode, double[] offsets, Color[] colors,
                                                     Image backgroundImage, ContentAlignment backgroundImageAlignment,
                                                     ImageStyle backgroundImageStyle, double opacity)
        {
            // Fill the background in the back color.
            if (backColor != Color.Transparent)
            {
                using (Brush brush = new SolidBrush(backColor))
                {
                    graphics.FillRectangle(brush, rectangle);
                }
            }

            // Fill the background with the gradient map.
            if (offsets.Length > 0)
            {
                GradientStyle style;

                if (gradientMode == GradientMode.Horizontal)
                    style = Xceed.Utils.Drawing.GradientStyle.Horizontal;
                else
                    style = Xceed.Utils.Drawing.GradientStyle.Vertical;

                DrawTool.DrawGradientMap(graphics, rectangle, style, offsets, colors);
            }

            // Draw the background image if we have one.
            Image image = backgroundImage;
            if (image != null)
            {
                DrawTool.DrawImage(graphics, rectangle, image, backgroundImageAlignment, (Xceed.Utils.Drawing.ImageStyle)backgroundImageStyle, true, 1);
            }
        }

		
		/// <summary>
		/// Splits a column header into a text area and an optional sort glyph square. The text area
		/// is the header minus ColumnHeaderMargins. A glyph is placed only when the state is sorted
		/// ascending or descending and the header is larger than glyph size plus 5 in both
		/// directions; otherwise glyphRectangle stays Empty. A header in the down state then shifts
		/// both areas by one pixel.
		/// </summary>
		public virtual void          CalculateColumnHeaderRectangles(Rectangle rectangle, ColumnHeaderUIState uiState, bool rightToLeft, int sortingGlyphSize, out Rectangle textRectangle, out Rectangle glyphRectangle)
        {
            // The text area starts as the header minus the shared one-pixel margins, before any
            // glyph space is taken from it.
            textRectangle = ColumnHeaderMargins.RemoveFrom(rectangle);
            glyphRectangle = Rectangle.Empty;

            if(uiState.IsSortAscending || uiState.IsSortDescending)
            {
                // The 5 pixels beyond the glyph size leave space between the glyph and the edge or
                // the text. Example: size 8 gives an offset of 13, so a header must be at least 14
                // wide and 14 high to show the glyph.
                int glyphOffset = sortingGlyphSize + 5;

                // The rectangle must be displayable, otherwise, forget it!
                if(rectangle.Width > glyphOffset && rectangle.Height > glyphOffset)
                {
			        // Centers the glyph vertically, and each half is truncated separately: Height
			        // 21 and size 8 give Y = Top + 10 - 4 = Top + 6.
			        glyphRectangle.Y = rectangle.Top + rectangle.Height / 2 - sortingGlyphSize / 2;
                    glyphRectangle.Width = sortingGlyphSize;
                    glyphRectangle.Height = sortingGlyphSize;				

                    // The text loses the glyph's offset width before the side is chosen, so both
                    // placements reserve the same room.
                    textRectangle.Width -= glyphOffset;
                    if(uiState.IsTextLeft || uiState.IsTextCentered)
                    {
				        // Left or centered text puts the glyph on the right: with Right = 100 and
				        // offset 13 it starts at 87 and ends at 95, leaving 5 pixels to the edge.
				        glyphRectangle.X = rectangle.Right - glyphOffset;
                    }
                    else if(uiState.IsTextRight)
                    {
                        glyphRectangle.X = rectangle.Left + 4; // 4 comes from the default break size of the DetailTemplate
                        // Moving X right by the same amount the width lost keeps the text's right
                        // edge in place and frees room for the glyph on the left.
                        textRectangle.X += glyphOffset;
                    }					
                }
            }
            
            // The one-pixel shift also applies when the glyph is Empty, which then becomes a
            // zero-size rectangle at (1, 1).
            if(uiState.IsDown)
            {
                textRectangle.Offset(1, 1);
                glyphRectangle.Offset(1, 1);
            }
        }

		/// <summary>
		/// These overloads take the text and glyph areas in the form
		/// CalculateColumnHeaderRectangles produces, as their last two arguments.
		/// </summary>
		public abstract void         PaintColumnHeader(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, double opacity, Rectangle textRectangle, Rectangle glyphRectangle);

		public abstract void         PaintColumnHeader(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, double opacity, Rectangle textRectangle, Rectangle glyphRectangle);

		public abstract void         PaintColumnHeader(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity, Rectangle textRectangle, Rectangle glyphRectangle);

        /// <summary>
        /// Each theme sets the margins between a fixed splitter's bounds and its glyph;
        /// CalculateColumnHeaderFixedSplitterRectangles subtracts them.
        /// </summary>
        public abstract Margins      ColumnHeaderFixedSplitter
		{
			get;
		}

		/// <summary>
		/// The glyph area is the rectangle minus the theme's ColumnHeaderFixedSplitter margins; the
		/// property is read on every call, so a theme can return different margins over time.
		/// </summary>
		public virtual void          CalculateColumnHeaderFixedSplitterRectangles(Rectangle rectangle, ColumnHeaderUIState uiState, bool rightToLeft, out Rectangle glyphRectangle)
        {
            glyphRectangle = ColumnHeaderFixedSplitter.RemoveFrom(rectangle);
        }

		/// <summary>
		/// Splitter painters receive that glyph area as their last argument.
		/// </summary>
		public abstract void         PaintColumnHeaderFixedSplitter(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, double opacity, Rectangle glyphRectangle);
        
		public abstract void         PaintColumnHeaderFixedSplitter(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, double opacity, Rectangle glyphRectangle);

		public abstract void         PaintColumnHeaderFixedSplitter(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity, Rectangle glyphRectangle);

        /// <summary>
        /// Header background only, with the usual three tiers and no text or glyph rectangles.
        /// </summary>
        public abstract void         PaintColumnHeaderBackground(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, double opacity);

        public abstract void         PaintColumnHeaderBackground(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, double opacity);

        public abstract void         PaintColumnHeaderBackground(Graphics graphics, Rectangle rectangle, ColumnHeaderUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity);
		
		/// <summary>
		/// Each call constructs a new Margins of one pixel per side instead of handing out a shared
		/// instance like ColumnHeaderMargins.
		/// </summary>
		public static  Margins       ColumnHeaderPaneMargins()
		{
			return new Margins(1, 1, 1, 1);
		}

		/// <summary>
		/// Pane painters take no UI state, only bounds, colors, image settings and opacity.
		/// </summary>
		public abstract void         PaintColumnHeaderPane(Graphics graphics, Rectangle rectangle, double opacity);
		
		public abstract void         PaintColumnHeaderPane(Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, double opacity);

		public abstract void         PaintColumnHeaderPane(Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity);

		/// <summary>
		/// The group overloads are declared from most to fewest arguments; only the first accepts a
		/// background image.
		/// </summary>
		public abstract void         PaintGroup(Graphics graphics, Rectangle rectangle, GroupUIState uiState,
                                               Color foreColor, Color backColor,
                                               Image backgroundImage, ContentAlignment backgroundImageAlignment,
                                               ImageStyle backgroundImageStyle, double opacity);

		public abstract void         PaintGroup(Graphics graphics, Rectangle rectangle, GroupUIState uiState, Color foreColor, Color backColor, double opacity);

		public abstract void         PaintGroup(Graphics graphics, Rectangle rectangle, GroupUIState uiState, double opacity);

        /// <summary>
        /// The help control gets a glyph pair plus button and background triples, like the other
        /// buttons.
        /// </summary>
        public abstract void         PaintHelpGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);

        public abstract void         PaintHelpGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);

        public abstract void         PaintHelpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState,
                                                            double opacity);

        public abstract void         PaintHelpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState,
                                                            Color foreColor, Color backColor, double opacity);

        public abstract void         PaintHelpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState,
                                                            Color foreColor, Color backColor,
                                                            Image backgroundImage, ContentAlignment backgroundImageAlignment,
                                                            ImageStyle backgroundImageStyle, double opacity);

        public abstract void         PaintHelpButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
        public abstract void         PaintHelpButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState,
                                                            Color foreColor, Color backColor, double opacity);

        public abstract void         PaintHelpButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState,
                                                            Color foreColor, Color backColor,
                                                            Image backgroundImage, ContentAlignment backgroundImageAlignment,
                                                            ImageStyle backgroundImageStyle, double opacity);

        /// <summary>
        /// Places a drop-down button inside a combo box rectangle and returns the full rectangle as
        /// the text area, so the text and button areas overlap. The button is one pixel wider than
        /// the system vertical scroll bar width, inset one pixel from top and bottom, and sits at
        /// the right edge, or at the left when rightToLeft is true. Example with a 17-pixel scroll
        /// bar width and rectangle (0, 0, 120, 21): button (101, 1, 18, 19), ending at 119, one
        /// pixel inside the right edge.
        /// </summary>
        public virtual void          CalculateComboBoxRectangles(Rectangle rectangle, bool rightToLeft, out Rectangle textRectangle, out Rectangle buttonRectangle)
        {
            textRectangle = rectangle;
            buttonRectangle = Rectangle.Empty;
            
            buttonRectangle.Width  = SystemInformation.VerticalScrollBarWidth + 1;
            // Two pixels shorter than the box; together with Y + 1 this leaves one pixel above and
            // below the button.
            buttonRectangle.Height = rectangle.Height - 2;
            
            if(!(rightToLeft))
            {
                buttonRectangle.X      = rectangle.Right - SystemInformation.VerticalScrollBarWidth - 2;
                buttonRectangle.Y      = rectangle.Y + 1;
            }
            else
            {
                // Mirrored placement starts 2 pixels from the left edge, so with a 17-pixel scroll
                // bar width the button spans Left + 2 to Left + 20.
                buttonRectangle.X      = rectangle.Left + 2;
                buttonRectangle.Y      = rectangle.Y + 1;
            }
        }

        /// <summary>
        /// Same button placement as CalculateComboBoxRectangles without the text output; the two
        /// must change together to stay in agreement.
        /// </summary>
        public virtual void          CalculateComboBoxButtonRectangle(Rectangle rectangle, bool rightToLeft, out Rectangle buttonRectangle)
        {
            buttonRectangle = Rectangle.Empty;
            
            buttonRectangle.Width  = SystemInformation.VerticalScrollBarWidth + 1;
            buttonRectangle.Height = rectangle.Height - 2;
            
            if(!(rightToLeft))
            {
                buttonRectangle.X      = rectangle.Right - SystemInformation.VerticalScrollBarWidth - 2;
                buttonRectangle.Y      = rectangle.Y + 1;
            }
            else
            {
                buttonRectangle.X      = rectangle.Left + 2;
                buttonRectangle.Y      = rectangle.Y + 1;
            }
        }
		
        /// <summary>
        /// The combo box painters take the text and button areas from the Calculate methods above
        /// as their last two arguments.
        /// </summary>
        public abstract void         PaintComboBox(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity, Rectangle textRectangle, Rectangle buttonRectangle);
        public abstract void         PaintComboBox(Graphics graphics, Rectangle rectangle, ButtonUIState uiState,  Color foreColor, Color backColor, double opacity, Rectangle textRectangle, Rectangle buttonRectangle);
		public abstract void         PaintComboBox(Graphics graphics, Rectangle rectangle, ButtonUIState uiState,  Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity, Rectangle textRectangle, Rectangle buttonRectangle);

        /// <summary>
        /// The button, its background, the combo box borders and the arrow glyph each have their
        /// own entry point; the glyph has no image tier.
        /// </summary>
        public abstract void         PaintComboBoxButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
        public abstract void         PaintComboBoxButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
		public abstract void         PaintComboBoxButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity);

        public abstract void         PaintComboBoxButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
        public abstract void         PaintComboBoxButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, 
                                                                 double opacity);
        public abstract void         PaintComboBoxButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, 
                                                                 Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity);
        
        public abstract void         PaintComboBoxBorders(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
        public abstract void         PaintComboBoxBorders(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, 
                                                                 double opacity);
        public abstract void         PaintComboBoxBorders(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, 
                                                                 Image backgroundImage, ContentAlignment backgroundImageAlignment, ImageStyle backgroundImageStyle, double opacity);

        public abstract void         PaintComboBoxGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
        public abstract void         PaintComboBoxGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);

		/// <summary>
		/// Normal groups follow the same three tiers as PaintGroup but take NormalGroupUIState.
		/// </summary>
		public abstract void         PaintNormalGroup(Graphics graphics, Rectangle rectangle, NormalGroupUIState uiState, Color foreColor, Color backColor, double opacity);
        public abstract void         PaintNormalGroup(Graphics graphics, Rectangle rectangle, NormalGroupUIState uiState, double opacity);
        public abstract void         PaintNormalGroup(Graphics graphics, Rectangle rectangle, NormalGroupUIState uiState,
                                                        Color foreColor, Color backColor,
                                                        Image backgroundImage, ContentAlignment backgroundImageAlignment,
                                                        ImageStyle backgroundImageStyle, double opacity);
        /// <summary>
        /// Spin buttons come in four directions, each with whole-button, background and glyph
        /// methods below.
        /// </summary>
        public abstract void         PaintSpinUpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
        public abstract void         PaintSpinUpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
        public abstract void         PaintSpinUpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor,
                                                       Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                       ImageStyle backgroundImageStyle, double opacity);
        
		public abstract void         PaintSpinDownButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
        public abstract void         PaintSpinDownButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
        public abstract void         PaintSpinDownButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor,
                                                         Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                         ImageStyle backgroundImageStyle, double opacity);

		public abstract void         PaintSpinLeftButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
        public abstract void         PaintSpinLeftButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
        public abstract void         PaintSpinLeftButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor,
                                                         Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                         ImageStyle backgroundImageStyle, double opacity);
        
		public abstract void         PaintSpinRightButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
        public abstract void         PaintSpinRightButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
        public abstract void         PaintSpinRightButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor,
                                                         Image backgroundImage, ContentAlignment backgroundImageAlignment, 
                                                         ImageStyle backgroundImageStyle, double opacity);

        /// <summary>
        /// Background-only spin painters, one set per direction.
        /// </summary>
        public abstract void         PaintSpinUpButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
		public abstract void         PaintSpinUpButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
		public abstract void         PaintSpinUpButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor,
																 Image backgroundImage, ContentAlignment backgroundImageAlignment, 
																 ImageStyle backgroundImageStyle, double opacity);

		public abstract void         PaintSpinDownButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
		public abstract void         PaintSpinDownButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
		public abstract void         PaintSpinDownButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor,
																 Image backgroundImage, ContentAlignment backgroundImageAlignment, 
																 ImageStyle backgroundImageStyle, double opacity);

		public abstract void         PaintSpinLeftButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
		public abstract void         PaintSpinLeftButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
		public abstract void         PaintSpinLeftButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor,
																 Image backgroundImage, ContentAlignment backgroundImageAlignment, 
																 ImageStyle backgroundImageStyle, double opacity);

		public abstract void         PaintSpinRightButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
		public abstract void         PaintSpinRightButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
		public abstract void         PaintSpinRightButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor,
																 Image backgroundImage, ContentAlignment backgroundImageAlignment, 
																 ImageStyle backgroundImageStyle, double opacity);

        /// <summary>
        /// Glyph painters for the four spin directions, in theme colors or explicit colors only.
        /// </summary>
        public abstract void         PaintSpinUpGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
        public abstract void         PaintSpinUpGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
        
        public abstract void         PaintSpinDownGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
        public abstract void         PaintSpinDownGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
        
        public abstract void         PaintSpinLeftGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
        public abstract void         PaintSpinLeftGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
        
        public abstract void         PaintSpinRightGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
        public abstract void         PaintSpinRightGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);

        /// <summary>
        /// Scroll buttons come in four directions; unlike the spin buttons, all four share the
        /// single PaintScrollButtonBackground family below.
        /// </summary>
        public abstract void         PaintScrollUpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
		public abstract void         PaintScrollUpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
        public abstract void         PaintScrollUpButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor,
												   Image backgroundImage, ContentAlignment backgroundImageAlignment, 
												   ImageStyle backgroundImageStyle, double opacity);
		
		public abstract void         PaintScrollDownButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
		public abstract void         PaintScrollDownButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
        public abstract void         PaintScrollDownButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, 
												   Image backgroundImage, ContentAlignment backgroundImageAlignment, 
												   ImageStyle backgroundImageStyle, double opacity);

		public abstract void         PaintScrollLeftButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
		public abstract void         PaintScrollLeftButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
        public abstract void         PaintScrollLeftButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor,
												   Image backgroundImage, ContentAlignment backgroundImageAlignment, 
												   ImageStyle backgroundImageStyle, double opacity);

		public abstract void         PaintScrollRightButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
		public abstract void         PaintScrollRightButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
		public abstract void         PaintScrollRightButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor,
															Image backgroundImage, ContentAlignment backgroundImageAlignment, 
															ImageStyle backgroundImageStyle, double opacity);

		/// <summary>
		/// One background family serves every scroll button direction.
		/// </summary>
		public abstract void         PaintScrollButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
        public abstract void         PaintScrollButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
        public abstract void         PaintScrollButtonBackground(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor,
														 Image backgroundImage, ContentAlignment backgroundImageAlignment, 
														 ImageStyle backgroundImageStyle, double opacity);
       
		/// <summary>
		/// Scroll arrow glyphs, one pair per direction.
		/// </summary>
		public abstract void         PaintScrollUpGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
		public abstract void         PaintScrollUpGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
        
		public abstract void         PaintScrollDownGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
		public abstract void         PaintScrollDownGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
        
		public abstract void         PaintScrollLeftGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
		public abstract void         PaintScrollLeftGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
        
		public abstract void         PaintScrollRightGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
		public abstract void         PaintScrollRightGlyph(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);

		/// <summary>
		/// Takes the five parts from CalculateVerticalScrollBarRectangles, top to bottom: up
		/// button, shaft above the thumb, thumb, shaft below, down button. Parts the calculation
		/// did not lay out arrive as Rectangle.Empty.
		/// </summary>
		public abstract void         PaintVerticalScrollBar(Graphics graphics, Rectangle rectangle, ScrollBarUIState uiState, double opacity,
															Rectangle upButtonRectangle, Rectangle upShaftRectangle, Rectangle thumbRectangle,
															Rectangle downShaftRectangle, Rectangle downButtonRectangle);
		public abstract void         PaintVerticalScrollBar(Graphics graphics, Rectangle rectangle, ScrollBarUIState uiState, Color foreColor, Color backColor, double opacity,
															Rectangle upButtonRectangle, Rectangle upShaftRectangle, Rectangle thumbRectangle,
															Rectangle downShaftRectangle, Rectangle downButtonRectangle);

		/// <summary>
		/// Horizontal equivalent, with parts ordered left to right.
		/// </summary>
		public abstract void         PaintHorizontalScrollBar(Graphics graphics, Rectangle rectangle, ScrollBarUIState uiState, double opacity,
															  Rectangle leftButtonRectangle, Rectangle leftShaftRectangle, Rectangle thumbRectangle,
															  Rectangle rightShaftRectangle, Rectangle rightButtonRectangle);
		public abstract void         PaintHorizontalScrollBar(Graphics graphics, Rectangle rectangle, ScrollBarUIState uiState, Color foreColor, Color backColor, double opacity,
															  Rectangle leftButtonRectangle, Rectangle leftShaftRectangle, Rectangle thumbRectangle,
															  Rectangle rightShaftRectangle, Rectangle rightButtonRectangle);

		/// <summary>
		/// Text box borders have only the state-and-opacity and colors tiers.
		/// </summary>
		public abstract void         PaintTextBoxBorders(Graphics graphics, Rectangle rectangle, TextBoxUIState uiState, Color foreColor, Color backColor, double opacity);
		public abstract void         PaintTextBoxBorders(Graphics graphics, Rectangle rectangle, TextBoxUIState uiState, double opacity);

		/// <summary>
		/// Toolbar buttons with the usual three tiers.
		/// </summary>
		public abstract void         PaintToolBarButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, double opacity);
		public abstract void         PaintToolBarButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity);
		public abstract void         PaintToolBarButton(Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor,
														Image backgroundImage, ContentAlignment backgroundImageAlignment, 
														ImageStyle backgroundImageStyle, double opacity);

		/// <summary>
		/// Tree painting, with explicit colors or theme defaults only.
		/// </summary>
		public abstract void         PaintTree(Graphics graphics, Rectangle rectangle, TreeUIState uiState, Color foreColor, Color backColor, double opacity);
		public abstract void         PaintTree(Graphics graphics, Rectangle rectangle, TreeUIState uiState, double opacity);

		/// <summary>
		/// Converts a thumb offset in pixels, measured from the bottom of the up button, into a
		/// scroll value, and lays out the five scroll bar parts for that offset. The result is
		/// minimum plus the same fraction of the value range as the offset is of the thumb's
		/// travel. Bars too short for two arrows, disabled bars and bars whose thumb cannot move
		/// report minimum.
		/// </summary>
		public         void          CalculateVerticalScrollBarRectangles(Rectangle rectangle, ScrollBarUIState uiState, int minimum, int maximum, int thumbPosition, int largeChange, out int position, out Rectangle upButtonRectangle, out Rectangle upShaftRectangle, out Rectangle thumbRectangle, out Rectangle downShaftRectangle, out Rectangle downButtonRectangle)
		{
            // Equal minimum and maximum are allowed; only an inverted range throws.
            if(maximum < minimum)
                throw new ArgumentOutOfRangeException("maximum", maximum, "maximum must be greater than minimum.");

			upButtonRectangle = Rectangle.Empty;
			upShaftRectangle = Rectangle.Empty;
			thumbRectangle = Rectangle.Empty;
			downShaftRectangle = Rectangle.Empty;
			downButtonRectangle = Rectangle.Empty;

			// No vertical space for scrollbar
			if( rectangle.Height < 2 * SystemInformation.VerticalScrollBarArrowHeight )
			{
				// Too short for two full arrows: the height is split between two buttons, and no
				// shaft or thumb is laid out.
				upButtonRectangle.X = rectangle.X;
				upButtonRectangle.Y = rectangle.Y;

				// rectangle.Height / 2 is integer division before the float conversion, so Height
				// 31 gives an up button of 15 and a down button of 16.
				float height = rectangle.Height / 2;
				upButtonRectangle.Height = (int) height;
				upButtonRectangle.Width = rectangle.Width;

				downButtonRectangle.X = rectangle.X;
				downButtonRectangle.Y = rectangle.Y + upButtonRectangle.Height;
				downButtonRectangle.Height = rectangle.Height - upButtonRectangle.Height;
				downButtonRectangle.Width = rectangle.Width;

				position = minimum;
				return;
			}

			// A disabled bar gets full-size arrows at both ends and the whole space between them
			// as one upper shaft, with no thumb.
			if(uiState.IsDisabled)
			{
				upButtonRectangle.X = rectangle.X;
				upButtonRectangle.Y = rectangle.Y;
				upButtonRectangle.Height = SystemInformation.VerticalScrollBarArrowHeight;
				upButtonRectangle.Width = rectangle.Width;

				downButtonRectangle.X = rectangle.X;
				downButtonRectangle.Y = rectangle.Y + rectangle.Height - SystemInformation.VerticalScrollBarArrowHeight;
				downButtonRectangle.Height = SystemInformation.VerticalScrollBarArrowHeight;
				downButtonRectangle.Width = rectangle.Width;

				upShaftRectangle.X = rectangle.X;
				upShaftRectangle.Y = upButtonRectangle.Y + SystemInformation.VerticalScrollBarArrowHeight;
				upShaftRectangle.Height = rectangle.Height - 2 * SystemInformation.VerticalScrollBarArrowHeight;
				upShaftRectangle.Width = rectangle.Width;

				position = minimum;
				return;
			}

			// Adding largeChange counts one page as part of the scrollable span, so the thumb's
			// share of the track is the page divided by the whole.
			int range = (maximum - minimum) + largeChange;
			int thumbTravelSpace = rectangle.Height - 2 * SystemInformation.VerticalScrollBarArrowHeight;
			int ypos = rectangle.Y;

			// The thumb is never shorter than 8 pixels. Example with 17-pixel arrows and a
			// 217-pixel bar: travel is 183; with minimum 0, maximum 90 and largeChange 10, range
			// is 100 and the thumb is round(183 * 10 / 100) = 18. A range of 0 keeps the default
			// 8.
			int thumbHeight = 8;
			if(range != 0)
				thumbHeight = Math.Max(8, (int) Math.Round((double) thumbTravelSpace * largeChange / range));

			// The lower shaft comes from the raw thumbPosition before it is clamped, so a negative
			// offset enlarges the lower shaft. In the example, offset 55 gives 183 - 18 - 55 =
			// 110.
			int downShaftHeight = thumbPosition;
			int workingShaftHeight = thumbTravelSpace - thumbHeight - downShaftHeight;

			// Clamping after the subtraction means only the upper shaft and the returned position
			// see the corrected value.
			if(thumbPosition < 0)
				thumbPosition = 0;

			upButtonRectangle.X = rectangle.X;
			upButtonRectangle.Y = ypos;
			upButtonRectangle.Height = SystemInformation.VerticalScrollBarArrowHeight;
			upButtonRectangle.Width = rectangle.Width;
			ypos += upButtonRectangle.Height;

			// At offset zero the thumb touches the up button and no upper shaft is laid out.
			if(thumbPosition > 0)
			{
				upShaftRectangle.X = rectangle.X;
				upShaftRectangle.Y = ypos;
				upShaftRectangle.Height = thumbPosition;
				upShaftRectangle.Width = rectangle.Width;

				ypos += thumbPosition;
			}

			// Equivalent to testing travel space over 8 pixels: the thumb is laid out only when
			// the track can hold more than the minimum thumb; otherwise its height joins the lower
			// shaft.
			if((rectangle.Height - 2 * upButtonRectangle.Height) > 8)
			{
				thumbRectangle.X = rectangle.X;
				thumbRectangle.Y = ypos;
				thumbRectangle.Height = thumbHeight;
				thumbRectangle.Width = rectangle.Width;
				ypos += thumbHeight;
			}
			else
			{
				workingShaftHeight += thumbHeight;
			}

			// In the example the lower shaft starts at 17 + 55 + 18 = 90 and is 110 high, ending
			// at 200 where the down button begins.
			if(workingShaftHeight > 0)
			{
				downShaftRectangle.X = rectangle.X;
				downShaftRectangle.Y = ypos;
				downShaftRectangle.Height = workingShaftHeight;
				downShaftRectangle.Width = rectangle.Width;
				ypos += downShaftHeight;
			}

			downButtonRectangle.X = rectangle.X;
			// The down button is anchored to the bottom edge rather than placed after the shaft,
			// so the parts above cannot move it.
			downButtonRectangle.Y = rectangle.Y + rectangle.Height - SystemInformation.VerticalScrollBarArrowHeight;
			downButtonRectangle.Height = SystemInformation.VerticalScrollBarArrowHeight;
			downButtonRectangle.Width = rectangle.Width;

			// thumbRange is how far the thumb can move; when the thumb fills the track or more,
			// the only possible value is minimum.
			int thumbRange = thumbTravelSpace - thumbHeight;
			if(thumbRange <= 0)
			{
				position = minimum;
				return;
			}

			// Integer math truncates: in the example 0 + 90 * 55 / 165 = 30 exactly. The product
			// (maximum - minimum) * thumbPosition is computed in int. An offset larger than
			// thumbRange is not clamped and yields a value above maximum.
			if(thumbRange != 0)
				position = minimum + ((maximum - minimum) * thumbPosition) / thumbRange;
			else
				position = minimum;
		}

		/// <summary>
		/// Maps a scroll value to pixel geometry, the reverse of the overload above: the thumb's
		/// offset is the value's fraction of minimum..maximum applied to the thumb's travel. With
		/// the same numbers, position 30 gives an offset of (int)(165 * 30 / 90) = 55, so the two
		/// overloads round-trip. Only rectangles are returned.
		/// </summary>
		public         void          CalculateVerticalScrollBarRectangles(Rectangle rectangle, ScrollBarUIState uiState, int minimum, int maximum, int position, int largeChange, out Rectangle upButtonRectangle, out Rectangle upShaftRectangle, out Rectangle thumbRectangle, out Rectangle downShaftRectangle, out Rectangle downButtonRectangle)
        {
            // Rejects an inverted range and a position below minimum; a position above maximum is
            // clamped instead.
            if(maximum < minimum)
                throw new ArgumentOutOfRangeException("maximum", maximum, "maximum must be greater than minimum.");
            if(position < minimum)
                throw new ArgumentOutOfRangeException("position", position, "position must be greater than or equal to minimum.");

            // The position of the thumb may never be greater than the maximum.
            // When maximum == 0, the thumb fills out the entire scroll bar and is orphan
            // anyway. This speeds up the calculation a little.
            if(position > maximum)
                position = maximum;
			
            // Every output starts Empty, so parts a branch below does not lay out are returned as
            // Rectangle.Empty.
            upButtonRectangle   = Rectangle.Empty;
            upShaftRectangle    = Rectangle.Empty;
            thumbRectangle      = Rectangle.Empty;
            downShaftRectangle  = Rectangle.Empty;
            downButtonRectangle = Rectangle.Empty;

            // No vertical space for scrollbar
            if(rectangle.Height < 2 * SystemInformation.VerticalScrollBarArrowHeight)
            {
                // Too-short bar: the same half-and-half button split as the other overload, with
                // the odd pixel going to the down button.
                upButtonRectangle.X = rectangle.X;
				upButtonRectangle.Y = rectangle.Y;

                float height = rectangle.Height / 2;
                upButtonRectangle.Height = (int) height;
                upButtonRectangle.Width = rectangle.Width;

                downButtonRectangle.X = rectangle.X;
                downButtonRectangle.Y = rectangle.Y + upButtonRectangle.Height;
                downButtonRectangle.Height = rectangle.Height - upButtonRectangle.Height;
                downButtonRectangle.Width = rectangle.Width;

                return;
            }
			
            // Disabled layout matches the other overload: arrows at both ends and the middle as
            // one upper shaft.
            if(uiState.IsDisabled)
            {
                upButtonRectangle.X = rectangle.X;
                upButtonRectangle.Y = rectangle.Y;
                upButtonRectangle.Height = SystemInformation.VerticalScrollBarArrowHeight;
                upButtonRectangle.Width = rectangle.Width;

                downButtonRectangle.X = rectangle.X;
                downButtonRectangle.Y = rectangle.Y + rectangle.Height - SystemInformation.VerticalScrollBarArrowHeight;
                downButtonRectangle.Height = SystemInformation.VerticalScrollBarArrowHeight;
                downButtonRectangle.Width = rectangle.Width;

                upShaftRectangle.X = rectangle.X;
                upShaftRectangle.Y = upButtonRectangle.Y + SystemInformation.VerticalScrollBarArrowHeight;
                upShaftRectangle.Height = rectangle.Height - 2 * SystemInformation.VerticalScrollBarArrowHeight;
                upShaftRectangle.Width = rectangle.Width;

                return;
            }
			
            int thumbTravelSpace = rectangle.Height - 2 * SystemInformation.VerticalScrollBarArrowHeight;
            int range = (maximum - minimum)  + largeChange;
            int thumbHeight = 8;

            // Same thumb sizing as the other overload, with an 8-pixel floor.
            if(range != 0)
                thumbHeight = Math.Max(8, (int) Math.Round((double) thumbTravelSpace * largeChange / range));
			
            int thumbPosition = 0;
            // A zero-width range leaves the thumb at the top; the double math keeps the product
            // from overflowing int, and the cast truncates toward zero.
            if((maximum - minimum) != 0)
                thumbPosition = (int) ((double) (thumbTravelSpace - thumbHeight) * (position - minimum) / (maximum - minimum));

            // Whatever the thumb and upper shaft do not use of the track becomes the lower shaft.
            int downShaftHeight = thumbTravelSpace - thumbHeight - thumbPosition;
            int ypos = rectangle.Y;

            upButtonRectangle.X = rectangle.X;
            upButtonRectangle.Y = ypos;
            upButtonRectangle.Height = SystemInformation.VerticalScrollBarArrowHeight;
            upButtonRectangle.Width = rectangle.Width;
            ypos += upButtonRectangle.Height;

            // The upper shaft depends on the value, not the pixel offset, so a value just above
            // minimum whose offset truncates to 0 still yields an upper shaft of height 0 with its
            // Y set.
            if(position > minimum)
            {
                upShaftRectangle.Y = ypos;
                upShaftRectangle.X = rectangle.X;
                upShaftRectangle.Height = thumbPosition;
                upShaftRectangle.Width = rectangle.Width;
				
                ypos += thumbPosition;
            }

            // Same threshold as the other overload: without more than 8 pixels of travel there is
            // no thumb, and its height is added to the lower shaft.
            if((rectangle.Height - 2 * upButtonRectangle.Height) > 8)
            {
                thumbRectangle.X = rectangle.X;
                thumbRectangle.Y = ypos;
                thumbRectangle.Height = thumbHeight;
                thumbRectangle.Width = rectangle.Width;

                ypos += thumbHeight;
            }
            else
                downShaftHeight += thumbHeight;

            // At maximum the computed lower shaft height is zero whenever a thumb is laid out, and
            // the rectangle is left Empty.
            if(position < maximum)
            {
                downShaftRectangle.X = rectangle.X;
                downShaftRectangle.Y = ypos;
                downShaftRectangle.Height = downShaftHeight;
                downShaftRectangle.Width = rectangle.Width;
            }

            // The down button is fixed to the bottom edge, as in the other overload.
            downButtonRectangle.X = rectangle.X;
            downButtonRectangle.Y = rectangle.Y + rectangle.Height - SystemInformation.VerticalScrollBarArrowHeight;
            downButtonRectangle.Height = SystemInformation.VerticalScrollBarArrowHeight;
            downButtonRectangle.Width = rectangle.Width;
        }

        /// <summary>
        /// Horizontal counterpart of the offset-to-value overload, with rightToLeft deciding how
        /// the offset maps back: left to right, offset 0 means minimum; right to left, it means
        /// maximum. The offset is always measured from the left button, and the part geometry is
        /// the same either way. Bars too narrow for two arrows and disabled bars still report
        /// minimum when rightToLeft is true.
        /// </summary>
        public         void          CalculateHorizontalScrollBarRectangles(Rectangle rectangle, ScrollBarUIState uiState, int minimum, int maximum, int thumbPosition, int largeChange, bool rightToLeft, out int position, out Rectangle leftButtonRectangle, out Rectangle leftShaftRectangle, out Rectangle thumbRectangle, out Rectangle rightShaftRectangle, out Rectangle rightButtonRectangle)
        {
            if(maximum < minimum)
                throw new ArgumentOutOfRangeException("maximum", maximum, "maximum must be greater than minimum.");

            leftButtonRectangle  = Rectangle.Empty;
            leftShaftRectangle   = Rectangle.Empty;
            thumbRectangle       = Rectangle.Empty;
            rightShaftRectangle  = Rectangle.Empty;
            rightButtonRectangle = Rectangle.Empty;

            // No horizontal space for scrollbar.
            if(rectangle.Width < 2 * SystemInformation.HorizontalScrollBarArrowWidth)
            {
                // Too narrow for two arrows: the width is split between two buttons, and integer
                // division gives the odd pixel to the right button.
                leftButtonRectangle.X = rectangle.X;
                leftButtonRectangle.Y = rectangle.Y;

                float width = rectangle.Width / 2;
                leftButtonRectangle.Height = rectangle.Height;
                leftButtonRectangle.Width = (int) width;
                
                rightButtonRectangle.X = rectangle.X + leftButtonRectangle.Width;
                rightButtonRectangle.Y = rectangle.Y;
                rightButtonRectangle.Height = rectangle.Height;
                rightButtonRectangle.Width = rectangle.Width - leftButtonRectangle.Width;

                position = minimum;
                return;
            }

            // A disabled bar gets full-width arrows at both ends and the whole middle as the left
            // shaft, with no thumb.
            if(uiState.IsDisabled)
            {
                leftButtonRectangle.X = rectangle.X;
                leftButtonRectangle.Y = rectangle.Y;
                leftButtonRectangle.Height = rectangle.Height;
                leftButtonRectangle.Width = SystemInformation.HorizontalScrollBarArrowWidth;

                rightButtonRectangle.X = rectangle.X + rectangle.Width - SystemInformation.HorizontalScrollBarArrowWidth;
                rightButtonRectangle.Y = rectangle.Y;
                rightButtonRectangle.Height = rectangle.Height;
                rightButtonRectangle.Width = SystemInformation.HorizontalScrollBarArrowWidth;

                leftShaftRectangle.X = rectangle.X + SystemInformation.HorizontalScrollBarArrowWidth;
                leftShaftRectangle.Y = rectangle.Y;
                leftShaftRectangle.Height = rectangle.Height;
                leftShaftRectangle.Width = rectangle.Width - 2 * SystemInformation.HorizontalScrollBarArrowWidth;

                position = minimum;
                return;
            }

            // The thumb width is sized like the vertical thumb height, with the same 8-pixel floor
            // and default.
            int range = (maximum - minimum) + largeChange;
            int thumbTravelSpace = rectangle.Width - 2 * SystemInformation.HorizontalScrollBarArrowWidth;
            int xpos = rectangle.X;

            int thumbWidth = 8;
            if(range != 0)
                thumbWidth = Math.Max(8, (int) Math.Round((double) thumbTravelSpace * largeChange / range));

            // As in the vertical overload, the right shaft uses the unclamped thumbPosition.
            int rightShaftWidth = thumbPosition;
            int workingShaftWidth = thumbTravelSpace - thumbWidth - rightShaftWidth;

            // Clamping after the subtraction affects only the left shaft and the returned
            // position.
            if(thumbPosition < 0)
                thumbPosition = 0;

            leftButtonRectangle.X = xpos;
            leftButtonRectangle.Y = rectangle.Y;
            leftButtonRectangle.Height = rectangle.Height;
            leftButtonRectangle.Width = SystemInformation.HorizontalScrollBarArrowWidth;
            xpos += leftButtonRectangle.Width;

            if(thumbPosition > 0)
            {
                leftShaftRectangle.X = xpos;
                leftShaftRectangle.Y = rectangle.Y;
                leftShaftRectangle.Height = rectangle.Height;
                leftShaftRectangle.Width = thumbPosition;
                xpos += thumbPosition;
            }

            // The thumb is laid out only with more than 8 pixels of travel; otherwise its width
            // joins the right shaft.
            if((rectangle.Width - 2 * leftButtonRectangle.Width) > 8)
            {
                thumbRectangle.X = xpos;
                thumbRectangle.Y = rectangle.Y;
                thumbRectangle.Height = rectangle.Height;
                thumbRectangle.Width = thumbWidth;
                xpos += thumbWidth;				
            }
            else
                workingShaftWidth += thumbWidth;

            // The right shaft is laid out only when some track remains after the left shaft and
            // the thumb.
            if(workingShaftWidth > 0)
            {
                rightShaftRectangle.X = xpos;
                rightShaftRectangle.Y = rectangle.Y;
                rightShaftRectangle.Height = rectangle.Height;
                rightShaftRectangle.Width = workingShaftWidth;
                xpos += workingShaftWidth;
            }

            rightButtonRectangle.X = rectangle.X + rectangle.Width - SystemInformation.HorizontalScrollBarArrowWidth;
            rightButtonRectangle.Y = rectangle.Y;
            rightButtonRectangle.Height = rectangle.Height;
            rightButtonRectangle.Width = SystemInformation.HorizontalScrollBarArrowWidth;

            int thumbRange = thumbTravelSpace - thumbWidth;

            // When the thumb cannot move, the value is the start of the scale in reading
            // direction: maximum for right to left, minimum otherwise.
            if(thumbRange <= 0)
            {
                if(rightToLeft)
                    position = maximum;
                else
                    position = minimum;
                return;
            }

            if(rightToLeft)
            {
                // Right to left counts down from maximum. Example with 17-pixel arrows, width 217,
                // range 0..90, largeChange 10 and offset 55: thumbRange is 165 and position is 90
                // - 90 * 55 / 165 = 60.
                if(thumbRange != 0)
                    position = maximum - ((maximum - minimum) * thumbPosition) / thumbRange;
                else
                    position = minimum;
            }
            else
            {
                // Left to right uses the same formula as the vertical overload; the same numbers
                // give 30.
                if(thumbRange != 0)
                    position = minimum + ((maximum - minimum) * thumbPosition) / thumbRange;
                else
                    position = minimum;
            }
        }

        /// <summary>
        /// Horizontal counterpart of the value-to-geometry vertical overload, and the only virtual
        /// one of the four scroll bar layouts. rightToLeft comes before minimum here but after
        /// largeChange in the other horizontal overload, so the argument order differs between
        /// them. After mirroring, the layout follows the vertical one turned on its side.
        /// </summary>
        public virtual void          CalculateHorizontalScrollBarRectangles(Rectangle rectangle, ScrollBarUIState uiState, bool rightToLeft, int minimum, int maximum, int position, int largeChange, out Rectangle leftButtonRectangle, out Rectangle leftShaftRectangle, out Rectangle thumbRectangle, out Rectangle rightShaftRectangle, out Rectangle rightButtonRectangle)
        {
            if(maximum < minimum)
                throw new ArgumentOutOfRangeException("maximum", maximum, "maximum must be greater than minimum.");
            if(position < minimum)
                throw new ArgumentOutOfRangeException("position", position, "position must be greater than or equal to minimum.");

            // The position of the thumb may never be greater than the maximum.
            // When maximum == 0, the thumb fills out the entire scroll bar and is orphan
            // anyway. This speeds up the calculation a little.
            if(position > maximum)
                position = maximum;

            // Mirroring uses maximum + minimum - position. For example, with 0..100, position 30 is drawn
            // where 70 would be. The shaft checks below use the mirrored value.
            if(rightToLeft)
                position = maximum + minimum - position;
			
            // Every output starts Empty, so parts a branch below does not lay out stay
            // Rectangle.Empty.
            leftButtonRectangle  = Rectangle.Empty;
            leftShaftRectangle   = Rectangle.Empty;
            thumbRectangle       = Rectangle.Empty;
            rightShaftRectangle  = Rectangle.Empty;
            rightButtonRectangle = Rectangle.Empty;

            // No horizontal space for scrollbar.
            if(rectangle.Width < 2 * SystemInformation.HorizontalScrollBarArrowWidth)
            {
                // Too narrow for two arrows: the same half-and-half split as the other horizontal
                // overload.
                leftButtonRectangle.X = rectangle.X;
                leftButtonRectangle.Y = rectangle.Y;

                float width = rectangle.Width / 2;
                leftButtonRectangle.Height = rectangle.Height;
                leftButtonRectangle.Width = (int) width;
                
                rightButtonRectangle.X = rectangle.X + leftButtonRectangle.Width;
                rightButtonRectangle.Y = rectangle.Y;
                rightButtonRectangle.Height = rectangle.Height;
                rightButtonRectangle.Width = rectangle.Width - leftButtonRectangle.Width;

                return;
            }

            // The disabled layout ignores the mirrored position: arrows at both ends and the
            // middle as one left shaft.
            if(uiState.IsDisabled)
            {
                leftButtonRectangle.X = rectangle.X;
                leftButtonRectangle.Y = rectangle.Y;
                leftButtonRectangle.Height = rectangle.Height;
                leftButtonRectangle.Width = SystemInformation.HorizontalScrollBarArrowWidth;

                rightButtonRectangle.X = rectangle.X + rectangle.Width - SystemInformation.HorizontalScrollBarArrowWidth;
                rightButtonRectangle.Y = rectangle.Y;
                rightButtonRectangle.Height = rectangle.Height;
                rightButtonRectangle.Width = SystemInformation.HorizontalScrollBarArrowWidth;

                leftShaftRectangle.X = rectangle.X + SystemInformation.HorizontalScrollBarArrowWidth;
                leftShaftRectangle.Y = rectangle.Y;
                leftShaftRectangle.Height = rectangle.Height;
                leftShaftRectangle.Width = rectangle.Width - 2 * SystemInformation.HorizontalScrollBarArrowWidth;

                return;
            }
			
            // Travel and thumb width follow the other overloads; a bar 217 wide with 17-pixel
            // arrows, range 0..90 and largeChange 10 gives travel 183 and a thumb 18 wide.
            int thumbTravelSpace = rectangle.Width - 2 * SystemInformation.HorizontalScrollBarArrowWidth;
            int thumbWidth = 8;
            int range = (maximum - minimum) + largeChange;
			
            if(range != 0)
                thumbWidth = Math.Max(8, (int) Math.Round((double) thumbTravelSpace * largeChange / range));
														   
            // In that example, position 30 left to right gives offset 55; right to left, the
            // mirrored 60 gives (int)(165 * 60 / 90) = 110, placing the thumb nearer the right
            // end.
            int thumbPosition = 0;
            if((maximum - minimum) != 0)
                thumbPosition = (int) ((double) (thumbTravelSpace - thumbWidth) * (position - minimum) / (maximum - minimum));

            // The right shaft takes what is left of the track: 183 - 18 - 110 = 55 in the
            // right-to-left example.
            int rightShaftWidth = thumbTravelSpace - thumbWidth - thumbPosition;
            int xpos = rectangle.X;

            leftButtonRectangle.X = xpos;
            leftButtonRectangle.Y = rectangle.Y;
            leftButtonRectangle.Height = rectangle.Height;
            leftButtonRectangle.Width = SystemInformation.HorizontalScrollBarArrowWidth;
            xpos += leftButtonRectangle.Width;

            // This compares the mirrored value, so right to left a value at the original maximum
            // becomes minimum and leaves the left shaft Empty.
            if(position > minimum)
            {
                leftShaftRectangle.Y = rectangle.Y;
                leftShaftRectangle.X = xpos;
                leftShaftRectangle.Height = rectangle.Height;
                leftShaftRectangle.Width = thumbPosition;
                xpos += thumbPosition;
            }

            // Same 8-pixel threshold as the other overloads; without a thumb its width joins the
            // right shaft.
            if((rectangle.Width - 2 * leftButtonRectangle.Width) > 8)
            {
                thumbRectangle.X = xpos;
                thumbRectangle.Y = rectangle.Y;
                thumbRectangle.Height = rectangle.Height;
                thumbRectangle.Width = thumbWidth;
                xpos += thumbWidth;	
            }
            else
                rightShaftWidth += thumbWidth;

            // The right shaft is laid out only below the mirrored maximum.
            if(position < maximum)
            {
                rightShaftRectangle.X = xpos;
                rightShaftRectangle.Y = rectangle.Y;
                rightShaftRectangle.Height = rectangle.Height;
                rightShaftRectangle.Width = rightShaftWidth;
            }
            
            rightButtonRectangle.X = rectangle.X + rectangle.Width - SystemInformation.HorizontalScrollBarArrowWidth;
            rightButtonRectangle.Y = rectangle.Y;
            rightButtonRectangle.Height = rectangle.Height;
            rightButtonRectangle.Width = SystemInformation.HorizontalScrollBarArrowWidth;
        }
        
		/// <summary>
		/// The base answers false; only an override can report otherwise.
		/// </summary>
		public virtual bool          GetIsThemeVisualRenderOnVista()
		{
			return false;
		}
		
		/// <summary>
		/// Centers a square glyph of selectionGlyphSize inside the row header rectangle.
		/// </summary>
		public virtual void          CalculateRowHeaderRectangle(Rectangle rectangle, RowHeaderUIState uiState, bool rightToLeft, int selectionGlyphSize, out Rectangle glyphRectangle)
        {
			glyphRectangle = Rectangle.Empty;
			glyphRectangle.Width = selectionGlyphSize;
			glyphRectangle.Height = selectionGlyphSize;
			// Each half is truncated separately: an 18-high header at Top 0 with glyph size 9
			// gives Y = 9 - 4 = 5, and a 20-wide header gives X = 10 - 4 = 6. A glyph larger than
			// the header starts above or to the left of it.
			glyphRectangle.Y = rectangle.Top + rectangle.Height / 2 - selectionGlyphSize / 2;
			glyphRectangle.X = rectangle.Left + rectangle.Width / 2 - selectionGlyphSize / 2;
		}
		
		/// <summary>
		/// A new one-pixel Margins on each call, like ColumnHeaderPaneMargins.
		/// </summary>
		public static  Margins       RowHeaderBackgroundMargins()
		{
			return new Margins(1, 1, 1, 1);
		}

        #region ThemeChanged Event Handling

        /// <summary>
        /// Subscribers are notified only when OnThemeChanged runs; nothing in this class calls it.
        /// </summary>
        public event EventHandler ThemeChanged;

		/// <summary>
		/// Derived themes and code in the same assembly call this to raise ThemeChanged; with no
		/// subscribers the event field is null and nothing happens. An override that skips the base
		/// call raises no event.
		/// </summary>
		protected internal virtual void OnThemeChanged( EventArgs e )
		{
			if( ThemeChanged != null )
				ThemeChanged( this, e );
		}

		#endregion ThemeChanged Event Handling

		/// <summary>
		/// Only types in this assembly can override Reset, since it is internal; the base version
		/// does nothing, so calling it on a theme without an override has no effect.
		/// </summary>
		virtual internal void Reset()
		{
			// No-op
		}
	}
}
