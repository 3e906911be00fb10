using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Xunit;

namespace UniLock.Tests.Types
{
    public class ExceptionPeriodCopyTests
    {
        /// <summary>
        /// The editor works on a deep copy of a timetable's exception periods; a period made by a
        /// trigger keeps its task link in the copy, so it stays locked and is saved with the link.
        /// </summary>
        [Fact]
        public void CopiedExceptionPeriodKeepsItsTriggerTask()
        {
            var begin = new DateTime(2024, 5, 1, 8, 0, 0);
            var periods = new ExceptionPeriodsContainer(new[] { new dbException(begin, begin.AddHours(2), "Trigger") { TaskOid = 12 } });

            var copy = periods.CloneDeep();

            Assert.Equal(12L, copy.Elements[0].TaskOid);
        }
    }
}
