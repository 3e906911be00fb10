using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Syvoto.UniLock.AdgangsEditor.LogFile;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Xunit;

namespace UniLock.Tests.Editor
{
    /// <summary>
    /// The import log viewer's result filter (LogFileImportFiltering).
    /// </summary>
    public class ImportLogFilterTests
    {
        /// <summary>
        /// With the normal entries hidden, an entry about a plain object (a person) is still shown.
        /// </summary>
        [Fact]
        public void AnEntryAboutAPersonIsShownWhenNormalEntriesAreHidden()
        {
            var filtering = new LogFileImportFiltering(false, true, true);
            var filter = (Expression<Func<KeyValuePair<long, LogFileItemView>, bool>>)typeof(LogFileImportFiltering)
                .GetMethod("GetFilter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(filtering, null);
            var item = new LogFileItem(1, DateTime.Now, new LogFileFieldObject(UniLockObjectType.Person, "Person"), "Anna Hansen",
                new LogFileFieldFunction(LogFileItemFunction.Create, "Create"),
                new LogFileFieldResult(LogFileItemResult.IMPORT_STARTED, "Started", string.Empty));

            Assert.True(filter.Compile()(new KeyValuePair<long, LogFileItemView>(1, new LogFileItemView(item))));
        }
    }
}
