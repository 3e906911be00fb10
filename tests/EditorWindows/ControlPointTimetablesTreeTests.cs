/*
 * Gives the control point window one timetable with eight related objects, one per category type,
 * through the data service's related-items call. It then runs the method that fills the timetables
 * tree and compares the category node texts under the first root node. Each related object gets a
 * distinct OID from its type's base OID plus its index. The fake writes the server answer into the
 * call's third argument.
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
using Xunit;

namespace UniLock.Tests.EditorWindows
{
    public class ControlPointTimetablesTreeTests
    {
        /// <summary>
        /// The control point window's "timetables in use" tree files each object the server relates to a
        /// timetable under its category, stamped as the server stamps them (DataRepositoryMssql.UniquenessAndDeletes.cs
        /// GetItemsWithTimetablesRelatedToControlpoint, PersonRepository, GroupRepository).
        /// </summary>
        [Fact]
        public void TheTreeListsEachCategoryTheServerSends()
        {
            // Any OID on the timetable base serves; it is only the key of the single dictionary
            // entry the fake returns.
            long timetable = UniLockOID.GetBaseOID(UniLockObjectType.Tidstabel) + 4;
            // Index i keeps each OID and name unique; with one object per category, every node
            // text carries the single-object suffix stripped in the assertion.
            var related = new[]
            {
                UniLockObjectType.Person, UniLockObjectType.PERSONGROUPS, UniLockObjectType.DBTimetableRelatedConfigItemDefLog,
                UniLockObjectType.DBTimetableRelatedConfigItemDefOutput, UniLockObjectType.LogSetup, UniLockObjectType.AlarmGroup,
                UniLockObjectType.Timetable, UniLockObjectType.DBTimetableRelatedMonitoring
            }.Select((type, i) => new dbTimetableRelatedObjects { ObjectType = type, OID = UniLockOID.GetBaseOID(type) + 1 + i, Name = "Objekt " + i }).ToList();
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["GetItemsWithTimetablesRelatedToControlpoint"] = a =>
                {
                    // Argument 2 is the out dictionary keyed by timetable OID and name; the
                    // assertion then reads the first root node of the tree.
                    a[2] = new Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> { [new KeyValuePair<long, string>(timetable, "Dagtid")] = related };
                    return UniLockDBResult.OK;
                }
            }));
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            using (var window = new ObjectControlpoints())
            {
                // The edited control point and the DAS alarm setup are placed on private fields
                // before the fill runs.
                typeof(ObjectControlpoints).GetField("m_EditKPunkt", flags).SetValue(window, new dbKPunkt { OID = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 1 });
                typeof(ObjectControlpoints).GetField("m_AlarmSetupDAS", flags).SetValue(window, new dbAlarmSetup());

                // What the tab page's update button fills.
                typeof(ObjectControlpoints).GetMethod("PopulateTimeTablesRelatedObjects", flags).Invoke(window, null);

                var tree = (TreeView)typeof(ObjectControlpoints).GetField("twTimetablesUsedInControlpoint", flags).GetValue(window);
                // Assert.Equal compares element by element, so both the category names and their
                // order must match; Replace removes the count suffix so only names are compared.
                Assert.Equal(new[] { "Personer", "Persongrupper", "Indgange", "Udgange", "Logopsætning", "DAS", "Undtagelser i tidstabel", "Overvågning" },
                    tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text.Replace(" - 1 objekt", "")));
            }
        }
    }
}
