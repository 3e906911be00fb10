/*
 * Writes two rows through PrintWriterCSV to a temporary file and reads them back. Fields land at
 * their column index with empty fields between, a field holding the separator or quotes is quoted
 * with inner quotes doubled, and a date field is written as the raw time instead of its display
 * text.
 */
using System;
using System.IO;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Xunit;

namespace UniLock.Tests.Editor
{
    public class PrintCsvTests
    {
        [Fact]
        public void CsvExportKeepsColumnPositionsQuotesSpecialFieldsAndWritesRawTimes()
        {
            var path = Path.GetTempFileName();
            try
            {
                using (var writer = new PrintWriterCSV(path))
                {
                    writer.AddField("Anna", 0);
                    writer.AddField("Dør 1; \"hoved\"", 2);
                    writer.NewLine();
                    writer.AddDateTimeField("5. marts", new DateTime(2024, 3, 5, 14, 7, 9), 1);
                }

                var lines = File.ReadAllLines(path);
                Assert.Equal(new[] { "Anna;;\"Dør 1; \"\"hoved\"\"\"", ";2024-03-05 14:07:09" }, lines);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
