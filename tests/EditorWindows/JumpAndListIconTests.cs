/*
 * Two checks of control point windows made through private members. The first builds an overview
 * window without its constructor and gives it its base image list, a button and a selected
 * locality OID; it expects the jump update to enable the button with an image. The second fills a
 * constructed control point window's person-access list with one entry and expects the persons
 * grid to hold exactly one data row.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Xunit;

namespace UniLock.Tests.EditorWindows
{
    public class JumpAndListIconTests
    {
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Selecting a locality in the control point overview enables its jump button with the locality's icon.</summary>
        [Fact]
        public void TheControlPointOverviewsJumpButtonTakesASelectedLocality()
        {
            // No constructor runs, so the base image list has to be built by calling the base
            // class's initializer before the button update.
            var window = (PollerOverview)FormatterServices.GetUninitializedObject(typeof(PollerOverview));
            GC.SuppressFinalize(window);
            typeof(OperatorRightsBase).GetMethod("InitializeImageListBase", Flags).Invoke(window, null);
            using (var button = new Button())
            {
                typeof(PollerOverview).GetField("btnLocalityCheckPointJump", Flags).SetValue(window, button);
                // The selected OID is built on the locality type's base OID, the kind of object
                // this jump button is expected to accept.
                typeof(PollerOverview).GetField("m_SelectedOid", Flags).SetValue(window, UniLockOID.GetBaseOID(UniLockObjectType.Lokalitet) + 1);

                typeof(PollerOverview).GetMethod("UpdateJumpButton", Flags).Invoke(window, null);

                Assert.True(button.Enabled);
                Assert.NotNull(button.Image);
            }
        }

        /// <summary>The control point window lists the persons with access to it, each with the group icon.</summary>
        [Fact]
        public void TheControlPointWindowListsThePersonsWithAccess()
        {
            // An empty answer table means every data call the window makes returns OK or a default
            // value.
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>()));
            using (var window = new ObjectControlpoints())
            {
                typeof(ObjectControlpoints).GetField("m_PersonAccesses", Flags).SetValue(window, new List<PersonAccess>
                {
                    new PersonAccess { PersonOid = UniLockOID.GetBaseOID(UniLockObjectType.Person) + 1, PersonName = "Hansen, Jens", TimeTableName = "Dagtid", Valid = true }
                });

                typeof(ObjectControlpoints).GetMethod("PopulatePersons", Flags).Invoke(window, null);

                // One access entry must give exactly one grid row.
                Assert.Equal(1, ((ULXceedGrid)typeof(ObjectControlpoints).GetField("PersonsAccessList", Flags).GetValue(window)).DataRows.Count);
            }
        }
    }
}
