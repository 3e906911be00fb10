/*
 * Writes person print output as a semicolon-separated CSV file instead of drawing a page, and
 * bundles one person's records in FullPerson. The print code calls AddField and the checkbox
 * methods to place text by column index into the pending row. NewLine writes that row and clears
 * it. Dispose writes any pending row without a trailing line break and then closes the writer. The
 * header and page-setup calls do nothing here.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
	using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.LiveDataTypes;

	/// <summary>
	/// Holds one person with the related access rights, master data, keys, validity periods and
	/// group memberships, and the constructor starts every member non-null.
	/// </summary>
	internal class FullPerson
	{
		public dbPerson Person;
		public List<dbPersonDirectAccessRight> DirectAccessRights;
		public LDPersonMasterData Stamdata;
		public List<dbNoegle> Keys;
		public List<dbGyldighedsPeriode> ValidityPeriods;
		public List<PersonGroupMembership> GroupAccessRight;

		public FullPerson()
		{
			this.Init();
		}

		private void Init()
		{
			this.Person = new dbPerson();
			this.DirectAccessRights = new List<dbPersonDirectAccessRight>();
			this.Stamdata = new LDPersonMasterData();
			this.Keys = new List<dbNoegle>();
			this.ValidityPeriods = new List<dbGyldighedsPeriode>();
			this.GroupAccessRight = new List<PersonGroupMembership>();
		}
	}

    public class PrintWriterCSV : IPrintWriter, IDisposable
    {
		private readonly CsvFileWriter m_Writer;
		private readonly SortedDictionary<int, string> m_CurrentRow;
		private bool m_Disposed;

		public PrintWriterCSV(string path)
		{
			this.m_Writer = new CsvFileWriter(path, ';');
			this.m_CurrentRow = new SortedDictionary<int, string>();
		}

		public void Dispose()
		{
            this.Dispose(true);
            GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The formatting parameters and brush are ignored here. A negative column is dropped, and
		/// reusing a column overwrites its earlier text.
		/// </summary>
		public void AddField(string text, int column, bool bold = false, float xOffset = 0, bool truncateLongText = true, Brush brush = null)
		{
			if (column >= 0)
			{
				m_CurrentRow[column] = text;
			}
		}

		/// <summary>
		/// The formatted text is ignored in favour of a fixed, sortable 24-hour pattern. A null raw
		/// value leaves the cell empty.
		/// </summary>
		public void AddDateTimeField(string formattedDateTime, DateTime? rawDateTime, int column, bool bold = false, float xOffset = 0, bool truncateLongText = true)
		{
			if (rawDateTime != null)
			{
				AddField(rawDateTime.Value.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss"), column, bold, xOffset, truncateLongText);
			}
		}

		/// <summary>
		/// The row is written even when it is empty, which then yields a single empty cell.
		/// </summary>
		public void NewLine(bool bold = false)
		{
			WriteLine(true);
			m_CurrentRow.Clear();
		}

		public void ShowHeaderInformation(String element, bool includeDate = true, DateTime? printTime = null)
		{
			// Not applicable
		}

		public void PreparePrint()
		{
			// No-op (not applicable)
		}

		public void SetupPrintPage(int columnCount = 0)
		{
			// No-op (not applicable)
		}

		public void DrawCheckBoxAndText(int column, Tuple<bool, string> value, bool truncateLongText = true, float xOffset = 0, bool bold = false, Brush brush = null)
		{
			if (column >= 0)
			{
				m_CurrentRow[column] = value.Item2;
			}
		}

		/// <summary>
		/// The checked flags are lost, and only the texts are kept, joined by commas.
		/// </summary>
		public void DrawCheckBoxAndTexts(int column, IEnumerable<Tuple<bool, string>> values, bool truncateLongText = true, float xOffset = 0, bool bold = false, Brush brush = null)
		{
			if (column >= 0)
			{
				m_CurrentRow[column] = string.Join(",", values.Select(v => v.Item2));
			}
		}

	    /// <summary>
	    /// m_Disposed stops a second call from writing the last row again or disposing the writer
	    /// twice.
	    /// </summary>
	    protected virtual void Dispose(bool disposing)
	    {
		    if (m_Disposed) return;
		    if (disposing)
		    {
			    // Write last line
			    if (m_CurrentRow.Count > 0)
			    {
				    this.WriteLine(false);
			    }

			    m_Writer.Dispose();
			}
			this.m_Disposed = true;
		}

		/// <summary>
		/// Gaps are filled so cells keep their positions: keys 0 and 3 give four cells, the middle
		/// two empty.
		/// </summary>
		private List<String> GetRow()
		{
			var row = new List<string>();
			var maxKey = GetMaxKey();

			for (int columnIndex = 0; columnIndex <= maxKey; columnIndex++)
			{
				if (m_CurrentRow.ContainsKey(columnIndex))
				{
					row.Add(m_CurrentRow[columnIndex]);
				}
				else
				{
					row.Add(String.Empty);
				}
			}

			return row;
		}

		private int GetMaxKey()
		{
			// With no cells, this returns 0, so GetRow still produces one empty cell.
			if (!m_CurrentRow.Keys.Any())
			{
				return 0;
			}

			// SortedDictionary keys are ordered ascending, so the last key is the highest column.
			return m_CurrentRow.Keys.Last();
		}

		private void WriteLine(bool gotoNewLine)
		{
			m_Writer.WriteRow(GetRow(), gotoNewLine);
		}

	}
}
