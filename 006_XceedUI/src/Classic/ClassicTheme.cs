/*
 * Paints a classic, bevelled look for buttons, check boxes, combo boxes, scroll bars, column and
 * row headers, group and tree expanders and text box frames onto a caller-supplied Graphics. Most
 * overloads fill in defaults (ControlText on Control, no background image, Stretch) and forward to
 * the fullest overload of the same family, which does the drawing through DrawTool and XceedColor
 * helpers. Composite parts are assembled from smaller painters: a close or caption button is
 * PaintButton followed by a glyph, a scroll bar paints each non-empty part through the scroll
 * button painters, and spin buttons reuse the scroll ones. Glyphs come from Marlett font
 * characters or from bitmaps built on first use and cached in static fields shared by every
 * instance.
 */
using System;
using System.Drawing;
using Xceed.Utils.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Drawing.Imaging;

namespace Xceed.UI.Classic
{
	public class ClassicTheme : Theme
	{
		public ClassicTheme()
		{
		}

		#region Protected Methods

		/// <summary>
		/// Empty virtual hook with no body here; a subclass that overrides it supplies any
		/// behavior.
		/// </summary>
		protected internal virtual void OnChanged(object sender, EventArgs e)
		{

		}

		#endregion

		#region Check Bitmaps

		/// <summary>
		/// Loaded once from the "CheckMark.png" manifest resource, looked up relative to the Theme
		/// type, and kept in a static field, so every ClassicTheme instance and subclass shares the
		/// first bitmap loaded. It is the source for both check-mark masks below.
		/// </summary>
		protected virtual Bitmap CheckBitmap
		{
			get
			{
				if (m_checkBitmap == null)
					m_checkBitmap = new Bitmap(typeof(Theme), "CheckMark.png");

				return m_checkBitmap;
			}
		}

		/// <summary>
		/// Check mark recolored to ControlDark through CreateBitmapMask. PaintCheckBox picks it
		/// when the box is disabled or in the mixed state. It is built from whatever CheckBitmap
		/// returns on first use and then cached statically.
		/// </summary>
		Bitmap CheckBitmapDark
		{
			get
			{
				if (m_checkBitmapDark == null)
					m_checkBitmapDark = CreateBitmapMask(SystemColors.ControlDark, CheckBitmap);

				return m_checkBitmapDark;
			}
		}

		/// <summary>
		/// Check mark recolored to WindowText; PaintCheckBox uses it for an ordinary checked box.
		/// Built once and shared like the dark variant.
		/// </summary>
		Bitmap CheckBitmapNormal
		{
			get
			{
				if (m_checkBitmapNormal == null)
					m_checkBitmapNormal = CreateBitmapMask(SystemColors.WindowText, CheckBitmap);

				return m_checkBitmapNormal;

			}
		}

		#endregion

		#region Name

		/// <summary>
		/// Fixed theme name "Classic".
		/// </summary>
		public override string Name
		{
			get
			{
				return "Classic";
			}
		}

		#endregion

		#region PaintButton Methods

		/// <summary>
		/// Uses ControlText on Control, the same defaults the other button-style families use.
		/// </summary>
		public override void PaintButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
		}

