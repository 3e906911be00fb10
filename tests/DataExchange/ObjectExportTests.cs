/*
 * Checks the UniLock object export and the export tasks' equality. One test feeds a single person
 * task through the export factory's data creator and reads the group names out of the folder it
 * writes. The others build pairs of tasks whose hash codes collide, as the existing comments work
 * out, and check that Equals still tells them apart, so a matching hash alone never makes two
 * tasks the same.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Nortec;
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
            // The list holding only 2 is the selected-group list. Of the person's groups, 1 "Alle"
            // and 2 "Kontor", only "Kontor" should be written.
            var setup = new ExportDriverSetupUniLockObjects(DataExchangeChannelNumber.ChannelA, true, ExportOutputFormats.Xml, false, DateTime.Today, 0,
                true, new List<long> { 2 }, false, true, "", "export.xml", "", "", "", true, true);
            var person = new ExportTaskPerson(ExportTaskModeEnum.Update, 7, null, null, null) { Name = "Ib" };
            person.PersonGroups.Add(1, "Alle");
            person.PersonGroups.Add(2, "Kontor");
            // The queue holds this one person task, the only input the data creator gets.
            var tasks = new TaskQueue();
            tasks.Enqueue(person);

            // Single also asserts that one task yields exactly one written folder.
            var written = (DriverSpecificFormatFolder)new ExportFactoryUniLockObjectExport(setup, null).GetDataCreater().GenerateData(tasks).Single();

            // The person folder's "GroupAccessRights" entry is a folder with one entry per
            // exported group. Each of those carries its name under the "Name" key.
            var groups = (DriverSpecificFormatFolder)written.Get("GroupAccessRights");
            Assert.Equal(new[] { "Kontor" }, groups.Cast<DriverSpecificFormat>().Select(g => g.Values.Single(v => v.Key == "Name").Value));
        }

        /// <summary>
        /// Type 1 with master data 31 and type 2 with master data 0 hash alike, but are different
        /// registrations.
        /// </summary>
        [Fact]
        public void TransactionRegistrationsWhoseHashesCollideAreDifferentTasks()
        {
            var time = new DateTime(2021, 3, 3, 14, 5, 9);
            // The time is the same for both tasks, so only the type and master data values differ.
            IExportTask first = new ExportTaskTransactionRegistration(ExportTaskModeEnum.Create, 1, 31, time);

            Assert.False(first.Equals(new ExportTaskTransactionRegistration(ExportTaskModeEnum.Create, 2, 0, time)));
        }

        [Fact]
        public void PersonTasksWhoseHashesCollideAreDifferentTasks()
        {
            // Person 3 created and person 2 updated both hash to 6.
            var created = new ExportTaskPerson(ExportTaskModeEnum.Create, 3, null, null, null);

            // The cast to object makes the call bind to Equals(object).
            Assert.False(created.Equals((object)new ExportTaskPerson(ExportTaskModeEnum.Update, 2, null, null, null)));
        }

        [Fact]
        public void NortecTagsWhoseHashesCollideAreDifferentTasks()
        {
            // The same user with key 1000 active and with key 1031 inactive hash alike.
            var active = new ExportTaskNortecTag("Ib", "12", ExportTaskModeEnum.Create, true, 1000, 7);

            // The user, key text, mode and last value match. Only the active flag and the number
            // differ.
            Assert.False(active.Equals((object)new ExportTaskNortecTag("Ib", "12", ExportTaskModeEnum.Create, false, 1031, 7)));
        }
    }
}
