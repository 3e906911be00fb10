using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
    /// <summary>
    /// Writes rows of fields to a CSV file; a field holding the delimiter, a quote or a line
    /// break is quoted, with its quotes doubled.
    /// </summary>
    public class CsvFileWriter : CsvFileCommon, IDisposable
    {
        private readonly StreamWriter m_Writer;

        public CsvFileWriter(string path, char delimiter)
            : base(delimiter)
        {
            m_Writer = new StreamWriter(path, false, Encoding.UTF8);
        }

        public void WriteRow(List<string> row, bool gotoNewLine)
        {
            for (int i = 0; i < row.Count; i++)
            {
                if (i > 0)
                    m_Writer.Write(Delimiter);
                m_Writer.Write(Encode(row[i] ?? string.Empty));
            }
            if (gotoNewLine)
                m_Writer.WriteLine();
        }

        private string Encode(string field)
        {
            if (field.IndexOfAny(SpecialChars) < 0)
                return field;
            string quote = Quote.ToString();
            return quote + field.Replace(quote, quote + quote) + quote;
        }

        public void Dispose()
        {
            m_Writer.Dispose();
        }
    }
}
