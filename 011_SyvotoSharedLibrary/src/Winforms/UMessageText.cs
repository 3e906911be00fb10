/*
 * Builds a formatted message as rows of text columns. UMsgStr holds one text piece with an
 * optional font, alignment and color. UMsgRow collects these as columns, and UMessageText collects
 * rows while tracking the widest row's column count. ReformatText turns vertical tabs inside
 * column texts into extra rows. Both ToString overrides flatten the structure to plain text,
 * joining columns with two spaces and rows with a blank line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace Syvoto.SharedLibrary.Winforms
  {
  public class UMsgStr
    {
    public
    UMsgStr
      (
      string text             = "",
      Font font = null,
      ContentAlignment? alignment    = null,
      Color? foreColor        = null)
      {
      Text      = text;
      Font      = font;
      Alignment = alignment;
      ForeColor = foreColor;
      }

    public              string              Text            { get; private set; }
    public              Font                Font            { get; private set; }
    public              ContentAlignment?   Alignment       { get; private set; }
    public              Color?              ForeColor       { get; private set; }
    }

  //-----------------------------------------------------------------------

  public class UMsgRow
    {
    /// <summary>
    /// Readonly only blocks later assignment: two constructors replace this list, and the List
    /// overload keeps the caller's own list, so later Adds on the row also change that list.
    /// </summary>
    private readonly List<UMsgStr> m_Columns = new List<UMsgStr>();

    public
    UMsgRow
      ()
      {
      }

    public
    UMsgRow
      (
      List<UMsgStr> columns)
      {
      m_Columns = columns;
      }

    public
    UMsgRow
      (
      params UMsgStr[] columns)
      {
      // ToList copies the array into a new list that the row owns.
      m_Columns = columns.ToList();
      }

    public
    UMsgRow
      (
      string message)
      {
      var messageX = new UMsgStr(message);
      Add(messageX);
      }

    public List<UMsgStr>    Columns         { get { return m_Columns; } }

    public void Add(UMsgStr column)                { m_Columns.Add(column);}
    public void Add(List<UMsgStr> columns)       { foreach (UMsgStr column in columns) { Add(column);}}
    public void Add(params UMsgStr[] columns)    { Add(columns.ToList()); }

    public override
    string  ToString()
      {
        var result = new StringBuilder();
        foreach (UMsgStr column in Columns)
          {
            // Continuation lines get five spaces of indent, so "a\r\nb" becomes "a\r\n     b".
            string value = column.Text.Replace("\r\n", "\r\n     ");
            result.Append(value + "  ");
          }
        // Trim drops the two spaces after the last column, along with any outer whitespace in the
        // first and last texts.
        return result.ToString().Trim();
      }
    }

//-----------------------------------------------------------------------
///Summary
///MessageText is an extended string format
///It is a list of lines (rows).
///Each line can have multiple columns.
///Each column has Font, Alignment and Color properties.


  public class UMessageText
    {
    private readonly List<UMsgRow> m_Rows = new List<UMsgRow>();

    public
    UMessageText
      ()
      {
      }

    public
    UMessageText
      (
      List<UMsgRow> rows)
      {
      Add(rows);
      }

    public
    UMessageText
      (
      params UMsgRow[] rows)
      {
      Add(rows.ToList());
      }

    public
    UMessageText
      (
      string message)
      {
      var msgText     = new UMsgRow(message);
      Add(msgText);
      }

    public      List<UMsgRow>   Rows            { get { return m_Rows; } }
    /// <summary>
    /// Only Add(UMsgRow) raises this value, and it never falls. Columns added to a row after the
    /// row was added are not counted.
    /// </summary>
    public      UInt32          ColumnCount     { get; private set; }

    public      void            Add             (List<UMsgRow> rows)    { foreach (UMsgRow row in rows) { Add(row);}}
    public      void            Add             (params UMsgRow[] rows) { Add(rows.ToList());}

    /// <summary>
    /// The ColumnCount contains the maximum number of columns in any Row
    /// Not all rows have to have the same column count
    /// </summary>
    public      void            Add             (UMsgRow row)
      {
      // For example, adding rows with 2, 5 and 3 columns leaves ColumnCount at 5.
      if (row.Columns.Count > ColumnCount)  ColumnCount = (uint) row.Columns.Count;
      m_Rows.Add(row);
      }

    /// <summary>
    /// A copy in which every column whose text holds vertical tabs (headline separators) is split
    /// into one row per part, keeping the column's font, alignment and color.
    /// </summary>
    public      UMessageText    ReformatText    ()
      {
      var result = new UMessageText();
      foreach (UMsgRow row in Rows)
        {
        var current = new UMsgRow();
        foreach (UMsgStr column in row.Columns)
          {
          // Null text counts as empty. Example: a row with columns "A\vB" and "C" becomes the rows
          // [A] and [B, C], because each part after the first closes the current row and starts a
          // new one.
          string[] parts = (column.Text ?? string.Empty).Split('\v');
          for (int i = 0; i < parts.Length; i++)
            {
            if (i > 0)
              {
              result.Add(current);
              current = new UMsgRow();
              }
            current.Add(new UMsgStr(parts[i], column.Font, column.Alignment, column.ForeColor));
            }
          }
        // A row without columns still yields one empty row, so the row count never shrinks.
        result.Add(current);
        }
      return result;
      }

    public override
    string ToString()
      {
        var result = new StringBuilder();
        foreach (UMsgRow row in Rows)
          result.Append(row + "\r\n\r\n");
        return result.ToString().Trim();
      }
    }
  }
