/*
 * Reads every display value through the renderer's PropertyTable: a value an expression stored for
 * this renderer wins, and otherwise the Label's own value is used. EvaluateExpressions is called
 * once per schedule (CreateRenderer passes OnCreation) and stores only the expressions due at that
 * time. GetMinMax, Render and Export all read these properties, and measuring and drawing build
 * their StringFormat from the same CreateStringFormat so they agree. Export copies the state into
 * the exporter's fields before calling ExportText, which reads them.
 */
using System;
using System.Drawing;

namespace Xceed.Reporting.Paper.Render
{
  /// <summary>
  /// Renders a Label: its text, in its font and brush, aligned, wrapped and trimmed in its
  /// bounds. The text's expressions are evaluated on their schedules into this page's values. A
  /// label asks for the size of its text; a wrapping label for the height its text takes at the
  /// width it is given.
  /// </summary>
  internal class LabelRenderer : ElementRenderer
  {
    public LabelRenderer( Label label )
      : base( label )
    {
    }

    protected Label Label
    {
      get
      {
        return (Label) this.Element;
      }
    }

    /// <summary>
    /// Uses Contains rather than a null test, so a stored null still overrides the element's value.
    /// </summary>
    private object Get( object key, object elementValue )
    {
      return PropertyTable.Contains( key ) ? PropertyTable[ key ] : elementValue;
    }

    public string Text
    {
      get { return (string) Get( s_textKey, this.Label.Text ); }
      set { PropertyTable[ s_textKey ] = value; }
    }

    public Font Font
    {
      get { return (Font) Get( s_fontKey, this.Label.Font ); }
      set { PropertyTable[ s_fontKey ] = value; }
    }

    public Brush Brush
    {
      get { return (Brush) Get( s_brushKey, this.Label.Brush ); }
      set { PropertyTable[ s_brushKey ] = value; }
    }

    public StringAlignment HorizontalAlignment
    {
      get { return (StringAlignment) Get( s_horizontalAlignmentKey, this.Label.HorizontalAlignment ); }
      set { PropertyTable[ s_horizontalAlignmentKey ] = value; }
    }

    public StringAlignment VerticalAlignment
    {
      get { return (StringAlignment) Get( s_verticalAlignmentKey, this.Label.VerticalAlignment ); }
      set { PropertyTable[ s_verticalAlignmentKey ] = value; }
    }

    /// <summary>A MultiLineLabel always wraps.</summary>
    public bool WordWrap
    {
      // For a MultiLineLabel the stored value is ignored and the label wraps even after the setter
      // stores false.
      get { return ( this.Label is MultiLineLabel ) || (bool) Get( s_wordWrapKey, this.Label.WordWrap ); }
      set { PropertyTable[ s_wordWrapKey ] = value; }
    }

    /// <summary>
    /// An expression whose schedule is Default falls back to the element's schedule for that
    /// property, so each expression is evaluated only when its resolved schedule equals
    /// currentTime. For example, Default with TextExpressionSchedule OnCreation runs when
    /// CreateRenderer passes OnCreation.
    /// </summary>
    private static bool IsDue( Expression expression, ExpressionSchedule elementSchedule, ExpressionSchedule currentTime )
    {
      if( expression == null )
        return false;

      ExpressionSchedule schedule = expression.EvaluationSchedule;
      if( schedule == ExpressionSchedule.Default )
        schedule = elementSchedule;

      return schedule == currentTime;
    }

    public override void EvaluateExpressions( ExpressionSchedule currentTime, Environment environment )
    {
      base.EvaluateExpressions( currentTime, environment );

      Label label = this.Label;

      // Each result goes through the property setter into PropertyTable, so it replaces the
      // Label's value in every later read.
      if( IsDue( label.TextExpression, label.TextExpressionSchedule, currentTime ) )
        this.Text = label.TextExpression.EvaluateString( this, environment );

      if( IsDue( label.FontExpression, label.FontExpressionSchedule, currentTime ) )
        this.Font = label.FontExpression.EvaluateFont( this, environment );

      if( IsDue( label.BrushExpression, label.BrushExpressionSchedule, currentTime ) )
        this.Brush = label.BrushExpression.EvaluateBrush( this, environment );

      if( IsDue( label.HorizontalAlignmentExpression, label.HorizontalAlignmentExpressionSchedule, currentTime ) )
        this.HorizontalAlignment = label.HorizontalAlignmentExpression.EvaluateStringAlignment( this, environment );

      if( IsDue( label.VerticalAlignmentExpression, label.VerticalAlignmentExpressionSchedule, currentTime ) )
        this.VerticalAlignment = label.VerticalAlignmentExpression.EvaluateStringAlignment( this, environment );

      if( IsDue( label.WordWrapExpression, label.WordWrapExpressionSchedule, currentTime ) )
        this.WordWrap = label.WordWrapExpression.EvaluateBoolean( this, environment );
    }

