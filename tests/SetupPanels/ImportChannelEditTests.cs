/*
 * Checks that edits made in three import channel panels reach the setup object when the panel
 * persists. Each test builds a panel, fills its view's lookup lists with Init and populates it
 * from a setup holding one resource, unit or AD group. It then changes one control, calls Persist
 * on the same setup and reads the value back from it. Init comes before Populate, and the edit
 * comes between Populate and Persist. The Active Directory test also sets the shared licence
 * client and an editor data fake answering LoadPersonMasterFieldNaming before it builds its panel.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ConventusIntegration;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MicrosoftExchangeIntegration;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using UniLock.Tests.EditorWindows;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.SetupPanels
{
    /// <summary>
    /// The editor's Exchange, Conventus and Active Directory import panels: a change made in a
    /// resource's, unit's or AD group's editors reaches the setup the panel saves.
    /// </summary>
    public class ImportChannelEditTests
    {
        [Fact]
        public void AnExchangeRoomsPreMinutesAreSaved()
        {
            var panel = new SPMsExchangeServer();
            // The setup holds one booking resource, so Single() finds it after Persist.
            var setup = new ImportDriverSetupMsExchangeServer(DataExchangeChannelNumber.ChannelA, true, MsExchangeServerConfig.Local, "https://exchange", "svc", "pw",
                new List<ImportMsExchangeServerResource> { new ImportMsExchangeServerResource(1, "room1@example", "Room 1") });
            panel.View.Init(new List<dbSharedExceptionPeriod>());
            panel.Populate(setup);

            // A value of 15 in the pre-minutes box must arrive as the unsigned 15 in the
            // resource's PreMinutes.
            panel.View.PreMinutesNumericUpDown.Value = 15;
            panel.Persist(setup);

            Assert.Equal(15u, setup.BookingResources.Single().PreMinutes);
        }

        [Fact]
        public void AConventusUnitsBookingOptionIsSaved()
        {
            var panel = new SPConventus();
            // The one unit is stored under key 0 of a sorted list, and the check reads the only
            // value back.
            var setup = new ImportDriverSetupConventus(DataExchangeChannelNumber.ChannelA, true, "sync-1", false,
                new SortedList<uint, ImportConventusUnit> { [0] = new ImportConventusUnit(1, "unit-1", "Hall") });
            panel.View.Init(new List<dbPersonGruppe>(), new List<dbSharedExceptionPeriod>());
            panel.Populate(setup);

            panel.View.SharedExceptionPeriodOnBookingUnlockedCheckBox.Checked = true;
            panel.Persist(setup);

            Assert.True(setup.AdmittanceUnits.Values.Single().SharedExceptionPeriodOnBookingUnlocked);
        }

        [Fact]
        public void ThePersonGroupChosenForAnAdGroupIsSaved()
        {
            // The editor's licence client with no licence rights (the panel asks for the AD right).
            ULLicensePoller.CreateClient(InterfaceFake<ILicenseManipulator>.Create((name, args) =>
            {
                // A non-demo licence with an empty rights list leaves the AD right absent, and the
                // fake returns null as the call's result.
                args[0] = new dbLicense { IsDemo = false };
                args[2] = new List<ProgramRight>();
                return null;
            }));
            ULLicense.Instance.GetRightsFromCfgFile(SoftwareNumber.UniLockServer, 256);
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, System.Func<object[], object>>
            {
                ["LoadPersonMasterFieldNaming"] = a => { a[0] = new DomPersonMasterFieldNamingCollection(); return UniLockDBResult.OK; }
            }));
            var panel = new SPActiveDirectory();
            // One access-rights AD group is given under key 0. Every AD source field maps to an
            // empty string, and Distinct drops enum members that share a value, which would
            // otherwise make ToDictionary throw on a duplicate key.
            var setup = new ImportDriverSetupActiveDirectory(DataExchangeChannelNumber.ChannelA, true, "dc.example", "svc", string.Empty,
                ActiveDirectorySynchronizationMode.FromDomainRoot, false, string.Empty, MasterDataFieldNumber.Field01, string.Empty,
                new List<ImportActiveDirectoryGroup>(), string.Empty, "(objectClass=user)", ActiveDirectoryPersonDeletionMode.Delete,
                true, new SortedList<uint, ImportActiveDirectoryGroupAccessRights> { [0] = new ImportActiveDirectoryGroupAccessRights(0, "cn=staff", "Staff") },
                false, new SortedList<uint, ImportActiveDirectoryGroupOperatorGroups>(), System.Enum.GetValues(typeof(ActiveDirectorySourceFieldId)).Cast<ActiveDirectorySourceFieldId>().Distinct().ToDictionary(f => f, f => string.Empty));
            // Person group 7 is the only choice the selector can offer.
            panel.View.Init(new List<dbPersonGruppe> { new dbPersonGruppe { OID = 7, ObjectName = "Office" } });
            panel.Populate(setup);

            // The person-group selector of the current AD group reports its new selection.
            ((IObjectSelectorViewSort<long>)panel.View.AccessRightsPersonGroupsSelector.View).Populate(new[] { 7L });
            panel.Persist(setup);

            Assert.Equal(7, setup.AccessRightsAdGroups.Values.Single().PersonGroups.Values.Single().OID);
        }
    }
}
