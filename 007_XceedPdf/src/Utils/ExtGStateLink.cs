namespace Xceed.Pdf.Utils
{
  /// <summary>
  /// An extended graphics state written to the document, found again for graphics states with the
  /// same opacities.
  /// </summary>
  public class ExtGStateLink
  {
    // Fields
    private ExtGState _extGState;

    // Constructors
    public ExtGStateLink(ExtGState extGState)
    {
      _extGState = extGState;
    }

    // Properties
    public ExtGState ExtGState
    {
      get { return _extGState; }
    }

    // Methods
    public bool Equals(GraphicsState state)
    {
      if (_extGState == null || state == null)
        return false;

      return _extGState.StrokeOpacity == state.StrokeOpacity && _extGState.NonstrokeOpacity == state.NonstrokeOpacity;
    }
  }
}
