/*
 * Checks that the operator-log search by person name matches a stored operator change to that
 * person. The log entry is converted to its stored form using a string table built from the
 * entry's own string elements. The loader's non-public GetObjectPredicate is then reached by
 * reflection, compiled, and run against the converted entry in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Xunit;

namespace UniLock.Tests.LogsFields
{
    public class OperatorLogSearchTests
    {
        // An operator's change of a person is logged with the object's type, id and name; the
        // operator-log search by that person's name must ask for the elements the log writer stores.
        [Fact]
        public void SearchByPersonNameFindsTheOperatorsChangeOfThatPerson()
        {
            var log = new dbLogEntry(PollingLogNumber.OperatorActionPersonAddedToGroup, null, UniLockObjectType.Person, 42, "Hansen");
            var strings = new Dictionary<string, efUniqueLogTextElements>();
            // The dictionary plays the part of the unique-text cache. Each string element gets its
            // built key and an entry whose case-insensitive and case-sensitive values both hold
            // the element's text, and ConvertLog is given this table.
            foreach (var element in log.Elements.Elements)
                if (element is LogEntryElementString s)
                    strings[UniqueLogStringCache.BuildUniqueStringKey(s.ElementType.TypeValue, s.Value)] = new efUniqueLogTextElements { ItemType = s.ElementType.TypeValue, CIValue = s.Value, CSValue = s.Value };
            LogEntries stored = DbLogToEfLog.ConvertLog(log, strings);

            // The database factory gets nulls, because the predicate is only built here and never
            // sent to a database.
            var loader = new LogEntryLoaderOperator(new Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory.DatabaseFactory(null, null))
            {
                SearchParams = new List<LogSearchSetupParameter> { new LogSearchSetupParameter { LogParameterID = LogSearchFieldKind.Person, Active = true, String1 = "Hansen" } }
            };
            // The method is non-public, so it is found by name with instance binding flags; if it
            // is renamed, GetMethod returns null and the test fails.
            var predicate = (Expression<Func<LogEntries, bool>>)typeof(LogEntryLoaderOperator)
                .GetMethod("GetObjectPredicate", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(loader, new object[] { LogSearchFieldKind.Person, UniLockObjectType.Person });

            // Compiling the expression lets it run in memory against the converted entry.
            Assert.True(predicate.Compile()(stored));
        }
    }
}
