/*
 * A log row read column by column: its text, value type and long tag per LogColumn, plus index
 * mapping.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types
{
  public interface IPrintableLog
  {
    int ColumnCount { get; }

    bool ShowImage { get; }

    string GetColumn(LogColumn logColumn);
    LogValueType GetColumnType(LogColumn logColumn);
    long GetTagValue(LogColumn logColumn);

    LogColumn LogColumnFromIndex(int columnIndex);
  }
}
