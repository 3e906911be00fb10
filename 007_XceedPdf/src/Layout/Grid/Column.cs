/*
 * Carries one grid column's width settings and side spacings. Grid.Measure reads them and writes
 * Width into columns whose width is not fixed.
 */
namespace Xceed.Pdf.Layout.Grid
{
  public class Column
  {
    private Grid _grid;
    private float _width;
    private float _widthPercentage;
    private bool _widthIsFixed;
    private float _leftSpacing;
    private float _rightSpacing;


    public Column()
    {
      _grid = null;
      _width = 0;
      _widthPercentage = 0;
      _widthIsFixed = false;
      _leftSpacing = 0;
      _rightSpacing = 0;
    }


    public Grid Grid
    {
      get { return _grid; }
      set { _grid = value; }
    }


    public float Width
    {
      get { return _width; }
      set { _width = value; }
    }


    /// <summary>
    /// Weighed against the other flexible columns' percentages, not taken as a share of the grid
    /// width.
    /// </summary>
    public float WidthPercentage
    {
      get { return _widthPercentage; }
      set { _widthPercentage = value; }
    }


    public bool WidthIsFixed
    {
      get { return _widthIsFixed; }
      set { _widthIsFixed = value; }
    }


    public float LeftSpacing
    {
      get { return _leftSpacing; }
      set { _leftSpacing = value; }
    }


    public float RightSpacing
    {
      get { return _rightSpacing; }
      set { _rightSpacing = value; }
    }


    /// <summary>
    /// Zeroes a width that Grid.Measure computed, keeping a fixed width set by the caller.
    /// </summary>
    public void DropLayout()
    {
      if(!_widthIsFixed)
      {
        _width = 0;
      }
    }
  }
}
