using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Xunit;

namespace UniLock.Tests.Common
{
    public class PersonSearchSqlTests
    {
        /// <summary>
        /// The tables the server's person searches (DataRepositoryMssql.SearchPersistedULObject and ...Advanced) join,
        /// by the types they name them with. Their SQL goes out through an SqlCommand, which takes only an
        /// SqlConnection, so RecordingSqlProvider gets no text of it to record.
        /// </summary>
        [Fact]
        public void ThePersonSearchesJoinThePersonKeyMasterDataAndGroupMembershipTables()
        {
            Assert.Equal(new[] { "Personer", "Noegler", "Stamdata", "PersonGroupMembership" }, new[]
            {
                UTDatabase.TableNameFromType(UniLockObjectType.Person, false), UTDatabase.TableNameFromType(UniLockObjectType.Noegle, false),
                UTDatabase.TableNameFromType(UniLockObjectType.PersonField, false), UTDatabase.TableNameFromType(UniLockObjectType.PersonPersonGroup, false)
            });
        }
    }
}