		public override void PaintButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			// Passing a null image makes the full overload skip its background image step
			// entirely.
			this.PaintButton( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			// Compares the 32-bit ARGB values only, so a backColor that equals
			// SystemColors.Control in value matches even if it was built another way. When it
			// matches, border shades come from the system 3D colors; otherwise they are derived
			// from backColor through XceedColor so custom colors get matching bevels.
			bool isBackColorSameAsControl = ( backColor.ToArgb() == SystemColors.Control.ToArgb() );

			// The fill is drawn first so the image, border and focus cue drawn afterwards sit on
			// top of it.
			if( uiState.IsFlat )
			{
				// IsHot is tested before IsDown, so a flat button that is both hot and pressed
				// gets the hot fill.
				if( uiState.IsHot )
				{
					DrawTool.DrawSolidColor( graphics, rectangle, XceedColor.Dark( backColor, 0.1f ), opacity );
				}
				else if( uiState.IsDown )
				{
					DrawTool.DrawSolidColor( graphics, rectangle, XceedColor.Light( backColor, 0.3f ), opacity );
				}
				else
				{
					DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );
				}
			}
			else
			{
				DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );
			}

			// The image goes into the rectangle shrunk by 2 pixels on each side, so a 75x23 button
			// gives a 71x19 image area at (+2,+2), leaving the border ring clear. The last flag is
			// true only when the button is enabled.
			if( backgroundImage != null )
			{
				Rectangle backgroundRectangle = Rectangle.Inflate( rectangle, -2, -2 );
				DrawTool.DrawImage( graphics, backgroundRectangle, backgroundImage, backgroundImageAlignment, ( Xceed.Utils.Drawing.ImageStyle )backgroundImageStyle, ( !uiState.IsDisabled ), opacity );
			}

			// All four inner border colors start as backColor, so any corner a branch leaves
			// untouched blends into the fill. DrawThreeDimensionalBorder receives them in the
			// order top-left, bottom-right, top-right, bottom-left, which differs from the
			// declaration order here.
			Rectangle borderRectangle = rectangle;
			Color borderColorTopLeftInner = backColor;
			Color borderColorTopRightInner = backColor;
			Color borderColorBottomLeftInner = backColor;
			Color borderColorBottomRightInner = backColor;

			if( uiState.IsFlat )
			{
				// A flat button that is pressed, focused or the accept button gets an all-black
				// border.
				if( uiState.IsDown || uiState.IsFocused || uiState.IsAcceptButton )
				{
					borderColorTopRightInner = Color.Black;
					borderColorBottomLeftInner = Color.Black;
					borderColorTopLeftInner = Color.Black;
					borderColorBottomRightInner = Color.Black;
				}
				else
				{
					// Otherwise the top-left and bottom-right sides are black; when hot, the other
					// two sides take the 0.1 XceedColor.Dark shade of backColor, and when idle
					// they stay backColor.
					if( uiState.IsHot )
					{
						borderColorTopRightInner = XceedColor.Dark( backColor, 0.1f );
						borderColorBottomLeftInner = borderColorTopRightInner;
					}

					borderColorTopLeftInner = Color.Black;
					borderColorBottomRightInner = Color.Black;
				}
			}
			else
			{
				// Popup style: only the pressed state gets black edges; other states get a thin
				// raised or sunken bevel from system or derived shades.
				if( uiState.IsPopup )
				{
					// Pressed popup: top-left, bottom-left and bottom-right black, top-right
					// ControlDark or the 0.3 dark shade of backColor, giving a sunken look.
					if( uiState.IsDown )
					{
						borderColorBottomLeftInner = Color.Black;
						borderColorBottomRightInner = Color.Black;

						if( isBackColorSameAsControl )
						{
							borderColorTopRightInner = SystemColors.ControlDark;
							borderColorTopLeftInner = borderColorBottomLeftInner;
						}
						else
						{
							borderColorTopRightInner = XceedColor.Dark( backColor, 0.3f );
							borderColorTopLeftInner = borderColorBottomLeftInner;
						}
					}
					else
					{
						// Four non-pressed popup cases come out of this block: hot only gives a
						// raised bevel; hot together with focused or accept gives dark top-left
						// and bottom-right with a lighter top-right; neither hot, focused nor
						// accept gives dark top-left and bottom-right with the other two left as
						// backColor; focused or accept without hot goes to the else branch and
						// gets one dark color on all four sides.
						if( (!uiState.IsFocused && !uiState.IsAcceptButton) || uiState.IsHot )
						{
							// Hot popup button without focus: top-left ControlLightLight and
							// bottom-right ControlDark, or the 0.6 and 0.3 dark shades of a custom
							// backColor.
							if( (uiState.IsHot) && (!uiState.IsFocused) && (!uiState.IsAcceptButton) )
							{
								if( isBackColorSameAsControl )
								{
									borderColorTopLeftInner = SystemColors.ControlLightLight;
									borderColorBottomRightInner = SystemColors.ControlDark;
								}
								else
								{
									borderColorTopLeftInner = XceedColor.Dark( backColor, 0.6f );
									borderColorBottomRightInner = XceedColor.Dark( backColor, 0.3f );
								}
							}
							else
							{
								if( uiState.IsHot || uiState.IsAcceptButton )
								{
									if( uiState.IsFocused || uiState.IsAcceptButton )
									{
										if( isBackColorSameAsControl )
										{
											borderColorTopLeftInner = SystemColors.ControlDark;
											borderColorBottomRightInner = borderColorTopLeftInner;
											borderColorTopRightInner = SystemColors.ControlLightLight;
											borderColorBottomLeftInner = SystemColors.ControlDark;
										}
										else
										{
											borderColorTopLeftInner = XceedColor.Dark( backColor, 0.3f );
											borderColorBottomRightInner = borderColorTopLeftInner;
											borderColorTopRightInner = XceedColor.Dark( backColor, 0.6f );
											borderColorBottomLeftInner = XceedColor.Dark( backColor, 0.3f );
										}
									}
								}
								else
								{
									// Idle popup button: only top-left and bottom-right are drawn,
									// in ControlDark or the 0.3 dark shade; the other two sides
									// keep backColor.
									borderColorTopRightInner = backColor;
									borderColorBottomLeftInner = backColor;

									if( isBackColorSameAsControl )
									{
										borderColorTopLeftInner = SystemColors.ControlDark;
										borderColorBottomRightInner = borderColorTopLeftInner;
									}
									else
									{
										borderColorTopLeftInner = XceedColor.Dark( backColor, 0.3f );
										borderColorBottomRightInner = borderColorTopLeftInner;
									}
								}
							}
						}
						else
						{
							// Focused or accept popup button that is not hot: one dark color on
							// all four sides, so it reads as a flat outlined frame.
							if( isBackColorSameAsControl )
							{
								borderColorTopLeftInner = SystemColors.ControlDark;
							}
							else
							{
								borderColorTopLeftInner = XceedColor.Dark( backColor, 0.3f );
							}

							borderColorBottomRightInner = borderColorTopLeftInner;
							borderColorTopRightInner = borderColorTopLeftInner;
							borderColorBottomLeftInner = borderColorTopLeftInner;
						}
					}
				}
				else
				{
					// Standard 3D style. A focused or accept button that is not pressed first gets
					// a 1-pixel black outer frame, and borderRectangle shrinks by 1 on each side
					// so the bevel is drawn inside it; a 75x23 button at (0,0) gives a bevel
					// rectangle of (1,1,73,21).
					if( (uiState.IsFocused) || (uiState.IsAcceptButton) )
					{
						if( !uiState.IsDown )
						{
							DrawTool.DrawSolidBorder( graphics, rectangle, Color.Black, Color.Black, opacity );
							borderRectangle.Inflate( -1, -1 );

							if( isBackColorSameAsControl )
							{
								borderColorTopLeftInner = SystemColors.ControlLightLight;
								borderColorBottomLeftInner = SystemColors.ControlDark;
								borderColorBottomRightInner = SystemColors.ControlDarkDark;
							}
							else
							{
								borderColorTopLeftInner = XceedColor.Light( backColor, 0.6f );
								borderColorBottomLeftInner = XceedColor.Dark( backColor, 0.3f );
								borderColorBottomRightInner = XceedColor.Dark( backColor, 0.6f );
							}
						}
					}

					// Pressed standard button: top-left and bottom-right black, top-right and
					// bottom-left ControlDark or the 0.3 dark shade. No black outer frame is added
					// in this state.
					if( uiState.IsDown )
					{
						borderColorTopLeftInner = borderColorBottomRightInner = Color.Black;

						borderColorTopRightInner = ( isBackColorSameAsControl ) ? SystemColors.ControlDark : XceedColor.Dark( backColor, 0.3f );
						borderColorBottomLeftInner = borderColorTopRightInner;
					}
					else
					{
						// Raised standard button: top-left ControlLightLight, bottom-left
						// ControlDark, bottom-right ControlDarkDark; top-right is never assigned
						// here and stays backColor.
						if( isBackColorSameAsControl )
						{
							borderColorTopLeftInner = SystemColors.ControlLightLight;
							borderColorBottomLeftInner = SystemColors.ControlDark;
							borderColorBottomRightInner = SystemColors.ControlDarkDark;
						}
						else
						{
							borderColorTopLeftInner = XceedColor.Light( backColor, 0.6f );
							borderColorBottomLeftInner = XceedColor.Dark( backColor, 0.3f );
							borderColorBottomRightInner = XceedColor.Dark( backColor, 0.6f );
						}
					}
				}
			}

			// The bevel is drawn once, after all branches settle its colors, into borderRectangle,
			// which may be inset by the black focus frame.
			DrawTool.DrawThreeDimensionalBorder( graphics, borderRectangle, borderColorTopLeftInner, borderColorBottomRightInner, borderColorTopRightInner, borderColorBottomLeftInner, opacity );

			// The focus cue is drawn last so it stays visible over the bevel. For a 75x23 button
			// the flat cue is a solid border at inset 5 (65x13); the 3D cue is a dotted
			// ControlPaint focus rectangle at inset 4 (67x15) in foreColor and backColor.
			if( uiState.IsFocused )
			{
				if( uiState.IsFlat )
				{
					Rectangle rectangleFocusFlat = Rectangle.Inflate( rectangle, -5, -5 );

					if( isBackColorSameAsControl )
					{
						DrawTool.DrawSolidBorder( graphics, rectangleFocusFlat, SystemColors.ControlDark, SystemColors.ControlDark );
					}
					else
					{
						DrawTool.DrawSolidBorder( graphics, rectangleFocusFlat, XceedColor.Dark( backColor, 0.3f ), XceedColor.Dark( backColor, 0.3f ) );
					}
				}
				else
				{
					Rectangle rectangleFocusNotFlat = Rectangle.Inflate( rectangle, -4, -4 );
					ControlPaint.DrawFocusRectangle( graphics, rectangleFocusNotFlat, foreColor, backColor );
				}
			}
		}

		#endregion

		#region PaintHorizontalChevronButton Methods

		/// <summary>
		/// Routes into the full overload with default colors and no image.
		/// </summary>
		public override void PaintHorizontalChevronButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			this.PaintHorizontalChevronButton( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintHorizontalChevronButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			this.PaintHorizontalChevronButton( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		/// <summary>
		/// Toolbar background first, then the chevron bitmap on top. Because PaintToolBarButton
		/// draws nothing for an idle or disabled button, only the glyph shows in those states.
		/// </summary>
		public override void PaintHorizontalChevronButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			this.PaintToolBarButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
			this.PaintHorizontalChevronGlyph( graphics, rectangle, uiState, foreColor, backColor, opacity );
		}

		#endregion

		#region PaintHorizontalChevronButtonBackground Methods

		/// <summary>
		/// Background-only variant: the same toolbar background as the full chevron button, without
		/// the glyph.
		/// </summary>
		public override void PaintHorizontalChevronButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			this.PaintHorizontalChevronButtonBackground( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintHorizontalChevronButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			this.PaintHorizontalChevronButtonBackground( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintHorizontalChevronButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			this.PaintToolBarButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
		}

		#endregion

		#region PaintHorizontalChevronGlyph Methods

		/// <summary>
		/// Built on first use from the "Xceed.UI.Chevron.bmp" resource. If the resource is absent
		/// the stream is null, the field stays null and the next call tries again. Copying into a
		/// new Bitmap lets the stream be closed by the using block while the cached image stays
		/// valid.
		/// </summary>
		static Bitmap HorizontalChevronGlyphBitmap
		{
			get
			{
				if( m_chevronHorizontalBitmap == null )
				{
					using( Stream glyphStream = typeof( Theme ).Assembly.GetManifestResourceStream( "Xceed.UI.Chevron.bmp" ) )
					{
						if( glyphStream != null )
						{
							Bitmap glyphBitmap = new Bitmap( Image.FromStream( glyphStream ) );
							if( glyphBitmap != null )
							{
								m_chevronHorizontalBitmap = glyphBitmap;
								// Make the Fuchsia pixels transparent
								m_chevronHorizontalBitmap.MakeTransparent( Color.Fuchsia );
							}
						}
					}
				}

				return m_chevronHorizontalBitmap;
			}
		}

		public override void PaintHorizontalChevronGlyph(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			this.PaintHorizontalChevronGlyph( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
		}

		public override void PaintHorizontalChevronGlyph(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			// The cached bitmap is drawn centered at its own size; the enabled flag is true only
			// when the button is not disabled.
			DrawTool.DrawTrueImage( graphics, rectangle, HorizontalChevronGlyphBitmap, ContentAlignment.MiddleCenter, ( !uiState.IsDisabled ), opacity );
		}

		#endregion

		#region PaintVerticalChevronButton Methods

		public override void PaintVerticalChevronButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			this.PaintVerticalChevronButton( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintVerticalChevronButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			this.PaintVerticalChevronButton( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintVerticalChevronButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			this.PaintToolBarButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
			this.PaintVerticalChevronGlyph( graphics, rectangle, uiState, foreColor, backColor, opacity );
		}

		#endregion

		#region PaintVerticalChevronButtonBackground Methods

		public override void PaintVerticalChevronButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			this.PaintVerticalChevronButtonBackground( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintVerticalChevronButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			this.PaintVerticalChevronButtonBackground( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintVerticalChevronButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			this.PaintToolBarButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
		}

		#endregion

		#region PaintVerticalChevronGlyph Methods

		/// <summary>
		/// Loaded separately from the same resource so the horizontal cache stays unrotated.
		/// glyphBitmap and the cached field are the same object, so the in-place RotateFlip turns
		/// the cached copy 90 degrees clockwise after its Fuchsia pixels are cleared.
		/// </summary>
		static Bitmap VerticalChevronGlyphBitmap
		{
			get
			{
				if( m_chevronVerticalBitmap == null )
				{
					using( Stream glyphStream = typeof( Theme ).Assembly.GetManifestResourceStream( "Xceed.UI.Chevron.bmp" ) )
					{
						if( glyphStream != null )
						{
							Bitmap glyphBitmap = new Bitmap( Image.FromStream( glyphStream ) );

							if( glyphBitmap != null )
							{
								m_chevronVerticalBitmap = glyphBitmap;
								// Make the Fuchsia pixels transparent
								m_chevronVerticalBitmap.MakeTransparent( Color.Fuchsia );
								// Rotate bitmap vertical
								glyphBitmap.RotateFlip( RotateFlipType.Rotate90FlipNone );
							}
						}
					}
				}

				return m_chevronVerticalBitmap;
			}
		}

		/// <summary>
		/// Same defaults as the other glyph overloads: ControlText on Control.
		/// </summary>
		public override void PaintVerticalChevronGlyph(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			this.PaintVerticalChevronGlyph( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
		}

		public override void PaintVerticalChevronGlyph(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			// Same drawing as the horizontal glyph, using the rotated bitmap.
			DrawTool.DrawTrueImage( graphics, rectangle, VerticalChevronGlyphBitmap, ContentAlignment.MiddleCenter, ( !uiState.IsDisabled ), opacity );
		}

		#endregion

		#region PaintCloseButton Methods

		/// <summary>
		/// Frame and glyph both use ControlText on Control, so the glyph matches the default frame.
		/// </summary>
		public override void PaintCloseButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
			this.PaintCloseGlyph( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
		}

		public override void PaintCloseButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
			this.PaintCloseGlyph( graphics, rectangle, uiState, foreColor, backColor, opacity );
		}

		/// <summary>
		/// The glyph is drawn after the frame so it lands on top of the fill and background image.
		/// </summary>
		public override void PaintCloseButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
			this.PaintCloseGlyph( graphics, rectangle, uiState, foreColor, backColor, opacity );
		}

		#endregion

		#region PaintCloseButtonBackground Methods

		/// <summary>
		/// Frame only, with no glyph; the same look PaintCloseButton gives before its glyph.
		/// </summary>
		public override void PaintCloseButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintCloseButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintCloseButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
		}

		#endregion

		#region PaintCloseGlyph Methods

		/// <summary>
		/// Rectangle is a value type, so the 1-pixel right-and-down shift for a pressed button
		/// changes only this local copy, not the caller's rectangle. The glyph is the Marlett
		/// character "r" drawn in system colors.
		/// </summary>
		public override void PaintCloseGlyph(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			if( uiState.IsDown )
			{
				rectangle.Offset( 1, 1 );
			}

			DrawTool.DrawStringAsGlyph( graphics, rectangle, "Marlett", 1F, "r", SystemColors.ControlText, SystemColors.Control, ( !uiState.IsDisabled ), opacity );
		}

		/// <summary>
		/// Same pressed shift as above, but the Marlett "r" glyph uses the caller's colors.
		/// </summary>
		public override void PaintCloseGlyph(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			if( uiState.IsDown )
			{
				rectangle.Offset( 1, 1 );
			}

			DrawTool.DrawStringAsGlyph( graphics, rectangle, "Marlett", 1F, "r", foreColor, backColor, ( !uiState.IsDisabled ), opacity );
		}

		#endregion

		#region PaintMinimizeButton Methods

		/// <summary>
		/// Drawn entirely by PaintCaptionButton, so it has the same frame and glyph as a caption
		/// button given the same arguments.
		/// </summary>
		public override void PaintMinimizeButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			this.PaintCaptionButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
		}

		#endregion

		#region PaintMaximizeButton Methods

		/// <summary>
		/// Also drawn entirely by PaintCaptionButton.
		/// </summary>
		public override void PaintMaximizeButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			this.PaintCaptionButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
		}

		#endregion

		#region PaintRestoreButton Methods

		/// <summary>
		/// Also drawn entirely by PaintCaptionButton.
		/// </summary>
		public override void PaintRestoreButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			this.PaintCaptionButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
		}

		#endregion

		#region PaintCaptionButton Methods

		/// <summary>
		/// Button frame first, then the caption glyph on top, both in system colors.
		/// </summary>
		public override void PaintCaptionButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
			this.PaintCaptionGlyph( graphics, rectangle, uiState, opacity );
		}

		/// <summary>
		/// Uses the six-argument PaintButton, so no background image is involved here.
		/// </summary>
		public override void PaintCaptionButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, foreColor, backColor, opacity );
			this.PaintCaptionGlyph( graphics, rectangle, uiState, foreColor, backColor, opacity );
		}

		/// <summary>
		/// Full variant: the frame includes the background image, then the glyph is drawn in the
		/// caller's colors.
		/// </summary>
		public override void PaintCaptionButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
			this.PaintCaptionGlyph( graphics, rectangle, uiState, foreColor, backColor, opacity );
		}

		#endregion

		#region PaintCaptionButtonBackground Methods

		/// <summary>
		/// Caption button frame only, without the glyph.
		/// </summary>
		public override void PaintCaptionButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintCaptionButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintCaptionButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
		}

		#endregion

		#region PaintCaptionGlyph Methods

		/// <summary>
		/// Pressed buttons shift the glyph one pixel right and down on a local copy; the glyph is
		/// the Marlett character "1".
		/// </summary>
		public override void PaintCaptionGlyph(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			if( uiState.IsDown )
			{
				rectangle.Offset( 1, 1 );
			}

			DrawTool.DrawStringAsGlyph( graphics, rectangle, "Marlett", 1F, "1", SystemColors.ControlText, SystemColors.Control, ( !uiState.IsDisabled ), opacity );
		}

		/// <summary>
		/// Same as above with the caller's colors.
		/// </summary>
		public override void PaintCaptionGlyph(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			if( uiState.IsDown )
			{
				rectangle.Offset( 1, 1 );
			}

			DrawTool.DrawStringAsGlyph( graphics, rectangle, "Marlett", 1F, "1", foreColor, backColor, ( !uiState.IsDisabled ), opacity );
		}

		#endregion

		#region CreateBitmapMask Routine

		/// <summary>
		/// Creates a bitmask mask by going over all the pixels in the bitmap and
		/// setting the non-transparent pixels to the given color.
		/// </summary>
		internal static Bitmap CreateBitmapMask( Color maskColor, Bitmap originalBitmap )
		{
			// Rejects a null bitmap before any cloning or pixel access.
			if( originalBitmap == null )
			{
				throw new ArgumentNullException( "originalBitmap" );
			}

			// Works on a clone, so the source bitmap (often a shared static cache) is never
			// modified; the clone has the same size, so the same coordinates index both.
			Bitmap returnBitmap = ( Bitmap )originalBitmap.Clone();

			// Visits every pixel with GetPixel and SetPixel, so a 13x13 bitmap costs 169 reads;
			// this is why the results are cached by the properties above rather than rebuilt on
			// each paint.
			for( int pixelWidthCounter = 0; pixelWidthCounter < originalBitmap.Size.Width; ++pixelWidthCounter )
			{
				for( int pixelHeightCounter = 0; pixelHeightCounter < originalBitmap.Size.Height; ++pixelHeightCounter )
				{
					// Any pixel with alpha above zero is replaced by maskColor, alpha included; a
					// semi-transparent edge pixel with alpha 40 becomes fully opaque when
					// maskColor is opaque. Fully transparent pixels keep their original value.
					if( originalBitmap.GetPixel( pixelWidthCounter, pixelHeightCounter ).A > 0 )
					{
						returnBitmap.SetPixel( pixelWidthCounter, pixelHeightCounter, maskColor );
					}
				}
			}

			return returnBitmap;
		}

		#endregion

		#region PaintCheckBox Methods

		/// <summary>
		/// Uses WindowText on Window, the text-area colors, rather than the button colors other
		/// families default to.
		/// </summary>
		public override void PaintCheckBox(
			Graphics graphics,
			Rectangle rectangle,
			CheckBoxUIState uiState,
			ContentAlignment alignment,
			double opacity )
		{
			this.PaintCheckBox( graphics, rectangle, uiState, SystemColors.WindowText, SystemColors.Window, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintCheckBox(
			Graphics graphics,
			Rectangle rectangle,
			CheckBoxUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			this.PaintCheckBox( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintCheckBox(
			Graphics graphics,
			Rectangle rectangle,
			CheckBoxUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			// The background image covers the whole rectangle and is drawn first, so the box and
			// check mark sit on top of it.
			if( backgroundImage != null )
			{
				DrawTool.DrawImage( graphics, rectangle, backgroundImage, backgroundImageAlignment, ( Xceed.Utils.Drawing.ImageStyle )backgroundImageStyle, ( !uiState.IsDisabled ), opacity );
			}

			Rectangle checkBoxBorderRectangle = Rectangle.Empty;

			// The inner fill color is chosen in stages: a per-style base, then a disabled or mixed
			// override, then a pressed or hot override. isBorderOpacitySet records disabled or
			// mixed and later selects the dark check mark; a pressed state changes the fill but
			// not that flag.
			Color checkBoxBorderColorInside = SystemColors.Window;
			bool isBorderOpacitySet = false;
			// Flat base is ControlLightLight; disabled switches to Control. Mixed only sets the
			// flag and keeps the base fill.
			if( uiState.IsFlat )
			{
				checkBoxBorderColorInside = SystemColors.ControlLightLight;

				if( uiState.IsDisabled )
				{
					checkBoxBorderColorInside = SystemColors.Control;
					isBorderOpacitySet = true;
				}
				else if( uiState.IsMixed )
				{
					isBorderOpacitySet = true;
				}

				// IsDown wins over IsHot, and both override the disabled fill chosen above, though
				// the dark-check flag stays set.
				if( uiState.IsDown )
				{
					checkBoxBorderColorInside = SystemColors.ControlLightLight;
				}
				else if( uiState.IsHot )
				{
					checkBoxBorderColorInside = XceedColor.Light( SystemColors.ControlLight, 0.1f );
				}
			}
			else
			{
				// Standard and popup styles: popup starts from white, disabled uses Control, mixed
				// uses a light tint of ControlLight, and pressed uses Control.
				if( uiState.IsPopup )
				{
					checkBoxBorderColorInside = Color.White;
				}

				if( uiState.IsDisabled )
				{
					checkBoxBorderColorInside = SystemColors.Control;
					isBorderOpacitySet = true;
				}
				else if( uiState.IsMixed )
				{
					checkBoxBorderColorInside = XceedColor.Light( SystemColors.ControlLight, 0.1f );
					isBorderOpacitySet = true;
				}

				if( uiState.IsDown )
				{
					checkBoxBorderColorInside = SystemColors.Control;
				}
			}

			// Flat box: a 10x10 black box at the rectangle's top-left corner, then the fill area
			// becomes (x+1, y+1, 9, 9) inside it.
			if( uiState.IsFlat )
			{
				checkBoxBorderRectangle = new Rectangle( rectangle.X, rectangle.Y, 10, 10 );
				DrawTool.DrawSolidColorBox( graphics, checkBoxBorderRectangle, Color.Black, opacity );

				checkBoxBorderRectangle.Width -= 1;
				checkBoxBorderRectangle.Height -= 1;
				checkBoxBorderRectangle.Offset( 1, 1 );
			}
			else if( uiState.IsPopup )
			{
				// Popup box: same geometry as flat, but the outer box is ControlDark instead of
				// black.
				checkBoxBorderRectangle = new Rectangle( rectangle.X, rectangle.Y, 10, 10 );
				DrawTool.DrawSolidColorBox( graphics, checkBoxBorderRectangle, SystemColors.ControlDark, opacity );

				checkBoxBorderRectangle.Width -= 1;
				checkBoxBorderRectangle.Height -= 1;
				checkBoxBorderRectangle.Offset( 1, 1 );
			}
			else
			{
				// Standard box: a 13x13 two-pixel 3D border; inflating by -2 leaves the fill area
				// at (x+2, y+2, 9, 9).
				checkBoxBorderRectangle = new Rectangle( rectangle.X, rectangle.Y, 13, 13 );
				DrawTool.DrawThreeDimensionalBorder( graphics, checkBoxBorderRectangle, SystemColors.ControlDark, SystemColors.ControlLightLight, SystemColors.ControlDarkDark, SystemColors.Control, opacity );
				checkBoxBorderRectangle.Inflate( -2, -2 );
			}
			// Fill is painted for every state, so an unchecked box still shows its inner color.
			DrawTool.DrawSolidColor( graphics, checkBoxBorderRectangle, checkBoxBorderColorInside, opacity );

			// The mixed state draws the same check mark as checked; its flag always selects the
			// dark version, which is the only visual difference besides the fill.
			if( ( uiState.IsChecked ) || ( uiState.IsMixed ) )
			{
				Bitmap checkBitmap = null;
				if( ( isBorderOpacitySet ) )
				{
					checkBitmap = CheckBitmapDark;
				}
				else
				{
					checkBitmap = CheckBitmapNormal;
				}
				// The check mark is placed one pixel inside the fill area's top-left corner at its
				// natural bitmap size, with Align style so it is not stretched.
				DrawTool.DrawImage( graphics, new Rectangle( checkBoxBorderRectangle.Left + 1, checkBoxBorderRectangle.Top + 1, checkBitmap.Width, checkBitmap.Height ), checkBitmap, ContentAlignment.MiddleCenter, Xceed.Utils.Drawing.ImageStyle.Align, ( !uiState.IsDisabled ), opacity );
			}
		}

		#endregion

		#region PaintColumnHeader Methods

		/// <summary>
		/// Forwards with default colors and no image; textRectangle and glyphRectangle pass through
		/// unchanged.
		/// </summary>
		public override void PaintColumnHeader
			(
				Graphics graphics,
				Rectangle rectangle,
				ColumnHeaderUIState uiState,
				double opacity,
				Rectangle textRectangle,
				Rectangle glyphRectangle
			)
		{
			this.PaintColumnHeader( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity, textRectangle, glyphRectangle );
		}

		public override void PaintColumnHeader
			(
				Graphics graphics,
				Rectangle rectangle,
				ColumnHeaderUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity,
				Rectangle textRectangle,
				Rectangle glyphRectangle
			)
		{
			this.PaintColumnHeader( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity, textRectangle, glyphRectangle );
		}

		public override void PaintColumnHeader
			(
				Graphics graphics,
				Rectangle rectangle,
				ColumnHeaderUIState uiState,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity,
				Rectangle textRectangle,
				Rectangle glyphRectangle
			)
		{
			// The full overload draws only the sort arrow inside glyphRectangle; the header body
			// comes from PaintColumnHeaderBackground. With neither sort flag set, nothing is
			// drawn.
			if( uiState.IsSortDescending )
			{
				using( Pen shadowPen = new Pen( Color.FromArgb( ( int )backColor.A, ControlPaint.LightLight( backColor ) ) ) )
				{
					// Descending: apex at bottom center, base along the top. For glyph (10,5,8,4)
					// the points are apex (14,9), left (10,5), right (18,5); the center uses
					// integer division of the width.
					Point topPoint = new Point( glyphRectangle.Left + glyphRectangle.Width / 2, glyphRectangle.Bottom );
					Point leftPoint = new Point( glyphRectangle.Left, glyphRectangle.Top );
					Point rightPoint = new Point( glyphRectangle.Right, glyphRectangle.Top );

					// The Dark shade outlines apex-to-left and the top base; the next call redraws
					// apex-to-right in LightLight, giving a lit right edge.
					DrawTool.DrawSolidColorLines( graphics, new Point[] { topPoint, leftPoint, rightPoint }, Color.FromArgb( 255, ControlPaint.Dark( backColor ) ), opacity );
					DrawTool.DrawSolidColorLines( graphics, topPoint, rightPoint, Color.FromArgb( 255, ControlPaint.LightLight( backColor ) ), opacity );
				}
			}
			else if( uiState.IsSortAscending )
			{
				using( Pen shadowPen = new Pen( Color.FromArgb( ( int )backColor.A, ControlPaint.LightLight( backColor ) ) ) )
				{
					// Ascending: apex at top center, base along the bottom. For glyph (10,5,8,4)
					// the points are apex (14,5), left (10,9), right (18,9).
					Point topPoint = new Point( glyphRectangle.Left + glyphRectangle.Width / 2, glyphRectangle.Top );
					Point leftPoint = new Point( glyphRectangle.Left, glyphRectangle.Bottom );
					Point rightPoint = new Point( glyphRectangle.Right, glyphRectangle.Bottom );

					// LightLight draws apex-to-right and the bottom base, then Dark redraws
					// apex-to-left so the left edge reads as the shadowed side.
					DrawTool.DrawSolidColorLines( graphics, new Point[] { topPoint, rightPoint, leftPoint }, Color.FromArgb( 255, ControlPaint.LightLight( backColor ) ), opacity );
					DrawTool.DrawSolidColorLines( graphics, topPoint, leftPoint, Color.FromArgb( 255, ControlPaint.Dark( backColor ) ), opacity );
				}
			}
		}

		#endregion

		#region ColumnHeaderFixedSplitter Property

		/// <summary>
		/// Returns one shared static Margins value of 1 on every side.
		/// </summary>
		public override Margins ColumnHeaderFixedSplitter
		{
			get
			{
				return DefaultColumnHeaderFixedSplitter;
			}
		}

		#endregion

		#region PaintColumnHeaderFixedSplitter Methods

		/// <summary>
		/// Defaults here are TopLeft alignment with Align style rather than Stretch, unlike most
		/// other families.
		/// </summary>
		public override void PaintColumnHeaderFixedSplitter
			(
				Graphics graphics,
				Rectangle rectangle,
				ColumnHeaderUIState uiState,
				double opacity,
				Rectangle glyphRectangle
			)
		{
			this.PaintColumnHeaderFixedSplitter( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, ContentAlignment.TopLeft, ImageStyle.Align, opacity, glyphRectangle );
		}

		public override void PaintColumnHeaderFixedSplitter
			(
				Graphics graphics,
				Rectangle rectangle,
				ColumnHeaderUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity,
				Rectangle glyphRectangle
			)
		{
			this.PaintColumnHeaderFixedSplitter( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.TopLeft, ImageStyle.Align, opacity, glyphRectangle );
		}

		public override void PaintColumnHeaderFixedSplitter
			(
				Graphics graphics,
				Rectangle rectangle,
				ColumnHeaderUIState uiState,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity,
				Rectangle glyphRectangle
			)
		{
			// Grip size is at most 3 wide and 7 tall, with one pixel reserved horizontally and two
			// vertically. For a 10x20 glyph rectangle: width 3, height 7, x = X+3, y = Y+6.
			int width = Math.Min( glyphRectangle.Width - 1, 3 );
			int height = Math.Min( glyphRectangle.Height - 2, 7 );

			// A glyph rectangle narrower than 2 or shorter than 3 gives a non-positive size, and
			// nothing is drawn.
			if( width > 0 && height > 0 )
			{
				int x = glyphRectangle.X + ( glyphRectangle.Width - 1 - width ) / 2;
				int y = glyphRectangle.Y + 1 + ( glyphRectangle.Height - 2 - height ) / 2;

				// Draws one horizontal line every second row while height stays positive; height 7
				// yields lines at y, y+2, y+4 and y+6, four in all.
				while( height > 0 )
				{
					DrawTool.DrawSolidColorLines( graphics, new Point( x, y ), new Point( x + width - 1, y ), foreColor );
					height -= 2;
					y += 2;
				}
			}
		}

		#endregion

		#region PaintColumnHeaderBackground Methods

		/// <summary>
		/// Default colors and no image, like the other header forwarders.
		/// </summary>
		public override void PaintColumnHeaderBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ColumnHeaderUIState uiState,
				double opacity
			)
		{
			this.PaintColumnHeaderBackground( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintColumnHeaderBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ColumnHeaderUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			this.PaintColumnHeaderBackground( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintColumnHeaderBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ColumnHeaderUIState uiState,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity
			)
		{
			// Fill first, then the background image at inset 2, always drawn as enabled because
			// header state has no disabled flag here.
			DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );

			Rectangle rectInside = rectangle;
			rectInside.Inflate( -2, -2 );
			DrawTool.DrawImage( graphics, rectInside, backgroundImage, backgroundImageAlignment, ( Xceed.Utils.Drawing.ImageStyle )backgroundImageStyle, true, opacity );

			// Bevel edges only for a header that is not pressed; a pressed header shows just the
			// fill and image.
			if( !uiState.IsDown )
			{
				// shadowColor comes from ControlPaint.LightLight and lightColor from
				// ControlPaint.Dark, each with backColor's alpha. A fully transparent backColor
				// would make the edges invisible, so alpha 0 is raised to 255.
				Color shadowColor = Color.FromArgb( ( int )backColor.A, ControlPaint.LightLight( backColor ) );
				if( shadowColor.A == 0 )
				{
					shadowColor = Color.FromArgb( 255, shadowColor );
				}
				Color lightColor = Color.FromArgb( ( int )backColor.A, ControlPaint.Dark( backColor ) );
				if( lightColor.A == 0 )
				{
					lightColor = Color.FromArgb( 255, lightColor );
				}

				// Corner points sit on the last pixel row and column inside the rectangle
				// (X+Width-1, Y+Height-1), so edges stay within bounds.
				Point bottomLeftPoint = new Point( rectangle.X, rectangle.Y + rectangle.Height - 1 );
				Point topLeftPoint = new Point( rectangle.X, rectangle.Y );
				Point topRightPoint = new Point( rectangle.X + rectangle.Width - 1, rectangle.Y );
				Point bottomRightPoint = new Point( rectangle.X + rectangle.Width - 1, rectangle.Y + rectangle.Height - 1 );

				// First header: full top and bottom lines plus a shortened right edge; for height
				// 20 at Y=0 the right edge runs from y=2 to y=16, leaving a gap next to the
				// neighbor.
				if( uiState.IsFirst )
				{
					DrawTool.DrawSolidColorLines( graphics, bottomLeftPoint, bottomRightPoint, lightColor, opacity );
					DrawTool.DrawSolidColorLines( graphics, topLeftPoint, topRightPoint, shadowColor, opacity );

					bottomRightPoint.Y -= 3;

					topRightPoint.Y += 2;

					DrawTool.DrawSolidColorLines( graphics, topRightPoint, bottomRightPoint, lightColor, opacity );
				}
				else if( uiState.IsMiddle )
				{
					// Middle header: both side edges are shortened to the same 2-to-bottom-minus-4
					// span, left in shadowColor and right in lightColor.
					DrawTool.DrawSolidColorLines( graphics, bottomLeftPoint, bottomRightPoint, lightColor, opacity );
					DrawTool.DrawSolidColorLines( graphics, topLeftPoint, topRightPoint, shadowColor, opacity );

					bottomLeftPoint.Y -= 3;

					topLeftPoint.Y += 2;

					DrawTool.DrawSolidColorLines( graphics, topLeftPoint, bottomLeftPoint, shadowColor, opacity );

					bottomRightPoint.Y -= 3;

					topRightPoint.Y += 2;

					DrawTool.DrawSolidColorLines( graphics, topRightPoint, bottomRightPoint, lightColor, opacity );
				}
				else if( uiState.IsLast )
				{
					// Last header: the left edge is shortened like a middle one, but the right
					// edge runs from the top to one pixel above the bottom, closing off the row.
					DrawTool.DrawSolidColorLines( graphics, bottomLeftPoint, bottomRightPoint, lightColor, opacity );
					DrawTool.DrawSolidColorLines( graphics, topLeftPoint, topRightPoint, shadowColor, opacity );

					bottomLeftPoint.Y -= 3;

					topLeftPoint.Y += 2;

					DrawTool.DrawSolidColorLines( graphics, topLeftPoint, bottomLeftPoint, shadowColor, opacity );

					bottomRightPoint.Y -= 1;

					DrawTool.DrawSolidColorLines( graphics, topRightPoint, bottomRightPoint, lightColor, opacity );

				}
				else if( uiState.IsAlone )
				{
					// Single header: top, bottom and a full-height right edge, and no left edge.
					DrawTool.DrawSolidColorLines( graphics, bottomLeftPoint, bottomRightPoint, lightColor, opacity );
					DrawTool.DrawSolidColorLines( graphics, topLeftPoint, topRightPoint, shadowColor, opacity );
					DrawTool.DrawSolidColorLines( graphics, topRightPoint, bottomRightPoint, lightColor, opacity );
				}
			}
		}

		#endregion

		#region PaintColumnHeaderPane Methods

		public override void PaintColumnHeaderPane
			(
				Graphics graphics,
				Rectangle rectangle,
				double opacity
			)
		{
			this.PaintColumnHeaderPane( graphics, rectangle, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintColumnHeaderPane
			(
				Graphics graphics,
				Rectangle rectangle,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			this.PaintColumnHeaderPane( graphics, rectangle, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintColumnHeaderPane
			(
				Graphics graphics,
				Rectangle rectangle,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity
			)
		{
			// The pane behind the headers gets the same fill, image and alpha-corrected edge
			// colors as a header.
			DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );

			Rectangle rectInside = rectangle;
			rectInside.Inflate( -2, -2 );
			DrawTool.DrawImage( graphics, rectInside, backgroundImage, backgroundImageAlignment, ( Xceed.Utils.Drawing.ImageStyle )backgroundImageStyle, true, opacity );

			Color shadowColor = Color.FromArgb( ( int )backColor.A, ControlPaint.LightLight( backColor ) );
			if( shadowColor.A == 0 )
			{
				shadowColor = Color.FromArgb( 255, shadowColor );
			}
			Color lightColor = Color.FromArgb( ( int )backColor.A, ControlPaint.Dark( backColor ) );
			if( lightColor.A == 0 )
			{
				lightColor = Color.FromArgb( 255, lightColor );
			}

			Point bottomLeftPoint = new Point( rectangle.X, rectangle.Y + rectangle.Height - 1 );
			Point topLeftPoint = new Point( rectangle.X, rectangle.Y );
			Point topRightPoint = new Point( rectangle.X + rectangle.Width - 1, rectangle.Y );
			Point bottomRightPoint = new Point( rectangle.X + rectangle.Width - 1, rectangle.Y + rectangle.Height - 1 );

			DrawTool.DrawSolidColorLines( graphics, bottomLeftPoint, bottomRightPoint, lightColor, opacity );
			DrawTool.DrawSolidColorLines( graphics, topLeftPoint, topRightPoint, shadowColor, opacity );

			// The left edge stops one pixel above the bottom, so the bottom-left corner keeps the
			// lightColor of the bottom line.
			bottomLeftPoint.Y -= 1;
			DrawTool.DrawSolidColorLines( graphics, topLeftPoint, bottomLeftPoint, shadowColor, opacity );
		}

		#endregion

		#region ComboBox Painting

		public override void CalculateComboBoxRectangles
			(
				Rectangle rectangle,
				bool rightToLeft,
				out Rectangle textRectangle,
				out Rectangle buttonRectangle
			)
		{
			// The text rectangle is the whole control; the button is carved out of it, not
			// subtracted.
			textRectangle = rectangle;
			buttonRectangle = Rectangle.Empty;
			// Button width follows the system vertical scroll bar width, height is 4 less than the
			// control, inset 2 from the top and from the right (left when right-to-left). For
			// (0,0,120,21) with width 17 the button is (101,2,17,17).
			buttonRectangle.Width = SystemInformation.VerticalScrollBarWidth;
			buttonRectangle.Height = ( rectangle.Height - 4 );

			if( !rightToLeft )
			{
				buttonRectangle.X = ( rectangle.Right - SystemInformation.VerticalScrollBarWidth - 2 );
				buttonRectangle.Y = ( rectangle.Y + 2 );
			}
			else
			{
				buttonRectangle.X = ( rectangle.Left + 2 );
				buttonRectangle.Y = ( rectangle.Y + 2 );
			}
		}

		/// <summary>
		/// The rectangle argument is not used for drawing; borders go into textRectangle and the
		/// button into buttonRectangle, in that order so the button sits on top.
		/// </summary>
		public override void PaintComboBox
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity,
				Rectangle textRectangle,
				Rectangle buttonRectangle
			)
		{
			this.PaintComboBoxBorders( graphics, textRectangle, uiState, opacity );
			this.PaintComboBoxButton( graphics, buttonRectangle, uiState, opacity );
		}

		public override void PaintComboBox
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity,
				Rectangle textRectangle,
				Rectangle buttonRectangle
			)
		{
			// Only the borders get the caller's colors; the button is drawn through the
			// default-color overload.
			this.PaintComboBoxBorders( graphics, textRectangle, uiState, foreColor, backColor, opacity );
			this.PaintComboBoxButton( graphics, buttonRectangle, uiState, opacity );
		}

		public override void PaintComboBox
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity,
				Rectangle textRectangle,
				Rectangle buttonRectangle
			)
		{
			this.PaintComboBoxBorders( graphics, textRectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
			this.PaintComboBoxButton( graphics, buttonRectangle, uiState, opacity );
		}

		public override void PaintComboBoxBorders(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			// Border defaults are WindowText on Window, the text-area colors, with MiddleCenter
			// and Align for the image.
			this.PaintComboBoxBorders( graphics, rectangle, uiState, SystemColors.WindowText, SystemColors.Window, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
		}

		public override void PaintComboBoxBorders(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			this.PaintComboBoxBorders( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
		}

		public override void PaintComboBoxBorders(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity
			)
		{
			// Flat style draws a 1-pixel ControlDark outline; otherwise a two-pixel sunken 3D
			// border is drawn.
			if( uiState.IsFlat )
			{
				DrawTool.DrawSolidColor( graphics, rectangle, backColor );
				DrawTool.DrawSolidBorder( graphics, rectangle, SystemColors.ControlDark, SystemColors.ControlDark, opacity );
			}
			else
			{
				DrawTool.DrawSolidColor( graphics, rectangle, backColor );
				DrawTool.DrawThreeDimensionalBorder( graphics, rectangle, SystemColors.ControlDark, SystemColors.ControlLightLight, SystemColors.ControlDarkDark, SystemColors.Control, opacity );
			}

			// rectangle is a local copy, so the inset only places the image 2 pixels inside the
			// border.
			rectangle.Inflate( -2, -2 );
			DrawTool.DrawImage( graphics, rectangle, backgroundImage, backgroundImageAlignment, ( Xceed.Utils.Drawing.ImageStyle )backgroundImageStyle, ( !uiState.IsDisabled ), opacity );
		}

		public override void CalculateComboBoxButtonRectangle(
			Rectangle rectangle,
			bool rightToLeft,
			out Rectangle buttonRectangle
			)
		{
			// Same button geometry as CalculateComboBoxRectangles, without producing a text
			// rectangle.
			buttonRectangle = Rectangle.Empty;
			buttonRectangle.Width = SystemInformation.VerticalScrollBarWidth;
			buttonRectangle.Height = ( rectangle.Height - 4 );

			if( !rightToLeft )
			{
				buttonRectangle.X = ( rectangle.Right - SystemInformation.VerticalScrollBarWidth - 2 );
				buttonRectangle.Y = ( rectangle.Y + 2 );
			}
			else
			{
				buttonRectangle.X = ( rectangle.Left + 2 );
				buttonRectangle.Y = ( rectangle.Y + 2 );
			}
		}

		public override void PaintComboBoxButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			this.PaintComboBoxButton( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
		}

		public override void PaintComboBoxButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			this.PaintComboBoxButton( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
		}

		public override void PaintComboBoxButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity
			)
		{
			// Background first, then a filled arrow on top.
			this.PaintComboBoxButtonBackground( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );

			Color triangleColor = foreColor;
			// Arrow alpha is scaled by opacity, so an opaque foreColor at opacity 0.5 gives alpha
			// 127 after truncation.
			triangleColor = Color.FromArgb( ( int )( triangleColor.A * opacity ), triangleColor );

			// The arrow is 7 pixels wide and 4 tall, centered in the button. For (101,2,17,17) the
			// points are (106,8), (113,8) and (109,12); a pressed button shifts all three one
			// pixel right and down.
			Point topPoint = new Point( rectangle.X + ( rectangle.Width - 7 ) / 2, rectangle.Y + ( rectangle.Height - 4 ) / 2 );
			if( uiState.IsDown )
			{
				topPoint.Offset( 1, 1 );
			}
			Point rightPoint = new Point( topPoint.X + 7, topPoint.Y );
			Point bottomPoint = new Point( topPoint.X + 3, topPoint.Y + 4 );

			using( SolidBrush brush = new SolidBrush( triangleColor ) )
			{
				graphics.FillPolygon( brush, new Point[] { topPoint, rightPoint, bottomPoint } );
			}
		}

		public override void PaintComboBoxButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			// This overload always uses Control for the fill, except disabled, which fills with
			// ControlDark.
			Color backColor = SystemColors.Control;

			// Checks run idle, disabled, pressed, then the rest; only pressed gets the flat
			// 1-pixel border with a 1-pixel inset, the others get the raised two-pixel border.
			if( uiState.IsIdle )
			{
				DrawTool.DrawThreeDimensionalBorder( graphics, rectangle, SystemColors.Control, SystemColors.ControlDarkDark, SystemColors.ControlLightLight, SystemColors.ControlDark, opacity );
				rectangle.Inflate( -2, -2 );
				DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );
			}
			else if( uiState.IsDisabled )
			{
				DrawTool.DrawThreeDimensionalBorder( graphics, rectangle, SystemColors.Control, SystemColors.ControlDarkDark, SystemColors.ControlLightLight, SystemColors.ControlDark, opacity );
				rectangle.Inflate( -2, -2 );
				DrawTool.DrawSolidColor( graphics, rectangle, SystemColors.ControlDark, opacity );
			}
			else if( uiState.IsDown )
			{
				DrawTool.DrawSolidBorder( graphics, rectangle, SystemColors.ControlDark, SystemColors.ControlDark, opacity );
				rectangle.Inflate( -1, -1 );
				DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );
			}
			else
			{
				DrawTool.DrawThreeDimensionalBorder( graphics, rectangle, SystemColors.Control, SystemColors.ControlDarkDark, SystemColors.ControlLightLight, SystemColors.ControlDark, opacity );
				rectangle.Inflate( -2, -2 );
				DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );
			}
		}

		public override void PaintComboBoxButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			// Idle and disabled are drawn identically here, both using the caller's backColor.
			if( uiState.IsIdle || uiState.IsDisabled )
			{
				DrawTool.DrawThreeDimensionalBorder( graphics, rectangle, SystemColors.Control, SystemColors.ControlDarkDark, SystemColors.ControlLightLight, SystemColors.ControlDark, opacity );
				rectangle.Inflate( -2, -2 );
				DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );
			}
			else if( uiState.IsDown )
			{
				DrawTool.DrawSolidBorder( graphics, rectangle, SystemColors.ControlDark, SystemColors.ControlDark, opacity );
				rectangle.Inflate( -1, -1 );
				DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );
			}
			else
			{
				DrawTool.DrawThreeDimensionalBorder( graphics, rectangle, SystemColors.Control, SystemColors.ControlDarkDark, SystemColors.ControlLightLight, SystemColors.ControlDark, opacity );
				rectangle.Inflate( -2, -2 );
				DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );
			}
		}

		public override void PaintComboBoxButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity
			)
		{
			// Like the overload above, but disabled fills with the 0.3 XceedColor.Dark shade of
			// backColor.
			if( uiState.IsIdle )
			{
				DrawTool.DrawThreeDimensionalBorder( graphics, rectangle, SystemColors.Control, SystemColors.ControlDarkDark, SystemColors.ControlLightLight, SystemColors.ControlDark, opacity );
				rectangle.Inflate( -2, -2 );
				DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );
			}
			else if( uiState.IsDisabled )
			{
				DrawTool.DrawThreeDimensionalBorder( graphics, rectangle, SystemColors.Control, SystemColors.ControlDarkDark, SystemColors.ControlLightLight, SystemColors.ControlDark, opacity );
				rectangle.Inflate( -2, -2 );
				DrawTool.DrawSolidColor( graphics, rectangle, XceedColor.Dark( backColor, 0.3f ), opacity );
			}
			else if( uiState.IsDown )
			{
				DrawTool.DrawSolidBorder( graphics, rectangle, SystemColors.ControlDark, SystemColors.ControlDark, opacity );
				rectangle.Inflate( -1, -1 );
				DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );
			}
			else
			{
				DrawTool.DrawThreeDimensionalBorder( graphics, rectangle, SystemColors.Control, SystemColors.ControlDarkDark, SystemColors.ControlLightLight, SystemColors.ControlDark, opacity );
				rectangle.Inflate( -2, -2 );
				DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );
			}

			// rectangle has already been inset by the border branch above, so the image lands
			// inside the border of whichever state was drawn.
			DrawTool.DrawImage( graphics, rectangle, backgroundImage, backgroundImageAlignment, ( Xceed.Utils.Drawing.ImageStyle )backgroundImageStyle, ( !uiState.IsDisabled ), opacity );
		}

		public override void PaintComboBoxGlyph(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			this.PaintComboBoxGlyph( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
		}

		public override void PaintComboBoxGlyph(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			// The pressed shift and disabled recoloring both act on local copies of the
			// parameters.
			if( uiState.IsDown )
			{
				rectangle.Offset( 1, 1 );
			}

			if( uiState.IsDisabled )
			{
				foreColor = DrawTool.GetDisabledColor( foreColor );
			}

			// The size step uses integer division before becoming a float: a 16x16 rectangle gives
			// 16/17 = 0, raised to 1, while 40x34 gives 34/17 = 2.
			float delta = Math.Max( 1, Math.Min( rectangle.Width, rectangle.Height ) / 17 );

			if( delta == 1 )
			{
				// Step 1 draws a small downward arrow 7 wide and 4 tall; for (0,0,16,16) the
				// points are (4,7), (11,7) and (7,11).
				PointF topPoint = new PointF( rectangle.X + rectangle.Width / 2 - 4 * delta, rectangle.Y + rectangle.Height / 2 - delta );
				PointF rightPoint = new PointF( topPoint.X + 7 * delta, topPoint.Y );
				PointF bottomPoint = new PointF( topPoint.X + 3 * delta, topPoint.Y + 4 * delta );

				using( SolidBrush brush = new SolidBrush( foreColor ) )
				{
					graphics.FillPolygon( brush, new PointF[] { topPoint, rightPoint, bottomPoint } );
				}
			}
			else
			{
				// Larger steps draw a downward arrow whose apex is the center and whose base is 8
				// times the step wide and 4 times the step above it; step 2 in (0,0,40,34) gives
				// base (12,9) to (28,9) and apex (20,17).
				PointF centerPoint = new PointF( rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 2 );

				PointF bottomPoint = new PointF( centerPoint.X - 4 * delta, centerPoint.Y - 4 * delta );
				PointF rightPoint = new PointF( centerPoint.X + 4 * delta, centerPoint.Y - 4 * delta );

				using( SolidBrush brush = new SolidBrush( foreColor ) )
				{
					graphics.FillPolygon( brush, new PointF[] { bottomPoint, rightPoint, centerPoint } );
				}
			}
		}

		#endregion

		#region PaintGroup Methods

		public override void PaintGroup(
			Graphics graphics,
			Rectangle rectangle,
			GroupUIState uiState,
			double opacity )
		{
			this.PaintGroup( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintGroup(
			Graphics graphics,
			Rectangle rectangle,
			GroupUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			this.PaintGroup( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintGroup(
			Graphics graphics,
			Rectangle rectangle,
			GroupUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			// The frame is always drawn in the idle button state (ButtonUIState(0)), whatever the
			// group state.
			this.PaintButton( graphics, rectangle, new ButtonUIState( 0 ), foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );

			// Expanded shows a single horizontal line; collapsed adds a vertical line to form a
			// cross.
			if( uiState.IsExpanded )
			{
				using( Pen pen = new Pen( foreColor, 1.0F ) )
				{
					// The horizontal line spans the middle third, offset by -1; for (0,0,18,18) it
					// runs from x=5 to x=11 at y=8, and the vertical line from y=5 to y=11 at x=8.
					graphics.DrawLine( pen, rectangle.Left + rectangle.Width / 3 - 1, rectangle.Top + rectangle.Height / 2 - 1, rectangle.Right - rectangle.Width / 3 - 1, rectangle.Top + rectangle.Height / 2 - 1 );
				}
			}
			else
			{
				using( Pen pen = new Pen( foreColor, 1.0F ) )
				{
					graphics.DrawLine( pen, rectangle.Left + rectangle.Width / 3 - 1, rectangle.Top + rectangle.Height / 2 - 1, rectangle.Right - rectangle.Width / 3 - 1, rectangle.Top + rectangle.Height / 2 - 1 );
					graphics.DrawLine( pen, rectangle.Left + rectangle.Width / 2 - 1, rectangle.Top + rectangle.Height / 3 - 1, rectangle.Left + rectangle.Width / 2 - 1, rectangle.Bottom - rectangle.Height / 3 - 1 );
				}
			}
		}

		#endregion

		#region PaintHelpButton Methods

		public override void PaintHelpButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintHelpButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintHelpButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			// Only this overload adds the glyph after the frame; the shorter overloads draw the
			// frame alone.
			this.PaintButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
			this.PaintHelpGlyph( graphics, rectangle, uiState, foreColor, backColor, opacity );
		}

		#endregion

		#region PaintHelpButtonBackground Methods

		public override void PaintHelpButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintHelpButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintHelpButtonBackground(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			this.PaintButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
		}

		#endregion

		#region PaintHelpGlyph Methods

		public override void PaintHelpGlyph(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			if( uiState.IsDown )
			{
				rectangle.Offset( 1, 1 );
			}

			// Pressed buttons shift the glyph one pixel; the glyph is the Marlett character "s".
			DrawTool.DrawStringAsGlyph( graphics, rectangle, "Marlett", 1F, "s", SystemColors.ControlText, SystemColors.Control, ( !uiState.IsDisabled ), opacity );
		}

		public override void PaintHelpGlyph(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			if( uiState.IsDown )
			{
				rectangle.Offset( 1, 1 );
			}

			DrawTool.DrawStringAsGlyph( graphics, rectangle, "Marlett", 1F, "s", foreColor, backColor, ( !uiState.IsDisabled ), opacity );
		}

		#endregion

		#region PaintRowHeader Methods

		public override void PaintRowHeader
			(
				Graphics graphics,
				Rectangle rectangle,
				RowHeaderUIState uiState,
				double opacity,
				Rectangle glyphRectangle
			)
		{
			this.PaintRowHeader( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity, glyphRectangle );
		}

		public override void PaintRowHeader
			(
				Graphics graphics,
				Rectangle rectangle,
				RowHeaderUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity,
				Rectangle glyphRectangle
			)
		{
			this.PaintRowHeader( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity, glyphRectangle );
		}

		public override void PaintRowHeader
			(
				Graphics graphics,
				Rectangle rectangle,
				RowHeaderUIState uiState,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity,
				Rectangle glyphRectangle
			)
		{
			// Fill, then the image at inset 2, using the same LightLight and Dark alpha-corrected
			// edge colors as the column headers.
			DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );

			Rectangle rectInside = rectangle;
			rectInside.Inflate( -2, -2 );
			DrawTool.DrawImage( graphics, rectInside, backgroundImage, backgroundImageAlignment, ( Xceed.Utils.Drawing.ImageStyle )backgroundImageStyle, ( !uiState.IsDisabled ), opacity );

			Color shadowColor = Color.FromArgb( ( int )backColor.A, ControlPaint.LightLight( backColor ) );
			if( shadowColor.A == 0 )
			{
				shadowColor = Color.FromArgb( 255, shadowColor );
			}
			Color lightColor = Color.FromArgb( ( int )backColor.A, ControlPaint.Dark( backColor ) );
			if( lightColor.A == 0 )
			{
				lightColor = Color.FromArgb( 255, lightColor );
			}
			Point bottomLeftPoint = new Point( rectangle.X, rectangle.Y + rectangle.Height - 1 );
			Point topLeftPoint = new Point( rectangle.X, rectangle.Y );
			Point topRightPoint = new Point( rectangle.X + rectangle.Width - 1, rectangle.Y );
			Point bottomRightPoint = new Point( rectangle.X + rectangle.Width - 1, rectangle.Y + rectangle.Height - 1 );

			// A pressed row header gets only its right edge, in lightColor.
			if( uiState.IsDown )
			{
				DrawTool.DrawSolidColorLines( graphics, topRightPoint, bottomRightPoint, lightColor, opacity );
			}
			else if( uiState.IsAlone && uiState.IsLast )
			{
				// Alone-and-last: full-height left edge in shadowColor and right edge in
				// lightColor, then two short horizontal lines from X+2 to X+Width-4, one at the
				// top in lightColor and one at Y+1 in shadowColor.
				DrawTool.DrawSolidColorLines( graphics, bottomLeftPoint, topLeftPoint, shadowColor, opacity );
				DrawTool.DrawSolidColorLines( graphics, topRightPoint, bottomRightPoint, lightColor, opacity );

				topLeftPoint.X += 2;
				topRightPoint.X -= 3;

				DrawTool.DrawSolidColorLines( graphics, topLeftPoint, topRightPoint, lightColor, opacity );

				bottomLeftPoint.X = rectangle.X + 2;
				bottomLeftPoint.Y = rectangle.Y + 1;

				bottomRightPoint.X = rectangle.X + rectangle.Width - 4;
				bottomRightPoint.Y = rectangle.Y + 1;

				DrawTool.DrawSolidColorLines( graphics, bottomLeftPoint, bottomRightPoint, shadowColor, opacity );
			}
			else
			{
				// Other rows: the same side edges, a top line in shadowColor and a bottom line in
				// lightColor, both shortened to X+2 through X+Width-4.
				DrawTool.DrawSolidColorLines( graphics, bottomLeftPoint, topLeftPoint, shadowColor, opacity );
				DrawTool.DrawSolidColorLines( graphics, topRightPoint, bottomRightPoint, lightColor, opacity );

				topLeftPoint.X += 2;
				topRightPoint.X -= 3;

				DrawTool.DrawSolidColorLines( graphics, topLeftPoint, topRightPoint, shadowColor, opacity );

				bottomLeftPoint.X += 2;
				bottomRightPoint.X -= 3;

				DrawTool.DrawSolidColorLines( graphics, bottomLeftPoint, bottomRightPoint, lightColor, opacity );
			}
		}

		#endregion

		#region PaintRowHeaderPane Methods

		public override void PaintRowHeaderPane
			(
				Graphics graphics,
				Rectangle rectangle,
				double opacity
			)
		{
			this.PaintRowHeaderPane( graphics, rectangle, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintRowHeaderPane
			(
				Graphics graphics,
				Rectangle rectangle,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			this.PaintRowHeaderPane( graphics, rectangle, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintRowHeaderPane
			(
				Graphics graphics,
				Rectangle rectangle,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity
			)
		{
			// Pane behind the row headers: fill, image at inset 2, then the left, right and
			// shortened top edges.
			DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );

			Rectangle rectInside = rectangle;
			rectInside.Inflate( -2, -2 );
			DrawTool.DrawImage( graphics, rectInside, backgroundImage, backgroundImageAlignment, ( Xceed.Utils.Drawing.ImageStyle )backgroundImageStyle, true, opacity );

			Color shadowColor = Color.FromArgb( ( int )backColor.A, ControlPaint.LightLight( backColor ) );
			Color lightColor = Color.FromArgb( ( int )backColor.A, ControlPaint.Dark( backColor ) );
			Point bottomLeftPoint = new Point( rectangle.X, rectangle.Y + rectangle.Height - 1 );
			Point topLeftPoint = new Point( rectangle.X, rectangle.Y );
			Point topRightPoint = new Point( rectangle.X + rectangle.Width - 1, rectangle.Y );
			Point bottomRightPoint = new Point( rectangle.X + rectangle.Width - 1, rectangle.Y + rectangle.Height - 1 );


			DrawTool.DrawSolidColorLines( graphics, bottomLeftPoint, topLeftPoint, shadowColor, opacity );
			DrawTool.DrawSolidColorLines( graphics, topRightPoint, bottomRightPoint, lightColor, opacity );

			// Trims 2 pixels from the left and 3 from the right of the top line, so it does not
			// meet the side edges.
			topLeftPoint.X += 2;
			topRightPoint.X -= 3;

			DrawTool.DrawSolidColorLines( graphics, topLeftPoint, topRightPoint, shadowColor, opacity );
		}

		#endregion

		#region PaintNormalGroup Methods

		public override void PaintNormalGroup(
			Graphics graphics,
			Rectangle rectangle,
			NormalGroupUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			this.PaintNormalGroup( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintNormalGroup(
			Graphics graphics,
			Rectangle rectangle,
			NormalGroupUIState uiState,
			double opacity
			)
		{
			this.PaintNormalGroup( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintNormalGroup(
			Graphics graphics,
			Rectangle rectangle,
			NormalGroupUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity
			)
		{
			// The frame is always the idle button. The cross is drawn when not collapsed and the
			// single line when collapsed, the reverse of PaintGroup's IsExpanded test.
			this.PaintButton( graphics, rectangle, new ButtonUIState( 0 ), foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );

			if( uiState.IsCollapsed )
			{
				using( Pen pen = new Pen( foreColor, 1.0F ) )
				{
					graphics.DrawLine( pen, rectangle.Left + rectangle.Width / 3 - 1, rectangle.Top + rectangle.Height / 2 - 1, rectangle.Right - rectangle.Width / 3 - 1, rectangle.Top + rectangle.Height / 2 - 1 );
				}
			}
			else
			{
				using( Pen pen = new Pen( foreColor, 1.0F ) )
				{
					graphics.DrawLine( pen, rectangle.Left + rectangle.Width / 3 - 1, rectangle.Top + rectangle.Height / 2 - 1, rectangle.Right - rectangle.Width / 3 - 1, rectangle.Top + rectangle.Height / 2 - 1 );
					graphics.DrawLine( pen, rectangle.Left + rectangle.Width / 2 - 1, rectangle.Top + rectangle.Height / 3 - 1, rectangle.Left + rectangle.Width / 2 - 1, rectangle.Bottom - rectangle.Height / 3 - 1 );
				}
			}
		}

		#endregion

		#region PaintSpinUpButton Methods

		public override void PaintSpinUpButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			// Drawn through PaintScrollUpButton, so the arrow comes from PaintScrollUpGlyph rather
			// than PaintSpinUpGlyph.
			this.PaintScrollUpButton( graphics, rectangle, uiState, opacity );
		}

		public override void PaintSpinUpButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			this.PaintScrollUpButton( graphics, rectangle, uiState, foreColor, backColor, opacity );
		}

		public override void PaintSpinUpButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity
			)
		{
			this.PaintScrollUpButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
		}

		public override void PaintSpinDownButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			// Drawn through PaintScrollDownButton, with the same scroll background and glyph.
			this.PaintScrollDownButton( graphics, rectangle, uiState, opacity );
		}

		public override void PaintSpinDownButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			this.PaintScrollDownButton( graphics, rectangle, uiState, foreColor, backColor, opacity );

		}

		public override void PaintSpinDownButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity
			)
		{
			this.PaintScrollDownButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
		}

		public override void PaintSpinLeftButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			// Drawn through PaintScrollLeftButton.
			this.PaintScrollLeftButton( graphics, rectangle, uiState, opacity );
		}

		public override void PaintSpinLeftButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			this.PaintScrollLeftButton( graphics, rectangle, uiState, foreColor, backColor, opacity );
		}

		public override void PaintSpinLeftButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity
			)
		{
			this.PaintScrollLeftButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
		}

		public override void PaintSpinRightButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			// Drawn through PaintScrollRightButton.
			this.PaintScrollRightButton( graphics, rectangle, uiState, opacity );
		}

		public override void PaintSpinRightButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			this.PaintScrollRightButton( graphics, rectangle, uiState, foreColor, backColor, opacity );
		}

		public override void PaintSpinRightButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity
			)
		{
			this.PaintScrollRightButton( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
		}

		#endregion

		#region PaintSpinUpButtonBackground Methods

		public override void PaintSpinUpButtonBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintSpinUpButtonBackground( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintSpinUpButtonBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			this.PaintSpinUpButtonBackground( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintSpinUpButtonBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity
			)
		{
			// Every spin button background shares PaintScrollButtonBackground, so spin and scroll
			// buttons look alike.
			this.PaintScrollButtonBackground( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
		}

		public override void PaintSpinLeftButtonBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintSpinLeftButtonBackground( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintSpinLeftButtonBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			this.PaintSpinLeftButtonBackground( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintSpinLeftButtonBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity
			)
		{
			this.PaintScrollButtonBackground( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
		}

		public override void PaintSpinRightButtonBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintSpinRightButtonBackground( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintSpinRightButtonBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			this.PaintSpinRightButtonBackground( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintSpinRightButtonBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity
			)
		{
			this.PaintScrollButtonBackground( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
		}

		public override void PaintSpinDownButtonBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintSpinDownButtonBackground( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintSpinDownButtonBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			this.PaintSpinDownButtonBackground( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintSpinDownButtonBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity
			)
		{
			this.PaintScrollButtonBackground( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
		}

		#endregion

		#region PaintSpinUpGlyph Methods

		public override void PaintSpinUpGlyph
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintSpinUpGlyph( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
		}

		public override void PaintSpinUpGlyph
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			// The standalone spin glyphs shift when pressed and draw Marlett characters with 1.0
			// as the size argument, where the scroll glyphs pass 0.8.
			if( uiState.IsDown )
				rectangle.Offset( 1, 1 );

			DrawTool.DrawStringAsGlyph( graphics, rectangle, "Marlett", 1.0F, "5", foreColor, backColor, ( !uiState.IsDisabled ), opacity );
		}

		public override void PaintSpinDownGlyph
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintSpinDownGlyph( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
		}

		public override void PaintSpinDownGlyph
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			if( uiState.IsDown )
				rectangle.Offset( 1, 1 );

			DrawTool.DrawStringAsGlyph( graphics, rectangle, "Marlett", 1.0F, "6", foreColor, backColor, ( !uiState.IsDisabled ), opacity );
		}

		public override void PaintSpinLeftGlyph
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintSpinLeftGlyph( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
		}

		public override void PaintSpinLeftGlyph
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			if( uiState.IsDown )
				rectangle.Offset( 1, 1 );

			DrawTool.DrawStringAsGlyph( graphics, rectangle, "Marlett", 1.0F, "3", foreColor, backColor, ( !uiState.IsDisabled ), opacity );
		}

		public override void PaintSpinRightGlyph
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintSpinRightGlyph( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
		}

		public override void PaintSpinRightGlyph
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			if( uiState.IsDown )
				rectangle.Offset( 1, 1 );

			DrawTool.DrawStringAsGlyph( graphics, rectangle, "Marlett", 1.0F, "4", foreColor, backColor, ( !uiState.IsDisabled ), opacity );
		}

		#endregion

		#region PaintScrollUpButtonBackground Methods

		public override void PaintScrollUpButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintScrollUpButton( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintScrollUpButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			this.PaintScrollUpButton( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintScrollUpButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity
			)
		{
			// Scroll buttons are background then glyph; the same order holds for all four
			// directions.
			this.PaintScrollButtonBackground( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
			this.PaintScrollUpGlyph( graphics, rectangle, uiState, foreColor, backColor, opacity );
		}

		public override void PaintScrollDownButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintScrollDownButton( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintScrollDownButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			this.PaintScrollDownButton( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintScrollDownButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity
			)
		{
			this.PaintScrollButtonBackground( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
			this.PaintScrollDownGlyph( graphics, rectangle, uiState, foreColor, backColor, opacity );
		}

		public override void PaintScrollLeftButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintScrollLeftButton( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintScrollLeftButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			this.PaintScrollLeftButton( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintScrollLeftButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity
			)
		{
			this.PaintScrollButtonBackground( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
			this.PaintScrollLeftGlyph( graphics, rectangle, uiState, foreColor, backColor, opacity );
		}

		public override void PaintScrollRightButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintScrollRightButton( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintScrollRightButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			this.PaintScrollRightButton( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintScrollRightButton
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity
			)
		{
			this.PaintScrollButtonBackground( graphics, rectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
			this.PaintScrollRightGlyph( graphics, rectangle, uiState, foreColor, backColor, opacity );
		}

		#endregion

		#region PaintScrollButtonBackground Methods

		public override void PaintScrollButtonBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintScrollButtonBackground( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintScrollButtonBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			this.PaintScrollButtonBackground( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintScrollButtonBackground
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				Image backgroundImage,
				ContentAlignment backgroundImageAlignment,
				ImageStyle backgroundImageStyle,
				double opacity
			)
		{
			// Fill first, then any image at inset 2, then the border on top of both.
			DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );

			if( backgroundImage != null )
			{
				Rectangle backgroundRectangle = Rectangle.Inflate( rectangle, -2, -2 );
				DrawTool.DrawImage( graphics, backgroundRectangle, backgroundImage, backgroundImageAlignment, ( Xceed.Utils.Drawing.ImageStyle )backgroundImageStyle, ( !uiState.IsDisabled ), opacity );
			}

			// A flat ControlDark outline is used only when pressed and enabled; a disabled pressed
			// button keeps the raised two-pixel border.
			if( uiState.IsDown && !( uiState.IsDisabled ) )
			{
				DrawTool.DrawSolidBorder( graphics, rectangle, SystemColors.ControlDark, SystemColors.ControlDark, opacity );
			}
			else
			{
				DrawTool.DrawThreeDimensionalBorder( graphics, rectangle, SystemColors.Control, SystemColors.ControlDarkDark, SystemColors.ControlLightLight, SystemColors.ControlDark, opacity );
			}
		}

		#endregion

		#region PaintScrollUpGlyph Methods

		public override void PaintScrollUpGlyph
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintScrollUpGlyph( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
		}

		public override void PaintScrollUpGlyph
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			if( uiState.IsDown )
				rectangle.Offset( 1, 1 );

			// 0.8 as the size argument, against 1.0 for the spin glyphs; the pressed shift acts on
			// a local copy.
			DrawTool.DrawStringAsGlyph( graphics, rectangle, "Marlett", 0.8F, "5", foreColor, backColor, ( !uiState.IsDisabled ), opacity );
		}

		public override void PaintScrollRightGlyph
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintScrollRightGlyph( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
		}

		public override void PaintScrollRightGlyph
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			if( uiState.IsDown )
				rectangle.Offset( 1, 1 );

			DrawTool.DrawStringAsGlyph( graphics, rectangle, "Marlett", 0.8F, "4", foreColor, backColor, ( !uiState.IsDisabled ), opacity );
		}

		public override void PaintScrollLeftGlyph
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintScrollLeftGlyph( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
		}

		public override void PaintScrollLeftGlyph
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			if( uiState.IsDown )
				rectangle.Offset( 1, 1 );

			DrawTool.DrawStringAsGlyph( graphics, rectangle, "Marlett", 0.8F, "3", foreColor, backColor, ( !uiState.IsDisabled ), opacity );
		}

		public override void PaintScrollDownGlyph
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				double opacity
			)
		{
			this.PaintScrollDownGlyph( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
		}

		public override void PaintScrollDownGlyph
			(
				Graphics graphics,
				Rectangle rectangle,
				ButtonUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			if( uiState.IsDown )
				rectangle.Offset( 1, 1 );

			DrawTool.DrawStringAsGlyph( graphics, rectangle, "Marlett", 0.8F, "6", foreColor, backColor, ( !uiState.IsDisabled ), opacity );
		}

		#endregion

		#region ScrollBar Painting

		public override void PaintVerticalScrollBar
			(
				Graphics graphics,
				Rectangle rectangle,
				ScrollBarUIState uiState,
				double opacity,
				Rectangle upButtonRectangle,
				Rectangle upShaftRectangle,
				Rectangle thumbRectangle,
				Rectangle downShaftRectangle,
				Rectangle downButtonRectangle
			)
		{
			this.PaintVerticalScrollBar( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity, upButtonRectangle, upShaftRectangle, thumbRectangle, downShaftRectangle, downButtonRectangle );
		}

		public override void PaintVerticalScrollBar
			(
				Graphics graphics,
				Rectangle rectangle,
				ScrollBarUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity,
				Rectangle upButtonRectangle,
				Rectangle upShaftRectangle,
				Rectangle thumbRectangle,
				Rectangle downShaftRectangle,
				Rectangle downButtonRectangle
			)
		{
			// Each part is painted only when its rectangle is not empty. For the end buttons
			// disabled takes precedence over pressed, and a new ButtonUIState is built for each
			// call.
			if( !( upButtonRectangle.IsEmpty ) )
			{
				if( uiState.IsDisabled )
				{
					this.PaintScrollUpButton( graphics, upButtonRectangle, new ButtonUIState( ButtonUIState.Disabled ), foreColor, backColor, opacity );
				}
				else if( uiState.IsPreviousButtonDown )
				{
					this.PaintScrollUpButton( graphics, upButtonRectangle, new ButtonUIState( ButtonUIState.Down ), foreColor, backColor, opacity );
				}
				else
				{
					this.PaintScrollUpButton( graphics, upButtonRectangle, new ButtonUIState( 0 ), foreColor, backColor, opacity );
				}
			}

			if( !( upShaftRectangle.IsEmpty ) )
			{
				if( uiState.IsPreviousShaftDown )
				{
					// A pressed shaft segment is filled black. The brushes are created inline for
					// each fill.
					graphics.FillRectangle( new SolidBrush( Color.Black ), upShaftRectangle );
				}
				else
				{
					// The idle shaft uses the 0.6 XceedColor.Light shade of backColor, mapped
					// through GetNearestColor to the closest color the device can display.
					graphics.FillRectangle( new SolidBrush( graphics.GetNearestColor( XceedColor.Light( backColor, 0.6f ) ) ), upShaftRectangle );
				}
			}

			if( !( thumbRectangle.IsEmpty ) )
			{
				// A disabled thumb gets the idle shaft fill and so blends into the track; an
				// enabled thumb is drawn as an idle scroll button background.
				if( uiState.IsDisabled )
				{
					graphics.FillRectangle( new SolidBrush( graphics.GetNearestColor( XceedColor.Light( backColor, 0.6f ) ) ), thumbRectangle );
				}
				else
				{
					PaintScrollButtonBackground( graphics, thumbRectangle, new ButtonUIState( 0 ), foreColor, backColor, opacity );
				}
			}

			if( !( downShaftRectangle.IsEmpty ) )
			{
				if( uiState.IsNextShaftDown )
				{
					graphics.FillRectangle( new SolidBrush( Color.Black ), downShaftRectangle );
				}
				else
				{
					graphics.FillRectangle( new SolidBrush( graphics.GetNearestColor( XceedColor.Light( backColor, 0.6f ) ) ), downShaftRectangle );
				}
			}

			if( !( downButtonRectangle.IsEmpty ) )
			{
				if( uiState.IsDisabled )
				{
					this.PaintScrollDownButton( graphics, downButtonRectangle, new ButtonUIState( ButtonUIState.Disabled ), foreColor, backColor, opacity );
				}
				else if( uiState.IsNextButtonDown )
				{
					this.PaintScrollDownButton( graphics, downButtonRectangle, new ButtonUIState( ButtonUIState.Down ), foreColor, backColor, opacity );
				}
				else
				{
					this.PaintScrollDownButton( graphics, downButtonRectangle, new ButtonUIState( 0 ), foreColor, backColor, opacity );
				}
			}
		}

		public override void PaintHorizontalScrollBar
			(
				Graphics graphics,
				Rectangle rectangle,
				ScrollBarUIState uiState,
				double opacity,
				Rectangle leftButtonRectangle,
				Rectangle leftShaftRectangle,
				Rectangle thumbRectangle,
				Rectangle rightShaftRectangle,
				Rectangle rightButtonRectangle
			)
		{
			this.PaintHorizontalScrollBar( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity, leftButtonRectangle, leftShaftRectangle, thumbRectangle, rightShaftRectangle, rightButtonRectangle );
		}

		public override void PaintHorizontalScrollBar
			(
				Graphics graphics,
				Rectangle rectangle,
				ScrollBarUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity,
				Rectangle leftButtonRectangle,
				Rectangle leftShaftRectangle,
				Rectangle thumbRectangle,
				Rectangle rightShaftRectangle,
				Rectangle rightButtonRectangle
			)
		{
			// Same part-by-part logic as the vertical bar, with left as the previous side and
			// right as the next side.
			if( !( leftButtonRectangle.IsEmpty ) )
			{
				if( uiState.IsDisabled )
				{
					this.PaintScrollLeftButton( graphics, leftButtonRectangle, new ButtonUIState( ButtonUIState.Disabled ), foreColor, backColor, opacity );
				}
				else if( uiState.IsPreviousButtonDown )
				{
					this.PaintScrollLeftButton( graphics, leftButtonRectangle, new ButtonUIState( ButtonUIState.Down ), foreColor, backColor, opacity );
				}
				else
				{
					this.PaintScrollLeftButton( graphics, leftButtonRectangle, new ButtonUIState( 0 ), foreColor, backColor, opacity );
				}
			}

			if( !( leftShaftRectangle.IsEmpty ) )
			{
				if( uiState.IsPreviousShaftDown )
				{
					graphics.FillRectangle( new SolidBrush( Color.Black ), leftShaftRectangle );
				}
				else
				{
					graphics.FillRectangle( new SolidBrush( graphics.GetNearestColor( XceedColor.Light( backColor, 0.6f ) ) ), leftShaftRectangle );
				}
			}

			if( !( thumbRectangle.IsEmpty ) )
			{
				if( uiState.IsDisabled )
				{
					graphics.FillRectangle( new SolidBrush( graphics.GetNearestColor( XceedColor.Light( backColor, 0.6f ) ) ), thumbRectangle );
				}
				else
				{
					PaintScrollButtonBackground( graphics, thumbRectangle, new ButtonUIState( 0 ), foreColor, backColor, opacity );
				}
			}

			if( !( rightShaftRectangle.IsEmpty ) )
			{
				if( uiState.IsNextShaftDown )
				{
					graphics.FillRectangle( new SolidBrush( Color.Black ), rightShaftRectangle );
				}
				else
				{
					graphics.FillRectangle( new SolidBrush( graphics.GetNearestColor( XceedColor.Light( backColor, 0.6f ) ) ), rightShaftRectangle );
				}
			}

			if( !( rightButtonRectangle.IsEmpty ) )
			{
				if( uiState.IsDisabled )
				{
					this.PaintScrollRightButton( graphics, rightButtonRectangle, new ButtonUIState( ButtonUIState.Disabled ), foreColor, backColor, opacity );
				}
				else if( uiState.IsNextButtonDown )
				{
					this.PaintScrollRightButton( graphics, rightButtonRectangle, new ButtonUIState( ButtonUIState.Down ), foreColor, backColor, opacity );
				}
				else
				{
					this.PaintScrollRightButton( graphics, rightButtonRectangle, new ButtonUIState( 0 ), foreColor, backColor, opacity );
				}
			}
		}

		#endregion

		#region Tree Painting

		public override void PaintTree
			(
				Graphics graphics,
				Rectangle rectangle,
				TreeUIState uiState,
				Color foreColor,
				Color backColor,
				double opacity
			)
		{
			// Centers a 9x9 box using integer half-sizes: for (0,0,16,16), 8 - 4.5 = 3.5 floors to
			// 3, giving box (3,3,9,9).
			Rectangle boxRectangle = new Rectangle(
				( int )Math.Floor( rectangle.Left + rectangle.Width / 2 - 4.5 ),
				( int )Math.Floor( rectangle.Top + rectangle.Height / 2 - 4.5 ),
				9,
				9 );

			using( Pen pen = new Pen( foreColor, 1.0F ) )
			{
				// The horizontal bar runs from Left+2 to Right-3 at the box center; for the box
				// above that is x=5 to x=9 at y=7, and the vertical bar for a collapsed node is
				// x=7 from y=5 to y=9.
				graphics.DrawLine( pen, boxRectangle.Left + 2, boxRectangle.Top + boxRectangle.Height / 2, boxRectangle.Right - 3, boxRectangle.Top + boxRectangle.Height / 2 );

				if( !( uiState.IsExpanded ) )
				{
					graphics.DrawLine( pen, boxRectangle.Left + boxRectangle.Width / 2, boxRectangle.Top + 2, boxRectangle.Left + boxRectangle.Width / 2, boxRectangle.Bottom - 3 );
				}

				// The same pen is recolored to the LightLight shade of foreColor, keeping
				// foreColor's alpha, for the outline.
				pen.Color = Color.FromArgb( ( int )foreColor.A, ControlPaint.LightLight( foreColor ) );
				// GDI+ DrawRectangle covers Width+1 by Height+1 pixels, so shrinking to 8x8 keeps
				// the outline within the 9x9 box.
				boxRectangle.Width -= 1;
				boxRectangle.Height -= 1;
				graphics.DrawRectangle( pen, boxRectangle );
			}
		}

		public override void PaintTree
			(
				Graphics graphics,
				Rectangle rectangle,
				TreeUIState uiState,
				double opacity
			)
		{
			this.PaintTree( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
		}

		#endregion

		#region PaintTextBoxBorders Methods

		public override void PaintTextBoxBorders(
			Graphics graphics,
			Rectangle rectangle,
			TextBoxUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			// Flat gets a 1-pixel ControlDark outline, borderless only the fill, and the rest a
			// sunken two-pixel 3D border.
			if( uiState.IsFlat )
			{
				DrawTool.DrawSolidColor( graphics, rectangle, backColor );
				DrawTool.DrawSolidBorder( graphics, rectangle, SystemColors.ControlDark, SystemColors.ControlDark, opacity );
			}
			else if( uiState.IsBorderless )
			{
				DrawTool.DrawSolidColor( graphics, rectangle, backColor );
			}
			else
			{
				DrawTool.DrawSolidColor( graphics, rectangle, backColor );
				DrawTool.DrawThreeDimensionalBorder( graphics, rectangle, SystemColors.ControlDark, SystemColors.ControlLightLight, SystemColors.ControlDarkDark, SystemColors.Control, opacity );
			}
		}

		public override void PaintTextBoxBorders(
			Graphics graphics,
			Rectangle rectangle,
			TextBoxUIState uiState,
			double opacity )
		{
			// Uses ControlText on Control, unlike the combo box borders, which default to Window
			// colors.
			this.PaintTextBoxBorders( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
		}

		#endregion

		#region PaintToolBarButton Methods

		public override void PaintToolBarButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity )
		{
			this.PaintToolBarButton( graphics, rectangle, uiState, foreColor, backColor, null, default( ContentAlignment ), ImageStyle.Stretch, opacity );
		}

		public override void PaintToolBarButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity )
		{
			this.PaintToolBarButton( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity );
		}

		public override void PaintToolBarButton(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			Image backgroundImage,
			ContentAlignment backgroundImageAlignment,
			ImageStyle backgroundImageStyle,
			double opacity )
		{
			// Idle or disabled toolbar buttons draw nothing, so the surface beneath shows through;
			// hot or pressed ones are drawn as ordinary buttons.
			if( !uiState.IsDisabled && !uiState.IsIdle )
			{
				this.PaintButton( graphics, rectangle, uiState, foreColor, backColor, opacity );
			}
		}

		#endregion

		#region Images

		/// <summary>
		/// Static caches shared by all instances, filled lazily by the check bitmap properties.
		/// </summary>
		private static Bitmap m_checkBitmap;
		private static Bitmap m_checkBitmapDark;
		private static Bitmap m_checkBitmapNormal;

		/// <summary>
		/// Separate caches for the two chevron orientations, since the vertical one is rotated in
		/// place.
		/// </summary>
		private static Bitmap m_chevronHorizontalBitmap;
		private static Bitmap m_chevronVerticalBitmap;
		#endregion

		/// <summary>
		/// Shared value returned by ColumnHeaderFixedSplitter.
		/// </summary>
		static readonly Margins DefaultColumnHeaderFixedSplitter = new Margins( 1, 1, 1, 1 );
	}
}
