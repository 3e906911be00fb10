/*
 * Turns one ExportTaskPerson with key data and two person groups into a Salto row through
 * DriverSpecificFormatSalto, then maps each column name to its single value. Create mode is
 * expected to give Action "3", the padded key and the quoted group list, and Delete mode Action
 * "4".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Salto;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    // The Salto channel: one person becomes one row of named columns.
    public class SaltoFormatTests
    {
        private static Dictionary<string, string> Row(ExportTaskModeEnum mode)
        {
            var task = new ExportTaskPerson(mode, 7, new LDPerson(), new Dictionary<long, string>(), new List<Tuple<string, string>>())
            {
                NormalKeyData = "1A2B3C4D",
                PersonGroups = new Dictionary<long, string> { { 1, "Staff" }, { 2, "Lab" } }
            };
            // Values.Single fails if a column holds more than one value, and ToDictionary throws
            // on a repeated column name.
            return new DriverSpecificFormatSalto(task, null).Cast<IDriverSpecificFormat>().ToDictionary(c => c.Name, c => c.Values.Single().Value);
        }

        [Fact]
        public void CreatedPersonIsWrittenAsUpdateCreateWithKeyAndGroups()
        {
            Dictionary<string, string> row = Row(ExportTaskModeEnum.Create);

            Assert.Equal("3", row["Action"]);
            // The eight-character key gets six zeros appended: "1A2B3C4D" becomes
            // "1A2B3C4D000000".
            Assert.Equal("1A2B3C4D000000", row["AutoKeyEdit.ROMCode"]);
            // Group names come in dictionary order, quoted, comma-separated inside braces.
            Assert.Equal("{\"Staff\",\"Lab\"}", row["ExtAccessLevelIDList"]);
        }

        [Fact]
        public void DeletedPersonIsWrittenAsDelete()
        {
            Assert.Equal("4", Row(ExportTaskModeEnum.Delete)["Action"]);
        }
    }
}
