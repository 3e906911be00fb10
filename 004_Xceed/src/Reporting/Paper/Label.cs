/*
 * Describes a text element of a paper report, drawn by the LabelRenderer its attribute names. It
 * holds a static text or a StringExpression, a font, a color with a brush built from it, and
 * layout options. Every constructor funnels into Initialize, which fills in defaults for a missing
 * text or font and sets the packed options. Alignments, trimming, clipping and wrapping are not
 * fields: they are bit ranges packed into the inherited Flags integer and read and written through
 * shift-and-mask properties. Most settings pair a plain value with an optional expression and an
 * ExpressionSchedule, and Initialize sets six of these schedules to EveryPage.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;

using Xceed.Reporting.Paper;
using Xceed.Reporting.Paper.Render;

namespace Xceed.Reporting.Paper
{
	[DefaultRenderer( typeof( Xceed.Reporting.Paper.Render.LabelRenderer ) )]
	[DefaultProperty( "Text" )]
	internal class Label : Xceed.Reporting.Paper.Element
	{
		/// <summary>
		/// Subclasses that pack their own options into Flags start at bit 18, just past WordWrap,
		/// because bits 9 through 17 are taken by the masks below.
		/// </summary>
		protected const int FirstUnusedFlagBit = 18;

		#region public static System.Drawing.Font DefaultFont = new System.Drawing.Font( System.Drawing.FontFamily.GenericSerif, 12f );
		/// <summary>
		/// Shared fallback for constructors that get no font: a 12-point generic serif. Every label
		/// built without a font holds this same instance. The field is public and writable, so
		/// replacing it affects only labels created afterwards.
		/// </summary>
		public static System.Drawing.Font DefaultFont = new System.Drawing.Font( System.Drawing.FontFamily.GenericSerif, 12f );
		#endregion //public static System.Drawing.Font DefaultFont = new System.Drawing.Font( System.Drawing.FontFamily.GenericSerif, 12f );




		#region CONSTRUCTORS
		public Label()
		{
			Initialize( null, null, null, Color.Black );
		}

		public Label( string text )
		{
			Initialize( text, null, null, Color.Black );
		}

		/// <summary>
		/// Unlike the fallback, the style overloads build a new 12-point generic sans-serif font,
		/// so Label("x") and Label("x", FontStyle.Regular) end up with different font families.
		/// </summary>
		public Label( string text, FontStyle style )
		{
			Font newFont = new Font( FontFamily.GenericSansSerif, 12, style );
			Initialize( text, null, newFont, Color.Black );
		}

		public Label( string text, float size, FontStyle style )
		{
			Font newFont = new Font( FontFamily.GenericSansSerif, size, style );
			Initialize( text, null, newFont, Color.Black );
		}

		public Label( string text, Font font )
		{
			Initialize( text, null, font, Color.Black );
		}

		/// <summary>
		/// Width is the inherited element width; it is assigned after Initialize, which never
		/// touches it.
		/// </summary>
		public Label( string text, Font font, System.Double width )
		{
			Initialize( text, null, font, Color.Black );
			this.Width = width;
		}

		/// <summary>
		/// The borders go to the Element base constructor; the label's own defaults are then
		/// applied exactly as in the text-only overload.
		/// </summary>
		public Label( string text, params Border[] borders )
			: base( borders )
		{
			Initialize( text, null, null, Color.Black );
		}

		/// <summary>
		/// Text still becomes "Label" here, because Initialize replaces a null text; the expression
		/// is stored in TextExpression next to it.
		/// </summary>
		public Label( StringExpression textExpression )
		{
			Initialize( null, textExpression, null, Color.Black );
		}

		public Label( StringExpression textExpression, params Border[] borders )
			: base( borders )
		{
			Initialize( null, textExpression, null, Color.Black );
		}

		public Label( string text, Font font, Color color )
		{
			Initialize( text, null, font, color );
		}

		public Label( StringExpression textExpression, Font font, Color color )
		{
			Initialize( null, textExpression, font, color );
		}

		/// <summary>
		/// Protected entry point that lets subclasses pass both a text and an expression in one
		/// call.
		/// </summary>
		protected Label( string text, StringExpression textExpression, Font font, Color color )
		{
			Initialize( text, textExpression, font, color );
		}

		#endregion //CONSTRUCTORS

		/// <summary>
		/// Common body of every constructor. A null text becomes "Label" and a null font becomes
		/// DefaultFont; color has no null case because Color is a struct. The brush is built from
		/// the color and remembered in ownedBrush, which is how the Color setter later knows which
		/// brush it may dispose.
		/// </summary>
		private void Initialize( string text, StringExpression textExpression, Font font, Color color )
		{
			// Set Defaults.
			if( text == null )
				text = "Label";

			if( font == null )
				font = Label.DefaultFont;

			this.TextInternal = text;
			this.FontColorInternal = color;
			this.FontInternal = font;
			this.BrushInternal = this.ownedBrush = new SolidBrush( FontColorInternal );

			// These setters pack into Flags. Near is 0 for both alignments, EllipsisWord (4) lands
			// at 4 << 13 = 0x8000, and the two booleans set bits 16 and 17.
			this.HorizontalAlignment = StringAlignment.Near;
			this.VerticalAlignment = StringAlignment.Near;
			this.Trimming = StringTrimming.EllipsisWord;
			this.WordWrap = true;
			this.ClipPartialLine = true;

			this.TextExpressionInternal = textExpression;

			// Only these six schedules are set here; the alignment, trimming, clip and wrap
			// schedules keep the value their fields start with.
			this.TextExpressionScheduleInternal = ExpressionSchedule.EveryPage;
			this.FontExpressionScheduleInternal = ExpressionSchedule.EveryPage;
			this.BrushExpressionScheduleInternal = ExpressionSchedule.EveryPage;
			this.ColorExpressionScheduleInternal = ExpressionSchedule.EveryPage;
			this.FontSizeExpressionScheduleInternal = ExpressionSchedule.EveryPage;
			this.FontStyleExpressionScheduleInternal = ExpressionSchedule.EveryPage;

			this.FavorPhysicalHeight = true;
		}

		#region Public Properties

		#region Text
		protected string TextInternal;

		[DefaultValue( "Label" )]
		public string Text
		{
			get
			{
				return this.TextInternal;
			}
			set
			{
				this.TextInternal = value;
			}
		}
		#endregion //Text

		#region TextExpression
		/// <summary>
		/// Null by default; setting it leaves Text as it is, so the label can carry both values at
		/// once.
		/// </summary>
		protected StringExpression TextExpressionInternal;

		[System.ComponentModel.DefaultValue( null )]
		public StringExpression TextExpression
		{
			get
			{
				return this.TextExpressionInternal;
			}
			set
			{
				this.TextExpressionInternal = value;
			}
		}
		#endregion //TextExpression

		#region TextExpressionSchedule
		protected ExpressionSchedule TextExpressionScheduleInternal;

		[DefaultValue( ExpressionSchedule.EveryPage )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ExpressionSchedule TextExpressionSchedule
		{
			get
			{
				return this.TextExpressionScheduleInternal;
			}
			set
			{
				this.TextExpressionScheduleInternal = value;
			}
		}
		#endregion //TextExpressionSchedule
		
		#region HorizontalAlignment

		/// <summary>
		/// Lowest bit of each option inside the inherited Flags integer; FlagMasks gives the width
		/// of each range.
		/// </summary>
		private enum FlagBits
		{
			HorizontalAlignment = 9,
			VerticalAlignment = 11,
			Trimming = 13,
			ClipPartialLine = 16,
			WordWrap = 17,
		}

		/// <summary>
		/// Two bits each for the alignments (9-10 and 11-12), three for trimming (13-15), then the
		/// single bits 16 and 17. The ranges must not overlap, or writing one option would change
		/// another.
		/// </summary>
		[Flags]
		private enum FlagMasks
		{
			HorizontalAlignment = 0x600, //equal to 1536
			VerticalAlignment = 0x1800, //equal to 6144
			Trimming = 0xE000, //equal to 57344
			ClipPartialLine = 65536,
			WordWrap = 131072,
		}

		[DefaultValue( typeof( StringAlignment ), "Near" )]
		public StringAlignment HorizontalAlignment
		{
			get
			{
				// Keeps bits 9-10 and shifts them down: Flags holding 0x200 there reads back as 1,
				// which is StringAlignment.Center.
				return (StringAlignment)( ( this.Flags & (int)FlagMasks.HorizontalAlignment ) >> (int)FlagBits.HorizontalAlignment );
			}
			set
			{
				// Because & binds tighter than |, this clears the old two bits and then ORs in the
				// shifted value cut to the mask. Far (2) becomes 2 << 9 = 0x400; a value needing
				// more than two bits would lose its high bits.
				this.Flags = this.Flags & ~ (int)FlagMasks.HorizontalAlignment | ( ( (int)value << (int)FlagBits.HorizontalAlignment ) & (int)FlagMasks.HorizontalAlignment );
			}
		}
		#endregion //HorizontalAlignment

		#region HorizontalAlignmentExpression
		protected StringAlignmentExpression HorizontalAlignmentExpressionInternal;

		[DefaultValue( null )]
		public StringAlignmentExpression HorizontalAlignmentExpression
		{
			get
			{
				return this.HorizontalAlignmentExpressionInternal;
			}
			set
			{
				this.HorizontalAlignmentExpressionInternal = value;
			}
		}
		#endregion //HorizontalAlignmentExpression

		#region HorizontalAlignmentExpressionSchedule
		protected ExpressionSchedule HorizontalAlignmentExpressionScheduleInternal;

		[DefaultValue( ExpressionSchedule.EveryPage )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ExpressionSchedule HorizontalAlignmentExpressionSchedule
		{
			get
			{
				return this.HorizontalAlignmentExpressionScheduleInternal;
			}
			set
			{
				this.HorizontalAlignmentExpressionScheduleInternal = value;
			}
		}
		#endregion //HorizontalAlignmentExpressionSchedule

		#region VerticalAlignment

		[DefaultValue( typeof( StringAlignment ), "Near" )]
		public StringAlignment VerticalAlignment
		{
			get
			{
				// Same scheme at bits 11-12, for example Far (2) is read from 0x1000.
				return (StringAlignment)( ( this.Flags & (int)FlagMasks.VerticalAlignment ) >> (int)FlagBits.VerticalAlignment );
			}
			set
			{
				// Clearing before ORing matters: without the & ~mask, going from Far (0x1000) to
				// Center (0x800) would leave both bits set.
				this.Flags = this.Flags & ~ (int)FlagMasks.VerticalAlignment | ( ( (int)value << (int)FlagBits.VerticalAlignment ) & (int)FlagMasks.VerticalAlignment );
			}
		}
		#endregion //VerticalAlignment

		#region VerticalAlignmentExpression
		protected StringAlignmentExpression VerticalAlignmentExpressionInternal;

		[System.ComponentModel.DefaultValue( null )]
		public StringAlignmentExpression VerticalAlignmentExpression
		{
			get
			{
				return this.VerticalAlignmentExpressionInternal;
			}
			set
			{
				this.VerticalAlignmentExpressionInternal = value;
			}
		}
		#endregion //VerticalAlignmentExpression

		#region VerticalAlignmentExpressionSchedule
		protected ExpressionSchedule VerticalAlignmentExpressionScheduleInternal;

		[DefaultValue( ExpressionSchedule.EveryPage )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ExpressionSchedule VerticalAlignmentExpressionSchedule
		{
			get
			{
				return this.VerticalAlignmentExpressionScheduleInternal;
			}
			set
			{
				this.VerticalAlignmentExpressionScheduleInternal = value;
			}
		}
		#endregion //VerticalAlignmentExpressionSchedule
		
		#region Trimming

		[DefaultValue( typeof( StringTrimming ), "EllipsisWord" )]
		public StringTrimming Trimming
		{
			get
			{
				// Three bits hold every StringTrimming value from None (0) to EllipsisPath (5).
				return (StringTrimming)( ( this.Flags & (int)FlagMasks.Trimming ) >> (int)FlagBits.Trimming );
			}
			set
			{
				// Clear-then-set written as two statements, with the same result as the one-line
				// form the alignments use.
				this.Flags &= ~ (int)FlagMasks.Trimming;
				this.Flags |= ( (int)value << (int)FlagBits.Trimming ) & (int)FlagMasks.Trimming;
			}
		}
		#endregion //Trimming

		#region TrimmingExpression
		protected StringTrimmingExpression TrimmingExpressionInternal;

		[DefaultValue( null )]
		public StringTrimmingExpression TrimmingExpression
		{
			get
			{
				return this.TrimmingExpressionInternal;
			}
			set
			{
				this.TrimmingExpressionInternal = value;
			}
		}
		#endregion //TrimmingExpression

		#region TrimmingExpressionSchedule
		protected ExpressionSchedule TrimmingExpressionScheduleInternal;

		[DefaultValue( ExpressionSchedule.EveryPage )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ExpressionSchedule TrimmingExpressionSchedule
		{
			get
			{
				return this.TrimmingExpressionScheduleInternal;
			}
			set
			{
				this.TrimmingExpressionScheduleInternal = value;
			}
		}
		#endregion //TrimmingExpressionSchedule
		
		#region ClipPartialLine

		[DefaultValue( true )]
		public bool ClipPartialLine
		{
			get
			{
				// Each boolean option is a single bit, so any nonzero result after masking means
				// true.
				return ( ( this.Flags & (int)FlagMasks.ClipPartialLine ) != 0 );
			}
			set
			{
				if( value == true )
					this.Flags |= (int)FlagMasks.ClipPartialLine;
				else
					this.Flags &= ~ (int)FlagMasks.ClipPartialLine;
			}
		}
		#endregion //ClipPartialLine

		#region ClipPartialLineExpression
		protected BooleanExpression ClipPartialLineExpressionInternal;

		[DefaultValue( null )]
		public BooleanExpression ClipPartialLineExpression
		{
			get
			{
				return this.ClipPartialLineExpressionInternal;
			}
			set
			{
				this.ClipPartialLineExpressionInternal = value;
			}
		}
		#endregion //ClipPartialLineExpression

		#region ClipPartialLineExpressionSchedule
		protected ExpressionSchedule ClipPartialLineExpressionScheduleInternal;

		[DefaultValue( ExpressionSchedule.EveryPage )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ExpressionSchedule ClipPartialLineExpressionSchedule
		{
			get
			{
				return this.ClipPartialLineExpressionScheduleInternal;
			}
			set
			{
				this.ClipPartialLineExpressionScheduleInternal = value;
			}
		}
		#endregion //ClipPartialLineExpressionSchedule
		
		#region WordWrap

		[DefaultValue( true )]
		public bool WordWrap
		{
			get
			{
				return ( ( this.Flags & (int)FlagMasks.WordWrap ) != 0 );
			}
			set
			{
				if( value == true )
					this.Flags |= (int)FlagMasks.WordWrap;
				else
					this.Flags &= ~ (int)FlagMasks.WordWrap;
			}
		}
		#endregion //WordWrap

		#region WordWrapExpression
		protected BooleanExpression WordWrapExpressionInternal;

		[DefaultValue( null )]
		public BooleanExpression WordWrapExpression
		{
			get
			{
				return this.WordWrapExpressionInternal;
			}
			set
			{
				this.WordWrapExpressionInternal = value;
			}
		}
		#endregion //WordWrapExpression
		
		#region WordWrapExpressionSchedule
		protected ExpressionSchedule WordWrapExpressionScheduleInternal;

		[DefaultValue( ExpressionSchedule.EveryPage )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ExpressionSchedule WordWrapExpressionSchedule
		{
			get
			{
				return this.WordWrapExpressionScheduleInternal;
			}
			set
			{
				this.WordWrapExpressionScheduleInternal = value;
			}
		}
		#endregion //WordWrapExpressionSchedule

		#region Font
		/// <summary>
		/// Initialize never leaves this null, but the setter accepts null, after which FontSize and
		/// FontStyle throw.
		/// </summary>
		protected System.Drawing.Font FontInternal;

		public System.Drawing.Font Font
		{
			get
			{
				return this.FontInternal;
			}
			set
			{
				this.FontInternal = value;
			}
		}
		#endregion //Font

		#region FontExpression
		protected FontExpression FontExpressionInternal;

		[System.ComponentModel.DefaultValue( null )]
		public FontExpression FontExpression
		{
			get
			{
				return this.FontExpressionInternal;
			}
			set
			{
				this.FontExpressionInternal = value;
			}
		}
		#endregion //FontExpression

		#region FontExpressionSchedule
		protected ExpressionSchedule FontExpressionScheduleInternal;

		[DefaultValue( ExpressionSchedule.EveryPage )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ExpressionSchedule FontExpressionSchedule
		{
			get
			{
				return this.FontExpressionScheduleInternal;
			}
			set
			{
				this.FontExpressionScheduleInternal = value;
			}
		}
		#endregion //FontExpressionSchedule

		#region Color
		/// <summary>
		/// Changing this through the Color property also rebuilds the brush; assigning the field
		/// directly does not.
		/// </summary>
		protected System.Drawing.Color FontColorInternal;

		[DefaultValue( typeof( Color ), "System.Drawing.Color.Black" )]
		public System.Drawing.Color Color
		{
			get
			{
				return this.FontColorInternal;
			}
			set
			{
				this.FontColorInternal = value;
				// The label owns only the brush it built, so that one is disposed before it is
				// replaced. A brush passed in through Brush is left to its owner.
				if( this.ownedBrush != null )
					this.ownedBrush.Dispose();
				this.BrushInternal = this.ownedBrush = new SolidBrush( this.FontColorInternal );
			}
		}
		#endregion //Color

		#region ColorExpression
		protected ColorExpression ColorExpressionInternal;

		[DefaultValue( null )]
		public ColorExpression ColorExpression
		{
			get
			{
				return this.ColorExpressionInternal;
			}
			set
			{
				this.ColorExpressionInternal = value;
			}
		}
		#endregion //ColorExpression

		#region ColorExpressionSchedule
		protected ExpressionSchedule ColorExpressionScheduleInternal;
		
		[DefaultValue( ExpressionSchedule.EveryPage )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ExpressionSchedule ColorExpressionSchedule
		{
			get
			{
				return this.ColorExpressionScheduleInternal;
			}
			set
			{
				this.ColorExpressionScheduleInternal = value;
			}
		}
		#endregion //ColorExpressionSchedule

		#region Brush
		protected System.Drawing.Brush BrushInternal;
		/// <summary>
		/// The brush this label created itself and may dispose. The Brush setter leaves it
		/// untouched, so it may differ from BrushInternal.
		/// </summary>
		private System.Drawing.Brush ownedBrush;

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public System.Drawing.Brush Brush
		{
			get
			{
				return this.BrushInternal;
			}
			// Only BrushInternal changes. A later Color assignment disposes the owned brush and
			// replaces the brush assigned here with a new SolidBrush of the new color.
			set
			{
				this.BrushInternal = value;
			}
		}
		#endregion //Brush

		#region BrushExpression
		protected BrushExpression BrushExpressionInternal;

		[DefaultValue( null )]
		public BrushExpression BrushExpression
		{
			get
			{
				return this.BrushExpressionInternal;
			}
			set
			{
				this.BrushExpressionInternal = value;
			}
		}
		#endregion //BrushExpression

		#region BrushExpressionSchedule
		protected ExpressionSchedule BrushExpressionScheduleInternal;

		[DefaultValue( ExpressionSchedule.EveryPage )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ExpressionSchedule BrushExpressionSchedule
		{
			get
			{
				return this.BrushExpressionScheduleInternal;
			}
			set
			{
				this.BrushExpressionScheduleInternal = value;
			}
		}
		#endregion //BrushExpressionSchedule

		#region FontSize
		/// <summary>
		/// Read from the current font. Since Font is immutable, the setter builds a new Font with
		/// the same family and style at the new size instead of changing it. Both accessors throw
		/// ArgumentNullException when Font has been set to null.
		/// </summary>
		[DefaultValue( 12 )]
		public float FontSize
		{
			get
			{
				if( this.FontInternal != null )
					return this.FontInternal.Size;
				else
					throw new System.ArgumentNullException();
			}
			set
			{
				if( this.FontInternal != null )
					this.FontInternal = new Font( this.FontInternal.FontFamily, value, this.FontInternal.Style );
				else
					throw new System.ArgumentNullException();
			}
		}
		#endregion //FontSize

		#region FontSizeExpression
		protected SingleExpression FontSizeExpressionInternal;

		[DefaultValue( null )]
		public SingleExpression FontSizeExpression
		{
			get
			{
				return this.FontSizeExpressionInternal;
			}
			set
			{
				this.FontSizeExpressionInternal = value;
			}
		}
		#endregion //FontSizeExpression

		#region FontSizeExpressionSchedule
		protected ExpressionSchedule FontSizeExpressionScheduleInternal;

		[DefaultValue( ExpressionSchedule.EveryPage )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ExpressionSchedule FontSizeExpressionSchedule
		{
			get
			{
				return this.FontSizeExpressionScheduleInternal;
			}
			set
			{
				this.FontSizeExpressionScheduleInternal = value;
			}
		}
		#endregion //FontSizeExpressionSchedule

		#region FontStyle
		public FontStyle FontStyle
		{
			get
			{
				if( this.FontInternal != null )
					return this.FontInternal.Style;
				else
					throw new System.ArgumentNullException();
			}
			set
			{
				// Font(Font, FontStyle) keeps the family and size and changes only the style.
				if( this.FontInternal != null )
					this.FontInternal = new Font( this.FontInternal, value );
				else
					throw new System.ArgumentNullException();
			}
		}
		#endregion //FontStyle

		#region FontStyleExpression
		protected FontStyleExpression FontStyleExpressionInternal;

		[DefaultValue( null )]
		public FontStyleExpression FontStyleExpression
		{
			get
			{
				return this.FontStyleExpressionInternal;
			}
			set
			{
				this.FontStyleExpressionInternal = value;
			}
		}
		#endregion //FontStyleExpression

		#region FontStyleExpressionSchedule
		protected ExpressionSchedule FontStyleExpressionScheduleInternal;

		[DefaultValue( ExpressionSchedule.EveryPage )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ExpressionSchedule FontStyleExpressionSchedule
		{
			get
			{
				return this.FontStyleExpressionScheduleInternal;
			}
			set
			{
				this.FontStyleExpressionScheduleInternal = value;
			}
		}
		#endregion //FontStyleExpressionSchedule

		#endregion //Public Properties
	}
}
