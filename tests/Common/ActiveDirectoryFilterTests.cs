using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering;
using Xunit;

namespace UniLock.Tests.Common
{
    public class ActiveDirectoryFilterTests
    {
        [Fact]
        public void GroupsChangedFilterIsTheLdapFilterTheSynchronizationSearchesWith()
        {
            // As the Active Directory synchronization builds it: access groups changed since a time.
            var filter = LogicFilter.And(
                CompareFilter.Equals(DEProperties.Property.ObjectClass, "group"),
                LogicFilter.Or(
                    CompareFilter.Equals(DEProperties.Property.ObjectGuid, @"\01\02"),
                    CompareFilter.Equals(DEProperties.Property.ObjectGuid, @"\03\04")),
                CompareFilter.GreaterOrEquals(DEProperties.Property.WhenChanged, "20240101000000.0Z"));

            Assert.Equal(@"(&(objectClass=group)(|(objectGUID=\01\02)(objectGUID=\03\04))(WhenChanged>=20240101000000.0Z))",
                filter.ToString());
        }

        [Fact]
        public void EmptyGroupsAreLeftOutAndSingleTermsAreNotWrapped()
        {
            // No access groups configured: the empty Or must not become "(|)", which the directory
            // rejects; an And left with one term is that term.
            var filter = LogicFilter.And(
                LogicFilter.Or(),
                CompareFilter.DoesNotHaveFlag("userAccountControl", "1.2.840.113556.1.4.803:=2"));

            Assert.Equal("(!(userAccountControl:1.2.840.113556.1.4.803:=2))", filter.ToString());
            Assert.Equal("(!(cn=a))", LogicFilter.Not(CompareFilter.Equals("cn", "a")).ToString());
        }
    }
}
