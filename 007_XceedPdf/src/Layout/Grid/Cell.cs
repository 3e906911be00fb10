/*
 * A Group used as a grid cell, also holding its owning Grid and how many columns and rows it
 * covers; both spans are raised to at least 1 when set.
 */
namespace Xceed.Pdf.Layout.Grid
{
  public class Cell : Group
  {
    private Grid _grid;
    private int _colSpan;
    private int _rowSpan;


    public Cell()
    {
      _grid = null;
      _colSpan = 1;
      _rowSpan = 1;
    }


    public Grid Grid
    {
      get { return _grid; }
      set { _grid = value; }
    }


    public int ColSpan
    {
      get { return _colSpan; }
      set
      {
        _colSpan = value;
        if(_colSpan < 1) _colSpan = 1;
      }
    }


    public int RowSpan
    {
      get { return _rowSpan; }
      set
      {
        _rowSpan = value;
        if(_rowSpan < 1) _rowSpan = 1;
      }
    }
  }
}
