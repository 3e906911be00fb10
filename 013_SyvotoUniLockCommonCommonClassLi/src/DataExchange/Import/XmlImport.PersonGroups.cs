/*
 * Imports person groups from the XML data into the database, one group at a time, and writes a log
 * entry for each group and a summary at the end. For each group the persist mode chooses the path.
 * Create starts from a new object. Update and Delete first load the stored group, its door access
 * rights and its member OIDs by name. Imported values and access rights are then applied, and hash
 * codes taken before and after decide whether anything is saved. The method shares the warning,
 * error and row counters with the logging helpers, and that state is reset at the start of each
 * run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import {

    public partial class XmlImport : ImportBase
    {
        /// <summary>
        /// Imports person groups from an XML importation file.
        /// </summary>
        /// <remarks>
        /// This method reads group data from the XML file specified in <c>m_XmlData</c>,
        /// processes it according to the persist mode (create/update/delete), and stores the resulting
        /// group objects into the database. All import operations are logged with detailed information
        /// about successes, failures, and any missing referenced objects.
        /// </remarks>
        private void ImportPersonGroups()
        {
            // Times the whole import; the stopwatch is only read by the final trace call after the
            // summary is logged.
            Stopwatch stopwatchTrace = this.TraceDurationStart();
            UniLockObjectType unilockObjectType = UniLockObjectType.PersonGroup;
            // Warnings and errors are counted per object type, so they are reset here and reported
            // together in the summary at the end.
            m_Warnings = 0;
            m_Errors = 0;

            try
            {
                // Collects every Group under any Groups element into one array, so the checks and
                // the loop below reuse one result instead of querying the XML again; each field is
                // read by a path of element and attribute names.
                var importableGroups = m_XmlData
                    .Descendants("Groups")
                    .Descendants("Group")
                    .Select(
                        data =>
                            new
                            {
                                Name = GetAttributeValue(data, new[] {"Name", "Value"}),
                                Mode = GetAttributeValue(data, new[] {"Mode", "Value"}),
                                Note = GetAttributeValue(data, new[] {"Note", "Value"}),
                                AccessRightsFound = data.Descendants("AccessRights").Any(),
                                ExistingDoors = GetAttributeValue(data, new[] {"AccessRights", "ExistingDoors"}),
                                AccessRights = data.Descendants("AccessRights").Descendants("AccessRight")
                                                   .Select(
                                                       accessRightData => new
                                                       {
                                                           Door = GetAttributeValue(accessRightData, new[] {"Door"}),
                                                           TimeTable = GetAttributeValue(accessRightData, new[] {"TimeTable"})
                                                       }
                                                   )
                            }
                    )
                    .ToArray()
                    ;

                // An empty file section returns straight away, so no summary log item and no final
                // duration trace are written for person groups.
                if (!importableGroups.Any())
                {// no groups are present
                    return;
                }

                // The counter doubles as the 1-based row number in every log entry and in the
                // generated default name.
                m_StoredObjectsCounter = 0;

                foreach (var id in importableGroups)
                {
                    // Clearing Running stops before the next group; groups already handled stay
                    // stored and the summary below is still written.
                    if (!Running)
                    {
                        break;
                    }
                    #region get data and store, fill into out parameter
                    m_StoredObjectsCounter++;

                    Stopwatch stopwatchLoop = TraceDurationStart();

                    // A mode that cannot be mapped is logged as an error and the group is skipped
                    // before anything is loaded or stored.
                    var persistAction = GetPersistMode(id.Mode);
                    if (persistAction == PersistMode.Unknown)
                    {
                        m_Errors++;
                        WriteToLog(
                            LogFileItemData.ObjectPersistenceModeError(
                                m_StoredObjectsCounter,
                                DateTime.Now,
                                unilockObjectType,
                                id.Name,
                                id.Mode
                            )
                        );
                        TraceDurationLog("ImportPersonGroups", m_StoredObjectsCounter, stopwatchLoop);
                        continue;
                    }

                    // Stays at its default for Create, so the comparison further down is made
                    // against an empty hash.
                    var calculatedDataHashCode = new HashCode();

                    // Create keeps these empty objects; for Update and Delete the load below
                    // replaces them through its out parameters.
                    dbPersonGruppe group = new dbPersonGruppe();
                    List<dbGroupControlPointAccessRight> existingGroupAccessRights = new List<dbGroupControlPointAccessRight>();
                    List<long> existingGroupMemberOids = new List<long>();
                    var missingImportObjects = new List<KeyValuePair<UniLockObjectType, string>>();
                    if (persistAction != PersistMode.Create)
                    {
                        var loadResult =
                            m_DataManipulationHandler.PersonGroup.Load(out group, out existingGroupAccessRights, id.Name, DaoUniqueField.Name);
                        // Only Update and Delete are logged as not-found errors; any other
                        // non-Create mode carries on with the values the failed load left.
                        if (loadResult != UniLockDBResult.OK)
                        {
                            switch (persistAction)
                            {
                                case PersistMode.Update:
                                    m_Errors++;
                                    var errorDescription = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, UniLockDBResult.NotFound, m_PersistenceObjectInfoFactory.Get(unilockObjectType, id.Name));
                                    WriteToLog(
                                        LogFileItemData.ObjectUpdateError(
                                            m_StoredObjectsCounter,
                                            DateTime.Now,
                                            unilockObjectType,
                                            id.Name,
                                            m_ImportTargetDescription,
                                            errorDescription
                                        )
                                    );
                                    continue;
                                case PersistMode.Delete:
                                    m_Errors++;
                                    errorDescription = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, UniLockDBResult.NotFound, m_PersistenceObjectInfoFactory.Get(unilockObjectType, id.Name));
                                    WriteToLog(
                                        LogFileItemData.ObjectDeleteError(
                                            m_StoredObjectsCounter,
                                            DateTime.Now,
                                            unilockObjectType,
                                            id.Name,
                                            m_ImportTargetDescription,
                                            errorDescription
                                        )
                                    );
                                    continue;
                            }
                        }
                        else
                        {
                            // Member OIDs are loaded so that saving the group passes its current
                            // membership back to the save helper.
                            m_DataManipulationHandler.PersonGroup.LoadPersonsInGroup(group.OID, out existingGroupMemberOids);

                            // Delete needs no hash, because it is always forced below.
                            if (persistAction != PersistMode.Delete)
                            {
                                calculatedDataHashCode = ImportHashCode.Get(group, existingGroupAccessRights);
                            }
                        }
                    }

                    #endregion
                    #region apply data to objects and persist, fill into out parameter
                    // Delete skips all field mapping and always goes to the delete call.
                    var force = false;
                    if (persistAction == PersistMode.Delete)
                    {
                        force = true;
                    }
                    else
                    {
                        // A group without a name gets a numbered placeholder, for example the
                        // third group in the file becomes "Gruppe 3".
                        if (string.IsNullOrEmpty(id.Name))
                        {
                            group.ObjectName = string.Format("Gruppe {0}", m_StoredObjectsCounter);
                        }
                        else
                        {
                            group.ObjectName = id.Name;
                            group.GruppeType = (byte)dbGroupType.Personal;
                        }

                        // An empty note leaves the loaded note unchanged instead of clearing it.
                        if (!string.IsNullOrEmpty(id.Note))
                        {
                            group.Note = id.Note;
                        }

                        // Without an AccessRights element the loaded rights are kept as they are,
                        // which for Create means none.
                        if (id.AccessRightsFound)
                        {
                            var existingDataAction = ExistingDataAction.Delete;
                            // An empty ExistingDoors attribute keeps the Delete default; otherwise
                            // the parse result decides the mode. For example, with stored doors 5
                            // and 7 and file doors 7 and 9, a non-Delete mode yields 5 (stored)
                            // plus 7 and 9 from the file, while Delete yields only 7 and 9.
                            if (!string.IsNullOrEmpty(id.ExistingDoors))
                            {
                                id.ExistingDoors.TryGetParsedEnumValue(out existingDataAction);
                            }

                            // With Delete, the default when ExistingDoors is empty, the set starts
                            // empty, so only the rights in the file remain; any other value starts
                            // from the stored rights and imported rights are merged in by door.
                            // Duplicate door OIDs among the stored rights
                            // would make ToDictionary throw, which ends the whole import through
                            // the catch below.
                            Dictionary<long, dbGroupControlPointAccessRight> accessRights = existingDataAction != ExistingDataAction.Delete
                                                                                                ? existingGroupAccessRights.ToDictionary(
                                                                                                    ar =>
                                                                                                    ar.ControlPointOid,
                                                                                                    ar => ar
                                                                                                )
                                                                                                : new Dictionary<long,
                                                                                                    dbGroupControlPointAccessRight>()
                                                                                                ;
                            foreach (var accessRight
                                in id.AccessRights)
                            {
                                var accessRightToPersist = new dbGroupControlPointAccessRight();

                                long oid = 0;
                                // A door name that cannot be resolved drops this access right and
                                // records the name; its time table is then not looked up at all.
                                if (!GetOidFromName(UniLockObjectType.ControlPoint, ref m_ControlPointAndOid, accessRight.Door, ref oid))
                                {
                                    missingImportObjects.Add(
                                        new KeyValuePair<UniLockObjectType, string>(UniLockObjectType.ControlPoint, accessRight.Door)
                                    );
                                    continue;
                                }
                                accessRightToPersist.ControlPointOid = oid;

                                // Reset so that a failed time table lookup cannot leave the door
                                // OID in place.
                                oid = 0;
                                // An unknown time table likewise drops the whole access right,
                                // even though its door was found.
                                if (!GetOidFromName(UniLockObjectType.TimeTable, ref m_TimeTableAndOid, accessRight.TimeTable, ref oid))
                                {
                                    missingImportObjects.Add(
                                        new KeyValuePair<UniLockObjectType, string>(UniLockObjectType.TimeTable, accessRight.TimeTable)
                                    );
                                    continue;
                                }
                                accessRightToPersist.TimeTableOid = oid;

                                // Remove then Add replaces any right already held for the same
                                // door, so when a door appears twice in the file, the last entry
                                // wins.
                                if (accessRightToPersist.ControlPointOid != 0 && accessRightToPersist.TimeTableOid != 0)
                                {
                                    accessRights.Remove(accessRightToPersist.ControlPointOid);
                                    accessRights.Add(accessRightToPersist.ControlPointOid, accessRightToPersist);
                                }
                            }

                            // The merged set replaces the loaded list and is what gets hashed and
                            // saved.
                            existingGroupAccessRights = accessRights.Values.ToList();
                        }

                        var currentDataHashCode = ImportHashCode.Get(group, existingGroupAccessRights);

                        // Saving happens only when the group name, note or access rights differ
                        // from the state loaded at the start of this iteration.
                        force = !ImportHashCode.AreEqual(calculatedDataHashCode, currentDataHashCode);
                    }

                    // Missing doors and time tables never stop the import; they become warning
                    // text that goes either with the save or into its own log entry.
                    var warningText = missingImportObjects.Any() ? CreateWarningTextMissingObjects(missingImportObjects) : string.Empty;
                    if (force)
                    {
                        if (persistAction == PersistMode.Delete)
                        {
                            DeleteFromDbPersonGroup(group);
                        }
                        else
                        {
                            // Members are passed back unchanged, because this import only sets
                            // name, note, type and access rights.
                            SaveToDbPersonGroup(
                                group,
                                existingGroupMemberOids,
                                existingGroupAccessRights,
                                warningText
                            );
                        }
                    }
                    else
                    {
                        // When nothing changed but references were missing, the warning is still
                        // logged, so unresolved names are reported on every run.
                        if (!string.IsNullOrEmpty(warningText))
                        {
                            m_Warnings++;
                            WriteToLog(
                                LogFileItemData.ObjectCreateWarning(
                                    m_StoredObjectsCounter,
                                    DateTime.Now,
                                    unilockObjectType,
                                    id.Name,
                                    m_ImportTargetDescription,
                                    warningText
                                )
                            );
                        }
                        else
                        {
                            // An unchanged group with all references resolved is logged as
                            // unchanged and is not written to the database.
                            WriteToLog(
                                LogFileItemData.ObjectUpdateUnchanged(
                                    m_StoredObjectsCounter,
                                    DateTime.Now,
                                    unilockObjectType,
                                    id.Name,
                                    m_ImportTargetDescription
                                )
                            );
                        }
                    }

                    #endregion

                    // Not reached for the update and delete not-found paths, since those continue
                    // before this line.
                    TraceDurationLog("ImportPersonGroups", m_StoredObjectsCounter, stopwatchLoop);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends all remaining groups; it is logged under the current row
                // number with "-" as the object name, because the failing group is not known here.
                m_Errors++;
                WriteToLog(
                    LogFileItemData.ObjectPersistenceError(
                        m_StoredObjectsCounter,
                        DateTime.Now,
                        unilockObjectType,
                        "-",
                        m_ImportTargetDescription,
                        ex.Message
                    )
                );
				// Sends the full exception text to the trace, while the import log gets only the
				// message.
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, new object[] { ex.ToString() }));
            }

            // Writes one summary for person groups with the final row, error and warning counts,
            // including after a stop or an exception.
            CreateLogItemBuffered(
                unilockObjectType,
                m_StoredObjectsCounter,
                m_Errors,
                m_Warnings
            );

            // The final duration trace covers the whole method, including the per-group work timed
            // separately in the loop.
            TraceDurationLog("ImportPersonGroups", m_StoredObjectsCounter, stopwatchTrace, true);
        }
    }
}
