/*
 * Groups the left, top, right and bottom Border of a block. The four objects are created once and
 * never replaced, so references taken from the side getters stay live.
 */
namespace Xceed.Pdf.Layout
{
  public class Borders
  {
    private Border _left;
    private Border _top;
    private Border _right;
    private Border _bottom;
    
    
    public Borders()
    {
      _left = new Border();
      _top = new Border();
      _right = new Border();
      _bottom = new Border();
    }
    
    
    public Border Left
    {
      get { return _left; }
    }
    
    
    public Border Top
    {
      get { return _top; }
    }
    
    
    public Border Right
    {
      get { return _right; }
    }
    
    
    public Border Bottom
    {
      get { return _bottom; }
    }
    
    
    public Borders Value
    {
      get { return this; }
      set
      {
        if(value != null)
        {
          _left.Value = value.Left;
          _top.Value = value.Top;
          _right.Value = value.Right;
          _bottom.Value = value.Bottom;
        }
      }
    }
    
    
    /// <summary>
    /// Copies one border's fields into all four sides, each side staying a separate object; null is
    /// ignored.
    /// </summary>
    public void SetBorders(Border border)
    {
      if(border != null)
      {
        _left.Value = border;
        _top.Value = border;
        _right.Value = border;
        _bottom.Value = border;
      }
    }
  }
}
