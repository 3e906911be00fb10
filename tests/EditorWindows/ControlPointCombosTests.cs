/*
 * Checks the control point window's locality and automatic-coupling-area combos against a fake
 * data service. The fake serves OID dictionaries per object type from a map the test changes.
 * After the dictionaries load and the combos fill, choosing the locality and collecting
 * identification must copy its OID into the edited control point. Then one more locality and area
 * are stored, a real ObjectChanged message is produced for each and handed to ObjectHasChanged,
 * and both combos must list the new entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Xunit;

namespace UniLock.Tests.EditorWindows
{
    public class ControlPointCombosTests
    {
        /// <summary>
        /// The control point window's locality combo lists the localities and its automatic-coupling-area combo the
        /// areas, on its load (EditFormKPunkterShown) and after the server saves one more of each (the type its
        /// message carries in the saved object's OID); the control point collected for saving keeps the chosen
        /// locality's OID.
        /// </summary>
        [Fact]
        public void TheCombosListLocalitiesAndAreasAndTheControlPointKeepsItsLocality()
        {
            // Base OID plus one, so GetTypeFromOID later recovers each type from the OID itself.
            long locality = UniLockOID.GetBaseOID(UniLockObjectType.Lokalitet) + 1, area = UniLockOID.GetBaseOID(UniLockObjectType.Area) + 1;
            var stored = new Dictionary<UniLockObjectType, Dictionary<long, string>>
            {
                [UniLockObjectType.Lokalitet] = new Dictionary<long, string> { [locality] = "A-bygning" },
                [UniLockObjectType.Area] = new Dictionary<long, string> { [area] = "Gård" }
            };
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["GetPersistedULOIDDictionary"] = a =>
                {
                    // The rows are copied, so later additions to stored don't alter a dictionary
                    // already handed out; a type with no rows gets an empty dictionary.
                    a[0] = new dbOIDDictionary(stored.TryGetValue((UniLockObjectType)a[1], out var rows) ? new Dictionary<long, string>(rows) : new Dictionary<long, string>());
                    return UniLockDBResult.OK;
                }
            }));
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            using (var window = new ObjectControlpoints())
            {
                var controlPoint = new dbKPunkt();
                // The edited control point is set by reflection so the test can read what
                // CollectIdentifikation writes into it.
                typeof(ObjectControlpoints).GetField("m_EditKPunkt", flags).SetValue(window, controlPoint);
                var location = (ComboBox)typeof(ObjectControlpoints).GetField("cbLocation", flags).GetValue(window);
                var couplingArea = (ComboBox)typeof(ObjectControlpoints).GetField("cbx_AutomaticCouplingArea", flags).GetValue(window);
                Func<ComboBox, long[]> oids = combo => combo.Items.Cast<ComboBoxItemOid>().Select(i => i.Data).ToArray();

                // The dictionaries are loaded before the combos are filled from them.
                typeof(ObjectControlpoints).GetMethod("LoadAdditionalOidDictionaries", flags).Invoke(window, null);
                typeof(ObjectControlpoints).GetMethod("PopulateStaticComboBoxes", flags).Invoke(window, null);

                Assert.Equal(new[] { locality }, oids(location));
                // The coupling-area combo starts with an OID 0 entry before the areas, which the
                // location combo doesn't have.
                Assert.Equal(new[] { 0L, area }, oids(couplingArea));
                location.SelectedIndex = 0;
                typeof(ObjectControlpoints).GetMethod("CollectIdentifikation", flags).Invoke(window, null);
                Assert.Equal(locality, controlPoint.LocalityOID);

                // The server saves one more locality and area (LocalityManipulator, AreaManipulator) and tells the clients.
                foreach (var saved in new[] { locality + 1, area + 1 })
                {
                    // Stored before the message is sent, so a reload triggered by the change sees
                    // the new row under the type taken from its OID.
                    stored[UniLockOID.GetTypeFromOID(saved)][saved] = "Ny " + saved;
                    var change = (ObjectChanged)ObjectChangedMessagesTests.Send(messages => messages.SendObjectChangedMessage(saved, ObjectChangedEvent.Added)).PollerData;
                    // The message's state, type and OID go to the window's change handler together
                    // with the new name.
                    typeof(ObjectControlpoints).GetMethod("ObjectHasChanged", flags).Invoke(window, new object[] { change.ObjectState, change.ObjectType, change.OID, "Ny " + saved });
                }

                Assert.Equal(new[] { locality, locality + 1 }, oids(location));
                Assert.Equal(new[] { 0L, area, area + 1 }, oids(couplingArea));
            }
        }
    }
}
