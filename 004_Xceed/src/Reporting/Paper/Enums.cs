using System;

namespace Xceed.Reporting.Paper
{
  /// <summary>
  /// When an element's expression is evaluated. Default takes the schedule the element gives that
  /// property; DontCare is only a marker for the caller's fallback and is never a current time.
  /// </summary>
  internal enum ExpressionSchedule
  {
    Default = 0,
    DontCare,
    Never,
    OnCreation,
    OnSetup,
    EveryPage
  }

  /// <summary>A setting that is on, off, or left to the printer (Auto).</summary>
  internal enum TriState
  {
    Auto = 0,
    False,
    True
  }

  /// <summary>
  /// The layout pass in which an event is raised: the layoutables first post their size limits,
  /// then receive their bounds.
  /// </summary>
  internal enum LayoutPhase
  {
    AskSizeLimits = 0,
    AssignBounds
  }

  /// <summary>
  /// How an image's area is measured on one axis. Image keeps it in two bits of its flags.
  /// </summary>
  internal enum ImageAreaSizing
  {
    Zero = 0,
    ImageSize,
    Infinite
  }

  /// <summary>
  /// How an image is sized on one axis: at a fixed size, at its own size, or flexibly within its
  /// area. Image keeps it in two bits of its flags, with Fixed (0) as the default.
  /// </summary>
  internal enum ImageSizing
  {
    Fixed = 0,
    Image,
    Flexible
  }

  /// <summary>
  /// Where a group takes its size limits from on one axis. GroupArea keeps it in two bits of its
  /// flags.
  /// </summary>
  internal enum SizeLimitsInterpretation
  {
    Content = 0
  }

  /// <summary>
  /// Names the renderer class that renders an element class when no other renderer is given.
  /// </summary>
  [AttributeUsage( AttributeTargets.Class, Inherited = true, AllowMultiple = false )]
  internal sealed class DefaultRendererAttribute : Attribute
  {
    private readonly Type m_rendererType;

    public DefaultRendererAttribute( Type rendererType )
    {
      m_rendererType = rendererType;
    }

    public Type RendererType
    {
      get
      {
        return m_rendererType;
      }
    }

    /// <summary>The default renderer type of an element type, or null when it names none.</summary>
    public static Type GetRendererType( Type elementType )
    {
      DefaultRendererAttribute attribute = (DefaultRendererAttribute) Attribute.GetCustomAttribute( elementType, typeof( DefaultRendererAttribute ), true );
      return ( attribute != null ) ? attribute.RendererType : null;
    }
  }
}
