/*
 * Indexed list of Xceed grid data rows that also returns the text of a row in a search column.
 */
using System.Windows.Forms;
using Syvoto.SharedLibrary;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Xceed.Grid;

namespace Syvoto.UniLock.Common.UnilockControls
{
  public interface IULDataRowList
  {
    int IndexOf(DataRow row);
    DataRow this[int index] { get; }
    string GetCurrentRowText(int currentRowNo, int rowSearchColumn);
  }
}
