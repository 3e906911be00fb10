/*
 * Checks shared type helpers against fixed examples: object IDs that carry their type, conversion
 * from person unique fields to master data fields, the export channel lists, the packed firmware
 * revision, common resource strings and two device display names. Each test uses static helpers or
 * a fresh value, so no test depends on another.
 */
using System;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Xunit;

namespace UniLock.Tests.Types
{
    public class TypesTests
    {
        [Fact]
        public void ObjectIdCarriesItsObjectType()
        {
            long oid = UniLockOID.GetBaseOID(UniLockObjectType.Person) + 1234;

            Assert.Equal(UniLockObjectType.Person, UniLockOID.GetTypeFromOID(oid));
            Assert.Equal(UniLockObjectType.Person, UniLockOID.GetTypeFromOID(UniLockOID.GetLastOID(UniLockObjectType.Person)));
            // The last Person OID plus one is the base OID of the next type value, so the OID
            // blocks of the types lie back to back and the last one still reads back as Person.
            Assert.Equal(UniLockOID.GetBaseOID((long)UniLockObjectType.Person + 1), UniLockOID.GetLastOID(UniLockObjectType.Person) + 1);
        }

        [Fact]
        public void UniqueFieldAndMasterDataFieldConvertBothWays()
        {
            Assert.Equal(MasterDataFieldNumber.Field01, UniLockTypeConversion.UniqueFieldToMasterDataField(PersonUniqueField.FirstName));
            // The mapping is shifted by two: FirstName is Field01, StamdataField13 is Field15, and
            // Field03 maps back to StamdataField01.
            Assert.Equal(MasterDataFieldNumber.Field15, UniLockTypeConversion.UniqueFieldToMasterDataField(PersonUniqueField.StamdataField13));
            Assert.Equal(PersonUniqueField.StamdataField01, UniLockTypeConversion.MasterDataFieldToUniqueField(MasterDataFieldNumber.Field03));
            Assert.Null(UniLockTypeConversion.MasterDataFieldToUniqueField(MasterDataFieldNumber.Image));
        }

        [Fact]
        public void SelectableExportChannelsLeaveOutNoneAndTest()
        {
            var selectable = ExportChannelTypeUtils.GetAll(true).ToList();
            var all = ExportChannelTypeUtils.GetAll(false).ToList();

            Assert.Contains(ExportChannelType.Salto, selectable);
            // GetAll(true) gives only the channels a user may pick, leaving out None and Test;
            // GetAll(false) keeps None but still leaves out Test.
            Assert.DoesNotContain(ExportChannelType.None, selectable);
            Assert.DoesNotContain(ExportChannelType.Test, selectable);
            Assert.Contains(ExportChannelType.None, all);
            Assert.DoesNotContain(ExportChannelType.Test, all);
        }

        [Fact]
        public void FirmwareRevisionFromTheDeviceReadsAsItsDate()
        {
            var revision = new SoftwareRevisionType();
            revision.SetFromUInt(0x14180C1F); // decade 20, year 24, month 12, day 31

            Assert.Equal(new DateTime(2024, 12, 31), revision.AsDatetime);
            Assert.Equal(0x14180C1Fu, revision.AsUint);
            // SetFromUInt reads each byte as a binary number (0x14 = 20, 0x18 = 24, 0x0C = 12,
            // 0x1F = 31), while AsArray gives the same parts in BCD form.
            Assert.Equal(new byte[] { 0x20, 0x24, 0x12, 0x31 }, revision.AsArray.ToArray());

            revision.Month = 13;
            // A month out of range makes AsDatetime return DateTime.MinValue instead of throwing.
            Assert.Equal(DateTime.MinValue, revision.AsDatetime);
        }

        [Fact]
        public void CommonResourcesAreFoundAndTakeTheirCallersArguments()
        {
            Assert.False(string.IsNullOrEmpty(UnilockResources.Global_UniLockNetTitle));
            // string.Format throws if the resource uses a placeholder past the three arguments
            // given.
            var text = string.Format(UnilockResources.TooManyObjectsWithoutLicense, 1, 2, 3);
            Assert.Contains("3", text);
        }

        [Fact]
        public void CV12AndCV61UnitsShowTheirDeviceTypeNames()
        {
            Assert.Equal("CV12", ULDeviceType.CV12.ToDisplayString());
            Assert.Equal("CV61", ULDeviceType.CV61.ToDisplayString());
        }
    }
}
