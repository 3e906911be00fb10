using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Xunit;

namespace UniLock.Tests.Persons
{
    public class PersonSaveTests
    {
        /// <summary>
        /// The person window sends its edit objects packed as one LDPerson: keys go in key-number
        /// order, a group the person is in twice is sent once (the first membership), and no
        /// direct rights give an empty list.
        /// </summary>
        [Fact]
        public void EditedPersonIsPackedWithSortedKeysAndOneMembershipPerGroup()
        {
            var person = new dbPerson { OID = 42, ObjectName = "Hansen, Jens", PINKode = 1234, PINKodeAktiv = true };
            var keys = new List<dbNoegle> { new dbNoegle { NoegleNummer = 1 }, new dbNoegle { NoegleNummer = 0, Aktiv = true, NoegleKode = 0x01123456 } };
            var memberships = new List<PersonGroupMembership>
            {
                new PersonGroupMembership { GroupOid = 5, Priority = 0 },
                new PersonGroupMembership { GroupOid = 7, Priority = 1 },
                new PersonGroupMembership { GroupOid = 5, Priority = 2 }
            };

            var packed = new LDPerson(person, keys, new LDPersonMasterData(), new List<dbGyldighedsPeriode>(), memberships, null);

            Assert.Equal(new[] { 0, 1 }, packed.KeyList.Select(k => k.NoegleNummer));
            Assert.Equal(0x01123456L, packed.FirstActiveKeyCode);
            Assert.Equal(new long[] { 5, 7 }, packed.PersonGroupMemberships.Keys.OrderBy(k => k));
            Assert.Equal(0, packed.PersonGroupMemberships[5].Priority);
            Assert.Empty(packed.DirectAccessRights);
            Assert.True(packed.PinCodeActive);
            Assert.Equal(42, packed.OID);
        }
    }
}
