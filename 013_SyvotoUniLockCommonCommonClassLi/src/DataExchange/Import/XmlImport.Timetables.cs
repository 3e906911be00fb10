/*
 * Imports timetables from the loaded XML into the database as part of the partial XmlImport class.
 * Each Timetable element is first projected into a record holding its name, mode, table number,
 * note, weekly periods and exceptions. The records are then handled one at a time: the persist
 * mode decides whether an existing timetable is loaded, replaced by a new one or deleted, and any
 * parsed periods and exceptions replace the stored lists before the timetable is saved. The class
 * fields m_Errors, m_Warnings and m_StoredObjectsCounter carry the counts into a buffered summary
 * log item at the end. Names of other timetables, shared exception periods and the special day
 * calendar are turned into OIDs through GetOidFromName, using collections the class holds and
 * passes by ref.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.ExceptionPeriods;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.SharedLibrary;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    using Syvoto.SharedLibrary.TypeExtensions;

    public partial class XmlImport : ImportBase
    {

        /// <summary>
        /// Errors are handled at two levels. A failure inside the inner try costs only that entry.
        /// A failure elsewhere, including in the Load call, ends the whole loop through the outer
        /// catch.
        /// </summary>
        private void ImportTimetables()
        {
            // The elapsed time is logged by TraceDurationLog at the end, but only on paths that
            // get past the early return.
            System.Diagnostics.Stopwatch stopwatch = TraceDurationStart();

            // One factory serves every exception container built in this run.
            ExceptionContainerFactory exceptioncontainerfactory = new ExceptionContainerFactory();
            // The counters are reset so that the summary log item covers timetables only.
            m_Warnings = 0;
            m_Errors = 0;
            try
            {
                // Timetable-level values use the three-argument GetAttributeValue with "Value",
                // while periods and exceptions read their attributes by name. Descendants matches
                // nesting at any depth. ToArray materializes only the outer sequence. The inner
                // Periods, Exceptions and ExceptionPeriods remain lazy LINQ queries that are
                // evaluated again on each Any and foreach.
                var nodes = m_XmlData.Descendants("Timetables").Descendants("Timetable").Select(m => new
                {
                    Name = GetAttributeValue(m, "Name", "Value"),
                    Mode = GetAttributeValue(m, "Mode", "Value"),
                    TableNumber = GetAttributeValue(m, "TableNumber", "Value"),
                    Note = GetAttributeValue(m, "Note", "Value"),
                    Periods = m.Descendants("Periods").Descendants("Period").Select(n => new
                    {
                        FromDay = GetAttributeValue(n, "FromDay"),
                        FromTime = GetAttributeValue(n, "FromTime"),
                        ToDay = GetAttributeValue(n, "ToDay"),
                        ToTime = GetAttributeValue(n, "ToTime")
                    }),
                    Exceptions = m.Descendants("Exceptions").Descendants("Exception").Select(o => new
                    {
                        Id = GetAttributeValue(o, "ID"),
                        Enabled = GetAttributeValue(o, "Enabled"),
                        SharedExceptionPeriodEnabled = GetAttributeValue(o, "SharedExceptionPeriodEnabled"),
                        SharedName = GetAttributeValue(o, "SharedName"),
                        Name = GetAttributeValue(o, "Name"),
                        From = GetAttributeValue(o, "From"),
                        To = GetAttributeValue(o, "To"),
                        Function = GetAttributeValue(o, "Function"),
                        TimeTableOrSpecialDay = GetAttributeValue(o, "TimeTableOrSpecialDay"),
                        ExceptionPeriods = o.Descendants("ExceptionPeriods").Descendants("ExceptionPeriod").Select(j => new
                        {
                            Name = GetAttributeValue(j, "Name"),
                            From = GetAttributeValue(j, "From"),
                            To = GetAttributeValue(j, "To")
                        })
                    })
                })
                .ToArray();

                // This return is inside the try, so an import with no Timetable elements writes
                // neither the summary log item nor the duration trace.
                if (!nodes.Any())
                {
                    return;
                }
                // The counter also serves as the entry's position in log items and in the default
                // name.
                m_StoredObjectsCounter = 0;

                foreach (var node in nodes)
                {
                    // The counter is incremented before the Running check. If a stop arrives at
                    // the third entry, the summary reports 3 even though that entry was never
                    // processed.
                    m_StoredObjectsCounter++;
                    // This list is per entry. It gathers shared exception period names that could
                    // not be resolved, and they become the warning text passed to the save.
                    var missingObjects = new List<KeyValuePair<UniLockObjectType, string>>();

                    // A stop only breaks the loop. The summary log item and the duration trace are
                    // still written afterwards.
                    if (!Running)
                    {
                        break;
                    }

                    var timetable = new Timetable();

                    var persistMode = GetPersistMode(node.Mode);
                    if (persistMode == PersistMode.Unhandled)
                    {
                        m_Errors++;
                        WriteToLog(LogFileItemData.ObjectPersistenceModeError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Timetable, node.Name, node.Mode));
                        continue;
                    }

                    // Every mode except Create looks up the existing timetable by name. When that
                    // lookup fails, Delete and Update log an error and skip the entry, and
                    // UpdateCreate carries on with a new timetable.
                    if ((persistMode != PersistMode.Create) && (!m_DataManipulationHandler.Timetable.Load(out timetable, node.Name, DaoUniqueField.Name).IsOk))
                    {
                        switch (persistMode)
                        {
                            case PersistMode.Delete:
                                {
                                    m_Errors++;
                                    var message = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, UniLockDBResult.NotFound, m_PersistenceObjectInfoFactory.Get(UniLockObjectType.Timetable, node.Name));
                                    WriteToLog(LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Timetable, node.Name, m_ImportTargetDescription, message));
                                    continue;
                                }

                            case PersistMode.Update:
                                {
                                    m_Errors++;
                                    var message = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, UniLockDBResult.NotFound, m_PersistenceObjectInfoFactory.Get(UniLockObjectType.Timetable, node.Name));
                                    WriteToLog(LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Timetable, node.Name, m_ImportTargetDescription, message));
                                    continue;
                                }

                            // This discards whatever Load wrote, so the entry is saved as a new
                            // timetable. SetSpecialDayCalendar runs only for Create, so this path
                            // does not set up the special day calendar.
                            case PersistMode.UpdateCreate:
                                timetable = new Timetable();
                                break;

                            default:
                                break;
                        }
                    }

                    // A Delete reaches this point only after its Load succeeded.
                    if (persistMode == PersistMode.Delete)
                    {
                        DeleteFromDbTimetable(timetable);
                        continue;
                    }

                    if (persistMode == PersistMode.Create)
                    {
                        SetSpecialDayCalendar(timetable);
                    }

                    // A name from the XML always wins. Otherwise a loaded name is kept, and only a
                    // timetable with no name gets a generated one. For example, a new third entry
                    // without Name becomes "Tidstabel 3".
                    if (!string.IsNullOrEmpty(node.Name))
                    {
                        timetable.ObjectName = node.Name;
                    }
                    else if (string.IsNullOrEmpty(timetable.ObjectName))
                    {
                        timetable.ObjectName = string.Format("Tidstabel {0}", m_StoredObjectsCounter);
                    }

                    // An empty Note leaves the existing note as it is, so the import cannot clear
                    // a note.
                    if (!string.IsNullOrEmpty(node.Note))
                    {
                        timetable.Note = node.Note;
                    }

                    // Any parse failure on this path, here or in the Convert calls below, throws
                    // into the catch for this entry. That entry is counted as an error and the
                    // import goes on with the next one.
                    try
                    {
                    // A missing TableNumber becomes 0. The value goes only to SaveToDbTimetable
                    // and is not set on the timetable itself.
                    var tableNumber = string.IsNullOrEmpty(node.TableNumber) ? 0 : Convert.ToInt32(node.TableNumber);

                    // When any Period element is present, all stored periods are replaced. When
                    // none are present, the loaded periods stay untouched.
                    if (node.Periods.Any())
                    {
                        timetable.TimePeriods.Clear();
                        foreach (var periods in node.Periods)
                        {
                            var period = new TimetablePeriod();

                            // If FromDay cannot be parsed, BeginDay keeps the initial value of
                            // TimetablePeriod.
                            if (periods.FromDay.TryGetParsedEnumValue(out CalendarPeriodType frmDay))
                            {
                                period.BeginDay = frmDay;
                            }

                            // A missing or unparsable ToDay copies BeginDay, which makes a period
                            // within a single day.
                            period.EndDay = periods.ToDay.TryGetParsedEnumValue(out CalendarPeriodType day) ? day : period.BeginDay;

                            if (!string.IsNullOrEmpty(periods.FromTime))
                            {
                                period.BeginTime = Convert.ToDateTime(periods.FromTime);
                            }

                            if (!string.IsNullOrEmpty(periods.ToTime))
                            {
                                period.EndTime = Convert.ToDateTime(periods.ToTime);
                            }

                            // A period whose day and time both match at its start and end has zero
                            // length and is dropped. For example, the same day with 08:00 to 08:00
                            // is skipped, while 08:00 to 16:00 is kept.
                            if ((period.BeginTime != period.EndTime) || (period.BeginDay != period.EndDay))
                            {
                                timetable.TimePeriods.Add(period);
                            }
                        }
                    }

                    // Exceptions follow the same rule: any Exception element replaces the whole
                    // list, and none keeps the loaded list.
                    if (node.Exceptions.Any())
                    {
                        timetable.TimetableExceptions.Clear();
                        foreach (var exceptions in node.Exceptions)
                        {
                            // Priority comes from ID and defaults to 1. Active is false when
                            // Enabled is empty. Convert.ToBoolean accepts only "True" or "False",
                            // ignoring case, and any other text throws.
                            var exception = new TimetableException
                            {
                                Priority = string.IsNullOrEmpty(exceptions.Id) ? 1 : Convert.ToInt32(exceptions.Id),
                                Name = string.IsNullOrEmpty(exceptions.Name) ? string.Empty : exceptions.Name,
                                Active = !string.IsNullOrEmpty(exceptions.Enabled) && Convert.ToBoolean(exceptions.Enabled)
                            };

                            // A missing From or To becomes DateTime.MinValue before
                            // SetFirstPeriod.
                            var periodFrom = !string.IsNullOrEmpty(exceptions.From) ? Convert.ToDateTime(exceptions.From) : DateTime.MinValue;
                            var periodTo = !string.IsNullOrEmpty(exceptions.To) ? Convert.ToDateTime(exceptions.To) : DateTime.MinValue;
                            exception.SetFirstPeriod(periodFrom, periodTo);

                            // An unparsable Function gives ConstantOff. A ByTimetable or
                            // BySpecialDay whose target does not resolve leaves Function as it was
                            // set on creation, and it is not added to missingObjects.
                            if (exceptions.Function.TryGetParsedEnumValue(out TimetableFunction func))
                            {
                                long oid;
                                switch (func)
                                {
                                    case TimetableFunction.ByTimetable:
                                        {
                                            oid = 0;
                                            // The target timetable is found by name through
                                            // m_TimeTableAndOid. oid receives its OID only when
                                            // the lookup succeeds.
                                            if (GetOidFromName(UniLockObjectType.Timetable, ref m_TimeTableAndOid, exceptions.TimeTableOrSpecialDay, ref oid))
                                            {
                                                exception.Function = ExceptionFunctionTimetable.UseOtherTimetable(oid);
                                            }

                                            break;
                                        }

                                    case TimetableFunction.BySpecialDay:
                                        {
                                            if (exceptions.TimeTableOrSpecialDay.TryGetParsedEnumValue(out CalendarPeriodType day))
                                            {
                                                exception.Function = ExceptionFunctionTimetable.UseSpecialDayCalendar(day);
                                            }

                                            break;
                                        }

                                    case TimetableFunction.OnDuringPeriod:
                                        exception.Function = ExceptionFunctionTimetable.ConstantOn;
                                        break;

                                    default:
                                        exception.Function = ExceptionFunctionTimetable.ConstantOff;
                                        break;
                                }
                            }
                            else
                            {
                                exception.Function = ExceptionFunctionTimetable.ConstantOff;
                            }

                            // If the flag is true and the name resolves, PeriodOid is set. If the
                            // name does not resolve, a warning is recorded. If the flag is true
                            // but the name is empty, PeriodOid is left unchanged. If the flag is
                            // false or empty, PeriodOid is 0.
                            if (!string.IsNullOrEmpty(exceptions.SharedExceptionPeriodEnabled) && Convert.ToBoolean(exceptions.SharedExceptionPeriodEnabled))
                            {
                                if (!string.IsNullOrEmpty(exceptions.SharedName))
                                {
                                    long exceptionPeriod = 0;
                                    if (GetOidFromName(UniLockObjectType.SharedExceptionPeriod, ref m_SharedExceptionPeriodAndOid, exceptions.SharedName, ref exceptionPeriod))
                                    {
                                        exception.PeriodOid = exceptionPeriod;
                                    }
                                    else
                                    {
                                        // A missing shared period does not stop the save. It only
                                        // becomes warning text.
                                        missingObjects.Add(new KeyValuePair<UniLockObjectType, string>(UniLockObjectType.SharedExceptionPeriod, exceptions.SharedName));
                                    }
                                }
                            }
                            else
                            {
                                exception.PeriodOid = 0;
                            }

                            // Each ExceptionPeriod becomes a dbException tagged with the owning
                            // exception's priority. The whole set is wrapped in a container tied
                            // to timetable.OID.
                            if (exceptions.ExceptionPeriods.Any())
                            {
                                var exceptionPeriods = new List<dbException>();

                                foreach (var exceptionPeriodion in exceptions.ExceptionPeriods)
                                {
                                    // These values have no empty check, so text that cannot be
                                    // parsed throws into the catch for this entry.
                                    var frm = Convert.ToDateTime(exceptionPeriodion.From);
                                    var to = Convert.ToDateTime(exceptionPeriodion.To);
                                    var exExceptionPeriod = new dbException(frm, to, exceptionPeriodion.Name)
                                    {
                                        OwnerPriority = exception.Priority,
                                        OwnerOid = exception.TimeTableOid
                                    };

                                    exceptionPeriods.Add(exExceptionPeriod);
                                }

                                exception.ExceptionContainer = exceptioncontainerfactory.Get(exceptionPeriods, timetable.OID, false);
                            }

                            timetable.TimetableExceptions.Add(exception);
                        }
                    }

                    // The warning text stays empty unless at least one shared exception period
                    // name failed to resolve.
                    var warnings = missingObjects.Any() ? CreateWarningTextMissingObjects(missingObjects) : string.Empty;

                    // Saving happens inside the per-entry try, so a failing save is logged as an
                    // error for this entry only.
                    SaveToDbTimetable(timetable, tableNumber, warnings);
                    }
                    catch (Exception ex)
                    {
                        // The entry counts as an error and is logged under its name. The loop then
                        // continues with the next entry.
                        m_Errors++;
                        WriteToLog(LogFileItemData.ObjectPersistenceError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Timetable, node.Name, m_ImportTargetDescription, ex.Message));
                        SyvotoTrace.Tracer.TraceError(Syvoto.SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
                    }
                }
            }
            catch (Exception e)
            {
                // Failures outside the per-entry try, such as in the XML projection or in Load,
                // are logged with "-" as the name and end the import of timetables.
                m_Errors++;
                WriteToLog(LogFileItemData.ObjectPersistenceError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Timetable, "-", m_ImportTargetDescription, e.Message));
                SyvotoTrace.Tracer.TraceError(Syvoto.SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo("Exception  {0}", false, 2, e.ToString()));
            }

            // The summary uses the counter, which is the number of entries reached, not the number
            // that were saved.
            CreateLogItemBuffered(UniLockObjectType.Timetable, m_StoredObjectsCounter, m_Errors, m_Warnings);

            TraceDurationLog("ImportTimetables", m_StoredObjectsCounter, stopwatch, true);
        }

        /// <summary>
        /// The calendar lookup's result sets both the flag and the OID. The OID is 0 when no
        /// calendar is found.
        /// </summary>
        private void SetSpecialDayCalendar(ISpecialDayCalendarSetup setup)
        {
            setup.UseSpecialDayCalendar = GetSpecialDayCalendarId(out long syOid);
            setup.SpecialDayCalendarOid = syOid;
        }

        /// <summary>
        /// The calendar is first looked up by the fixed name "Specialdagskalender". If
        /// m_SpecialDayCalendarAndOid then holds exactly one entry, that entry's key is returned
        /// with true, whether or not the name matched. For example, a single calendar stored under
        /// another name is still used. Otherwise the result of the name lookup is returned.
        /// </summary>
        private bool GetSpecialDayCalendarId(out long specialDayCalendarOid)
        {
            specialDayCalendarOid = 0;
            var success = GetOidFromName(UniLockObjectType.SpecialDayCalendar, ref m_SpecialDayCalendarAndOid, "Specialdagskalender", ref specialDayCalendarOid);
            if (m_SpecialDayCalendarAndOid.Count == 1)
            {
                specialDayCalendarOid = m_SpecialDayCalendarAndOid.First().Key;
                return true;
            }

            return success;
        }
    }
}
