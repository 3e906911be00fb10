using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Xunit;

namespace UniLock.Tests.Common
{
    public class PersonsWithAccessValidityTests
    {
        /// <summary>
        /// The table a control point's persons-with-access list (DataRepositoryMssql.FindPersonsAccessInfoForKPunkt, from
        /// ControlPointManipulator) reads every person's validity periods from, by the type it names it with. Its reader
        /// binds an SqlCommand, which takes only an SqlConnection, so RecordingSqlProvider gets no text of it to record.
        /// </summary>
        [Fact]
        public void ThePersonsWithAccessListReadsTheValidityPeriodsTable()
        {
            Assert.Equal("GyldighedsPerioder", UTDatabase.TableNameFromType(UniLockObjectType.NoegleEjerGyldighed));
        }
    }
}
