namespace Xceed.Pdf.Utils
{
  /// <summary>
  /// A snapshot of the drawing settings of a Graphics (font, brush, pen, spacing, opacities and
  /// fill rule), saved and restored with the content stream's state.
  /// </summary>
  public class GraphicsState
  {
    public System.Drawing.Font Font { get; set; }

    public System.Drawing.Brush Brush { get; set; }

    public System.Drawing.Pen Pen { get; set; }

    public float CharSpacing { get; set; }

    public float WordSpacing { get; set; }

    public float StrokeOpacity { get; set; } = 1;

    public float NonstrokeOpacity { get; set; } = 1;

    /// <summary>True for the even-odd fill rule.</summary>
    public bool AlternateFill { get; set; }
  }
}
