using System;
using Xceed.Reporting.Paper.Render;
using Environment = Xceed.Reporting.Paper.Render.Environment;

namespace Xceed.Reporting.Paper
{
  /// <summary>
  /// A value of an element that is computed while the report is rendered, for the renderer of
  /// the element and the rendering environment, on the schedule it names (Default: the one the
  /// element gives the property).
  /// </summary>
  internal abstract class Expression
  {
    private ExpressionSchedule m_evaluationSchedule = ExpressionSchedule.Default;

    public ExpressionSchedule EvaluationSchedule
    {
      get
      {
        return m_evaluationSchedule;
      }
      set
      {
        m_evaluationSchedule = value;
      }
    }

    /// <summary>The value, boxed; the typed expressions give it through their own Evaluate method.</summary>
    public abstract object Evaluate( ElementRenderer elementRenderer, Environment environment );
  }

  /// <summary>An expression whose value is a Double.</summary>
  internal abstract class DoubleExpression : Expression
  {
    public abstract double EvaluateDouble( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateDouble( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a Boolean.</summary>
  internal abstract class BooleanExpression : Expression
  {
    public abstract bool EvaluateBoolean( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateBoolean( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a String.</summary>
  internal abstract class StringExpression : Expression
  {
    public abstract string EvaluateString( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateString( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a Single.</summary>
  internal abstract class SingleExpression : Expression
  {
    public abstract float EvaluateSingle( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateSingle( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a SizeD.</summary>
  internal abstract class SizeDExpression : Expression
  {
    public abstract SizeD EvaluateSizeD( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateSizeD( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a PointD.</summary>
  internal abstract class PointDExpression : Expression
  {
    public abstract PointD EvaluatePointD( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluatePointD( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a RectangleD.</summary>
  internal abstract class RectangleDExpression : Expression
  {
    public abstract RectangleD EvaluateRectangleD( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateRectangleD( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a SizeLimits.</summary>
  internal abstract class SizeLimitsExpression : Expression
  {
    public abstract SizeLimits EvaluateSizeLimits( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateSizeLimits( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a Layouter.</summary>
  internal abstract class LayouterExpression : Expression
  {
    public abstract Layouter EvaluateLayouter( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateLayouter( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a StepRuleCollection.</summary>
  internal abstract class StepRuleCollectionExpression : Expression
  {
    public abstract StepRuleCollection EvaluateStepRuleCollection( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateStepRuleCollection( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is an Element.</summary>
  internal abstract class ElementExpression : Expression
  {
    public abstract Element EvaluateElement( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateElement( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is an ElementCollection.</summary>
  internal abstract class ElementCollectionExpression : Expression
  {
    public abstract ElementCollection EvaluateElementCollection( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateElementCollection( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a BorderCollection.</summary>
  internal abstract class BorderCollectionExpression : Expression
  {
    public abstract BorderCollection EvaluateBorderCollection( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateBorderCollection( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a RectangleFlags.</summary>
  internal abstract class RectangleFlagsExpression : Expression
  {
    public abstract RectangleFlags EvaluateRectangleFlags( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateRectangleFlags( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is an Axis.</summary>
  internal abstract class AxisExpression : Expression
  {
    public abstract Axis EvaluateAxis( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateAxis( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is an ImageSizing.</summary>
  internal abstract class ImageSizingExpression : Expression
  {
    public abstract ImageSizing EvaluateImageSizing( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateImageSizing( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is an Image.</summary>
  internal abstract class ImageExpression : Expression
  {
    public abstract System.Drawing.Image EvaluateImage( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateImage( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a Font.</summary>
  internal abstract class FontExpression : Expression
  {
    public abstract System.Drawing.Font EvaluateFont( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateFont( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a FontStyle.</summary>
  internal abstract class FontStyleExpression : Expression
  {
    public abstract System.Drawing.FontStyle EvaluateFontStyle( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateFontStyle( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a Color.</summary>
  internal abstract class ColorExpression : Expression
  {
    public abstract System.Drawing.Color EvaluateColor( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateColor( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a Brush.</summary>
  internal abstract class BrushExpression : Expression
  {
    public abstract System.Drawing.Brush EvaluateBrush( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateBrush( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a Pen.</summary>
  internal abstract class PenExpression : Expression
  {
    public abstract System.Drawing.Pen EvaluatePen( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluatePen( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a StringAlignment.</summary>
  internal abstract class StringAlignmentExpression : Expression
  {
    public abstract System.Drawing.StringAlignment EvaluateStringAlignment( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateStringAlignment( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a StringTrimming.</summary>
  internal abstract class StringTrimmingExpression : Expression
  {
    public abstract System.Drawing.StringTrimming EvaluateStringTrimming( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateStringTrimming( elementRenderer, environment );
    }
  }

  /// <summary>An expression whose value is a ContentAlignment.</summary>
  internal abstract class ContentAlignmentExpression : Expression
  {
    public abstract System.Drawing.ContentAlignment EvaluateContentAlignment( ElementRenderer elementRenderer, Environment environment );

    public override object Evaluate( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateContentAlignment( elementRenderer, environment );
    }
  }
}
