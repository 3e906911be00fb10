/*
 * Picks one state-specific paintable for each kind of button part (push button, chevron, close,
 * caption, spin, tree and others) and hands the actual drawing to it. Lazily created states
 * objects hold one paintable per visual state. Each Select*Paintables method maps the flags of a
 * ButtonUIState to one of those members by testing flags in a fixed order, where the first match
 * wins and Idle is the fallback. The Paint* overloads call the matching selector and then forward
 * graphics, rectangle, colors and opacity to the chosen paintable. Minimize, maximize and restore
 * buttons reuse caption-button drawing, and the row-header helper centers a square glyph inside a
 * cell.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace Xceed.UI.WindowsXP
{
	public partial class WindowsXPTheme : Theme
	{
		/// <summary>
		/// Lazily built states for the spin-left glyph. On a get while the backing field is null, a
		/// new SpinLeftGlyphStates is created, cached and passed to Init, and later gets return
		/// that same instance without calling Init again. The setter accepts any instance,
		/// including null; after a null set, the next get builds and initializes a fresh one.
		/// </summary>
		internal SpinLeftGlyphStates SpinLeftGlyph
		{
			get
			{
				if( m_spinLeftGlyph == null)
				{
					// The field is assigned before Init runs. If Init throws, the half-prepared
					// instance stays cached, and later gets return it without retrying Init.
					m_spinLeftGlyph = new SpinLeftGlyphStates();
					Init( m_spinLeftGlyph );
				}
				return m_spinLeftGlyph;
			}
			set{ m_spinLeftGlyph = value;}
		}

		/// <summary>
		/// Same create-once, Init-once caching as SpinLeftGlyph, for the spin-up glyph states.
		/// </summary>
		internal SpinUpGlyphStates SpinUpGlyph
		{
			get
			{
				if( m_spinUpGlyph == null)
				{
					m_spinUpGlyph = new SpinUpGlyphStates();
					Init( m_spinUpGlyph );
				}
				return m_spinUpGlyph;
			}
			set{ m_spinUpGlyph = value;}
		}

		/// <summary>
		/// Cached spin-down background states, created and passed to Init on the first get after
		/// the field is null.
		/// </summary>
		internal SpinDownButtonBackgroundStates SpinDownButtonBackground
		{
			get
			{
				if( m_spinDownButtonBackground == null)
				{
					m_spinDownButtonBackground = new SpinDownButtonBackgroundStates();
					Init( m_spinDownButtonBackground );
				}
				return m_spinDownButtonBackground;
			}
			set{ m_spinDownButtonBackground = value;}
		}

		/// <summary>
		/// Cached spin-right background states; a null assigned through the setter makes the next
		/// get rebuild and re-Init them.
		/// </summary>
		internal SpinRightButtonBackgroundStates SpinRightButtonBackground
		{
			get
			{
				if( m_spinRightButtonBackgrounds == null)
				{
					m_spinRightButtonBackgrounds = new SpinRightButtonBackgroundStates();
					Init( m_spinRightButtonBackgrounds );
				}
				return m_spinRightButtonBackgrounds;
			}
			set{ m_spinRightButtonBackgrounds = value;}
		}

		/// <summary>
		/// Cached spin-left background states, following the same null-check, create and Init
		/// sequence as the other state properties here.
		/// </summary>
		internal SpinLeftButtonBackgroundStates SpinLeftButtonBackground
		{
			get
			{
				if( m_spinLeftButtonBackgrounds == null)
				{
					m_spinLeftButtonBackgrounds = new SpinLeftButtonBackgroundStates();
					Init( m_spinLeftButtonBackgrounds );
				}
				return m_spinLeftButtonBackgrounds;
			}
			set{ m_spinLeftButtonBackgrounds = value;}
		}

		/// <summary>
		/// Cached spin-up background states, built on first access and kept until the setter
		/// replaces them.
		/// </summary>
		internal SpinUpButtonBackgroundStates SpinUpButtonBackground
		{
			get
			{
				if( m_spinUpButtonBackground == null)
				{
					m_spinUpButtonBackground = new SpinUpButtonBackgroundStates();
					Init( m_spinUpButtonBackground );
				}
				return m_spinUpButtonBackground;
			}
			set{ m_spinUpButtonBackground = value;}
		}
		
		/// <summary>
		/// Lazily created SpecialGroupStates; Init is called once per created instance, not once
		/// per get.
		/// </summary>
		internal SpecialGroupStates SpecialGroup
		{
			get
			{
				if( m_specialGroup == null)
				{
					m_specialGroup = new SpecialGroupStates();
					Init( m_specialGroup );
				}
				return m_specialGroup;
			}
			set{ m_specialGroup = value;}
		}

		/// <summary>
		/// Lazily created text box border states, cached in the same way as the spin states above.
		/// </summary>
		internal TextBoxBorderStates TextBoxBorder
		{
			get
			{
				if( m_textBoxBorder == null)
				{
					m_textBoxBorder = new TextBoxBorderStates();
					Init( m_textBoxBorder );
				}
				return m_textBoxBorder;
			}
			set{ m_textBoxBorder = value;}
		}

		/// <summary>
		/// Lazily created toolbar button states; replacing them through the setter skips Init, so a
		/// caller that assigns an instance is responsible for preparing it.
		/// </summary>
		internal ToolBarButtonStates ToolBarButton
		{
			get
			{
				if( m_toolBarButton == null)
				{
					m_toolBarButton = new ToolBarButtonStates();
					Init( m_toolBarButton );
				}
				return m_toolBarButton;
			}
			set{ m_toolBarButton = value;}
		}

		/// <summary>
		/// Lazily created explorer-style toolbar button states, following the same caching rule as
		/// ToolBarButton.
		/// </summary>
		internal ExplorerToolBarButtonStates ExplorerToolBarButton
		{
			get
			{
				if( m_explorerToolBarButton == null)
				{
					m_explorerToolBarButton = new ExplorerToolBarButtonStates();
					Init( m_explorerToolBarButton );
				}
				return m_explorerToolBarButton;
			}
			set{ m_explorerToolBarButton = value;}
		}

		/// <summary>
		/// Lazily created TreeStates, built and passed to Init the first time the field is found
		/// null.
		/// </summary>
		internal TreeStates Tree
		{
			get
			{
				if( m_tree == null)
				{
					m_tree = new TreeStates();
					Init( m_tree );
				}
				return m_tree;
			}
			set{ m_tree = value;}
		}

		#region Button
		/// <summary>
		/// Maps a button state to one member of this.Button. Flags are tested in a fixed order and
		/// the first true flag wins: Idle, Down, Hot, Disabled, Focused, Accept, then Idle again as
		/// the fallback. Every path assigns the out parameter before returning. Because this is
		/// virtual and every PaintButton overload routes through it, overriding it changes all
		/// three overloads at once.
		/// </summary>
		internal virtual void SelectButtonPaintables( ButtonUIState state, out IPaintable buttonPaintable )
		{
			// Idle is tested first, so a state that reports idle together with any other flag
			// always draws the idle look.
			if( state.IsIdle )
			{
				buttonPaintable = this.Button.Idle;
				return;
			}
			
			// Down is tested before Hot, so a button that is pressed while the pointer is over it
			// shows the pressed look rather than the hover look.
			if( state.IsDown )
			{
				buttonPaintable = this.Button.Down;
				return;
			}

			if( state.IsHot )
			{
				buttonPaintable = this.Button.Hot;
				return;
			}

			// Disabled comes after Down and Hot, so a state with both Hot and Disabled set picks
			// the hot paintable.
			if( state.IsDisabled )
			{
				buttonPaintable = this.Button.Disabled;
				return;
			}

			if( state.IsFocused )
			{
				buttonPaintable = this.Button.Focused;
				return;
			}

			// The accept (default button) look is used only when none of the earlier flags is set,
			// for example a non-focused default button that is not idle.
			if( state.IsAcceptButton )
			{
				buttonPaintable = this.Button.Accept;
				return;
			}

			// No flag matched, so the idle paintable serves as the neutral look.
			buttonPaintable = this.Button.Idle;
		}

		/// <summary>
		/// Paints the chosen button face without caller colors, then overlays a focus rectangle
		/// when the state is focused. The focus check reads uiState directly, not the selected
		/// paintable, so a focused button that is also hot still gets the dotted rectangle on top
		/// of its hot face.
		/// </summary>
		public override void PaintButton
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			IPaintable buttonPaintable;
			this.SelectButtonPaintables( uiState, out buttonPaintable );
			buttonPaintable.Paint( graphics, rectangle, opacity );
			if( uiState.IsFocused == true )
			{
				// Shrinks the rectangle by 3 pixels on every side so the focus cue sits inside the
				// face's border; for example, (0,0) 75x23 becomes (3,3) 69x17. Rectangle is a
				// struct, so this changes only the local copy, not the caller's value.
				rectangle.Inflate( -3, -3 );
				// With no caller colors available, this overload draws the focus cue using the
				// system control text and control colors.
				ControlPaint.DrawFocusRectangle
					( graphics, rectangle, SystemColors.ControlText, SystemColors.Control );
			}
		}

		/// <summary>
		/// Same select-then-paint sequence, but the caller's fore and back colors go both to the
		/// paintable and to the focus rectangle, so the cue matches the custom colors.
		/// </summary>
		public override void PaintButton
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			IPaintable buttonPaintable;
			this.SelectButtonPaintables( uiState, out buttonPaintable );
			buttonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );

			// Painting the face first and the focus rectangle second keeps the cue visible on top
			// of the face.
			if( uiState.IsFocused == true )
			{
				rectangle.Inflate( -3, -3 );
				ControlPaint.DrawFocusRectangle
					( graphics, rectangle, foreColor, backColor );
			}
		}

		/// <summary>
		/// Image-aware overload. The paintable receives the background image with its alignment and
		/// style, plus the colors and opacity.
		/// </summary>
		public override void PaintButton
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
			IPaintable buttonPaintable;
			this.SelectButtonPaintables( uiState, out buttonPaintable );
			// The flag passed before opacity is true when the state is not disabled, so the
			// paintable can tell enabled from disabled drawing even when a higher-priority flag
			// chose the face.
			buttonPaintable.Paint
				( graphics, rectangle, foreColor, backColor,
				backgroundImage, backgroundImageAlignment, backgroundImageStyle, uiState.IsDisabled == false, opacity );

			// Same 3-pixel inset and caller-colored focus rectangle as the color overload.
			if( uiState.IsFocused == true )
			{
				rectangle.Inflate( -3, -3 );
				ControlPaint.DrawFocusRectangle
					( graphics, rectangle, foreColor, backColor );
			}
		}
		#endregion
		#region Horizontal Chevron Button
		/// <summary>
		/// Chevron button selection uses the push-button order without the Accept step: Idle, Down,
		/// Hot, Disabled, Focused, then Idle as the fallback.
		/// </summary>
		internal virtual void SelectHorizontalChevronButtonPaintables( ButtonUIState state, out IPaintable HorizontalChevronButtonPaintable )
		{
			if( state.IsIdle )
			{
				HorizontalChevronButtonPaintable = this.HorizontalChevronButton.Idle;
				return;
			}
			
			if( state.IsDown )
			{
				HorizontalChevronButtonPaintable = this.HorizontalChevronButton.Down;
				return;
			}

			if( state.IsHot )
			{
				HorizontalChevronButtonPaintable = this.HorizontalChevronButton.Hot;
				return;
			}

			if( state.IsDisabled )
			{
				HorizontalChevronButtonPaintable = this.HorizontalChevronButton.Disabled;
				return;
			}

			if( state.IsFocused )
			{
				HorizontalChevronButtonPaintable = this.HorizontalChevronButton.Focused;
				return;
			}

			HorizontalChevronButtonPaintable = this.HorizontalChevronButton.Idle;
		}

		/// <summary>
		/// Draws the horizontal chevron button with the paintable's own colors at the given
		/// opacity; no focus rectangle is added here.
		/// </summary>
		public override void PaintHorizontalChevronButton
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			IPaintable HorizontalChevronButtonPaintable;
			this.SelectHorizontalChevronButtonPaintables( uiState, out HorizontalChevronButtonPaintable );
			HorizontalChevronButtonPaintable.Paint( graphics, rectangle, opacity );
		}

		/// <summary>
		/// Passes the caller's colors through to the selected chevron paintable.
		/// </summary>
		public override void PaintHorizontalChevronButton
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			IPaintable HorizontalChevronButtonPaintable;
			this.SelectHorizontalChevronButtonPaintables( uiState, out HorizontalChevronButtonPaintable );
			HorizontalChevronButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}

		public override void PaintHorizontalChevronButton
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
			IPaintable HorizontalChevronButtonPaintable;
			this.SelectHorizontalChevronButtonPaintables( uiState, out HorizontalChevronButtonPaintable );
			HorizontalChevronButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}
		#endregion 
		#region Horizontal Chevron Button Background
		/// <summary>
		/// Background selection stops after Disabled, so a state whose only flag is Focused falls
		/// through to the Idle background.
		/// </summary>
		internal virtual void SelectHorizontalChevronButtonBackgroundPaintables( ButtonUIState uiState, out IPaintable HorizontalChevronButtonBackgroundPaintable )
		{
			if( uiState.IsIdle )
			{
				HorizontalChevronButtonBackgroundPaintable = this.HorizontalChevronButtonBackground.Idle;
				return;
			}
			
			if( uiState.IsDown )
			{
				HorizontalChevronButtonBackgroundPaintable = this.HorizontalChevronButtonBackground.Down;
				return;
			}

			if( uiState.IsHot )
			{
				HorizontalChevronButtonBackgroundPaintable = this.HorizontalChevronButtonBackground.Hot;
				return;
			}

			if( uiState.IsDisabled )
			{
				HorizontalChevronButtonBackgroundPaintable = this.HorizontalChevronButtonBackground.Disabled;
				return;
			}

			HorizontalChevronButtonBackgroundPaintable = this.HorizontalChevronButtonBackground.Idle;
		}

		/// <summary>
		/// Select-then-paint for the horizontal chevron background, using only opacity.
		/// </summary>
		public override void PaintHorizontalChevronButtonBackground
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			IPaintable HorizontalChevronButtonBackgroundPaintable;
			this.SelectHorizontalChevronButtonBackgroundPaintables( uiState, out HorizontalChevronButtonBackgroundPaintable );
			HorizontalChevronButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
		}

		/// <summary>
		/// The colored variant forwards fore and back colors to the chosen background paintable.
		/// </summary>
		public override void PaintHorizontalChevronButtonBackground
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			IPaintable HorizontalChevronButtonBackgroundPaintable;
			this.SelectHorizontalChevronButtonBackgroundPaintables( uiState, out HorizontalChevronButtonBackgroundPaintable );
			HorizontalChevronButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}

		public override void PaintHorizontalChevronButtonBackground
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
			IPaintable HorizontalChevronButtonBackgroundPaintable;
			this.SelectHorizontalChevronButtonBackgroundPaintables( uiState, out HorizontalChevronButtonBackgroundPaintable );
			HorizontalChevronButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}
		#endregion 
		#region Horizontal Chevron Glyph
		internal virtual void SelectHorizontalChevronGlyphPaintables( ButtonUIState uiState, out IPaintable HorizontalChevronGlyphPaintable )
		{
			HorizontalChevronGlyphPaintable = this.HorizontalChevronGlyph.Idle;
		}

		/// <summary>
		/// The glyph is chosen through SelectHorizontalChevronGlyphPaintables, so an override of
		/// that method controls what every glyph overload draws.
		/// </summary>
		public override void PaintHorizontalChevronGlyph
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			IPaintable HorizontalChevronGlyphPaintable;
			this.SelectHorizontalChevronGlyphPaintables( uiState, out HorizontalChevronGlyphPaintable );
			HorizontalChevronGlyphPaintable.Paint( graphics, rectangle, opacity );
		}

		/// <summary>
		/// Colored glyph drawing, using the same selector as the opacity-only overload.
		/// </summary>
		public override void PaintHorizontalChevronGlyph
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			IPaintable HorizontalChevronGlyphPaintable;
			this.SelectHorizontalChevronGlyphPaintables( uiState, out HorizontalChevronGlyphPaintable );
			HorizontalChevronGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}
		#endregion 
		#region Vertical Chevron Button
		/// <summary>
		/// Vertical chevron selection follows the same five-flag order as the horizontal chevron
		/// button.
		/// </summary>
		internal virtual void SelectVerticalChevronButtonPaintables( ButtonUIState state, out IPaintable VerticalChevronButtonPaintable )
		{
			if( state.IsIdle )
			{
				VerticalChevronButtonPaintable = this.VerticalChevronButton.Idle;
				return;
			}
			
			if( state.IsDown )
			{
				VerticalChevronButtonPaintable = this.VerticalChevronButton.Down;
				return;
			}

			if( state.IsHot )
			{
				VerticalChevronButtonPaintable = this.VerticalChevronButton.Hot;
				return;
			}

			if( state.IsDisabled )
			{
				VerticalChevronButtonPaintable = this.VerticalChevronButton.Disabled;
				return;
			}

			if( state.IsFocused )
			{
				VerticalChevronButtonPaintable = this.VerticalChevronButton.Focused;
				return;
			}

			VerticalChevronButtonPaintable = this.VerticalChevronButton.Idle;
		}

		/// <summary>
		/// Draws the vertical chevron button at the requested opacity.
		/// </summary>
		public override void PaintVerticalChevronButton
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			IPaintable VerticalChevronButtonPaintable;
			this.SelectVerticalChevronButtonPaintables( uiState, out VerticalChevronButtonPaintable );
			VerticalChevronButtonPaintable.Paint( graphics, rectangle, opacity );
		}

		/// <summary>
		/// Forwards the caller's colors to the chosen vertical chevron paintable.
		/// </summary>
		public override void PaintVerticalChevronButton
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			IPaintable VerticalChevronButtonPaintable;
			this.SelectVerticalChevronButtonPaintables( uiState, out VerticalChevronButtonPaintable );
			VerticalChevronButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}

		public override void PaintVerticalChevronButton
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
			IPaintable VerticalChevronButtonPaintable;
			this.SelectVerticalChevronButtonPaintables( uiState, out VerticalChevronButtonPaintable );
			VerticalChevronButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}
		#endregion 
		#region Vertical Chevron Button Background
		/// <summary>
		/// As with the horizontal chevron background, Focused is not tested, so a focused-only
		/// state uses the Idle background.
		/// </summary>
		internal virtual void SelectVerticalChevronButtonBackgroundPaintables( ButtonUIState uiState, out IPaintable VerticalChevronButtonBackgroundPaintable )
		{
			if( uiState.IsIdle )
			{
				VerticalChevronButtonBackgroundPaintable = this.VerticalChevronButtonBackground.Idle;
				return;
			}
			
			if( uiState.IsDown )
			{
				VerticalChevronButtonBackgroundPaintable = this.VerticalChevronButtonBackground.Down;
				return;
			}

			if( uiState.IsHot )
			{
				VerticalChevronButtonBackgroundPaintable = this.VerticalChevronButtonBackground.Hot;
				return;
			}

			if( uiState.IsDisabled )
			{
				VerticalChevronButtonBackgroundPaintable = this.VerticalChevronButtonBackground.Disabled;
				return;
			}

			VerticalChevronButtonBackgroundPaintable = this.VerticalChevronButtonBackground.Idle;
		}

		/// <summary>
		/// Select-then-paint for the vertical chevron background, using only opacity.
		/// </summary>
		public override void PaintVerticalChevronButtonBackground
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			IPaintable VerticalChevronButtonBackgroundPaintable;
			this.SelectVerticalChevronButtonBackgroundPaintables( uiState, out VerticalChevronButtonBackgroundPaintable );
			VerticalChevronButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
		}

		/// <summary>
		/// Colored variant of the vertical chevron background.
		/// </summary>
		public override void PaintVerticalChevronButtonBackground
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			IPaintable VerticalChevronButtonBackgroundPaintable;
			this.SelectVerticalChevronButtonBackgroundPaintables( uiState, out VerticalChevronButtonBackgroundPaintable );
			VerticalChevronButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}

		public override void PaintVerticalChevronButtonBackground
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
			IPaintable VerticalChevronButtonBackgroundPaintable;
			this.SelectVerticalChevronButtonBackgroundPaintables( uiState, out VerticalChevronButtonBackgroundPaintable );
			VerticalChevronButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}
		#endregion 
		#region Vertical Chevron Glyph
		internal virtual void SelectVerticalChevronGlyphPaintables( ButtonUIState uiState, out IPaintable VerticalChevronGlyphPaintable )
		{
			VerticalChevronGlyphPaintable = this.VerticalChevronGlyph.Idle;
		}

		/// <summary>
		/// Vertical chevron glyph drawing goes through its own virtual selector, in the same way as
		/// the horizontal glyph.
		/// </summary>
		public override void PaintVerticalChevronGlyph
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			IPaintable VerticalChevronGlyphPaintable;
			this.SelectVerticalChevronGlyphPaintables( uiState, out VerticalChevronGlyphPaintable );
			VerticalChevronGlyphPaintable.Paint( graphics, rectangle, opacity );
		}

		/// <summary>
		/// Colored vertical chevron glyph.
		/// </summary>
		public override void PaintVerticalChevronGlyph
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			IPaintable VerticalChevronGlyphPaintable;
			this.SelectVerticalChevronGlyphPaintables( uiState, out VerticalChevronGlyphPaintable );
			VerticalChevronGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}
		#endregion 
		#region Close Button
		/// <summary>
		/// Close button selection follows the order Idle, Down, Hot, Disabled, Focused, with Idle
		/// as the fallback.
		/// </summary>
		internal virtual void SelectCloseButtonPaintables( ButtonUIState uiState, out IPaintable CloseButtonPaintable )
		{
			if( uiState.IsIdle )
			{
				CloseButtonPaintable = this.CloseButton.Idle;
				return;
			}
			
			if( uiState.IsDown )
			{
				CloseButtonPaintable = this.CloseButton.Down;
				return;
			}

			if( uiState.IsHot )
			{
				CloseButtonPaintable = this.CloseButton.Hot;
				return;
			}

			if( uiState.IsDisabled )
			{
				CloseButtonPaintable = this.CloseButton.Disabled;
				return;
			}

			if( uiState.IsFocused )
			{
				CloseButtonPaintable = this.CloseButton.Focused;
				return;
			}

			CloseButtonPaintable = this.CloseButton.Idle;
		}

		/// <summary>
		/// Draws the close button face chosen for the current state.
		/// </summary>
		public override void PaintCloseButton
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			IPaintable CloseButtonPaintable;
			this.SelectCloseButtonPaintables( uiState, out CloseButtonPaintable );
			CloseButtonPaintable.Paint( graphics, rectangle, opacity );
		}

		/// <summary>
		/// Forwards the caller's colors to the chosen close button paintable.
		/// </summary>
		public override void PaintCloseButton
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			IPaintable CloseButtonPaintable;
			this.SelectCloseButtonPaintables( uiState, out CloseButtonPaintable );
			CloseButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}

		public override void PaintCloseButton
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
			IPaintable CloseButtonPaintable;
			this.SelectCloseButtonPaintables( uiState, out CloseButtonPaintable );
			CloseButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}
		#endregion 
		#region Close Button Background
		/// <summary>
		/// Close background selection has no Focused step: after Disabled, any remaining state maps
		/// to Idle.
		/// </summary>
		internal virtual void SelectCloseButtonBackgroundPaintables( ButtonUIState uiState, out IPaintable CloseButtonBackgroundPaintable )
		{
			if( uiState.IsIdle )
			{
				CloseButtonBackgroundPaintable = this.CloseButtonBackground.Idle;
				return;
			}
			
			if( uiState.IsDown )
			{
				CloseButtonBackgroundPaintable = this.CloseButtonBackground.Down;
				return;
			}

			if( uiState.IsHot )
			{
				CloseButtonBackgroundPaintable = this.CloseButtonBackground.Hot;
				return;
			}

			if( uiState.IsDisabled )
			{
				CloseButtonBackgroundPaintable = this.CloseButtonBackground.Disabled;
				return;
			}

			CloseButtonBackgroundPaintable = this.CloseButtonBackground.Idle;
		}

		/// <summary>
		/// Select-then-paint for the close button background.
		/// </summary>
		public override void PaintCloseButtonBackground
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			IPaintable CloseButtonBackgroundPaintable;
			this.SelectCloseButtonBackgroundPaintables( uiState, out CloseButtonBackgroundPaintable );
			CloseButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
		}

		/// <summary>
		/// Colored close button background.
		/// </summary>
		public override void PaintCloseButtonBackground
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			IPaintable CloseButtonBackgroundPaintable;
			this.SelectCloseButtonBackgroundPaintables( uiState, out CloseButtonBackgroundPaintable );
			CloseButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}

		public override void PaintCloseButtonBackground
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
			IPaintable CloseButtonBackgroundPaintable;
			this.SelectCloseButtonBackgroundPaintables( uiState, out CloseButtonBackgroundPaintable );
			CloseButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}
		#endregion 
		#region Close Glyph
		/// <summary>
		/// Close glyph selection tracks Down, Hot and Disabled, so the glyph can change with the
		/// face while focus alone leaves it Idle.
		/// </summary>
		internal virtual void SelectCloseGlyphPaintables( ButtonUIState uiState, out IPaintable CloseGlyphPaintable )
		{
			if( uiState.IsIdle )
			{
				CloseGlyphPaintable = this.CloseGlyph.Idle;
				return;
			}
			
			if( uiState.IsDown )
			{
				CloseGlyphPaintable = this.CloseGlyph.Down;
				return;
			}

			if( uiState.IsHot )
			{
				CloseGlyphPaintable = this.CloseGlyph.Hot;
				return;
			}

			if( uiState.IsDisabled )
			{
				CloseGlyphPaintable = this.CloseGlyph.Disabled;
				return;
			}

			CloseGlyphPaintable = this.CloseGlyph.Idle;
		}

		/// <summary>
		/// Draws the close glyph for the current state at the given opacity.
		/// </summary>
		public override void PaintCloseGlyph
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			IPaintable CloseGlyphPaintable;
			this.SelectCloseGlyphPaintables( uiState, out CloseGlyphPaintable );
			CloseGlyphPaintable.Paint( graphics, rectangle, opacity );
		}

		/// <summary>
		/// Colored close glyph.
		/// </summary>
		public override void PaintCloseGlyph
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			IPaintable CloseGlyphPaintable;
			this.SelectCloseGlyphPaintables( uiState, out CloseGlyphPaintable );
			CloseGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}
		#endregion 
		/// <summary>
		/// Minimize has no paintables of its own here and is drawn exactly like a caption button
		/// with the same arguments. The call is virtual, so an override of PaintCaptionButton also
		/// changes minimize drawing.
		/// </summary>
		public override void PaintMinimizeButton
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
			this.PaintCaptionButton(
				graphics,
				rectangle,
				uiState,
				foreColor,
				backColor,
				backgroundImage,
				backgroundImageAlignment,
				backgroundImageStyle,
				opacity );
		}

		/// <summary>
		/// Maximize is drawn through the same caption-button path as minimize, with identical
		/// arguments.
		/// </summary>
		public override void PaintMaximizeButton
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
			this.PaintCaptionButton(
				graphics,
				rectangle,
				uiState,
				foreColor,
				backColor,
				backgroundImage,
				backgroundImageAlignment,
				backgroundImageStyle,
				opacity );
		}

		/// <summary>
		/// Restore also delegates to PaintCaptionButton, so the three window buttons differ only in
		/// what the caller passes.
		/// </summary>
		public override void PaintRestoreButton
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
			this.PaintCaptionButton(
				graphics,
				rectangle,
				uiState,
				foreColor,
				backColor,
				backgroundImage,
				backgroundImageAlignment,
				backgroundImageStyle,
				opacity );

		}
		#region Caption Button
		/// <summary>
		/// Caption button selection follows the order Idle, Down, Hot, Disabled, Focused, with Idle
		/// as the fallback; it drives the minimize, maximize and restore drawing above.
		/// </summary>
		internal virtual void SelectCaptionButtonPaintables( ButtonUIState uiState, out IPaintable CaptionButtonPaintable )
		{
			if( uiState.IsIdle )
			{
				CaptionButtonPaintable = this.CaptionButton.Idle;
				return;
			}
			
			if( uiState.IsDown )
			{
				CaptionButtonPaintable = this.CaptionButton.Down;
				return;
			}

			if( uiState.IsHot )
			{
				CaptionButtonPaintable = this.CaptionButton.Hot;
				return;
			}

			if( uiState.IsDisabled )
			{
				CaptionButtonPaintable = this.CaptionButton.Disabled;
				return;
			}

			if( uiState.IsFocused )
			{
				CaptionButtonPaintable = this.CaptionButton.Focused;
				return;
			}

			CaptionButtonPaintable = this.CaptionButton.Idle;
		}

		/// <summary>
		/// Opacity-only caption button drawing.
		/// </summary>
		public override void PaintCaptionButton
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			IPaintable CaptionButtonPaintable;
			this.SelectCaptionButtonPaintables( uiState, out CaptionButtonPaintable );
			CaptionButtonPaintable.Paint( graphics, rectangle, opacity );
		}

		/// <summary>
		/// Forwards the caller's colors to the chosen caption button paintable.
		/// </summary>
		public override void PaintCaptionButton
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			IPaintable CaptionButtonPaintable;
			this.SelectCaptionButtonPaintables( uiState, out CaptionButtonPaintable );
			CaptionButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}

		public override void PaintCaptionButton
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
			IPaintable CaptionButtonPaintable;
			this.SelectCaptionButtonPaintables( uiState, out CaptionButtonPaintable );
			CaptionButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}
		#endregion 
		#region Caption Button Background
		/// <summary>
		/// Unlike the close and chevron backgrounds, the caption background does test Focused, so a
		/// focused-only caption button gets a distinct background.
		/// </summary>
		internal virtual void SelectCaptionButtonBackgroundPaintables( ButtonUIState uiState, out IPaintable CaptionButtonBackgroundPaintable )
		{
			if( uiState.IsIdle )
			{
				CaptionButtonBackgroundPaintable = this.CaptionButtonBackground.Idle;
				return;
			}
			
			if( uiState.IsDown )
			{
				CaptionButtonBackgroundPaintable = this.CaptionButtonBackground.Down;
				return;
			}

			if( uiState.IsHot )
			{
				CaptionButtonBackgroundPaintable = this.CaptionButtonBackground.Hot;
				return;
			}

			if( uiState.IsDisabled )
			{
				CaptionButtonBackgroundPaintable = this.CaptionButtonBackground.Disabled;
				return;
			}

			if( uiState.IsFocused )
			{
				CaptionButtonBackgroundPaintable = this.CaptionButtonBackground.Focused;
				return;
			}

			CaptionButtonBackgroundPaintable = this.CaptionButtonBackground.Idle;
		}

		/// <summary>
		/// Select-then-paint for the caption button background.
		/// </summary>
		public override void PaintCaptionButtonBackground
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			IPaintable CaptionButtonBackgroundPaintable;
			this.SelectCaptionButtonBackgroundPaintables( uiState, out CaptionButtonBackgroundPaintable );
			CaptionButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
		}

		/// <summary>
		/// Colored caption button background.
		/// </summary>
		public override void PaintCaptionButtonBackground
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			IPaintable CaptionButtonBackgroundPaintable;
			this.SelectCaptionButtonBackgroundPaintables( uiState, out CaptionButtonBackgroundPaintable );
			CaptionButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}

		public override void PaintCaptionButtonBackground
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
			IPaintable CaptionButtonBackgroundPaintable;
			this.SelectCaptionButtonBackgroundPaintables( uiState, out CaptionButtonBackgroundPaintable );
			CaptionButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}
		#endregion 
		#region Caption Glyph
		/// <summary>
		/// Caption glyph selection covers Idle, Down, Hot and Disabled; any other state, focus
		/// included, yields Idle.
		/// </summary>
		internal virtual void SelectCaptionGlyphPaintables( ButtonUIState state, out IPaintable CaptionGlyphPaintable )
		{
			if( state.IsIdle )
			{
				CaptionGlyphPaintable = this.CaptionGlyph.Idle;
				return;
			}
			
			if( state.IsDown )
			{
				CaptionGlyphPaintable = this.CaptionGlyph.Down;
				return;
			}

			if( state.IsHot )
			{
				CaptionGlyphPaintable = this.CaptionGlyph.Hot;
				return;
			}

			if( state.IsDisabled )
			{
				CaptionGlyphPaintable = this.CaptionGlyph.Disabled;
				return;
			}

			CaptionGlyphPaintable = this.CaptionGlyph.Idle;
		}

		/// <summary>
		/// Draws the caption glyph at the given opacity.
		/// </summary>
		public override void PaintCaptionGlyph
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			double opacity
			)
		{
			IPaintable CaptionGlyphPaintable;
			this.SelectCaptionGlyphPaintables( uiState, out CaptionGlyphPaintable );
			CaptionGlyphPaintable.Paint( graphics, rectangle, opacity );
		}

		/// <summary>
		/// Colored caption glyph.
		/// </summary>
		public override void PaintCaptionGlyph
			(
			Graphics graphics,
			Rectangle rectangle,
			ButtonUIState uiState,
			Color foreColor,
			Color backColor,
			double opacity
			)
		{
			IPaintable CaptionGlyphPaintable;
			this.SelectCaptionGlyphPaintables( uiState, out CaptionGlyphPaintable );
			CaptionGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
		}
		#endregion 
		/// <summary>
		/// Builds a new Margins with 1 for each of its four constructor arguments on every call, so
		/// each caller gets its own value.
		/// </summary>
		public static Margins RowHeaderMargins()
		{
			Margins returnValue = new Margins( 1, 1, 1, 1 );

			return returnValue;
		}

		/// <summary>
		/// Centers a square of side selectionGlyphSize inside rectangle by integer arithmetic. Odd
		/// sizes round toward the top-left. If the glyph is larger than the cell, X or Y lands
		/// before the cell's edge, because nothing clamps the result.
		/// </summary>
		public override void CalculateRowHeaderRectangle
			(
			Rectangle rectangle,
			RowHeaderUIState uiState, 
			bool rightToLeft, 
			int selectionGlyphSize, 
			out Rectangle glyphRectangle 
			)
		{
			// The out struct must be definitely assigned before its Width and Height property
			// setters can be called, so it starts as Empty.
			glyphRectangle = Rectangle.Empty;

			glyphRectangle.Width = selectionGlyphSize;
			glyphRectangle.Height = selectionGlyphSize;
			// Example: a cell at Y=20 with height 17 and glyph size 9 gives 20 + 8 - 4 = 24, so
			// the glyph spans 24 to 33, leaving 4 pixels above and 4 below inside the 20 to 37
			// cell.
			glyphRectangle.Y = rectangle.Top + ( rectangle.Height / 2 ) - ( selectionGlyphSize / 2 );
			// Example: a cell at X=10 with width 30 and glyph size 9 gives 10 + 15 - 4 = 21,
			// leaving 11 pixels on the left and 10 on the right because of the rounding of 9 / 2.
			glyphRectangle.X = rectangle.Left + ( rectangle.Width / 2 ) - ( selectionGlyphSize / 2 );
		}
	}
}
