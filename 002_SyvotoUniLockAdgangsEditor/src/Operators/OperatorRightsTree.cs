/*
 * Builds and queries a fixed hierarchy of operator rights. CreateDefaultTree is the only way to
 * get an instance: it makes one application root and hangs each section and its leaf rights
 * beneath it through AddSubItem, which links every child to its parent in both directions. Callers
 * then read rights in one of two ways. GetAllRightsList flattens the whole tree into detached
 * copies. GetRightsForType finds the first node whose own type and parent type match a given pair,
 * and returns the tree's own leaf nodes beneath it.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.AdgangsEditor.Operators
{
    /// <summary>
    /// The tree is held only as node-to-child links on OperatorTreeRight; this class keeps just the
    /// top-level entry points and the search logic that walks them.
    /// </summary>
    public class OperatorRightsTree
    {
        /// <summary>
        /// Private, so a tree can only come from CreateDefaultTree and always has its root in
        /// place.
        /// </summary>
        private OperatorRightsTree()
        {
        }

        /// <summary>
        /// Top-level nodes, null until the first AddItem call; after CreateDefaultTree it holds
        /// exactly one node, the "Adgangseditor" application root, whose Parent is null.
        /// </summary>
        private List<OperatorTreeRight> m_Items;

        /// <summary>
        /// Each read builds a new list, so adding to or removing from it leaves the tree unchanged,
        /// though the nodes inside are the tree's own instances. The List constructor throws on a
        /// null source, so this needs m_Items to have been set, which CreateDefaultTree does.
        /// </summary>
        public List<OperatorTreeRight> Items => new List<OperatorTreeRight>(m_Items);


        /// <summary>
        /// Fixed layout: the root's direct children are the sections, each with its own
        /// AccessRightTreeElement, and most sections carry leaf rights that take the View default.
        /// Insertion order here is the order every later traversal sees, so moving a line changes
        /// the order of returned lists and which duplicate a pair search finds first.
        /// </summary>
        public static OperatorRightsTree CreateDefaultTree()
        {
            var tree = new OperatorRightsTree();
            // Only the root goes through the tree's AddItem; every other node is attached to its
            // parent node's Items by AddSubItem and never appears in m_Items.
            var appItem = tree.AddItem(new OperatorTreeRight("Adgangseditor", Common.Types.DataContracts.Enums.UniLockObjectType.Application, AccessRightTreeElement.Application, null));

            // Section nodes pass an explicit tree element; the leaves below them omit it and get
            // AccessRightTreeElement.View.
            var personItem = AddSubItem(appItem, "Person", Common.Types.DataContracts.Enums.UniLockObjectType.Person, AccessRightTreeElement.Person);

            // Types such as EditItemsMenu, Notes and UsedByFunctionality repeat under many
            // sections, so a child type alone does not identify a node; lookups pair it with the
            // parent's type.
            AddSubItem(personItem, "Opret/slet", Common.Types.DataContracts.Enums.UniLockObjectType.EditItemsMenu);
            AddSubItem(personItem, "Stamdata", Common.Types.DataContracts.Enums.UniLockObjectType.PersonInfo);
            AddSubItem(personItem, "Nøgler", Common.Types.DataContracts.Enums.UniLockObjectType.PersonKeyData);
            AddSubItem(personItem, "Gyldighedsperioder", Common.Types.DataContracts.Enums.UniLockObjectType.PersonTimeIntervals);
            AddSubItem(personItem, "Adgangsrettigheder", Common.Types.DataContracts.Enums.UniLockObjectType.PersonAccessRights);

            AddSubItem(personItem, "K-punkter", Common.Types.DataContracts.Enums.UniLockObjectType.AccessPoint);
            AddSubItem(personItem, "Notat", Common.Types.DataContracts.Enums.UniLockObjectType.Notes);

            var personGroupItem = AddSubItem(appItem, "Persongruppe", Common.Types.DataContracts.Enums.UniLockObjectType.PersonGroup, AccessRightTreeElement.PersonGroup);



            AddSubItem(personGroupItem, "Opret/slet", Common.Types.DataContracts.Enums.UniLockObjectType.EditItemsMenu);
            AddSubItem(personGroupItem, "Adgangsrettigheder", Common.Types.DataContracts.Enums.UniLockObjectType.PersonAccessRights);
            AddSubItem(personGroupItem, "Personer", Common.Types.DataContracts.Enums.UniLockObjectType.Person);
            AddSubItem(personGroupItem, "Bruges af", Common.Types.DataContracts.Enums.UniLockObjectType.UsedByFunctionality);
            AddSubItem(personGroupItem, "Notat", Common.Types.DataContracts.Enums.UniLockObjectType.Notes);

            var timetablesItem = AddSubItem(appItem, "Tidstabeller", Common.Types.DataContracts.Enums.UniLockObjectType.Timetables, AccessRightTreeElement.Timetables);
            AddSubItem(timetablesItem, "Opret/slet", Common.Types.DataContracts.Enums.UniLockObjectType.EditItemsMenu);
            AddSubItem(timetablesItem, "Perioder", Common.Types.DataContracts.Enums.UniLockObjectType.Timetable);
            AddSubItem(timetablesItem, "Undtagelser", Common.Types.DataContracts.Enums.UniLockObjectType.SecConditionStepsExceptions);
            AddSubItem(timetablesItem, "Specialdagskalender", Common.Types.DataContracts.Enums.UniLockObjectType.SpecialCalendar);
            AddSubItem(timetablesItem, "Bruges af", Common.Types.DataContracts.Enums.UniLockObjectType.UsedByFunctionality);
            AddSubItem(timetablesItem, "Notat", Common.Types.DataContracts.Enums.UniLockObjectType.Notes);

            var secCondTimetablesItem = AddSubItem(appItem, "Sikkerhedsniveautidstabeller", Common.Types.DataContracts.Enums.UniLockObjectType.SecConditionTimetables, AccessRightTreeElement.SecConditionTimetables);
            AddSubItem(secCondTimetablesItem, "Opret/slet", Common.Types.DataContracts.Enums.UniLockObjectType.EditItemsMenu);
            AddSubItem(secCondTimetablesItem, "Niveauskift", Common.Types.DataContracts.Enums.UniLockObjectType.SecurityLevelChangeList);
            AddSubItem(secCondTimetablesItem, "Undtagelser", Common.Types.DataContracts.Enums.UniLockObjectType.SecConditionStepsExceptions);
            AddSubItem(secCondTimetablesItem, "Specialdagskalender", Common.Types.DataContracts.Enums.UniLockObjectType.SpecialCalendar);
           
            AddSubItem(secCondTimetablesItem, "Bruges af", Common.Types.DataContracts.Enums.UniLockObjectType.UsedByFunctionality);
            AddSubItem(secCondTimetablesItem, "Notat", Common.Types.DataContracts.Enums.UniLockObjectType.Notes);

            var specialCalendarItem = AddSubItem(appItem, "Specialdagskalender", Common.Types.DataContracts.Enums.UniLockObjectType.SpecialCalendar, AccessRightTreeElement.SpecialCalendar);
            AddSubItem(specialCalendarItem, "Opret/slet", Common.Types.DataContracts.Enums.UniLockObjectType.EditItemsMenu);
            AddSubItem(specialCalendarItem, "Kalender", Common.Types.DataContracts.Enums.UniLockObjectType.SpecialCalendarDays);

            AddSubItem(specialCalendarItem, "Specialdag navne", Common.Types.DataContracts.Enums.UniLockObjectType.SpecialCalendarDayNames);
            AddSubItem(specialCalendarItem, "Bruges af", Common.Types.DataContracts.Enums.UniLockObjectType.UsedByFunctionality);
            AddSubItem(specialCalendarItem, "Notat", Common.Types.DataContracts.Enums.UniLockObjectType.Notes);

            var exceptionStepsItem = AddSubItem(appItem, "Delte undtagelsesperioder", Common.Types.DataContracts.Enums.UniLockObjectType.SecConditionStepsExceptions, AccessRightTreeElement.ExceptionSteps);
            AddSubItem(exceptionStepsItem, "Opret/slet", Common.Types.DataContracts.Enums.UniLockObjectType.EditItemsMenu);
            AddSubItem(exceptionStepsItem, "Periode", Common.Types.DataContracts.Enums.UniLockObjectType.Timetable);
            AddSubItem(exceptionStepsItem, "Trigger", Common.Types.DataContracts.Enums.UniLockObjectType.PersonSteps);
            AddSubItem(exceptionStepsItem, "Bruges af", Common.Types.DataContracts.Enums.UniLockObjectType.UsedByFunctionality);
            AddSubItem(exceptionStepsItem, "Notat", Common.Types.DataContracts.Enums.UniLockObjectType.Notes);

            var accessPointItem = AddSubItem(appItem, "K-punkter", Common.Types.DataContracts.Enums.UniLockObjectType.AccessPoint, AccessRightTreeElement.AccessPoint);
            AddSubItem(accessPointItem, "Opret/slet", Common.Types.DataContracts.Enums.UniLockObjectType.EditItemsMenu);
            AddSubItem(accessPointItem, "ID-nummer", Common.Types.DataContracts.Enums.UniLockObjectType.IdNumber);
            AddSubItem(accessPointItem, "Overvågning", Common.Types.DataContracts.Enums.UniLockObjectType.Monitoring);
            AddSubItem(accessPointItem, "Sikkerhedsniveau", Common.Types.DataContracts.Enums.UniLockObjectType.SecurityLevel);
            AddSubItem(accessPointItem, "DAS", Common.Types.DataContracts.Enums.UniLockObjectType.Ommis);
            AddSubItem(accessPointItem, "Bruges af", Common.Types.DataContracts.Enums.UniLockObjectType.UsedByFunctionality);
            AddSubItem(accessPointItem, "Personer", Common.Types.DataContracts.Enums.UniLockObjectType.Person);
            AddSubItem(accessPointItem, "Logopsætning", Common.Types.DataContracts.Enums.UniLockObjectType.AccessPointLogs);
            AddSubItem(accessPointItem, "Indgange", Common.Types.DataContracts.Enums.UniLockObjectType.Doors);
            AddSubItem(accessPointItem, "Udgange", Common.Types.DataContracts.Enums.UniLockObjectType.Relays);
            AddSubItem(accessPointItem, "Notat", Common.Types.DataContracts.Enums.UniLockObjectType.Notes);

            var dasGroupItem = AddSubItem(appItem, "DAS-grupper", Common.Types.DataContracts.Enums.UniLockObjectType.Ommis, AccessRightTreeElement.Ommis);
            AddSubItem(dasGroupItem, "Opret/slet", Common.Types.DataContracts.Enums.UniLockObjectType.EditItemsMenu);
            AddSubItem(dasGroupItem, "Alarm", Common.Types.DataContracts.Enums.UniLockObjectType.AlarmGroup);
            AddSubItem(dasGroupItem, "DAS hierarki", Common.Types.DataContracts.Enums.UniLockObjectType.OmmisHierarchy);
            AddSubItem(dasGroupItem, "Bruges af", Common.Types.DataContracts.Enums.UniLockObjectType.UsedByFunctionality);
            AddSubItem(dasGroupItem, "Notat", Common.Types.DataContracts.Enums.UniLockObjectType.Notes);

            var locationItem = AddSubItem(appItem, "Lokaliteter", Common.Types.DataContracts.Enums.UniLockObjectType.LocationItem, AccessRightTreeElement.LocationItem);
            AddSubItem(locationItem, "Opret/slet", Common.Types.DataContracts.Enums.UniLockObjectType.EditItemsMenu);
            AddSubItem(locationItem, "Lokalitetstype", Common.Types.DataContracts.Enums.UniLockObjectType.LocationItemType);
            AddSubItem(locationItem, "K-punkter", Common.Types.DataContracts.Enums.UniLockObjectType.AccessPoint);
            AddSubItem(locationItem, "Notat", Common.Types.DataContracts.Enums.UniLockObjectType.Notes);

            var idCardDesignItem = AddSubItem(appItem, "ID-kort design", Common.Types.DataContracts.Enums.UniLockObjectType.ID2000Layout, AccessRightTreeElement.CardDesigner);
            AddSubItem(idCardDesignItem, "Opret/slet", Common.Types.DataContracts.Enums.UniLockObjectType.EditItemsMenu);

            var videoServerItem = AddSubItem(appItem, "Videoserver", Common.Types.DataContracts.Enums.UniLockObjectType.VideoServer, AccessRightTreeElement.VideoServer);
            AddSubItem(videoServerItem, "Opret/slet", Common.Types.DataContracts.Enums.UniLockObjectType.EditItemsMenu);
            AddSubItem(videoServerItem, "Notat", Common.Types.DataContracts.Enums.UniLockObjectType.Notes);

            var areaItem = AddSubItem(appItem, "Områder", Common.Types.DataContracts.Enums.UniLockObjectType.AreaController, AccessRightTreeElement.AreaController);
            AddSubItem(areaItem, "Opret/slet", Common.Types.DataContracts.Enums.UniLockObjectType.EditItemsMenu);
            AddSubItem(areaItem, "K-punkter", Common.Types.DataContracts.Enums.UniLockObjectType.AccessPoint);
            AddSubItem(areaItem, "Opholdstid", Common.Types.DataContracts.Enums.UniLockObjectType.SetDwellTimeSettings);
            AddSubItem(areaItem, "Anti-passback", Common.Types.DataContracts.Enums.UniLockObjectType.SetAntipassbackSettings);
            AddSubItem(areaItem, "Bruges af", Common.Types.DataContracts.Enums.UniLockObjectType.UsedByFunctionality);
            AddSubItem(areaItem, "Notat", Common.Types.DataContracts.Enums.UniLockObjectType.Notes);

            // Settings nests deeper than the other sections: Programindstillinger, Database and
            // PollerService are inner nodes, and Servere sits one more level down, giving four
            // levels under the root.
            var settingsItem = AddSubItem(appItem, "Indstillinger", Common.Types.DataContracts.Enums.UniLockObjectType.GeneralSettings, AccessRightTreeElement.GeneralSettings);

            var programSettingItem = AddSubItem(settingsItem, "Programindstillinger", Common.Types.DataContracts.Enums.UniLockObjectType.SettingsProgramSettings);
            AddSubItem(programSettingItem, "Person stamdata", Common.Types.DataContracts.Enums.UniLockObjectType.PersonInfo);
            AddSubItem(programSettingItem, "Udfyldning af søgenavn", Common.Types.DataContracts.Enums.UniLockObjectType.AutoGenerateSearchName);
            AddSubItem(programSettingItem, "Nøgledata og PIN-kode", Common.Types.DataContracts.Enums.UniLockObjectType.SearchUsingKeyAndPinCode);
            AddSubItem(programSettingItem, "Angivelse af billedmappe", Common.Types.DataContracts.Enums.UniLockObjectType.ImageFolder);
            AddSubItem(programSettingItem, "Sprog", Common.Types.DataContracts.Enums.UniLockObjectType.Language);
            AddSubItem(programSettingItem, "Eksterne komponenter", Common.Types.DataContracts.Enums.UniLockObjectType.ExternalComponents);

            var databaseItem = AddSubItem(settingsItem, "Database", Common.Types.DataContracts.Enums.UniLockObjectType.Database);
            AddSubItem(databaseItem, "Opsætning", Common.Types.DataContracts.Enums.UniLockObjectType.DatabaseConfiguration);
            AddSubItem(databaseItem, "Backup", Common.Types.DataContracts.Enums.UniLockObjectType.DatabaseBackup);
            AddSubItem(databaseItem, "Import af data", Common.Types.DataContracts.Enums.UniLockObjectType.DatabaseImport);
            AddSubItem(databaseItem, "Eksport af data", Common.Types.DataContracts.Enums.UniLockObjectType.DatabaseExport);
            AddSubItem(databaseItem, "Vedligehold databasen", Common.Types.DataContracts.Enums.UniLockObjectType.DatabaseMaintenance);
            AddSubItem(databaseItem, "Logdatabase oprydning", Common.Types.DataContracts.Enums.UniLockObjectType.LogDatabaseCleanup);
            AddSubItem(databaseItem, "Tøm databasen", Common.Types.DataContracts.Enums.UniLockObjectType.ClearDatabase);

            // Poller also appears at the top level further down with the Application root as
            // parent; the parent type in a pair lookup is what separates the two.
            var pollerItem = AddSubItem(settingsItem, "PollerService", Common.Types.DataContracts.Enums.UniLockObjectType.Poller);
            AddSubItem(pollerItem, "Administrer", Common.Types.DataContracts.Enums.UniLockObjectType.Administrate);
            AddSubItem(pollerItem, "Brugerkonto", Common.Types.DataContracts.Enums.UniLockObjectType.PollerUserAccount);
            AddSubItem(pollerItem, "Polling", Common.Types.DataContracts.Enums.UniLockObjectType.Polling);
            AddSubItem(pollerItem, "Ekstra arbejdsstationer", Common.Types.DataContracts.Enums.UniLockObjectType.SidePoller);
            AddSubItem(pollerItem, "Kørende programmer", Common.Types.DataContracts.Enums.UniLockObjectType.ProcrunningTasks);
            AddSubItem(pollerItem, "Sommertid", Common.Types.DataContracts.Enums.UniLockObjectType.SummerTime);

            var serversItem = AddSubItem(pollerItem, "Servere", Common.Types.DataContracts.Enums.UniLockObjectType.Servers);
            AddSubItem(serversItem, "Webadgang", Common.Types.DataContracts.Enums.UniLockObjectType.WebAccess);
            AddSubItem(serversItem, "WebAPI", Common.Types.DataContracts.Enums.UniLockObjectType.WebApi);
            // From here the remaining entries attach straight to the root again. Sections without
            // children are leaves, so a pair lookup that lands on one returns that single node.
            AddSubItem(appItem, "Licens", Common.Types.DataContracts.Enums.UniLockObjectType.License, AccessRightTreeElement.License);
            AddSubItem(appItem, "Logsøgning", Common.Types.DataContracts.Enums.UniLockObjectType.LogSearch, AccessRightTreeElement.LogSearch);
            AddSubItem(appItem, "Poller", Common.Types.DataContracts.Enums.UniLockObjectType.Poller, AccessRightTreeElement.PollerService);
            var alarmOverviewItem = AddSubItem(appItem, "Alarmoversigt", Common.Types.DataContracts.Enums.UniLockObjectType.AlarmOverview, AccessRightTreeElement.AlarmOverview);
            // This child has the same type as its parent, so the pair (AlarmOverview,
            // AlarmOverview) takes the equal-types branch of GetRightsForType instead of the pair
            // search.
            AddSubItem(alarmOverviewItem, "Visning af skærmalarmer", Common.Types.DataContracts.Enums.UniLockObjectType.AlarmOverview);
            AddSubItem(alarmOverviewItem, "Afstille skærmalarm", Common.Types.DataContracts.Enums.UniLockObjectType.DisableAlarm);
            AddSubItem(appItem, "K-punkt oversigt", Common.Types.DataContracts.Enums.UniLockObjectType.ConnectOverview, AccessRightTreeElement.ConnectOverview);
            AddSubItem(appItem, "Tyverialarmstyring", Common.Types.DataContracts.Enums.UniLockObjectType.IntrusionAlarmHandler, AccessRightTreeElement.IntrusionAlarmHandler);
            AddSubItem(appItem, "Videoafspilning", Common.Types.DataContracts.Enums.UniLockObjectType.VideoReplay, AccessRightTreeElement.VideoReplay);
            AddSubItem(appItem, "Områdeoversigt", Common.Types.DataContracts.Enums.UniLockObjectType.AreaControllerOverview, AccessRightTreeElement.AreaControllerOverview);
            AddSubItem(appItem, "Webadgang", Common.Types.DataContracts.Enums.UniLockObjectType.WebAccess, AccessRightTreeElement.WebAccess);
            AddSubItem(appItem, "WebAPI", Common.Types.DataContracts.Enums.UniLockObjectType.WebApi, AccessRightTreeElement.WebApi);
            return tree;
        }


        /// <summary>
        /// Returns every node except the root, as copies made by the OperatorTreeRight copy
        /// constructor, in post-order: each node's descendants come before the node. For the Person
        /// section, its seven leaf copies are added and then the Person copy. The copies keep
        /// Parent pointing at the original nodes but have no Items of their own.
        /// </summary>
        public List<OperatorTreeRight> GetAllRightsList()
        {
            // Left null so that GetAllItemsList creates the list on its first call; with no
            // top-level nodes the method would return null.
            List<OperatorTreeRight> result = null;
            foreach (OperatorTreeRight rightNode in m_Items)
            {
                // The node is passed as both receiver and starting point; only its children and
                // their descendants are added, which is why the root itself never appears in the
                // result.
                rightNode.GetAllItemsList(ref result, rightNode);
            }

            return result;
        }

        /// <summary>
        /// With equal types, returns the flattened list of detached copies from GetAllRightsList.
        /// Otherwise, returns the original leaf nodes under the first node matching the pair, or an
        /// empty list when nothing matches. Callers comparing results by reference should keep that
        /// difference in mind.
        /// </summary>
        public List<OperatorTreeRight> GetRightsForType(
            Common.Types.DataContracts.Enums.UniLockObjectType parentType,
            Common.Types.DataContracts.Enums.UniLockObjectType childType)
        {
            // Equal types never reach the pair search, even where a node really has a parent of
            // its own type.
            if (parentType != childType)
            {
                return FindRightsForTypePair(Items, parentType, childType);
            }

            return GetAllRightsList();
        }

        /// <summary>
        /// Static because it touches only the two nodes. It sets the child's Parent and adds it to
        /// the parent's Items, keeping both directions of the link consistent. It returns the child
        /// so that CreateDefaultTree can hang further nodes beneath it.
        /// </summary>
        private static OperatorTreeRight AddSubItem(OperatorTreeRight parentItem, string name, Common.Types.DataContracts.Enums.UniLockObjectType objectType, AccessRightTreeElement rightElement = AccessRightTreeElement.View)
        {
            OperatorTreeRight newItem = new OperatorTreeRight(name, objectType, rightElement, parentItem);
            parentItem.AddItem(newItem);
            return newItem;
        }


        /// <summary>
        /// Creates the list lazily on first use and returns the item unchanged, so
        /// CreateDefaultTree can store it as the root in the same expression.
        /// </summary>
        private OperatorTreeRight AddItem(OperatorTreeRight item)
        {
            if (m_Items == null)
            {
                m_Items = new List<OperatorTreeRight>();
            }

            m_Items.Add(item);
            return item;
        }


        /// <summary>
        /// Always returns a list, empty when no node matches. For (Application, Person), the Person
        /// section is found and its seven leaves come back in insertion order. For (Person, Notes),
        /// the match is itself a leaf, so the list holds just that node.
        /// </summary>
        private List<OperatorTreeRight> FindRightsForTypePair(
            List<OperatorTreeRight> treeNodes,
            Common.Types.DataContracts.Enums.UniLockObjectType parentNodeType,
            Common.Types.DataContracts.Enums.UniLockObjectType nodeType)
        {
            // A new list per call, so the result is never shared with the tree or with earlier
            // calls.
            List<OperatorTreeRight> rightsList = new List<OperatorTreeRight>();

            OperatorTreeRight matchingNode = FindMatchingNode(treeNodes, parentNodeType, nodeType);

            if (matchingNode != null)
            {
                this.AddAllLeafNodesToList(matchingNode, rightsList);
            }

            return rightsList;
        }


        /// <summary>
        /// Depth-first pre-order search: each node is tested before its children, and the first
        /// match in insertion order wins. The Parent null check means the root can never match,
        /// since it has no parent.
        /// </summary>
        private OperatorTreeRight FindMatchingNode(List<OperatorTreeRight> treeNodes, Common.Types.DataContracts.Enums.UniLockObjectType parentType,
            Common.Types.DataContracts.Enums.UniLockObjectType childType)
        {
            foreach (OperatorTreeRight rightNode in treeNodes)
            {
                if (rightNode.ObjectType == childType && rightNode.Parent != null && rightNode.Parent.ObjectType == parentType)
                {
                    return rightNode;
                }

                if (rightNode.Items != null)
                {
                    // Descends only into nodes that have children; a leaf's Items is null, so the
                    // check above is what ends the recursion.
                    OperatorTreeRight match = this.FindMatchingNode(rightNode.Items, parentType, childType);

                    if (match != null) return match;
                }
            }

            return null;
        }


        /// <summary>
        /// A leaf is a node whose Items is null. The nodes added are the tree's own instances, not
        /// copies, and a leaf passed in directly is added as itself. For the Settings section, the
        /// leaves of Programindstillinger, Database, PollerService and Servere are collected in
        /// that depth-first order.
        /// </summary>
        private void AddAllLeafNodesToList(OperatorTreeRight treeNode, List<OperatorTreeRight> result)
        {
            if (treeNode.Items != null)
            {
                foreach (OperatorTreeRight rightNode in treeNode.Items)
                {
                    AddAllLeafNodesToList(rightNode, result);
                }
            }
            else
            {
                result.Add(treeNode);
            }
        }
    }
}
