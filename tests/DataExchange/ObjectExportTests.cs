using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    public class ObjectExportTests
    {
        /// <summary>
        /// The UniLock object export (ExportFactoryUniLockObjectExport's data creator) writes a person's group
        /// access rights for the groups the channel setup selects.
        /// </summary>
        [Fact]
        public void APersonsSelectedGroupsAreExported()
        {
            // The list { 2 } is the group selection: only group OID 2 may be exported.
            var setup = new ExportDriverSetupUniLockObjects(DataExchangeChannelNumber.ChannelA, true, ExportOutputFormats.Xml, false, DateTime.Today, 0,
                true, new List<long> { 2 }, false, true, "", "export.xml", "", "", "", true, true);
            // The person belongs to groups 1 and 2, so group 1 shows the filter drops groups
            // outside the selection.
            var person = new ExportTaskPerson(ExportTaskModeEnum.Update, 7, null, null, null) { Name = "Ib" };
            person.PersonGroups.Add(1, "Alle");
            person.PersonGroups.Add(2, "Kontor");
            var tasks = new TaskQueue();
            tasks.Enqueue(person);

            // One person task yields exactly one folder, so Single holds.
            var written = (DriverSpecificFormatFolder)new ExportFactoryUniLockObjectExport(setup, null).GetDataCreater().GenerateData(tasks).Single();

            var groups = (DriverSpecificFormatFolder)written.Get("GroupAccessRights");
            // Each group access right is a child format with a Name value. Only the selected group
            // "Kontor" may appear.
            Assert.Equal(new[] { "Kontor" }, groups.Cast<DriverSpecificFormat>().Select(g => g.Values.Single(v => v.Key == "Name").Value));
        }
    }
}
