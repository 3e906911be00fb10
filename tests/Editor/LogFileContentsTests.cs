/*
 * Checks that LogFileContentsModel lists its rows by index, not by the order they were added, and
 * that adding under an index already present replaces that row.
 */
using System;
using System.Linq;
using Syvoto.UniLock.AdgangsEditor.LogFile;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Xunit;

namespace UniLock.Tests.Editor
{
    public class LogFileContentsTests
    {
        /// <summary>
        /// Builds a person import row with a fixed time, function and OK result, so only index and
        /// name differ.
        /// </summary>
        private static LogFileItem Item(int index, string name)
        {
            return new LogFileItem(index, new DateTime(2024, 5, 6, 7, 8, 9), new LogFileFieldObjectBase("Person"), name,
                new LogFileFieldFunction(LogFileItemFunction.Unknown, "Import"), new LogFileFieldResult(LogFileItemResult.Ok, "OK", string.Empty));
        }

        [Fact]
        public void ImportedRowsAreListedInIndexOrderAndARepeatedIndexReplacesItsRow()
        {
            var model = new LogFileContentsModel();

            model.Add(2, Item(2, "Bo"));
            model.Add(1, Item(1, "Anna"));
            model.Add(2, Item(2, "Carl"));

            // Bo is gone, replaced by Carl under index 2, and Anna comes first even though she was
            // added second.
            Assert.Equal(new[] { "Anna", "Carl" }, model.Source.Cast<LogFileItemView>().Select(v => v.Name).ToArray());
        }
    }
}
