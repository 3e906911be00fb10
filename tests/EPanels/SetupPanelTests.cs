/*
 * Checks two export setup panels. The Nox operator profile panel must store a typed user code
 * encrypted when it persists. A Salto field row must carry its index, master data function and
 * field from a stored setup into a new one. ControlsOf finds the panel's nested text boxes, so the
 * test can type into one as a user would.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.Controls.SaltoIntegration;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Xunit;

namespace UniLock.Tests.EPanels
{
    public class SetupPanelTests
    {
        /// <summary>
        /// Walks the control tree depth first and yields every descendant of type T, leaving out
        /// the parent itself; the children of a match are searched as well.
        /// </summary>
        private static IEnumerable<T> ControlsOf<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T match)
                    yield return match;
                foreach (var inner in ControlsOf<T>(child))
                    yield return inner;
            }
        }

        [Fact]
        public void NoxOperatorUserCodeIsStoredEncryptedAsTheServerReadsIt()
        {
            var setup = new ExportDriverSetupNox(DataExchangeChannelNumber.ChannelA, true, true, string.Empty, "nox.csv",
                new MasterDataField(MasterDataFieldNumber.None), "Operatør",
                new List<ExportDriverSetupNoxOperatorProfile>
                {
                    new ExportDriverSetupNoxOperatorProfile(NoxOperatorProfileType.Administrator, 1, string.Empty),
                    new ExportDriverSetupNoxOperatorProfile(NoxOperatorProfileType.Service, 2, string.Empty)
                },
                new List<ExportDriverSetupNoxUserProfile>(), false, false);
            var panel = new SPNoxOperatorProfiles();
            panel.Populate(setup);

            // The assertions below expect the first password-style text box to be the
            // administrator's code, since the administrator is the first profile passed in.
            ControlsOf<TextBox>(panel).First(t => t.UseSystemPasswordChar).Text = "1234";
            panel.Persist(setup);

            var admin = setup.OperatorProfiles.Single(p => p.ProfileType == NoxOperatorProfileType.Administrator);
            Assert.NotEqual("1234", admin.UserCode);
            // The stored value must differ from the typed code and decrypt back to it with the
            // UniLock key, with the second argument set to true.
            Assert.Equal("1234", ULEncryption.DecryptWithUniLockKey(admin.UserCode, true));
            // Typing into the box must also mark the panel as changed.
            Assert.True(panel.IsDirty);
        }

        [Fact]
        public void SaltoFieldKeepsItsPlaceAndValueThroughTheSetup()
        {
            var stored = new ExportDriverSetupSalto(DataExchangeChannelNumber.ChannelA, true, true, string.Empty, "salto.csv", new List<long>(),
                new MasterDataField(MasterDataFieldNumber.None), false,
                new ExportDriverSetupSaltoFieldBase[]
                {
                    new ExportDriverSetupSaltoField(),
                    new ExportDriverSetupSaltoFieldMasterData(SaltoFunctionTypeMasterData.LastName, MasterDataFieldNumber.Field02)
                });
            // Index 1 points at the second stored field, the LastName function on master data
            // Field02.
            var row = new SPSaltoField { FieldIndex = 1 };
            // The master data choices are given before Populate, so the row has a Field02 entry to
            // select.
            row.InitMasterDataFields(new[]
            {
                new ComboBoxItemMasterData(MasterDataFieldNumber.Field01, "Fornavn"),
                new ComboBoxItemMasterData(MasterDataFieldNumber.Field02, "Efternavn")
            });
            row.Populate(stored);

            // The target starts with no fields; the assertions expect Persist to leave two, the
            // first one of the Empty category and the second one holding the row's values.
            var edited = new ExportDriverSetupSalto(DataExchangeChannelNumber.ChannelA, true, true, string.Empty, "salto.csv", new List<long>(),
                new MasterDataField(MasterDataFieldNumber.None), false, new ExportDriverSetupSaltoFieldBase[0]);
            row.Persist(edited);

            Assert.Equal(SaltoCategoryType.MasterData, row.Category);
            Assert.Equal(2, edited.Fields.Count);
            Assert.Equal(SaltoCategoryType.Empty, edited.Fields[0].Category);
            var field = Assert.IsAssignableFrom<IExportDriverSetupSaltoFieldMasterData>(edited.Fields[1]);
            Assert.Equal(SaltoFunctionTypeMasterData.LastName, field.Function);
            Assert.Equal(MasterDataFieldNumber.Field02, field.MasterDataField);
        }
    }
}
