/*
 * Fills three related-object views of the control point editor, each keyed by m_EditKPunkt.OID and
 * loaded through service calls on ULServiceClient.UniqueInstance.Data. LoadAndPopulateUsedBy
 * rebuilds one grid from three sources: groups with access rights, persons with direct access, and
 * areas. PopulatePersons rebuilds a second grid from the m_PersonAccesses list and updates the
 * person and key count labels. PopulateTimeTablesRelatedObjects builds a tree with one node per
 * timetable and calls AddToTimeTablesRelatedList once per object type to add category nodes under
 * it. The grid methods save the selection before clearing and restore it afterwards; the populate
 * methods trace any exception and swallow it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;
using Xceed.Editors;
using Xceed.Grid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// This class takes care of the ObjectForm to edit a Controlpoint
    /// </summary>
    public partial class ObjectControlpoints : ObjectBase
    {
        /// <summary>
        /// Rows are appended in a fixed order: groups sorted by name, then persons, then areas.
        /// Only a full run sets m_UsedByShown and clears the used-by dirty flag, because an
        /// exception jumps past those lines.
        /// </summary>
        private void LoadAndPopulateUsedBy()
        {
            try
            {
                // Icons are looked up by object type index. Person rows get the Gruppe image,
                // group rows the GruppeSamling image, timetable cells the Tidstabel image and area
                // rows the KPunkt image.
                Image allTimetablesImage = ImageListBase.Images[ImageIndexFromType(UniLockObjectType.Gruppe)];
                Image groupIcon = ImageListBase.Images[ImageIndexFromType(UniLockObjectType.GruppeSamling)];
                Image itemIcon = ImageListBase.Images[ImageIndexFromType(UniLockObjectType.Tidstabel)];
                Image controlpointIcon = ImageListBase.Images[ImageIndexFromType(UniLockObjectType.KPunkt)];
                // The selection is captured before the rows are cleared so it can be reapplied
                // once the grid has been rebuilt.
                GridSelectionMemory selectedRows = GridSelectionMemory.SaveSelection(UsedByGroupsList);

                UsedByGroupsList.DataRows.Clear();

                // The result is stored in the m_UsedByGroups field. The return code is not checked
                // here, so the loop below runs over whatever the call leaves in that field.
                ULServiceClient.UniqueInstance.Data.LoadKPunkt_GroupsUsing(m_EditKPunkt.OID, out m_UsedByGroups);
                // Keying by group name sorts the rows alphabetically. If two access rights resolve
                // to the same name, the later one overwrites the earlier, so only one row per name
                // appears.
                SortedDictionary<string, dbGroupControlPointAccessRight> validUsedByGroups =
                    new SortedDictionary<string, dbGroupControlPointAccessRight>();
                foreach (dbGroupControlPointAccessRight control in m_UsedByGroups)
                {
                    string groupName = GroupNameFromOid(control.GroupOid);
                    // Access rights whose group name lookup yields null or empty are dropped.
                    if (!string.IsNullOrEmpty(groupName))
                    {
                        validUsedByGroups[groupName] = control;
                    }
                }

                foreach (KeyValuePair<string, dbGroupControlPointAccessRight> control in validUsedByGroups)
                {
                    string groupName = control.Key;
                    dbGroupControlPointAccessRight accessRight = control.Value;
                    string timetableName = FindTimetableName(accessRight.TimeTableOid);
                    // A group row is added only when its timetable name resolves. A missing
                    // timetable hides the whole row.
                    if (!string.IsNullOrEmpty(timetableName))
                    {
                        // Each cell pairs an OID with an icon and text, so the cell can carry the
                        // identity of the object it shows.
                        DataRowValues data = new DataRowValues(
                            new DataCellValues(control.Value.GroupOid, new object[]{groupIcon, groupName}),
                            new DataCellValues(accessRight.TimeTableOid, new object[]{itemIcon, timetableName}));
                        CellRow rowData = UsedByGroupsList.CreateAndAddRow(data);
                        // EndEdit commits the newly created row to the grid.
                        rowData.EndEdit();
                    }
                }

                List<dbPersonsAccessInfo> persons;
                // Person rows appear only when the call returns outOK; any other result leaves
                // this section empty without an error. The rows keep the service order and are not
                // sorted.
                if (ULServiceClient.UniqueInstance.Data.GetPersonsWithDirectAccess(m_EditKPunkt.OID, out persons) == UniLockDBResultEnums.outOK)
                {
                    foreach (dbPersonsAccessInfo item in persons)
                    {
                        DataRowValues data = new DataRowValues(
                            new DataCellValues(item.Person_OID, new object[] {allTimetablesImage, item.Person_Name}),
                            new DataCellValues(item.Timetable_OID, new object[] {itemIcon, item.Timetable_Name}));
                        CellRow rowData = UsedByGroupsList.CreateAndAddRow(data);
                        rowData.EndEdit();
                    }
                }

                dbOIDDictionary areas;
                if (ULServiceClient.UniqueInstance.Data.GetAreasUsingControlPoint(m_EditKPunkt.OID, out areas) == UniLockDBResultEnums.outOK)
                {
                    foreach (KeyValuePair<long, string> item in areas.Elements)
                    {
                        // Area rows have a single cell and no timetable column.
                        DataRowValues data = new DataRowValues(new DataCellValues(item.Key, new object[] { controlpointIcon, item.Value }));
                        CellRow rowData = UsedByGroupsList.CreateAndAddRow(data);
                        rowData.EndEdit();
                    }
                }
                
                m_UsedByShown = true;
                SetUsedByDirty(false);
                selectedRows.RestoreSelection();
                // Runs after the selection is restored, so the jump button reflects the restored
                // selection.
                UpdateJumpButtonIconAndState(UsedByGroupsList, buttonUsedByJump);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, e.ToString());
            }
        }

        /// <summary>
        /// Rebuilds PersonsAccessList from m_PersonAccesses. Each entry is counted as valid or
        /// invalid, and those counts feed the summary label.
        /// </summary>
        private void PopulatePersons()
        {
            try
            {
                // A null list means the accesses are not loaded. The label shows
                // m_PersonsAccessCount, the jump button is disabled, the view is marked dirty and
                // the grid keeps its current rows.
                if (m_PersonAccesses == null)
                {
                    PersonAccessCount.Text = string.Format(AdgangsEditorResources.ObjectControlpoints_PersonActive, m_PersonsAccessCount);
                    btnPersonJump.Enabled = false;
                    SetPersonsDirty(true);
                    ShowNumberOfKeys();
                    return;
                }
                btnPersonJump.Enabled = true;
                int validPersons = 0;
                int invalidPersons = 0;
                int iconIndex = ImageIndexFromType(UniLockObjectType.Gruppe);
                int itemindex = ImageIndexFromType(UniLockObjectType.Tidstabel);
                Image peopleIcon = ImageListBase.Images[iconIndex];
                Image timetableIcon = ImageListBase.Images[itemindex];
                GridSelectionMemory selectedRows = GridSelectionMemory.SaveSelection(PersonsAccessList);

                PersonsAccessList.DataRows.Clear();
                // Sorts the shared list in place, so other users of m_PersonAccesses see the new
                // order too.
                m_PersonAccesses.Sort(PersonAccessComparison);
                foreach (PersonAccess item in m_PersonAccesses)
                {
                    if (item.Valid)
                    {
                        validPersons++;
                    }
                    else
                        invalidPersons++;
                    // The third column is blank for valid entries and shows an inactive marker for
                    // invalid ones.
                    string text = item.Valid ? string.Empty : "Ikke aktiv"; 
                    DataRowValues data = new DataRowValues(
                        new DataCellValues(item.PersonOid, new object[] {peopleIcon, item.PersonName}),
                        new DataCellValues(item.TimeTabelOid, new object[] {timetableIcon, item.TimeTableName}),
                        new DataCellValues(item.PersonOid, text));
                    CellRow rowData = PersonsAccessList.CreateAndAddRow(data);
                    rowData.EndEdit();
                }

                selectedRows.RestoreSelection();

                m_PersonsShown = true;
                SetPersonsDirty(false);
                // The label format depends on the counts. For example, 5 valid and 2 invalid uses
                // PersonNotActive with 5 and 2, while 5 valid and 0 invalid uses PersonActive with
                // 5.
                PersonAccessCount.Text = invalidPersons > 0
                    ? string.Format(AdgangsEditorResources.ObjectControlpoints_PersonNotActive, validPersons, invalidPersons)
                    : string.Format(AdgangsEditorResources.ObjectControlpoints_PersonActive, validPersons);
                ShowNumberOfKeys();
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, e.ToString());
            }
        }

        /// <summary>
        /// Only formats m_NumberOfValidKeys and m_NumberOfInvalidKeys as they currently stand; the
        /// key counts are not computed here.
        /// </summary>
        private void ShowNumberOfKeys()
        {
            lblKeyAccess.Text = string.Format(AdgangsEditorResources.ObjectControlpoints_PopulatePersons_KeyStatusString, m_NumberOfValidKeys, m_NumberOfInvalidKeys);
        }

        /// <summary>
        /// Adds one category node under the timetable node at nodeIndex. itemIndex is that category
        /// node's position among the timetable's children. An empty list returns before itemIndex
        /// is incremented, so the index stays equal to the number of category nodes actually added.
        /// The caller passes a list filtered to a single object type.
        /// </summary>
        private void AddToTimeTablesRelatedList(int nodeIndex, ref int itemIndex, List<dbTimetableRelatedObjects> timetableRelatedObjects)
        {
            if (!timetableRelatedObjects.Any())
            {
                return;
            }
            try
            {
                string titleText = string.Empty;
                // The first element's type decides the title and node shape. This relies on the
                // caller having filtered the list to one type.
                UniLockObjectType objectType = timetableRelatedObjects.First().ObjectType;
                int count = timetableRelatedObjects.Count();
                // A type not listed in the switch keeps an empty title.
                switch (objectType)
                {
                    case UniLockObjectType.Person:
                        titleText = string.Format("Personer - {0} {1}", count, count == 1 ? "objekt" : "objekter");
                        break;
                    case UniLockObjectType.GruppeSamling:
                        titleText = string.Format("Persongrupper - {0} {1}", count, count == 1 ? "objekt" : "objekter");
                        break;
                    case UniLockObjectType.TidstabelAEx:
                        titleText = string.Format("Undtagelser i tidstabel - {0} {1}", count, count == 1 ? "objekt" : "objekter");
                        break;
                    case UniLockObjectType.IndgangEj:
                        titleText = string.Format("Indgange - {0} {1}", count, count == 1 ? "objekt" : "objekter");
                        break;
                    case UniLockObjectType.IndgangAb:
                        titleText = string.Format("Udgange - {0} {1}", count, count == 1 ? "objekt" : "objekter");
                        break;
                    case UniLockObjectType.LogoText:
                        titleText = string.Format("Logopsætning - {0} {1}", count, count == 1 ? "objekt" : "objekter");
                        break;
                    case UniLockObjectType.DasStore:
                        titleText = string.Format("DAS - {0} {1}", count, count == 1 ? "objekt" : "objekter");
                        break;
                    case UniLockObjectType.Overvagning:
                        titleText = string.Format("Overvågning - {0} {1}", count, count == 1 ? "objekt" : "objekter");
                        break;
                }
                TreeNode node;
                // For DasStore, IndgangAb and IndgangEj the category node is tagged with the first
                // item's OID and gets no children. The other categories are untagged.
                if (objectType == UniLockObjectType.DasStore || objectType == UniLockObjectType.IndgangAb ||
                    objectType == UniLockObjectType.IndgangEj)
                {
                    node = new TreeNode(titleText, ImageIndexFromType(objectType), ImageIndexFromType(objectType));
                    node.Tag = timetableRelatedObjects.First(n => n.ObjectType == objectType).OID;
                    twTimetablesUsedInControlpoint.Nodes[nodeIndex].Nodes.Add(node);
                }
                else
                    twTimetablesUsedInControlpoint.Nodes[nodeIndex].Nodes.Add(new TreeNode(titleText, ImageIndexFromType(objectType), ImageIndexFromType(objectType)));
                // Only persons, person groups and timetable exceptions are expanded into one child
                // node per object. The other categories show just their count.
                if (objectType == UniLockObjectType.Person || objectType == UniLockObjectType.GruppeSamling ||
                    objectType == UniLockObjectType.TidstabelAEx)
                {
                    foreach (dbTimetableRelatedObjects child in timetableRelatedObjects)
                    {
                        // Timetable exceptions use the Tidstabel icon rather than their own type's
                        // icon.
                        if (objectType == UniLockObjectType.TidstabelAEx)
                        {
                            node = new TreeNode(child.Name,
                                ImageIndexFromType(UniLockObjectType.Tidstabel),
                                ImageIndexFromType(UniLockObjectType.Tidstabel));
                            node.Tag = child.OID;
                            // Nodes[itemIndex] is the category node added above, because itemIndex
                            // equals the number of categories added before it under this
                            // timetable.
                            twTimetablesUsedInControlpoint.Nodes[nodeIndex].Nodes[itemIndex].Nodes.Add(node);
                        }
                        else
                        {
                            node = new TreeNode(child.Name,
                                ImageIndexFromType(child.ObjectType),
                                ImageIndexFromType(child.ObjectType));
                            node.Tag = child.OID;
                            twTimetablesUsedInControlpoint.Nodes[nodeIndex].Nodes[itemIndex].Nodes.Add(node);
                        }
                    }
                }
                itemIndex++;
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name,
                    e.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the timetable tree, updates the "N af 50" header and colours the checksum box.
        /// The tree stays empty when the service call does not return outOK.
        /// </summary>
        private void PopulateTimeTablesRelatedObjects()
        {
            int nodeIdx = 0;
            try
            {
                // Drawing is suspended while the tree is rebuilt; the finally block resumes it
                // even if the call fails or throws.
                SharedLibrary.Win32.API.Win32Window.SuspendDrawing(twTimetablesUsedInControlpoint);
                twTimetablesUsedInControlpoint.Nodes.Clear();
                Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timeTablesRelatedObjects;
                ushort timetableChecksum;
                ushort origtimetableChecksum;
                // The result is keyed by a (timetable OID, timetable name) pair, with the related
                // objects as the value. The DAS type of m_AlarmSetupDAS is passed with the control
                // point OID.
                if (ULServiceClient.UniqueInstance.Data.GetItemsWithTimetablesRelatedToControlpoint(m_EditKPunkt.OID,
                    m_AlarmSetupDAS.DASType,
                    out timeTablesRelatedObjects,
                    out timetableChecksum,
                    out origtimetableChecksum
                    ) == UniLockDBResultEnums.outOK)
                {
                    foreach (
                        KeyValuePair<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> item in
                            timeTablesRelatedObjects)
                    {
                        // Category positions restart at zero for each timetable node.
                        int itemIndex = 0;
                        // The count in the header covers every related object, for example "Name -
                        // 3 objekter". Objects of a type not handled below still count here but
                        // get no category node.
                        twTimetablesUsedInControlpoint.Nodes.Add(new TreeNode(
                            string.Format("{0} - {1} {2}", item.Key.Value, item.Value.Count,
                                item.Value.Count == 1 ? "objekt" : "objekter"),
                            ImageIndexFromType(UniLockObjectType.Tidstabel),
                            ImageIndexFromType(UniLockObjectType.Tidstabel)));
                        // The categories appear in a fixed order: persons, person groups,
                        // entrances, exits, logo, DAS, exceptions, monitoring. itemIndex carries
                        // across the calls.
                        AddToTimeTablesRelatedList(nodeIdx, ref itemIndex,
                            item.Value.Where(n => (n.ObjectType == UniLockObjectType.Person)).ToList());
                        AddToTimeTablesRelatedList(nodeIdx, ref itemIndex,
                            item.Value.Where(n => (n.ObjectType == UniLockObjectType.GruppeSamling)).ToList());
                        AddToTimeTablesRelatedList(nodeIdx, ref itemIndex,
                            item.Value.Where(n => (n.ObjectType == UniLockObjectType.IndgangEj)).ToList());
                        AddToTimeTablesRelatedList(nodeIdx, ref itemIndex,
                            item.Value.Where(n => (n.ObjectType == UniLockObjectType.IndgangAb)).ToList());
                        AddToTimeTablesRelatedList(nodeIdx, ref itemIndex,
                            item.Value.Where(n => (n.ObjectType == UniLockObjectType.LogoText)).ToList());
                        AddToTimeTablesRelatedList(nodeIdx, ref itemIndex,
                            item.Value.Where(n => (n.ObjectType == UniLockObjectType.DasStore)).ToList());
                        AddToTimeTablesRelatedList(nodeIdx, ref itemIndex,
                            item.Value.Where(n => (n.ObjectType == UniLockObjectType.TidstabelAEx)).ToList());
                        AddToTimeTablesRelatedList(nodeIdx, ref itemIndex,
                            item.Value.Where(n => (n.ObjectType == UniLockObjectType.Overvagning)).ToList());
                        // The nodes were cleared first, so nodeIdx always matches the index of the
                        // top-level node just added.
                        nodeIdx++;
                    }

                    // More than 50 timetables turns the header red; exactly 50 stays black.
                    if (twTimetablesUsedInControlpoint.Nodes.Count > 50)
                    {
                        lbTimetableNOfMHeader.ForeColor = Color.Red;
                    }
                    else
                    {
                        lbTimetableNOfMHeader.ForeColor = Color.Black;
                    }
                    lbTimetableNOfMHeader.Text =
                        string.Format("Tidstabeller der bruges i k-punkt          Antal: {0} af 50",
                            twTimetablesUsedInControlpoint.Nodes.Count);

                    Color EbbcColor = Color.Black;

                    // An original checksum of 0xffff skips the comparison and leaves the colour
                    // black. Otherwise the box is green when the two values match and red when
                    // they differ.
                    if (origtimetableChecksum != 0xffff)
                    {
                        if (timetableChecksum != origtimetableChecksum)
                        {
                            EbbcColor = Color.Red;
                        }
                        else
                            EbbcColor = Color.Green;
                    }
                    
                    tbTimetableChecksum.ForeColor = EbbcColor;
                    // Shows the checksum as four uppercase hex digits, for example 255 becomes
                    // "00FF".
                    tbTimetableChecksum.Text = $"{timetableChecksum:X4}";
                    // Clears the text selection in the checksum box, then moves focus to the
                    // update button.
                    tbTimetableChecksum.Select(0, 0);
                    btUpdateTimetableTabPage.Select();
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name,
                    e.ToString());
            }
            finally
            {
                SharedLibrary.Win32.API.Win32Window.ResumeDrawing(twTimetablesUsedInControlpoint);
            }
        }
    }
}
