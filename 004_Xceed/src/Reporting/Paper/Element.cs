/*
 * Defines the abstract base for layout elements on a report page, holding the settings a layouter
 * and renderer read: fixed bounds, relative bounds, size limits, weight, step rules, borders,
 * visibility and a repeat-with link. Most settings come as a trio of fixed value, optional
 * expression and an ExpressionSchedule, each kept in its own protected field. Several booleans and
 * the relative-bounds value are packed into the single Flags integer through the FlagBits and
 * FlagMasks enums. Name and RendererType live in a keyed PropertyTable instead of fields. Every
 * constructor goes through Initialize, which must run before any property is used. Four Trigger
 * methods raise events through which handlers can swap the renderers built for the element.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Xceed.Reporting.Paper.Render;
using Xceed.Utils.Collections;

namespace Xceed.Reporting.Paper
{
  /// <summary>
  /// The DefaultRenderer attribute names ElementRenderer as the renderer type for this class.
  /// Implementing IComponent lets an element be sited in a component container, and IDisposable
  /// ties it to the finalizer/Dispose pair near the end of the class.
  /// </summary>
  [DefaultRenderer(typeof(Xceed.Reporting.Paper.Render.ElementRenderer))]
  internal abstract class Element : IComponent, IDisposable
  {
    # region Properties

    #region FixedMinMax
    /// <summary>
    /// Plain storage over m_fixedMinMax. Initialize never assigns it, so it holds the default value
    /// of the MinMax type until someone sets it.
    /// </summary>
    [DefaultValue(null)]
    public MinMax FixedMinMax
    {
      get
      {
        return m_fixedMinMax;
      }
      set
      {
        m_fixedMinMax = value;
      }
    }
    #endregion

    #region Dispose event
    event EventHandler System.ComponentModel.IComponent.Disposed
    {
      add
      {
      }
      remove
      {
      }
    }
    #endregion

    #region Site property
    /// <summary>
    /// Explicit IComponent.Site, reachable only through an IComponent reference. It stores and
    /// returns whatever site the container hands over, with no checks.
    /// </summary>
    ISite System.ComponentModel.IComponent.Site
    {
      get
      {
        return m_site;
      }
      set
      {
        m_site = value;
      }
    }
    #endregion

    #region FixedBounds properties

    #region X
    /// <summary>
    /// Reads and writes the X coordinate of FixedBoundsInternal directly, so it and FixedBounds
    /// always describe the same rectangle. Before any set, the value comes from
    /// Limits.InvalidBounds, which the field initializer assigns.
    /// </summary>
    [DefaultValue(double.NaN)]
    public double X
    {
      get
      {
        return this.FixedBoundsInternal.X;
      }
      set
      {
        this.FixedBoundsInternal.X = value;
      }
    }
    #endregion

    #region XExpression
    /// <summary>
    /// Each positional or size setting pairs its fixed value with an optional expression like this
    /// one. The accessors only store the expression, and nothing here evaluates it.
    /// </summary>
    [DefaultValue(null)]
    public DoubleExpression XExpression
    {
      get
      {
        return this.XExpressionInternal;
      }
      set
      {
        this.XExpressionInternal = value;
      }
    }
    #endregion

    #region XExpressionSchedule
    /// <summary>
    /// EditorBrowsable(Never) hides the schedule from IntelliSense. Its DefaultValue of EveryPage
    /// agrees with what Initialize assigns, so designers and serializers can treat an unchanged
    /// schedule as default.
    /// </summary>
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule XExpressionSchedule
    {
      get
      {
        return this.XExpressionScheduleInternal;
      }
      set
      {
        this.XExpressionScheduleInternal = value;
      }
    }
    #endregion

    #region Y
    /// <summary>
    /// Same as X, but for the Y coordinate of the shared FixedBoundsInternal rectangle.
    /// </summary>
    [DefaultValue(double.NaN)]
    public double Y
    {
      get
      {
        return this.FixedBoundsInternal.Y;
      }
      set
      {
        this.FixedBoundsInternal.Y = value;
      }
    }
    #endregion

    #region YExpression
    [DefaultValue(null)]
    public DoubleExpression YExpression
    {
      get
      {
        return this.YExpressionInternal;
      }
      set
      {
        this.YExpressionInternal = value;
      }
    }
    #endregion

    #region YExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule YExpressionSchedule
    {
      get
      {
        return this.YExpressionScheduleInternal;
      }
      set
      {
        this.YExpressionScheduleInternal = value;
      }
    }
    #endregion

    #region Location
    /// <summary>
    /// Gets or sets both coordinates at once through the Location of FixedBoundsInternal. Setting
    /// it changes what X and Y return. The DefaultValue string names the same Limits member family
    /// used for the initial bounds.
    /// </summary>
    [DefaultValue(typeof(Xceed.Reporting.Paper.PointD), "Xceed.Reporting.Paper.Limits.InvalidPosition")]
    public PointD Location
    {
      get
      {
        return this.FixedBoundsInternal.Location;
      }
      set
      {
        this.FixedBoundsInternal.Location = value;
      }
    }
    #endregion

    #region LocationExpression
    [DefaultValue(null)]
    public PointDExpression LocationExpression
    {
      get
      {
      return this.LocationExpressionInternal;
      }
      set
      {
        this.LocationExpressionInternal = value;
      }
    }
    #endregion

    #region LocationExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule LocationExpressionSchedule
    {
      get
      {
        return this.LocationExpressionScheduleInternal;
      }
      set
      {
        this.LocationExpressionScheduleInternal = value;
      }
    }
    #endregion

    #region FixedBounds
    /// <summary>
    /// Replaces or returns the whole rectangle behind X, Y and Location. Assigning a new rectangle
    /// here changes all three of those properties at once.
    /// </summary>
    [DefaultValue(typeof(Xceed.Reporting.Paper.RectangleD), "Xceed.Reporting.Paper.Limits.InvalidBounds")]
    public RectangleD FixedBounds
    {
      get
      {
        return this.FixedBoundsInternal;
      }
      set
      {
        this.FixedBoundsInternal = value;
      }
    }
    #endregion

    #region FixedBoundsExpression
    [DefaultValue(null)]
    public RectangleDExpression FixedBoundsExpression
    {
      get
      {
        return this.FixedBoundsExpressionInternal;
      }
      set
      {
        this.FixedBoundsExpressionInternal = value;
      }
    }
    #endregion

    #region FixedBoundsExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule FixedBoundsExpressionSchedule
    {
      get
      {
        return this.FixedBoundsExpressionScheduleInternal;
      }
      set
      {
        this.FixedBoundsExpressionScheduleInternal = value;
      }
    }
    #endregion

    #endregion

    #region RelativeBounds properties

    #region RelativeBounds
    /// <summary>
    /// The relative-bounds value has no field of its own. It lives in the low four bits of Flags,
    /// next to the boolean flags.
    /// </summary>
    public RectangleFlags RelativeBounds
    {
      get
      {
        // Masking with FlagMasks.RelativeBounds (0xF) drops every boolean flag bit, leaving only
        // bits 0 to 3. For example, Flags 0x4A gives 0xA.
        return (RectangleFlags)(Flags &
          (int)
          (FlagMasks.RelativeBounds));
      }
      set
      {
        // Clears the old four bits first. Without this step, the OR below would merge the old and
        // new values instead of replacing them.
        this.Flags &= ~ (int)FlagMasks.RelativeBounds;
        // Masking the incoming value keeps it from touching the flag bits above bit 3. For
        // example, a value of 0x13 stores only 0x3, and UseDefaultWidth (0x10) stays unchanged.
        this.Flags |= ((int)value) & (int)FlagMasks.RelativeBounds;
      }
    }
    #endregion

    #region RelativeBoundsExpression
    [DefaultValue(null)]
    public RectangleFlagsExpression RelativeBoundsExpression
    {
      get
      {
        return this.RelativeBoundsExpressionInternal;
      }
      set
      {
        this.RelativeBoundsExpressionInternal = value;
      }
    }
    #endregion

    #region RelativeBoundsExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule RelativeBoundsExpressionSchedule
    {
      get
      {
        return this.RelativeBoundsExpressionScheduleInternal;
      }
      set
      {
        this.RelativeBoundsExpressionScheduleInternal = value;
      }
    }
    #endregion

    #endregion

    #region SizeLimitOverrides properties

    #region MinWidth
    /// <summary>
    /// Writes into the MinSize of SizeLimitOverridesInternal. Replacing SizeLimitOverrides as a
    /// whole also changes what this and the other size properties return.
    /// </summary>
    [DefaultValue(double.NaN)]
    public double MinWidth
    {
      get
      {
        return this.SizeLimitOverridesInternal.MinSize.Width;
      }
      set
      {
        this.SizeLimitOverridesInternal.MinSize.Width = value;
      }
    }
    #endregion

    #region MinWidthExpression
    [DefaultValue(null)]
    public DoubleExpression MinWidthExpression
    {
      get
      {
        return this.MinWidthExpressionInternal;
      }
      set
      {
        this.MinWidthExpressionInternal = value;
      }
    }
    #endregion

    #region MinWidthExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule MinWidthExpressionSchedule
    {
      get
      {
        return this.MinWidthExpressionScheduleInternal;
      }
      set
      {
        this.MinWidthExpressionScheduleInternal = value;
      }
    }
    #endregion

    #region MinHeight
    /// <summary>
    /// Height counterpart of MinWidth, stored in the same MinSize of SizeLimitOverridesInternal.
    /// </summary>
    [DefaultValue(double.NaN)]
    public double MinHeight
    {
      get
      {
        return this.SizeLimitOverridesInternal.MinSize.Height;
      }
      set
      {
        this.SizeLimitOverridesInternal.MinSize.Height = value;
      }
    }
    #endregion

    #region MinHeightExpression
    [DefaultValue(null)]
    public DoubleExpression MinHeightExpression
    {
      get
      {
        return this.MinHeightExpressionInternal;
      }
      set
      {
        this.MinHeightExpressionInternal = value;
      }
    }
    #endregion

    #region MinHeightExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule MinHeightExpressionSchedule
    {
      get
      {
        return this.MinHeightExpressionScheduleInternal;
      }
      set
      {
        this.MinHeightExpressionScheduleInternal = value;
      }
    }
    #endregion

    #region MaxWidth
    /// <summary>
    /// Stored in the MaxSize of the same SizeLimitOverridesInternal object that backs MinWidth,
    /// DefaultWidth and Width.
    /// </summary>
    [DefaultValue(double.NaN)]
    public double MaxWidth
    {
      get
      {
        return this.SizeLimitOverridesInternal.MaxSize.Width;
      }
      set
      {
        this.SizeLimitOverridesInternal.MaxSize.Width = value;
      }
    }
    #endregion

    #region MaxWidthExpression
    [DefaultValue(null)]
    public DoubleExpression MaxWidthExpression
    {
      get
      {
        return this.MaxWidthExpressionInternal;
      }
      set
      {
        this.MaxWidthExpressionInternal = value;
      }
    }
    #endregion

    #region MaxWidthExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule MaxWidthExpressionSchedule
    {
      get
      {
        return this.MaxWidthExpressionScheduleInternal;
      }
      set
      {
        this.MaxWidthExpressionScheduleInternal = value;
      }
    }
    #endregion

    #region MaxHeight
    /// <summary>
    /// Height counterpart of MaxWidth, stored in MaxSize.
    /// </summary>
    [DefaultValue(double.NaN)]
    public double MaxHeight
    {
      get
      {
        return this.SizeLimitOverridesInternal.MaxSize.Height;
      }
      set
      {
        this.SizeLimitOverridesInternal.MaxSize.Height = value;
      }
    }
    #endregion

    #region MaxHeightExpression
    [DefaultValue(null)]
    public DoubleExpression MaxHeightExpression
    {
      get
      {
        return this.MaxHeightExpressionInternal;
      }
      set
      {
        this.MaxHeightExpressionInternal = value;
      }
    }
    #endregion

    #region MaxHeightExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule MaxHeightExpressionSchedule
    {
      get
      {
        return this.MaxHeightExpressionScheduleInternal;
      }
      set
      {
        this.MaxHeightExpressionScheduleInternal = value;
      }
    }
    #endregion

    #region DefaultWidth
    /// <summary>
    /// Stored in the DefaultSize of SizeLimitOverridesInternal. Whether layout uses it is governed
    /// separately by the UseDefaultWidth flag bit.
    /// </summary>
    [DefaultValue(double.NaN)]
    public double DefaultWidth
    {
      get
      {
        return this.SizeLimitOverridesInternal.DefaultSize.Width;
      }
      set
      {
        this.SizeLimitOverridesInternal.DefaultSize.Width = value;
      }
    }
    #endregion

    #region DefaultWidthExpression
    [DefaultValue(null)]
    public DoubleExpression DefaultWidthExpression
    {
      get
      {
        return this.DefaultWidthExpressionInternal;
      }
      set
      {
        this.DefaultWidthExpressionInternal = value;
      }
    }
    #endregion

    #region DefaultWidthExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule DefaultWidthExpressionSchedule
    {
      get
      {
        return this.DefaultWidthExpressionScheduleInternal;
      }
      set
      {
        this.DefaultWidthExpressionScheduleInternal = value;
      }
    }
    #endregion

    #region DefaultHeight
    /// <summary>
    /// Height counterpart of DefaultWidth, stored in DefaultSize.
    /// </summary>
    [DefaultValue(double.NaN)]
    public double DefaultHeight
    {
      get
      {
        return this.SizeLimitOverridesInternal.DefaultSize.Height;
      }
      set
      {
        this.SizeLimitOverridesInternal.DefaultSize.Height = value;
      }
    }
    #endregion

    #region DefaultHeightExpression
    [DefaultValue(null)]
    public DoubleExpression DefaultHeightExpression
    {
      get
      {
        return this.DefaultHeightExpressionInternal;
      }
      set
      {
        this.DefaultHeightExpressionInternal = value;
      }
    }
    #endregion

    #region DefaultHeightExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule DefaultHeightExpressionSchedule
    {
      get
      {
        return this.DefaultHeightExpressionScheduleInternal;
      }
      set
      {
        this.DefaultHeightExpressionScheduleInternal = value;
      }
    }
    #endregion

    #region Width
    /// <summary>
    /// Maps to FixedWidth of SizeLimitOverridesInternal rather than to FixedBounds. The fixed size
    /// and the fixed rectangle are therefore stored independently.
    /// </summary>
    [DefaultValue(double.NaN)]
    public double Width
    {
      get
      {
        return this.SizeLimitOverridesInternal.FixedWidth;
      }
      set
      {
        this.SizeLimitOverridesInternal.FixedWidth = value;
      }
    }
    #endregion

    #region WidthExpression
    [DefaultValue(null)]
    public DoubleExpression WidthExpression
    {
      get
      {
        return this.WidthExpressionInternal;
      }
      set
      {
        this.WidthExpressionInternal = value;
      }
    }
    #endregion

    #region WidthExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule WidthExpressionSchedule
    {
      get
      {
        return this.WidthExpressionScheduleInternal;
      }
      set
      {
        this.WidthExpressionScheduleInternal = value;
      }
    }
    #endregion

    #region Height
    /// <summary>
    /// Maps to FixedHeight of SizeLimitOverridesInternal, independent of FixedBounds.
    /// </summary>
    [DefaultValue(double.NaN)]
    public double Height
    {
      get
      {
        return this.SizeLimitOverridesInternal.FixedHeight;
      }
      set
      {
        this.SizeLimitOverridesInternal.FixedHeight = value;
      }
    }
    #endregion

    #region HeightExpression
    [DefaultValue(null)]
    public DoubleExpression HeightExpression
    {
      get
      {
        return this.HeightExpressionInternal;
      }
      set
      {
        this.HeightExpressionInternal = value;
      }
    }
    #endregion

    #region HeightExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule HeightExpressionSchedule
    {
      get
      {
        return this.HeightExpressionScheduleInternal;
      }
      set
      {
        this.HeightExpressionScheduleInternal = value;
      }
    }
    #endregion

    #region Size
    /// <summary>
    /// Reads and writes FixedSizeD of SizeLimitOverridesInternal. Through that object it reflects
    /// the same storage as Width and Height.
    /// </summary>
    [DefaultValue(typeof(Xceed.Reporting.Paper.SizeD), "Xceed.Reporting.Paper.Limits.InvalidSize")]
    public SizeD Size
    {
      get
      {
        return this.SizeLimitOverridesInternal.FixedSizeD;
      }
      set
      {
        this.SizeLimitOverridesInternal.FixedSizeD = value;
      }
    }
    #endregion

    #region SizeExpression
    [DefaultValue(null)]
    public SizeDExpression SizeExpression
    {
      get
      {
        return this.SizeExpressionInternal;
      }
      set
      {
        this.SizeExpressionInternal = value;
      }
    }
    #endregion

    #region SizeExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule SizeExpressionSchedule
    {
      get
      {
        return this.SizeExpressionScheduleInternal;
      }
      set
      {
        this.SizeExpressionScheduleInternal = value;
      }
    }
    #endregion

    #region SizeLimitOverrides
    /// <summary>
    /// Exposes the whole limits object shared by the Min, Max, Default and fixed size properties.
    /// Assigning a new one replaces every one of those values together.
    /// </summary>
    public Xceed.Reporting.Paper.SizeLimits SizeLimitOverrides
    {
      get
      {
        return this.SizeLimitOverridesInternal;
      }
      set
      {
        this.SizeLimitOverridesInternal = value;
      }
    }
    #endregion

    #region SizeLimitOverridesExpression
    [DefaultValue(null)]
    public SizeLimitsExpression SizeLimitOverridesExpression
    {
      get
      {
        return this.SizeLimitOverridesExpressionInternal;
      }
      set
      {
        this.SizeLimitOverridesExpressionInternal = value;
      }
    }
    #endregion

    #region SizeLimitOverridesExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule SizeLimitOverridesExpressionSchedule
    {
      get
      {
        return this.SizeLimitOverridesExpressionScheduleInternal;
      }
      set
      {
        this.SizeLimitOverridesExpressionScheduleInternal = value;
      }
    }
    #endregion

    #endregion

    #region Weight properties

    #region Weight
    /// <summary>
    /// DefaultValue of 100.0 matches the 100 that Initialize writes into WeightInternal.
    /// </summary>
    [DefaultValue(100.0)]
    public double Weight
    {
      get
      {
        return this.WeightInternal;
      }
      set
      {
        this.WeightInternal = value;
      }
    }
    #endregion

    #region WeightExpression
    [DefaultValue(null)]
    public DoubleExpression WeightExpression
    {
      get
      {
        return this.WeightExpressionInternal;
      }
      set
      {
        this.WeightExpressionInternal = value;
      }
    }
    #endregion

    #region WeightExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule WeightExpressionSchedule
    {
      get
      {
        return this.WeightExpressionScheduleInternal;
      }
      set
      {
        this.WeightExpressionScheduleInternal = value;
      }
    }
    #endregion

    #endregion

    #region UseDefaults properties

    #region UseDefaultWidth
    /// <summary>
    /// Bit 4 of Flags, mask 0x10. The getter reports true when that bit is set, whatever the other
    /// bits are.
    /// </summary>
    public bool UseDefaultWidth
    {
      get
      {
        return (Flags & (int)FlagMasks.UseDefaultWidth) != 0;
      }
      set
      {
        // Sets or clears only bit 4. For example, Flags 0x5F with false becomes 0x5F & ~0x10 =
        // 0x4F, and with true 0x4F becomes 0x5F.
        if (value)
        {
          this.Flags |= (int)FlagMasks.UseDefaultWidth;
        }
        else
        {
          this.Flags &= ~ (int)FlagMasks.UseDefaultWidth;
        }
      }
    }
    #endregion

    #region UseDefaultWidthExpression
    [DefaultValue(null)]
    public BooleanExpression UseDefaultWidthExpression
    {
      get
      {
        return this.UseDefaultWidthExpressionInternal;
      }
      set
      {
        this.UseDefaultWidthExpressionInternal = value;
      }
    }
    #endregion

    #region UseDefaultWidthExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule UseDefaultWidthExpressionSchedule
    {
      get
      {
        return this.UseDefaultWidthExpressionScheduleInternal;
      }
      set
      {
        this.UseDefaultWidthExpressionScheduleInternal = value;
      }
    }
    #endregion

    #region UseDefaultHeight
    /// <summary>
    /// Bit 5 of Flags, mask 0x20. It works the same way as UseDefaultWidth.
    /// </summary>
    public bool UseDefaultHeight
    {
      get
      {
        return (Flags & (int)FlagMasks.UseDefaultHeight) != 0;
      }
      set
      {
        if (value)
        {
          this.Flags |= (int)FlagMasks.UseDefaultHeight;
        }
        else
        {
          this.Flags &= ~ (int)FlagMasks.UseDefaultHeight;
        }
      }
    }
    #endregion

    #region UseDefaultHeightExpression
    [DefaultValue(null)]
    public BooleanExpression UseDefaultHeightExpression
    {
      get
      {
        return this.UseDefaultHeightExpressionInternal;
      }
      set
      {
        this.UseDefaultHeightExpressionInternal = value;
      }
    }
    #endregion

    #region UseDefaultHeightExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule UseDefaultHeightExpressionSchedule
    {
      get
      {
        return this.UseDefaultHeightExpressionScheduleInternal;
      }
      set
      {
        this.UseDefaultHeightExpressionScheduleInternal = value;
      }
    }
    #endregion

    #region UseDefaultSize
    /// <summary>
    /// Write-only shorthand that sets both UseDefaultWidth and UseDefaultHeight to the same value.
    /// Read the two separate properties to get the state back.
    /// </summary>
    public bool UseDefaultSize
    {
      set
      {
        this.UseDefaultWidth = value;
        this.UseDefaultHeight = value;
      }
    }
    #endregion

    #region UseDefaultSizeExpression
    [DefaultValue(null)]
    public BooleanExpression UseDefaultSizeExpression
    {
      get
      {
        return this.UseDefaultSizeExpressionInternal;
      }
      set
      {
        this.UseDefaultSizeExpressionInternal = value;
      }
    }
    #endregion

    #region UseDefaultSizeExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule UseDefaultSizeExpressionSchedule
    {
      get
      {
        return this.UseDefaultSizeExpressionScheduleInternal;
      }
      set
      {
        this.UseDefaultSizeExpressionScheduleInternal = value;
      }
    }
    #endregion

    #endregion

    #region StepRules properties

    #region HorizontalStepRules
    /// <summary>
    /// Initialize gives the horizontal and vertical axes separate empty collections. A newly built
    /// element therefore never shares step rules between axes.
    /// </summary>
    public StepRuleCollection HorizontalStepRules
    {
      get
      {
        return this.HorizontalStepRulesInternal;
      }
      set
      {
        this.HorizontalStepRulesInternal = value;
      }
    }
    #endregion

    #region HorizontalStepRulesExpression
    [DefaultValue(null)]
    public StepRuleCollectionExpression HorizontalStepRulesExpression
    {
      get
      {
        return this.HorizontalStepRulesExpressionInternal;
      }
      set
      {
        this.HorizontalStepRulesExpressionInternal = value;
      }
    }
    #endregion

    #region HorizontalStepRulesExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule HorizontalStepRulesExpressionSchedule
    {
      get
      {
        return this.HorizontalStepRulesExpressionScheduleInternal;
      }
      set
      {
        this.HorizontalStepRulesExpressionScheduleInternal = value;
      }
    }
    #endregion

    #region VerticalStepRules
    public StepRuleCollection VerticalStepRules
    {
      get
      {
        return this.VerticalStepRulesInternal;
      }
      set
      {
        this.VerticalStepRulesInternal = value;
      }
    }
    #endregion

    #region VerticalStepRulesExpression
    [DefaultValue(null)]
    public StepRuleCollectionExpression VerticalStepRulesExpression
    {
      get
      {
        return this.VerticalStepRulesExpressionInternal;
      }
      set
      {
        this.VerticalStepRulesExpressionInternal = value;
      }
    }
    #endregion

    #region VerticalStepRulesExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule VerticalStepRulesExpressionSchedule
    {
      get
      {
        return this.VerticalStepRulesExpressionScheduleInternal;
      }
      set
      {
        this.VerticalStepRulesExpressionScheduleInternal = value;
      }
    }
    #endregion

    #region StepRules
    /// <summary>
    /// Write-only shorthand for both axes. It has no getter, so read HorizontalStepRules or
    /// VerticalStepRules instead.
    /// </summary>
    public StepRuleCollection StepRules
    {
      set
      {
        // The same collection instance goes into both fields. After this setter, adding a rule
        // through HorizontalStepRules also shows up in VerticalStepRules.
        this.HorizontalStepRulesInternal = value;
        this.VerticalStepRulesInternal = value;
      }
    }
    #endregion

    #region StepRulesExpression
    [DefaultValue(null)]
    public StepRuleCollectionExpression StepRulesExpression
    {
      get
      {
        return this.StepRulesExpressionInternal;
      }
      set
      {
        this.StepRulesExpressionInternal = value;
      }
    }
    #endregion

    #region StepRulesExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule StepRulesExpressionSchedule
    {
      get
      {
        return this.StepRulesExpressionScheduleInternal;
      }
      set
      {
        this.StepRulesExpressionScheduleInternal = value;
      }
    }
    #endregion

    #endregion

    #region Name property

    #region Name
    /// <summary>
    /// Stored in PropertyTable under NamePropertyKey instead of a dedicated field.
    /// </summary>
    [DefaultValue(null)]
    public string Name
    {
      get
      {
        // The Contains check separates a missing key, which yields null, from a stored entry.
        // Initialize stores an empty string here, so a new element returns string.Empty.
        if( this.PropertyTable.Contains( NamePropertyKey ) )
        {
          string name = (string)this.PropertyTable[ NamePropertyKey ];
          return name;
        }
        else
        {
          return null;
        }
      }
      set
      {
        // Writes through the IDictionary indexer, which adds or overwrites the entry. Assigning
        // null stores a null entry, and the getter then returns null through the cast.
        this.PropertyTable[ NamePropertyKey ] = value;
      }
    }
    #endregion

    #endregion

    #region Layouter properties

    #region Layouter
    /// <summary>
    /// The DefaultValue names Layouters.AreaLayouter, the same object Initialize uses when a
    /// constructor receives no layouter.
    /// </summary>
    [DefaultValue(typeof(Xceed.Reporting.Paper.Layouter), "Xceed.Reporting.Paper.Layouters.AreaLayouter")]
    public Layouter Layouter
    {
      get
      {
        return this.LayouterInternal;
      }
      set
      {
        this.LayouterInternal = value;
      }
    }
    #endregion

    #region LayouterExpression
    [DefaultValue(null)]
    public LayouterExpression LayouterExpression
    {
      get
      {
        return this.LayouterExpressionInternal;
      }
      set
      {
        this.LayouterExpressionInternal = value;
      }
    }
    #endregion

    #region LayouterExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule LayouterExpressionSchedule
    {
      get
      {
        return this.LayouterExpressionScheduleInternal;
      }
      set
      {
        this.LayouterExpressionScheduleInternal = value;
      }
    }
    #endregion

    #endregion

    #region RepeatWith properties

    #region RepeatWith
    /// <summary>
    /// Holds a reference to another Element. The setter stores it as given, without checking for
    /// null, self-reference or cycles.
    /// </summary>
    [DefaultValue(null)]
    public Element RepeatWith
    {
      get
      {
        return this.RepeatWithInternal;
      }
      set
      {
        this.RepeatWithInternal = value;
      }
    }
    #endregion

    #region RepeatWithExpression
    [DefaultValue(null)]
    public ElementExpression RepeatWithExpression
    {
      get
      {
        return this.RepeatWithExpressionInternal;
      }
      set
      {
        this.RepeatWithExpressionInternal = value;
      }
    }
    #endregion

    #region RepeatWithExpressionSchedule
    /// <summary>
    /// Unlike most schedules, this defaults to OnSetup, which matches the value Initialize assigns
    /// to RepeatWithExpressionScheduleInternal.
    /// </summary>
    [DefaultValue(ExpressionSchedule.OnSetup)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule RepeatWithExpressionSchedule
    {
      get
      {
        return this.RepeatWithExpressionScheduleInternal;
      }
      set
      {
        this.RepeatWithExpressionScheduleInternal = value;
      }
    }
    #endregion

    #endregion

    #region Borders properties

    #region Borders
    /// <summary>
    /// Backed by BordersInternal, which holds the collection passed to a constructor or a new empty
    /// BorderCollection.
    /// </summary>
    public BorderCollection Borders
    {
      get
      {
        return this.BordersInternal;
      }
      set
      {
        this.BordersInternal = value;
      }
    }
    #endregion

    #region Margins
    public BorderCollection Margins
    {
      get
      {
        return this.BordersInternal;
      }
      set
      {
        this.BordersInternal = value;
      }
    }
    #endregion

    #region BordersExpression
    [DefaultValue(null)]
    public BorderCollectionExpression BordersExpression
    {
      get
      {
        return this.BordersExpressionInternal;
      }
      set
      {
        this.BordersExpressionInternal = value;
      }
    }
    #endregion

    #region BordersExpressionSchedule
    [DefaultValue(ExpressionSchedule.Never)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule BordersExpressionSchedule
    {
      get
      {
        return this.BordersExpressionScheduleInternal;
      }
      set
      {
        this.BordersExpressionScheduleInternal = value;
      }
    }
    #endregion

    #endregion

    #region Visible properties

    #region Visible
    /// <summary>
    /// Bit 6 of Flags, mask 0x40. Initialize sets it, so a new element is visible, matching
    /// DefaultValue(true).
    /// </summary>
    [DefaultValue(true)]
    public bool Visible
    {
      get
      {
        return (Flags & (int)FlagMasks.Visible) != 0;
      }
      set
      {
        // Only bit 6 changes. RelativeBounds in bits 0 to 3 and the other flags keep their values.
        if (value)
        {
          this.Flags |= (int)FlagMasks.Visible;
        }
        else
        {
          this.Flags &= ~ (int)FlagMasks.Visible;
        }
      }
    }
    #endregion

    #region VisibleExpression
    [DefaultValue(null)]
    public BooleanExpression VisibleExpression
    {
      get
      {
        return this.VisibleExpressionInternal;
      }
      set
      {
        this.VisibleExpressionInternal = value;
      }
    }
    #endregion

    #region VisibleExpressionSchedule
    [DefaultValue(ExpressionSchedule.EveryPage)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public ExpressionSchedule VisibleExpressionSchedule
    {
      get
      {
        return this.VisibleExpressionScheduleInternal;
      }
      set
      {
        this.VisibleExpressionScheduleInternal = value;
      }
    }
    #endregion

    #endregion

    #region PhysicalVisual properties

    #region FavorPhysicalWidth
    /// <summary>
    /// Bit 7 of Flags, mask 0x80. Initialize never sets it, so it starts false.
    /// </summary>
    public bool FavorPhysicalWidth
    {
      get
      {
        return (this.Flags & (int)FlagMasks.FavorPhysicalWidth) != 0;
      }
      set
      {
        if (value)
        {
          this.Flags |= (int)FlagMasks.FavorPhysicalWidth;
        }
        else
        {
          this.Flags &= ~ (int)FlagMasks.FavorPhysicalWidth;
        }
      }
    }
    #endregion

    #region FavorPhysicalHeight
    /// <summary>
    /// Bit 8 of Flags, mask 0x100. This is the highest bit the class uses, which is why
    /// FirstUnusedFlagBit is 9.
    /// </summary>
    public bool FavorPhysicalHeight
    {
      get
      {
        return (this.Flags & (int)FlagMasks.FavorPhysicalHeight) != 0;
      }
      set
      {
        if (value)
        {
          this.Flags |= (int)FlagMasks.FavorPhysicalHeight;
        }
        else
        {
          this.Flags &= ~ (int)FlagMasks.FavorPhysicalHeight;
        }
      }
    }
    #endregion

    #region FavorPhysicalSize
    /// <summary>
    /// Write-only shorthand that sets FavorPhysicalWidth and FavorPhysicalHeight to the same value.
    /// </summary>
    public bool FavorPhysicalSize
    {
      set
      {
        this.FavorPhysicalWidth = value;
        this.FavorPhysicalHeight = value;
      }
    }
    #endregion

    #endregion

    #region RendererType property

    #region RendererType
    /// <summary>
    /// Kept in PropertyTable under RendererTypePropertyKey. Initialize never writes this key, so
    /// the getter returns null until a type is assigned.
    /// </summary>
    [DefaultValue(null)]
    public Type RendererType
    {
      get
      {
        if( this.PropertyTable.Contains( RendererTypePropertyKey ) )
        {
          Type type = (Type)this.PropertyTable[ RendererTypePropertyKey ];
          return type;
        }
        else
        {
          return null;
        }
      }
      set
      {
        this.PropertyTable[ RendererTypePropertyKey ] = value;
      }
    }
    #endregion

    #endregion

    # endregion

    # region Methods

    #region TriggerCreatingElementRenderer method
    /// <summary>
    /// Builds event arguments holding only the environment, raises CreatingElementRenderer, and
    /// returns whatever renderer the handlers placed in the arguments. This gives subscribers a
    /// chance to supply a renderer before one is created.
    /// </summary>
    public Xceed.Reporting.Paper.Render.ElementRenderer TriggerCreatingElementRenderer( Xceed.Reporting.Paper.Render.Environment environment )
    {
      Xceed.Reporting.Paper.ElementRendererEventArgs eventArgs = new Xceed.Reporting.Paper.ElementRendererEventArgs( environment );
      this.OnCreatingElementRenderer( eventArgs );

      // The result is read from the arguments after the handlers run. If there are no handlers,
      // the caller gets the arguments' initial ElementRenderer value.
      return eventArgs.ElementRenderer;
    }
    #endregion

    # region CreatingElementRenderer event
    /// <summary>
    /// Custom accessors that update the backing delegate without a lock, using
    /// Interlocked.CompareExchange.
    /// </summary>
    public event ElementRendererEventHandler CreatingElementRenderer
    {
      add
      {
        ElementRendererEventHandler origEventHandler, newEventHandler;

        // Reads the current delegate and builds a new combined one. The write succeeds only if the
        // field still holds the value that was read. If another thread changed it in between, the
        // loop retries with the fresh value.
        do
        {
          origEventHandler = this.CreatingElementRendererEvent;
          newEventHandler = ( ElementRendererEventHandler ) Delegate.Combine( origEventHandler, value );
        } while( origEventHandler != System.Threading.Interlocked.CompareExchange(
          ref this.CreatingElementRendererEvent, newEventHandler, origEventHandler ) );
      }
      remove
      {
        ElementRendererEventHandler origEventHandler, newEventHandler;

        do
        {
          origEventHandler = this.CreatingElementRendererEvent;
          // Delegate.Remove returns null once the last handler is removed. The field then returns
          // to null, and OnCreatingElementRenderer skips the call.
          newEventHandler = ( ElementRendererEventHandler ) Delegate.Remove( origEventHandler, value );
        } while( origEventHandler != System.Threading.Interlocked.CompareExchange(
          ref this.CreatingElementRendererEvent, newEventHandler, origEventHandler ) );
      }
    }
    #endregion

    #region OnCreatingElementRenderer method
    /// <summary>
    /// Virtual hook so derived elements can act before or instead of the subscribers. An override
    /// that skips the base call also stops the event from reaching handlers.
    /// </summary>
    protected virtual void OnCreatingElementRenderer( ElementRendererEventArgs eventArgs )
    {
      if( this.CreatingElementRendererEvent != null )
        this.CreatingElementRendererEvent( this, eventArgs );
    }
    #endregion

    #region TriggerElementRendererCreated method
    /// <summary>
    /// Raises ElementRendererCreated with the renderer just built and returns the ElementRenderer
    /// left in the arguments. A handler can therefore wrap or replace the renderer the caller goes
    /// on to use.
    /// </summary>
    public Xceed.Reporting.Paper.Render.ElementRenderer TriggerElementRendererCreated( Xceed.Reporting.Paper.Render.ElementRenderer elementRenderer, Xceed.Reporting.Paper.Render.Environment environment )
    {
      ElementRendererEventArgs eventArgs = new ElementRendererEventArgs( elementRenderer, environment );
      this.OnElementRendererCreated( eventArgs );

      return eventArgs.ElementRenderer;
    }
    #endregion

    #region ElementRendererCreated event
    /// <summary>
    /// Same lock-free compare-exchange add/remove pattern as CreatingElementRenderer, over
    /// ElementRendererCreatedEvent.
    /// </summary>
    public event ElementRendererEventHandler ElementRendererCreated
    {
      add
      {
        ElementRendererEventHandler origEventHandler, newEventHandler;

        do
        {
          origEventHandler = this.ElementRendererCreatedEvent;
          newEventHandler = ( ElementRendererEventHandler ) Delegate.Combine( origEventHandler, value );
        } while( origEventHandler != System.Threading.Interlocked.CompareExchange(
          ref this.ElementRendererCreatedEvent, newEventHandler, origEventHandler ) );
      }
      remove
      {
        ElementRendererEventHandler origEventHandler, newEventHandler;

        do
        {
          origEventHandler = this.ElementRendererCreatedEvent;
          newEventHandler = ( ElementRendererEventHandler ) Delegate.Remove( origEventHandler, value );
        } while( origEventHandler != System.Threading.Interlocked.CompareExchange(
          ref this.ElementRendererCreatedEvent, newEventHandler, origEventHandler ) );
      }
    }
    #endregion

    #region OnElementRendererCreated method
    /// <summary>
    /// Virtual hook for ElementRendererCreated. It invokes every subscriber in order with this
    /// element as sender.
    /// </summary>
    protected virtual void OnElementRendererCreated( ElementRendererEventArgs eventArgs )
    {
      if( this.ElementRendererCreatedEvent != null )
        this.ElementRendererCreatedEvent( this, eventArgs );
    }
    #endregion

    #region TriggerCreatingBorderRenderers method
    /// <summary>
    /// Raises CreatingBorderRenderers for the given element renderer and returns the Borders found
    /// in the arguments afterwards. This lets handlers decide which border collection is rendered.
    /// </summary>
    public Xceed.Reporting.Paper.BorderCollection TriggerCreatingBorderRenderers( Xceed.Reporting.Paper.Render.ElementRenderer elementRenderer, Xceed.Reporting.Paper.Render.Environment environment )
    {
      Xceed.Reporting.Paper.BorderRenderersEventArgs eventArgs = new Xceed.Reporting.Paper.BorderRenderersEventArgs( elementRenderer, environment );
      this.OnCreatingBorderRenderers( eventArgs );

      return eventArgs.Borders;
    }
    #endregion

    #region OnCreatingBorderRenderers method
    /// <summary>
    /// Virtual hook for CreatingBorderRenderers. It calls the subscribers only when the backing
    /// delegate is not null.
    /// </summary>
    protected virtual void OnCreatingBorderRenderers( BorderRenderersEventArgs eventArgs )
    {
      if( this.CreatingBorderRenderersEvent != null )
        this.CreatingBorderRenderersEvent( this, eventArgs );
    }
    #endregion

    #region CreatingBorderRenderers event
    /// <summary>
    /// Same compare-exchange loop as the other events, over CreatingBorderRenderersEvent.
    /// </summary>
    public event BorderRenderersEventHandler CreatingBorderRenderers
    {
      add
      {
        BorderRenderersEventHandler origEventHandler, newEventHandler;

        do
        {
          origEventHandler = this.CreatingBorderRenderersEvent;
          newEventHandler = ( BorderRenderersEventHandler ) Delegate.Combine( origEventHandler, value );
        } while( origEventHandler != System.Threading.Interlocked.CompareExchange(
          ref this.CreatingBorderRenderersEvent, newEventHandler, origEventHandler ) );
      }
      remove
      {
        BorderRenderersEventHandler origEventHandler, newEventHandler;

        do
        {
          origEventHandler = this.CreatingBorderRenderersEvent;
          newEventHandler = ( BorderRenderersEventHandler ) Delegate.Remove( origEventHandler, value );
        } while( origEventHandler != System.Threading.Interlocked.CompareExchange(
          ref this.CreatingBorderRenderersEvent, newEventHandler, origEventHandler ) );
      }
    }
    #endregion

    #region TriggerBorderRenderersCreated method
    /// <summary>
    /// Raises BorderRenderersCreated with the root renderer built around the element and returns
    /// the RootRenderer left in the arguments. A handler can substitute a different root.
    /// </summary>
    public Xceed.Reporting.Paper.Render.ILayoutableRenderer TriggerBorderRenderersCreated( Xceed.Reporting.Paper.Render.ElementRenderer elementRenderer, Xceed.Reporting.Paper.Render.ILayoutableRenderer rootRenderer, Xceed.Reporting.Paper.Render.Environment environment )
    {
      Xceed.Reporting.Paper.BorderRenderersEventArgs eventArgs = new Xceed.Reporting.Paper.BorderRenderersEventArgs( elementRenderer, rootRenderer, environment );
      this.OnBorderRenderersCreated( eventArgs );

      return eventArgs.RootRenderer;
    }
    #endregion

    #region OnBorderRenderersCreated method
    /// <summary>
    /// Virtual hook for BorderRenderersCreated. It invokes subscribers only when
    /// BorderRenderersCreatedEvent is not null.
    /// </summary>
    protected virtual void OnBorderRenderersCreated( BorderRenderersEventArgs eventArgs )
    {
      if( this.BorderRenderersCreatedEvent != null )
        this.BorderRenderersCreatedEvent( this, eventArgs );
    }
    #endregion

    #region BorderRenderersCreated event
    /// <summary>
    /// Same compare-exchange loop, over BorderRenderersCreatedEvent.
    /// </summary>
    public event BorderRenderersEventHandler BorderRenderersCreated
    {
      add
      {
        BorderRenderersEventHandler origEventHandler, newEventHandler;

        do
        {
          origEventHandler = this.BorderRenderersCreatedEvent;
          newEventHandler = ( BorderRenderersEventHandler ) Delegate.Combine( origEventHandler, value );
        } while( origEventHandler != System.Threading.Interlocked.CompareExchange(
          ref this.BorderRenderersCreatedEvent, newEventHandler, origEventHandler ) );
      }
      remove
      {
        BorderRenderersEventHandler origEventHandler, newEventHandler;

        do
        {
          origEventHandler = this.BorderRenderersCreatedEvent;
          newEventHandler = ( BorderRenderersEventHandler ) Delegate.Remove( origEventHandler, value );
        } while( origEventHandler != System.Threading.Interlocked.CompareExchange(
          ref this.BorderRenderersCreatedEvent, newEventHandler, origEventHandler ) );
      }
    }
    #endregion

    #region Flags handling

    #region FlagBits enumeration
    /// <summary>
    /// Starting bit positions inside Flags. Each value is a shift count, not a mask, and FlagMasks
    /// converts them.
    /// </summary>
    enum FlagBits
    {
      /// <summary>
      /// RelativeBounds takes four bits starting at 0, so bits 0 to 3 are used and the next flag
      /// starts at 4.
      /// </summary>
      RelativeBounds = 0, // 4 bits
      UseDefaultWidth = 4, // bit 4
      UseDefaultHeight = 5, // bit 5
      Visible = 6, // bit 6
      FavorPhysicalWidth = 7, // bit 7
      FavorPhysicalHeight = 8, // bit 8
    }
    #endregion

    #region FlagMasks enumeration
    /// <summary>
    /// Masks built from FlagBits. Each accessor casts one of these to int and ANDs or ORs it with
    /// Flags.
    /// </summary>
    [FlagsAttribute]
    enum FlagMasks
    {
      /// <summary>
      /// 0xF shifted by 0 gives 0xF, the four-bit field read and written by RelativeBounds.
      /// </summary>
      RelativeBounds = 0xF << (int)FlagBits.RelativeBounds,
      /// <summary>
      /// 1 shifted by 4 gives 0x10. The later entries give 0x20, 0x40, 0x80 and 0x100.
      /// </summary>
      UseDefaultWidth = 1 << (int)FlagBits.UseDefaultWidth,
      UseDefaultHeight = 1 << (int)FlagBits.UseDefaultHeight,
      Visible = 1 << (int)FlagBits.Visible,
      FavorPhysicalWidth = 1 << (int)FlagBits.FavorPhysicalWidth,
      FavorPhysicalHeight = 1 << (int)FlagBits.FavorPhysicalHeight,
    }
    #endregion

    #region FirstUnusedFlagBit constant
    /// <summary>
    /// Bits 0 to 8 are taken, so a derived class that packs its own flags into Flags can start at
    /// bit 9 without clashing with these.
    /// </summary>
    protected const int FirstUnusedFlagBit = 9;
    #endregion

    #endregion

    # endregion

    # region Constructors

    #region default constructor
    /// <summary>
    /// Every constructor passes what it received to Initialize. A null layouter or border
    /// collection is replaced there with a default.
    /// </summary>
    public Element( )
    {
      Initialize( null, null );
    }
    #endregion

    #region constructor with Layouter
    public Element( Layouter layouter )
    {
      this.Initialize( layouter, null );
    }
    #endregion


    #region constructor with BorderCollection
    public Element( BorderCollection borders )
    {
      this.Initialize( null, borders );
    }
    #endregion

    #region constructor with BorderCollection and Layouter
    public Element( Layouter layouter, BorderCollection borders )
    {
      this.Initialize( layouter, borders );
    }
    #endregion

    #region constructor with Borders
    /// <summary>
    /// Wraps the params array in a new BorderCollection. A call with no arguments resolves to the
    /// parameterless constructor instead.
    /// </summary>
    public Element( params Border[] borders )
    {
      this.Initialize( null, new BorderCollection( borders ) );
    }
    #endregion

    #region Initialize method
    /// <summary>
    /// Sets the starting state shared by all constructors. Field initializers, such as
    /// FixedBoundsInternal, have already run by the time it starts.
    /// </summary>
    void Initialize( Layouter layouter, BorderCollection borders )
    {
      // The table must exist before the Name setter below writes into it. Moving this line later
      // would make that setter fail on a null PropertyTable.
      this.PropertyTable = new Xceed.Utils.Collections.LightHashtable();
      
      // Falls back to the same AreaLayouter named by the Layouter DefaultValue attribute.
      if( layouter == null )
        layouter = Layouters.AreaLayouter;
      
      // Gives the element its own empty collection, so Borders is never null after construction.
      if( borders == null )
        borders = new BorderCollection();

      this.BordersInternal = borders;
      this.LayouterInternal = layouter;
      
      // Stores an empty string under NamePropertyKey, so Name returns string.Empty instead of null
      // on a new element.
      this.Name = string.Empty;
      this.Tag = null;
      // Flags starts at zero, so after this line it is 0x40: visible, RelativeBounds 0, and every
      // other flag clear.
      this.Visible = true;
      // Matches the DefaultValue(100.0) declared on Weight.
      this.WeightInternal = 100;
      // The cast turns Limits.InvalidMinMax into the SizeLimits type. This gives the starting Min,
      // Max, Default and fixed sizes read by the size properties.
      this.SizeLimitOverridesInternal = (Xceed.Reporting.Paper.SizeLimits)Xceed.Reporting.Paper.Limits.InvalidMinMax;
      this.RepeatWithInternal = null;

      // Two distinct collections, so the axes start independent. Only the StepRules setter makes
      // them share one instance.
      this.HorizontalStepRulesInternal = new StepRuleCollection();
      this.VerticalStepRulesInternal = new StepRuleCollection();

      // Initializes the expression schedules
      this.XExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      // Most schedules start at EveryPage, which matches their DefaultValue attributes. Only
      // RepeatWith and Borders get different values below.
      this.YExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.LocationExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.FixedBoundsExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.RelativeBoundsExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.MinWidthExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.MinHeightExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.MaxWidthExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.MaxHeightExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.DefaultWidthExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.DefaultHeightExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.WidthExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.HeightExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.SizeExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.SizeLimitOverridesExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.WeightExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.LayouterExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.UseDefaultWidthExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.UseDefaultHeightExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.UseDefaultSizeExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.HorizontalStepRulesExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.VerticalStepRulesExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      this.StepRulesExpressionScheduleInternal = ExpressionSchedule.EveryPage;
      // RepeatWith is the one schedule set to OnSetup, in line with its DefaultValue attribute.
      this.RepeatWithExpressionScheduleInternal = ExpressionSchedule.OnSetup;
      // Borders is the one schedule set to OnCreation.
      this.BordersExpressionScheduleInternal = ExpressionSchedule.OnCreation;
      this.VisibleExpressionScheduleInternal = ExpressionSchedule.EveryPage;
    }
    #endregion

    # region Destructor
    /// <summary>
    /// Finalizer path. It passes false so Dispose(bool) knows it runs from the finalizer rather
    /// than from an explicit Dispose call.
    /// </summary>
    ~Element()
    {
      this.Dispose( false );
    }
    # endregion

    # region Dispose methods
    /// <summary>
    /// Explicit disposal path of the standard pattern. Derived classes put their cleanup in the
    /// Dispose(bool) override, not here.
    /// </summary>
    public void Dispose()
    {
      this.Dispose( true );
      // Because cleanup has already run, this removes the object from the finalization queue so
      // ~Element does not call Dispose(false) again later.
      GC.SuppressFinalize( this );
    }

    /// <summary>
    /// Does nothing here. Derived classes override it to release resources, and the flag tells them
    /// whether managed objects may still be touched.
    /// </summary>
    protected virtual void Dispose( bool disposeManagedResources )
    {
    }
    # endregion

    # endregion

    # region Attributes

    #region Keys fields

    #region Internal Fields Keys
    /// <summary>
    /// Each key is a distinct object compared by reference, so the entries for Name and
    /// RendererType cannot collide with each other in PropertyTable.
    /// </summary>
    private static readonly Object RendererTypePropertyKey = new Object();
    private static readonly Object NamePropertyKey = new Object();
    #endregion

    #endregion

    #region Events backup copy fields
    /// <summary>
    /// Backing delegate for the BorderRenderersCreated event, updated only by the compare-exchange
    /// accessors.
    /// </summary>
    BorderRenderersEventHandler BorderRenderersCreatedEvent;
    #endregion

    #region Locates Fields
    /// <summary>
    /// Packed state: bits 0 to 3 hold RelativeBounds, and bits 4 to 8 hold UseDefaultWidth,
    /// UseDefaultHeight, Visible, FavorPhysicalWidth and FavorPhysicalHeight. Bits from
    /// FirstUnusedFlagBit upward are left free.
    /// </summary>
    protected int Flags;
    /// <summary>
    /// Initialized before the constructor body runs. X, Y, Location and FixedBounds read this value
    /// until something assigns them.
    /// </summary>
    protected RectangleD FixedBoundsInternal = Limits.InvalidBounds;
    private MinMax m_fixedMinMax;
    #endregion

    #region Properties Fields
    
    #region PropertyTable Field
    /// <summary>
    /// Created in Initialize. It holds the Name and RendererType entries under the static key
    /// objects.
    /// </summary>
    protected System.Collections.IDictionary PropertyTable;
    #endregion
    
    #region Site Field
    private System.ComponentModel.ISite m_site;
    #endregion
    
    #region Tag Field
    /// <summary>
    /// Free slot for caller data. Initialize sets it to null, and nothing else in the class reads
    /// it.
    /// </summary>
    [DefaultValue(null)]
    public object Tag;
    #endregion
    
    #region XExpressionInternal Fields
    /// <summary>
    /// Each expression field has a schedule field beside it. Initialize fills the schedules, while
    /// expressions stay null until assigned.
    /// </summary>
    protected DoubleExpression XExpressionInternal;
    protected ExpressionSchedule XExpressionScheduleInternal;
    #endregion
    
    #region YExpressionInternal Fields
    protected DoubleExpression YExpressionInternal;
    protected ExpressionSchedule YExpressionScheduleInternal;
    #endregion
    
    #region LocationExpressionInternal Fields
    protected PointDExpression LocationExpressionInternal;
    protected ExpressionSchedule LocationExpressionScheduleInternal;
    #endregion
    
    #region FixedBoundsExpressionInternal Fields
    protected RectangleDExpression FixedBoundsExpressionInternal;
    protected ExpressionSchedule FixedBoundsExpressionScheduleInternal;
    #endregion
    
    #region RelativeBoundsExpressionInternal Fields
    protected RectangleFlagsExpression RelativeBoundsExpressionInternal;
    protected ExpressionSchedule RelativeBoundsExpressionScheduleInternal;
    #endregion
    
    #region MinWidthExpressionInternal Fields
    protected DoubleExpression MinWidthExpressionInternal;
    protected ExpressionSchedule MinWidthExpressionScheduleInternal;
    #endregion
    
    #region MinHeightExpressionInternal Fields
    protected DoubleExpression MinHeightExpressionInternal;
    protected ExpressionSchedule MinHeightExpressionScheduleInternal;
    #endregion
    
    #region MaxWidthExpressionInternal Fields
    protected DoubleExpression MaxWidthExpressionInternal;
    protected ExpressionSchedule MaxWidthExpressionScheduleInternal;
    #endregion
    
    #region MaxHeightExpressionInternal Fields
    protected DoubleExpression MaxHeightExpressionInternal;
    protected ExpressionSchedule MaxHeightExpressionScheduleInternal;
    #endregion
    
    #region DefaultWidthExpressionInternal Fields
    protected DoubleExpression DefaultWidthExpressionInternal;
    protected ExpressionSchedule DefaultWidthExpressionScheduleInternal;
    #endregion
    
    #region DefaultHeightExpressionInternal Fields
    protected DoubleExpression DefaultHeightExpressionInternal;
    protected ExpressionSchedule DefaultHeightExpressionScheduleInternal;
    #endregion
    
    #region WidthExpressionInternal Fields
    protected DoubleExpression WidthExpressionInternal;
    protected ExpressionSchedule WidthExpressionScheduleInternal;
    #endregion
    
    #region HeightExpressionInternal Fields
    protected DoubleExpression HeightExpressionInternal;
    protected ExpressionSchedule HeightExpressionScheduleInternal;
    #endregion
    
    #region SizeExpressionInternal Fields
    protected SizeDExpression SizeExpressionInternal;
    protected ExpressionSchedule SizeExpressionScheduleInternal;
    #endregion
    
    #region SizeLimitOverridesInternal Fields
    /// <summary>
    /// One object shared by the Min, Max, Default, Width, Height and Size properties, so replacing
    /// it changes all of them at once.
    /// </summary>
    protected Xceed.Reporting.Paper.SizeLimits SizeLimitOverridesInternal;
    protected SizeLimitsExpression SizeLimitOverridesExpressionInternal;
    protected ExpressionSchedule SizeLimitOverridesExpressionScheduleInternal;
    #endregion
    
    #region WeightInternal Fields
    /// <summary>
    /// Starts at 100 through Initialize.
    /// </summary>
    protected double WeightInternal;
    protected DoubleExpression WeightExpressionInternal;
    protected ExpressionSchedule WeightExpressionScheduleInternal;
    #endregion
    
    #region UseDefaultWidthExpressionInternal Fields
    protected BooleanExpression UseDefaultWidthExpressionInternal;
    protected ExpressionSchedule UseDefaultWidthExpressionScheduleInternal;
    #endregion
    
    #region UseDefaultHeightExpressionInternal Fields
    protected BooleanExpression UseDefaultHeightExpressionInternal;
    protected ExpressionSchedule UseDefaultHeightExpressionScheduleInternal;
    #endregion
    
    #region UseDefaultSizeExpressionInternal Fields
    protected BooleanExpression UseDefaultSizeExpressionInternal;
    protected ExpressionSchedule UseDefaultSizeExpressionScheduleInternal;
    #endregion
    
    #region HorizontalStepRulesInternal Fields
    /// <summary>
    /// Gets its own empty collection in Initialize. The StepRules setter can later make it the same
    /// instance as VerticalStepRulesInternal.
    /// </summary>
    protected StepRuleCollection HorizontalStepRulesInternal;
    protected StepRuleCollectionExpression HorizontalStepRulesExpressionInternal;
    protected ExpressionSchedule HorizontalStepRulesExpressionScheduleInternal;
    #endregion
    
    #region VerticalStepRulesInternal Fields
    /// <summary>
    /// Vertical counterpart. The StepRules setter can make it share its instance with the
    /// horizontal field.
    /// </summary>
    protected StepRuleCollection VerticalStepRulesInternal;
    protected StepRuleCollectionExpression VerticalStepRulesExpressionInternal;
    protected ExpressionSchedule VerticalStepRulesExpressionScheduleInternal;
    #endregion
    
    #region StepRulesExpressionInternal Fields
    /// <summary>
    /// A separate expression and schedule for the combined StepRules setting. Setting them leaves
    /// the horizontal and vertical expression fields untouched.
    /// </summary>
    protected StepRuleCollectionExpression StepRulesExpressionInternal;
    protected ExpressionSchedule StepRulesExpressionScheduleInternal;
    #endregion
    
    #region LayouterInternal Fields
    /// <summary>
    /// Never null after Initialize unless a caller assigns null through Layouter.
    /// </summary>
    protected Layouter LayouterInternal;
    protected LayouterExpression LayouterExpressionInternal;
    protected ExpressionSchedule LayouterExpressionScheduleInternal;
    #endregion
    
    #region RepeatWithInternal Fields
    /// <summary>
    /// Starts as null, and its schedule starts at OnSetup.
    /// </summary>
    protected Element RepeatWithInternal;
    protected ElementExpression RepeatWithExpressionInternal;
    protected ExpressionSchedule RepeatWithExpressionScheduleInternal;
    #endregion
    
    #region BordersInternal Fields
    /// <summary>
    /// Returned by both Borders and Margins.
    /// </summary>
    protected BorderCollection BordersInternal;
    protected BorderCollectionExpression BordersExpressionInternal;
    protected ExpressionSchedule BordersExpressionScheduleInternal;
    #endregion
    
    #region VisibleExpressionInternal Fields
    /// <summary>
    /// Expression and schedule for Visible. The fixed value itself lives in bit 6 of Flags.
    /// </summary>
    protected BooleanExpression VisibleExpressionInternal;
    protected ExpressionSchedule VisibleExpressionScheduleInternal;
    #endregion
    
    #endregion
    
    #region Events Fields
    
    #region CreatingElementRenderer Event
    /// <summary>
    /// Backing delegate for CreatingElementRenderer. It is null while there are no subscribers.
    /// </summary>
    private ElementRendererEventHandler CreatingElementRendererEvent;
    #endregion
    
    #region ElementRendererCreatedEvent Field
    /// <summary>
    /// Backing delegate for ElementRendererCreated, read by OnElementRendererCreated.
    /// </summary>
    private ElementRendererEventHandler ElementRendererCreatedEvent;
    #endregion
    
    #region CreatingBorderRenderersEvent Field
    /// <summary>
    /// Backing delegate for CreatingBorderRenderers, read by OnCreatingBorderRenderers.
    /// </summary>
    private BorderRenderersEventHandler CreatingBorderRenderersEvent;
    #endregion
    
    #endregion
    
    #endregion
  }
}