    protected StringFormat CreateStringFormat()
    {
      // The caller owns the returned StringFormat and disposes it; GetMinMax and Render wrap it in
      // using blocks.
      StringFormat format = new StringFormat();
      format.Alignment = this.HorizontalAlignment;
      format.LineAlignment = this.VerticalAlignment;
      format.Trimming = this.Label.Trimming;

      if( !this.WordWrap )
        format.FormatFlags |= StringFormatFlags.NoWrap;

      // LineLimit lays out only whole lines in the rectangle, so a last line that would be cut is
      // dropped.
      if( this.Label.ClipPartialLine )
        format.FormatFlags |= StringFormatFlags.LineLimit;

      return format;
    }

    /// <summary>
    /// Asks for the size of the text on one line as the preferred size, and for at least one line
    /// of height; a wrapping label asks for the height of its text wrapped in the width available.
    /// </summary>
    public override void GetMinMax( MinMax minmax, MinMax constraints, LayoutableCollection parentList, object context )
    {
      // When the context is not an Environment, graphics stays null and Measure falls back to a
      // scratch bitmap.
      Environment environment = context as Environment;
      Graphics graphics = ( environment != null ) ? environment.Graphics : null;
      Font font = this.Font;

      using( StringFormat format = this.CreateStringFormat() )
      {
        // A width of 0 measures from a point with no layout width, which gives the text's
        // unwrapped size.
        SizeF oneLine = Measure( graphics, this.Text, font, 0, format );
        // The minimum height never drops below one line of the font, even for empty text.
        double lineHeight = font.GetHeight();
        double height = oneLine.Height;
        double availableWidth = constraints.MaxSize.Width;

        // For example, a text 300 wide with 200 available is measured again at width 200 and may
        // come out two lines high. A NaN width means no limit, so the text is not measured again.
        if( this.WordWrap && !double.IsNaN( availableWidth ) && ( oneLine.Width > availableWidth ) )
          height = Measure( graphics, this.Text, font, (float) availableWidth, format ).Height;

        // The preferred width stays the unwrapped width even when the height is the wrapped one;
        // the other limits are NaN and stay open.
        minmax.Add( new SizeLimits( double.NaN, Math.Max( lineHeight, height ), double.NaN, double.NaN, oneLine.Width, height ) );
      }
    }

    private static SizeF Measure( Graphics graphics, string text, Font font, float width, StringFormat format )
    {
      // The width is rounded up to whole units, so 199.2 is measured at 200.
      if( graphics != null )
        return ( width > 0 ) ? graphics.MeasureString( text, font, (int) Math.Ceiling( width ), format ) : graphics.MeasureString( text, font, PointF.Empty, format );

      // The scratch graphics is passed back into Measure, so the recursion goes only one level
      // deep.
      using( Bitmap bitmap = new Bitmap( 1, 1 ) )
      using( Graphics measuring = Graphics.FromImage( bitmap ) )
      {
        measuring.PageUnit = GraphicsUnit.Display;
        return Measure( measuring, text, font, width, format );
      }
    }

    public override bool Render( Environment environment )
    {
      if( environment.Graphics == null )
        return false;

      using( StringFormat format = this.CreateStringFormat() )
      {
        environment.Graphics.DrawString( this.Text, this.Font, this.Brush, (RectangleF) this.Results.Bounds, format );
      }

      return true;
    }

    public override bool Export( Exporter exporter, Environment environment )
    {
      base.Export( exporter, environment );

      exporter.Text = this.Text;
      exporter.Font = this.Font;
      exporter.Brush = this.Brush;
      // Color comes straight from the Label, since no expression sets it.
      exporter.Color = this.Label.Color;
      exporter.HorizontalAlignment = this.HorizontalAlignment;
      exporter.VerticalAlignment = this.VerticalAlignment;
      exporter.WordWrap = this.WordWrap;
      // The wrap setting is both stored on the exporter and passed as the multiline argument.
      exporter.ExportText( this.WordWrap );
      return true;
    }

    /// <summary>
    /// Each key is a distinct object, so PropertyTable entries are matched by identity, one per
    /// property.
    /// </summary>
    private static readonly object s_textKey = new object();
    private static readonly object s_fontKey = new object();
    private static readonly object s_brushKey = new object();
    private static readonly object s_horizontalAlignmentKey = new object();
    private static readonly object s_verticalAlignmentKey = new object();
    private static readonly object s_wordWrapKey = new object();
  }

  /// <summary>Renders a MultiLineLabel: a label whose text always wraps within its width.</summary>
  internal class MultiLineLabelRenderer : LabelRenderer
  {
    /// <summary>
    /// Its wrapping comes from the type check in LabelRenderer.WordWrap, not from any code in this
    /// class.
    /// </summary>
    public MultiLineLabelRenderer( MultiLineLabel multiLineLabel )
      : base( multiLineLabel )
    {
    }
  }
}
