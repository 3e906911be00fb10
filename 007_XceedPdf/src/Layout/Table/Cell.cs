namespace Xceed.Pdf.Layout.Table
{
  /// <summary>
  /// Table cell: a group of blocks that knows its table; Row.AddCell gives it the table's cell
  /// spacings, borders, paddings and color.
  /// </summary>
  public class Cell : Group
  {
    private Table _table;

    public Cell()
    {
      _table = null;
    }

    public Table Table
    {
      get { return _table; }
      set { _table = value; }
    }
  }
}
