/*
 * Helper members of the partial XmlImport class. They turn XML field ids into master-data field
 * numbers, build person keys, and gather persons for deletion from the Persons/Delete element of
 * m_XmlData. They also make search names from m_Settings and m_PersonSearchNameSetups, and expand
 * operator rights. The deletion step writes start, end or error entries through WriteToLog and
 * does not rethrow, reporting only whether any person was collected. OperatorRights turns an
 * object type into object/sub-object right entries and keeps one entry per pair, so a later call
 * with another right overwrites an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LogFile;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    public partial class XmlImport : ImportBase
    {
        /// <summary>
        /// Since the previous numbering only defines Contact 1 (MD_CONTACT_EMPLOYEE_EXTERNAL)
        /// we must count at corresponding contact number
        /// </summary>
        private bool TryGetMasterDataFieldNumber(out MasterDataFieldNumber fieldNumber, string fieldId)
        {
            // Convert.ToInt64 throws for non-numeric text and nothing here catches it; a null
            // string becomes 0 and is then shifted to 1.
            var xmlFieldId = Convert.ToInt64(fieldId);
            // Only id 200 is kept as it is; every other id moves up by one, e.g. "5" is looked up
            // as 6 while "200" is looked up as 200.
            if (xmlFieldId != 200L)
            {
                xmlFieldId += 1;
            }
            // Whether the shifted number exists, and the out value, are decided by
            // MasterDataFieldNumberUtils.TryGet.
            return MasterDataFieldNumberUtils.TryGet(out fieldNumber, xmlFieldId);
        }

        private dbNoegle GetKeyForIdentification(string data, string type)
        {
            // A fresh dbNoegle is filled by m_PersonKey, so each call returns its own key object.
            var encodedKey = new dbNoegle();
            m_PersonKey.Fill(encodedKey, GetKeyDataEmptyIfNullOrEmpty(data), type);
            return encodedKey;
        }
        private string GetKeyDataEmptyIfNullOrEmpty(string data)
        {
            // Null and empty key data are treated alike by substituting dbNoegle.KEY_DATA_EMPTY
            // before the key is filled.
            return string.IsNullOrEmpty(data)?dbNoegle.KEY_DATA_EMPTY:data;
        }

        private bool PreparePersonDeleting(out Dictionary<long, dbPerson> deletePersons)
        {
            var currentObjectType = UniLockObjectType.PERSON_NAME;
            // Created before the try so that the final Any() works on a non-null dictionary even
            // when reading the XML throws.
            deletePersons = new Dictionary<long, dbPerson>();
            try
            {
                WriteToLog(LogFileItemData.ObjectDeletionPrepareStart(DateTime.Now, currentObjectType));
                // Only the first Persons/Delete element is used; FirstOrDefault gives null when
                // the XML has none.
                var delete = m_XmlData.Descendants("Persons").Descendants("Delete").Select(
                    data =>
                        new
                        {
                            ProgramCreator = GetAttributeValue(data, "DeleteFunction", "Value"),
                            OperatorCreator = GetAttributeValue(data, "Creator", "ID", "Value")
                        }).FirstOrDefault();

                // Without a Delete element nothing is collected and the method returns false, but
                // the start and end log entries are still written.
                if (delete != null)
                {
                    ProgramCreator programCreator;
                    // Enum.TryParse accepts a member name or a numeric string; anything else,
                    // including a missing value, falls back to UniLock_Unknown.
                    if (!Enum.TryParse(delete.ProgramCreator, out programCreator))
                        programCreator = ProgramCreator.UniLock_Unknown;

                    uint operatorCreatorId;
                    // A missing, negative or non-numeric creator id becomes 0.
                    if (!uint.TryParse(delete.OperatorCreator, out operatorCreatorId))
                        operatorCreatorId = 0;

                    // The overload fills deletePersons; the single creator id is widened from uint
                    // to long for its list.
                    PreparePersonDeleting(out deletePersons, programCreator, new List<long> { operatorCreatorId });
                }
                // Reached only when no exception occurred; the catch writes an error entry in its
                // place.
                WriteToLog(LogFileItemData.ObjectDeletionPrepareEnd(DateTime.Now, currentObjectType));
            }
            catch (Exception exception)
            {
                WriteToLog(LogFileItemData.ObjectDeletionPrepareEndError(DateTime.Now, currentObjectType, exception.Message));
                // The full exception text goes to the trace and the exception is not rethrown, so
                // the caller only sees the boolean result.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exception.ToString()));
            }
            // True only when at least one person was collected for deletion.
            return deletePersons.Any();
        }

        private string GenerateSearchName(LDPersonMasterData masterData)
        {
            // The AutoUdfyldPersonnavn setting is cast to AutoGenerateSearchname to pick a
            // generator from the factory, which then builds the name from the master data.
            return PersonSearchNameGeneratorFactory.GetGenerator((AutoGenerateSearchname)m_Settings.AutoUdfyldPersonnavn, m_PersonSearchNameSetups).GetSearchName(masterData);
        }

        /// <summary>
        /// Build up a structure with all rights, for each object all it's subobjects
        /// The result mimics what the dialog for creating a profile would give.
        /// </summary>
        internal class OperatorRights
        {
            /// <summary>
            /// Keyed by "ObjectType.SubObjectType", so each pair holds at most one right.
            /// </summary>
            private readonly Dictionary<string, DomOperatorRight> m_LRights = new Dictionary<string, DomOperatorRight>();

            /// <summary>
            /// Builds a new list of the current entries on each read; Dictionary gives no ordering
            /// guarantee, so callers should not rely on the order.
            /// </summary>
            public List<DomOperatorRight> Rights => m_LRights.Values.ToList();

            /// <summary>
            /// Adds one entry per listed sub-object type, all with the same right and keyed under
            /// the given object type; types without a case add nothing.
            /// </summary>
            public void Populate(UniLockObjectType objectType, AccessRight right)
            {
                switch (objectType)
                {
                    // PERSON_NAME expands to seven entries, from PERSON_NAME.CREATE_OBJECT through
                    // PERSON_NAME.DELETE_OBJECT.
                    case UniLockObjectType.PERSON_NAME:
                        Add(objectType, UniLockObjectType.CREATE_OBJECT, right);
                        Add(objectType, UniLockObjectType.PERSON_MASTER_DATA, right);
                        Add(objectType, UniLockObjectType.PERSON_CONTACT_DATA, right);
                        Add(objectType, UniLockObjectType.PERSON_KEY_DATA, right);
                        Add(objectType, UniLockObjectType.PERSON_GROUP_MEMBERSHIP, right);
                        Add(objectType, UniLockObjectType.LOCK_NODE, right);
                        Add(objectType, UniLockObjectType.DELETE_OBJECT, right);
                        return;
                    case UniLockObjectType.PERSON_GROUP:
                        Add(objectType, UniLockObjectType.CREATE_OBJECT, right);
                        Add(objectType, UniLockObjectType.PERSON_GROUP_MEMBERSHIP, right);
                        Add(objectType, UniLockObjectType.PERSON_NAME, right);
                        Add(objectType, UniLockObjectType.DELETE_OBJECT, right);
                        return;
                    case UniLockObjectType.REFERENCE_AP:
                        Add(objectType, UniLockObjectType.CREATE_OBJECT, right);
                        Add(objectType, UniLockObjectType.HOLIDAY, right);
                        Add(objectType, UniLockObjectType.HOLIDAY_CALENDAR, right);
                        Add(objectType, UniLockObjectType.SCHEDULE, right);
                        Add(objectType, UniLockObjectType.EDIT_OBJECT, right);
                        Add(objectType, UniLockObjectType.DELETE_OBJECT, right);
                        return;
                    case UniLockObjectType.LOCAL_AP:
                        Add(objectType, UniLockObjectType.CREATE_OBJECT, right);
                        Add(objectType, UniLockObjectType.LOCAL_AP_ASSIGNMENT, right);
                        Add(objectType, UniLockObjectType.HOLIDAY_CALENDAR, right);
                        Add(objectType, UniLockObjectType.SCHEDULE, right);
                        Add(objectType, UniLockObjectType.EDIT_OBJECT, right);
                        Add(objectType, UniLockObjectType.DELETE_OBJECT, right);
                        return;
                    case UniLockObjectType.SCHEDULE:
                        Add(objectType, UniLockObjectType.SCHEDULE_INTERVAL, right);
                        Add(objectType, UniLockObjectType.SCHEDULE_EXCEPTION, right);
                        Add(objectType, UniLockObjectType.EDIT_OBJECT, right);
                        Add(objectType, UniLockObjectType.DELETE_OBJECT, right);
                        return;
                    case UniLockObjectType.HOLIDAY_CALENDAR:
                        Add(objectType, UniLockObjectType.HOLIDAY, right);
                        Add(objectType, UniLockObjectType.EDIT_OBJECT, right);
                        Add(objectType, UniLockObjectType.DELETE_OBJECT, right);
                        return;
                    case UniLockObjectType.LOCK_NODE:
                        Add(objectType, UniLockObjectType.CREATE_OBJECT, right);
                        Add(objectType, UniLockObjectType.PERSON_NOT_KEY, right);
                        Add(objectType, UniLockObjectType.PERSON_NOT_KEY_FILTERED, right);
                        Add(objectType, UniLockObjectType.NODE_EVENT, right);
                        Add(objectType, UniLockObjectType.LOCK_NODE_NAME_METADATA, right);
                        Add(objectType, UniLockObjectType.EDIT_OBJECT, right);
                        // LOCK_NODE.PERSON_NAME is a different key from PERSON_NAME's own entries,
                        // so the two can carry different rights.
                        Add(objectType, UniLockObjectType.PERSON_NAME, right);
                        Add(objectType, UniLockObjectType.USED_NODE, right);
                        Add(objectType, UniLockObjectType.LOCK_NODE_TYPE, right);
                        Add(objectType, UniLockObjectType.LOCK_NODE_ASSEMBLY_ASSIGNMENT, right);
                        Add(objectType, UniLockObjectType.DELETE_OBJECT, right);
                        return;
                    case UniLockObjectType.LOCK_NODE_NAME_METADATA:
                        Add(objectType, UniLockObjectType.CREATE_OBJECT, right);
                        Add(objectType, UniLockObjectType.LOCK_NODE_METADATA, right);
                        Add(objectType, UniLockObjectType.EDIT_OBJECT, right);
                        Add(objectType, UniLockObjectType.DELETE_OBJECT, right);
                        Add(objectType, UniLockObjectType.LOCK_NODE_METADATA_TEMPLATE, right);
                        return;
                    case UniLockObjectType.LOCK_NODE_GROUP:
                        Add(objectType, UniLockObjectType.CREATE_OBJECT, right);
                        Add(objectType, UniLockObjectType.LOCK_NODE_GROUP_MEMBERSHIP, right);
                        Add(objectType, UniLockObjectType.LOCK_NODE, right);
                        Add(objectType, UniLockObjectType.DELETE_OBJECT, right);
                        return;
                    case UniLockObjectType.OPERATOR_NAME:
                        Add(objectType, UniLockObjectType.CREATE_OBJECT, right);
                        Add(objectType, UniLockObjectType.OPERATOR_RIGHT, right);
                        Add(objectType, UniLockObjectType.PERSON_GROUP_MEMBERSHIP, right);
                        Add(objectType, UniLockObjectType.DELETE_OBJECT, right);
                        return;
                    case UniLockObjectType.MANAGE_DATA:
                        Add(objectType, UniLockObjectType.PERSON_MASTER_DATA, right);
                        Add(objectType, UniLockObjectType.MANAGE_DATA_DICTIONARY_PERSON, right);
                        Add(objectType, UniLockObjectType.MANAGE_DATA_DICTIONARY_NODE, right);
                        Add(objectType, UniLockObjectType.MANAGE_DATA_GENERAL, right);
                        Add(objectType, UniLockObjectType.MANAGE_DATA_NODE_TYPES, right);
                        Add(objectType, UniLockObjectType.MANAGE_AP, right);
                        return;
                    case UniLockObjectType.ALARM_SERVER:
                        Add(objectType, UniLockObjectType.ALARM_SERVER_OPERATOR_CONFIRMATION, right);
                        Add(objectType, UniLockObjectType.ALARM_SERVER_SETUP, right);
                        Add(objectType, UniLockObjectType.ALARM_SERVER_EVENTS, right);
                        Add(objectType, UniLockObjectType.VAULT_ROOT_ALARM_SERVER_OPERATOR_CONFIRMATION, right);
                        Add(objectType, UniLockObjectType.ALARM_SERVER_NOTIFICATION, right);
                        Add(objectType, UniLockObjectType.ALARM_SERVER_LOG, right);
                        return;
                    case UniLockObjectType.PERSON_SUBSTITUTE:
                        Add(objectType, UniLockObjectType.SUBSTITUTE_SCHEDULE_OUT_ASSIGNMENT, right);
                        Add(objectType, UniLockObjectType.SUBSTITUTE_SCHEDULE_IN_ASSIGNMENT, right);
                        Add(objectType, UniLockObjectType.SUBSTITUTE_SCHEDULE_REASON, right);
                        Add(objectType, UniLockObjectType.SUBSTITUTE_SCHEDULE_HISTORY, right);
                        Add(objectType, UniLockObjectType.SUBSTITUTE_SCHEDULE_NOTIFICATION, right);
                        return;
                    // TREE_EDITOR uses itself as its only sub-object, giving the key
                    // TREE_EDITOR.TREE_EDITOR.
                    case UniLockObjectType.TREE_EDITOR:
                        Add(objectType, UniLockObjectType.TREE_EDITOR, right);
                        return;
                    case UniLockObjectType.PERSON_KEY_OPERATION:
                        Add(objectType, UniLockObjectType.PERSON_KEY_OPERATION, right);
                        Add(objectType, UniLockObjectType.PERSON_PIN_CODE, right);
                        return;
                    // ANY recurses into fifteen listed types, none of which recurses again, so the
                    // call ends; those entries keep their own object types, and only ANY.SYSTEM is
                    // stored under ANY.
                    case UniLockObjectType.ANY:
                        Populate(UniLockObjectType.PERSON_NAME, right);
                        Populate(UniLockObjectType.PERSON_GROUP, right);
                        Populate(UniLockObjectType.REFERENCE_AP, right);
                        Populate(UniLockObjectType.LOCAL_AP, right);
                        Populate(UniLockObjectType.SCHEDULE, right);
                        Populate(UniLockObjectType.HOLIDAY_CALENDAR, right);
                        Populate(UniLockObjectType.LOCK_NODE, right);
                        Populate(UniLockObjectType.LOCK_NODE_NAME_METADATA, right);
                        Populate(UniLockObjectType.LOCK_NODE_GROUP, right);
                        Populate(UniLockObjectType.OPERATOR_NAME, right);
                        Populate(UniLockObjectType.MANAGE_DATA, right);
                        Populate(UniLockObjectType.ALARM_SERVER, right);
                        Populate(UniLockObjectType.PERSON_SUBSTITUTE, right);
                        Populate(UniLockObjectType.TREE_EDITOR, right);
                        Populate(UniLockObjectType.PERSON_KEY_OPERATION, right);
                        Add(objectType, UniLockObjectType.SYSTEM, right);
                        return;
                    // Any other type, NONE included, is ignored without error.
                    default:
                        return;
                }
            }

            public void Add(UniLockObjectType objectType, UniLockObjectType subObjectType, AccessRight right)
            {
                // NONE on either side, or AC_UNDEFINED as the right, stores nothing, so Populate
                // with AC_UNDEFINED leaves the list unchanged.
                if (objectType != UniLockObjectType.NONE && subObjectType != UniLockObjectType.NONE && right!=AccessRight.AC_UNDEFINED)
                {
                    var dom = new DomOperatorRight();
                    // Enum values concatenate as their names, e.g. "LOCK_NODE.EDIT_OBJECT".
                    var key = objectType + "." + subObjectType;
                    dom.RightObjectType = objectType;
                    dom.SubRightObjectType = subObjectType;
                    dom.AccessRight = right;
                    // add a new value, or replace if already exist
                    if (m_LRights.ContainsKey(key))
                        m_LRights.Remove(key);
                    // Dictionary.Add throws on an existing key, which is why the old entry is
                    // removed first; e.g. Populate(ANY, one right) then Populate(SCHEDULE, another
                    // right) leaves the four SCHEDULE entries with the second right.
                    m_LRights.Add(key, dom);
                }
            }
        }

        private enum GroupAccesRightPriority
        {
            /// <summary>
            /// Lowest is declared first, so it has the value 0 and is the default of an unassigned
            /// field of this type.
            /// </summary>
            Lowest,
            Highest
        }

        private enum GroupAccesRightFunction
        {
            Create,
            Delete
        }

        private enum ExistingDataAction
        {
            /// <summary>
            /// Keep is declared first and is therefore the default value.
            /// </summary>
            Keep,
            Delete,
        }

        private enum SourceType
        {
            /// <summary>
            /// Unknown has the value 0, so a SourceType that was never set reads as Unknown.
            /// </summary>
            Unknown,
            XmlFile,
            XmlStream
        }
    }
}
