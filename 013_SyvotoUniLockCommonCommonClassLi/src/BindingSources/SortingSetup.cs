/*
 * Pairs a column index with a sort direction, both fixed at construction, to describe how to sort
 * a list.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.BindingSources {
  using System.ComponentModel;

  public class SortingSetup {
    public SortingSetup(int columnIndex, ListSortDirection sortDirection) {
      this.ColumnIndex = columnIndex;
      this.SortDirection = sortDirection;
    }

    public int ColumnIndex { get; private set; }

    public ListSortDirection SortDirection { get; private set; }
  }
}
