/*
 * Imports security level timetables from the loaded XML document into the database, one timetable
 * at a time. Each SecurityLevelTimetable element becomes a SecurityTimetable with its level shifts
 * and exceptions. A persistence mode per element picks create, update, update-or-create or delete.
 * Name-to-OID caches shared with the rest of the import resolve references to other timetables and
 * shared exception periods. Per-item problems are counted in m_Errors and logged, and a summary
 * log item is written at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Transactions;

using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.IO;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ExceptionPeriods;
using Syvoto.UniLock.Common.CommonClassLib.LogFile;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;

using Syvoto.General.Management;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    public partial class XmlImport : ImportBase
    {
        /// <summary>
        /// Reads every timetable from m_XmlData and then loads, fills and saves or deletes each
        /// one. One try block wraps the whole loop, so an exception on any item ends the import of
        /// all later items too.
        /// </summary>
        private void ImportSecurityLevelTimetables()
        {
            // A single factory builds the exception containers for every timetable in this run.
            var exceptionContainerFactory = new ExceptionContainerFactory();

            // Both counters start at zero here and are reported by CreateLogItemBuffered at the
            // end.
            m_Warnings = 0;
            m_Errors = 0;
            try
            {
                // Only the outer sequence is materialised by ToArray. LevelShifts, Exceptions and
                // ExceptionPeriods stay lazy LINQ queries, so each Any() and each foreach below
                // re-runs the query and its GetAttributeValue calls.
                var securityLevelTimetables = (from securityLevelTimetable in m_XmlData.Descendants("SecurityLevelTimetables").Descendants("SecurityLevelTimetable")
                                               select new
                                               {
                                            // Every value is kept as raw text here, and a missing
                                            // value may be null or empty. Parsing to numbers,
                                            // dates, booleans and enums happens later in the loop.
                                            Name = GetAttributeValue(securityLevelTimetable, new string[] { "Name", "Value" }),
                                                   Mode = GetAttributeValue(securityLevelTimetable, new string[] { "Mode", "Value" }),
                                                   TableNumber = GetAttributeValue(securityLevelTimetable, new string[] { "TableNumber", "Value" }),
                                                   Note = GetAttributeValue(securityLevelTimetable, new string[] { "Note", "Value" }),
                                                   LevelShifts = from levelShifts in securityLevelTimetable.Descendants("LevelShifts").Descendants("LevelShift")
                                                                        select new
                                                                        {
                                                                            // Day, Time and SecurityLevel become one
                                                                            // SecurityTimetableLevel; Time decides whether the
                                                                            // shift is kept at all.
                                                                            Day = GetAttributeValue(levelShifts, new string[] { "Day" }),
                                                                            Time = GetAttributeValue(levelShifts, new string[] { "Time" }),
                                                                            SecurityLevel = GetAttributeValue(levelShifts, new string[] { "SecurityLevel" })
                                                                        },
                                                   Exceptions = from exceptions in securityLevelTimetable.Descendants("Exceptions").Descendants("Exception")
                                                                select new
                                                               {
                                                                   // ID later becomes the exception's Priority, and the
                                                                   // text in TimeTableOrSpecialday is read according to
                                                                   // Function.
                                                                   Id = GetAttributeValue(exceptions, new string[] { "ID" }),
                                                                   Enabled = GetAttributeValue(exceptions, new string[] { "Enabled" }),
                                                                   SharedExceptionPeriodEnabled = GetAttributeValue(exceptions, new string[] { "SharedExceptionPeriodEnabled" }),
                                                                   SharedName = GetAttributeValue(exceptions, new string[] { "SharedName" }),
                                                                   Name = GetAttributeValue(exceptions, new string[] { "Name" }),
                                                                   From = GetAttributeValue(exceptions, new string[] { "From" }),
                                                                   To = GetAttributeValue(exceptions, new string[] { "To" }),
                                                                   Function = GetAttributeValue(exceptions, new string[] { "Function" }),
                                                                   SecurityLevel = GetAttributeValue(exceptions, new string[] { "SecurityLevel" }),
                                                                   TimeTableOrSpecialDay = GetAttributeValue(exceptions, new string[] { "TimeTableOrSpecialday" }),
                                                                   ExceptionPeriods = from exceptionPeriods in exceptions.Descendants("ExceptionPeriods").Descendants("ExceptionPeriod")
                                                                                      select new
                                                                                      {
                                                                                          // Each period's From and To are converted later
                                                                                          // without an empty check.
                                                                                          Name = GetAttributeValue(exceptionPeriods, new string[] { "Name" }),
                                                                                          From = GetAttributeValue(exceptionPeriods, new string[] { "From" }),
                                                                                          To = GetAttributeValue(exceptionPeriods, new string[] { "To" })
                                                                                      }

                                                               }
                                               }).ToArray();

                // When the document has no timetables, the method returns before
                // CreateLogItemBuffered, so no summary item is written for this object type.
                if (!securityLevelTimetables.Any())
                {
                    return;
                }
                // The counter numbers the items in the log entries and is also the total passed to
                // the summary.
                m_StoredObjectsCounter = 0;
                foreach (var item in securityLevelTimetables)
                {
                    // The count is raised before the Running check, so a stop request still counts
                    // the item that was about to be processed.
                    m_StoredObjectsCounter++;
                    // Collects shared exception periods that could not be loaded for this
                    // timetable; they become warning text passed to the save.
                    var errorParameters = new List<KeyValuePair<UniLockObjectType, string>>();
                    if (!Running)
                    {
                        break;
                    }
                    // A fresh object serves Create, and it is the fallback if the load below fails
                    // under UpdateCreate.
                    var dataObject = new SecurityTimetable();

                    // An unrecognised Mode value yields PersistMode.Error, and the item is logged
                    // and skipped.
                    PersistMode persistMode = GetPersistMode(item.Mode);
                    if (persistMode == PersistMode.Error)
                    {
                        m_Errors++;
                        WriteToLog(LogFileItemData.ObjectPersistenceModeError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.dbSecurityLevelTimetable, item.Name, item.Mode));
                        continue;
                    }

                    // Every mode except Create needs the existing record, which is looked up by
                    // its unique name.
                    if (persistMode != PersistMode.Create)
                    {
                        UniLockDBResult dbResult = m_DataManipulationHandler.SecurityLevelTimetable.Load(out dataObject, item.Name, DaoUniqueField.unique_name);
                        if (dbResult != UniLockDBResult.OK)
                        {
                            // When the record is missing, Delete and Update have nothing to act on
                            // and count as errors. UpdateCreate switches to creating a new
                            // timetable instead.
                            switch (persistMode)
                            {
                                case PersistMode.Delete:
                                    m_Errors++;
                                    var message = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, UniLockDBResult.NotFound, m_PersistenceObjectInfoFactory.Get(UniLockObjectType.dbSecurityLevelTimetable, item.Name));
                                    WriteToLog(LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.dbSecurityLevelTimetable, item.Name, m_ImportTargetDescription, message));
                                    continue;

                                case PersistMode.Update:
                                    m_Errors++;
                                    message = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, UniLockDBResult.NotFound, m_PersistenceObjectInfoFactory.Get(UniLockObjectType.dbSecurityLevelTimetable, item.Name));
                                    WriteToLog(LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.dbSecurityLevelTimetable, item.Name, m_ImportTargetDescription, message));
                                    continue;
                                
                                case PersistMode.UpdateCreate:
                                    dataObject = new SecurityTimetable();
                                    break;
                            }
                        }
                    }

                    // Stays 0 for Delete, and for any item without a TableNumber.
                    int tableNumber = 0;
                    
                    // A delete skips all field updates. Exceptions below are still parsed, because
                    // that block is outside this condition.
                    if (persistMode != PersistMode.Delete)
                    {
                        if (persistMode == PersistMode.Create)
                        {
                            // Only new timetables get the special day calendar set; updated ones
                            // keep the calendar they already have.
                            SetSpecialDayCalendar(dataObject);
                        }

                        // A blank name in the XML keeps the stored name. If that is blank too, a
                        // numbered name is made from the counter, so the third item gets the
                        // suffix 3.
                        if (!string.IsNullOrEmpty(item.Name))
                        {
                            dataObject.ObjectName = item.Name;
                        }
                        else if(string.IsNullOrEmpty(dataObject.ObjectName))
                        {
                            dataObject.ObjectName = string.Format("Sikkerhedsniveautidstabel {0}", m_StoredObjectsCounter);
                        }
                        if (!string.IsNullOrEmpty(item.Note))
                        {
                            dataObject.Note = item.Note;
                        }
                        // Convert.ToInt32 throws on non-numeric text, and the outer catch then
                        // ends the whole import.
                        tableNumber = string.IsNullOrEmpty(item.TableNumber) ? 0 : Convert.ToInt32(item.TableNumber);
                        // Existing level shifts are replaced only when the XML lists at least one.
                        // With no LevelShift elements the stored shifts stay unchanged.
                        if (item.LevelShifts.Any())
                        {
                            dataObject.SecurityLevels.Clear();
                            foreach (var levelShift in item.LevelShifts)
                            {
                                var securityLevel = new SecurityTimetableLevel();
                                CalendarPeriodType calendarPeriodType;
                                // Day and SecurityLevel are assigned only when they parse into
                                // their enums. Otherwise they keep the values set by the new
                                // SecurityTimetableLevel.
                                if (levelShift.Day.TryGetParsedEnumValue<CalendarPeriodType>(out calendarPeriodType))
                                {
                                    securityLevel.Day = calendarPeriodType;
                                }
                                SecurityLevelType securityLevelType;
                                if (levelShift.SecurityLevel.TryGetParsedEnumValue<SecurityLevelType>(out securityLevelType))
                                {
                                    securityLevel.SecurityLevel = securityLevelType;
                                }
                                // Convert.ToDateTime uses the current culture. A missing time
                                // becomes DateTime.MinValue, and such shifts are dropped by the
                                // check that follows.
                                securityLevel.Time = !string.IsNullOrEmpty(levelShift.Time) ? Convert.ToDateTime(levelShift.Time) : DateTime.MinValue;
                                if (securityLevel.Time != DateTime.MinValue)
                                {
                                    dataObject.SecurityLevels.Add(securityLevel);
                                }
                            }
                        }
                    }
                    
                    // As with level shifts, stored exceptions are replaced only when the XML holds
                    // at least one Exception element.
                    if (item.Exceptions.Any())
                    {
                        dataObject.SecurityTimetableExceptions.Clear();
                        foreach (var exception in item.Exceptions)
                        {
                            // A missing ID gives priority 1 and a missing Enabled gives an
                            // inactive exception. Convert.ToBoolean accepts only "True" or "False"
                            // in any letter case and throws on other text.
                            var securityTimeTableException = new TimetableException
                            {
                                Priority = string.IsNullOrEmpty(exception.Id) ? 1 : Convert.ToInt32(exception.Id),
                                Name = string.IsNullOrEmpty(exception.Name) ? string.Empty : exception.Name,
                                Active = !string.IsNullOrEmpty(exception.Enabled) ? Convert.ToBoolean(exception.Enabled) : false
                            };
                            // Missing From or To become DateTime.MinValue before being set as the
                            // first period.
                            DateTime periodStart = !string.IsNullOrEmpty(exception.From) ? Convert.ToDateTime(exception.From) : DateTime.MinValue;
                            DateTime periodEnd = !string.IsNullOrEmpty(exception.To) ? Convert.ToDateTime(exception.To) : DateTime.MinValue;
                            
                            // A shared exception period loaded further down replaces this first
                            // period.
                            securityTimeTableException.SetFirstPeriod(periodStart, periodEnd);
                            SecurityTimetableFunction securityTimetableFunction;
                            // An unparseable Function falls back to a constant Undefined level.
                            if (!exception.Function.TryGetParsedEnumValue<SecurityTimetableFunction>(out securityTimetableFunction))
                            {
                                securityTimeTableException.Function = ExceptionFunctionSecurityTimetable.ConstantLevel(SecurityLevelType.Undefined);
                            }
                            else
                            {
                                switch (securityTimetableFunction)
                                {
                                    // With an empty TimeTableOrSpecialday the Function keeps
                                    // whatever the new TimetableException holds. A name that
                                    // resolves through the cache points to that timetable's OID; a
                                    // name that does not resolve becomes a constant NoEntry level.
                                    case SecurityTimetableFunction.SecurityTimetable:
                                        if (!string.IsNullOrEmpty(exception.TimeTableOrSpecialDay))
                                        {
                                            long securityTimeTableOid = 0;
                                            securityTimeTableException.Function = GetOidFromName(UniLockObjectType.dbSecurityLevelTimetable, ref m_SecurityLevelTimetableAndOid, exception.TimeTableOrSpecialDay, ref securityTimeTableOid) ?
                                                ExceptionFunctionSecurityTimetable.UseOtherSecurityTimetable(securityTimeTableOid) :
                                                ExceptionFunctionSecurityTimetable.ConstantLevel(SecurityLevelType.NoEntry);
                                        }
                                        break;
                                    case SecurityTimetableFunction.SpecialDayCalendar:
                                        CalendarPeriodType calendarPeriodSpecialDay;
                                        // Here the same attribute is parsed as a calendar period
                                        // type. If that parse fails, Function is left unchanged.
                                        if (exception.TimeTableOrSpecialDay.TryGetParsedEnumValue<CalendarPeriodType>(out calendarPeriodSpecialDay))
                                        {
                                            securityTimeTableException.Function = ExceptionFunctionSecurityTimetable.UseSpecialDayCalendar(calendarPeriodSpecialDay);
                                        }
                                        break;
                                    case SecurityTimetableFunction.ConstantLevel:
                                        SecurityLevelType securityLevelType;
                                        // ConstantLevel takes its level from the exception's
                                        // SecurityLevel attribute, defaulting to Undefined.
                                        securityTimeTableException.Function = ExceptionFunctionSecurityTimetable.ConstantLevel(exception.SecurityLevel.TryGetParsedEnumValue<SecurityLevelType>(out securityLevelType) ? securityLevelType : SecurityLevelType.Undefined);
                                        break;
                                }
                            }
                            // Only an attribute that parses as true links the exception to a
                            // shared period. Otherwise PeriodOid is cleared to 0.
                            if (!string.IsNullOrEmpty(exception.SharedExceptionPeriodEnabled) ? Convert.ToBoolean(exception.SharedExceptionPeriodEnabled) : false)
                            {
                                string sharedExceptionName = exception.SharedName;
                                // If sharing is enabled but SharedName is empty, PeriodOid keeps
                                // its default and no warning is recorded.
                                if (!string.IsNullOrEmpty(sharedExceptionName))
                                {
                                    // An OID of 0 is the default KeyValuePair from
                                    // SingleOrDefault, meaning the name is not cached yet, and
                                    // GetOidFromName is then asked to resolve it. SingleOrDefault
                                    // throws if two cache entries share the name.
                                    long periodOid = m_SharedExceptionPeriodAndOid.SingleOrDefault(n => n.Value == sharedExceptionName).Key;
                                    if (periodOid == 0)
                                    {
                                        GetOidFromName(UniLockObjectType.dbSharedExceptionPeriod, ref m_SharedExceptionPeriodAndOid, sharedExceptionName, ref periodOid);
                                    }
                                    securityTimeTableException.PeriodOid = periodOid;

                                    dbSharedExceptionPeriod sharedExceptionPeriod;
                                    // A successful load copies the shared period's start and end
                                    // over the exception's own From/To. A failed load records the
                                    // shared period name as a missing object instead.
                                    if (UniLockDBResult.OK == m_DataManipulationHandler.SharedExceptionPeriod.Load(out sharedExceptionPeriod, securityTimeTableException.PeriodOid, DaoUniqueField.OID))
                                    {
                                        securityTimeTableException.SetFirstPeriod(sharedExceptionPeriod.PeriodeStart, sharedExceptionPeriod.PeriodeSlut);
                                    }
                                    else
                                    {
                                        errorParameters.Add(new KeyValuePair<UniLockObjectType, string>(UniLockObjectType.dbSharedExceptionPeriod, sharedExceptionName));
                                    }
                                }
                            }
                            else
                            {
                                securityTimeTableException.PeriodOid = 0;
                            }

                            if (exception.ExceptionPeriods.Any())
                            {
                                // Each ExceptionPeriod becomes a dbException that carries the
                                // owning exception's priority.
                                var exceptionPeriods = new List<Syvoto.UniLock.Common.Types.DataContracts.DAO.dbException>();
                                foreach (var exceptionPeriod in exception.ExceptionPeriods)
                                {
                                    var startDateTime = Convert.ToDateTime(exceptionPeriod.From);
                                    var endDateTime = Convert.ToDateTime(exceptionPeriod.To);
                                    var dataException = new dbException(startDateTime, endDateTime, exceptionPeriod.Name)
                                    {
                                        OwnerPriority = securityTimeTableException.Priority,
                                        OwnerOid = securityTimeTableException.TimeTableOid
                                    };
                                    exceptionPeriods.Add(dataException);
                                }
                                // The container is built with the timetable's OID, which is the
                                // loaded record's OID for updates or the new object's value
                                // otherwise.
                                securityTimeTableException.ExceptionContainer = exceptionContainerFactory.Get(exceptionPeriods, dataObject.OID, false);
                            }
                            dataObject.SecurityTimetableExceptions.Add(securityTimeTableException);
                        }
                    }
                    // Looks up the timetable's OID by name in the shared cache. A Key of 0 means
                    // no entry, and the exceptions are then left without a timetable OID.
                    var securityLevelTimetableAndOid = m_SecurityLevelTimetableAndOid.SingleOrDefault(n => n.Value == item.Name);
                    if (securityLevelTimetableAndOid.Key != 0)
                    {
                        foreach (var exception in dataObject.SecurityTimetableExceptions)
                        {
                            exception.TimeTableOid = securityLevelTimetableAndOid.Key;
                        }
                    }
                    // Stays empty when every shared exception period resolved.
                    var missingObjects = errorParameters.Any() ? CreateWarningTextMissingObjects(errorParameters) : string.Empty;

                    // Delete removes the loaded record. Every other mode saves it together with
                    // the table number and any missing-object text.
                    if (persistMode == PersistMode.Delete)
                    {
                        DeleteFromDbSecurityTimetable(dataObject);
                    }
                    else
                    {
                        SaveToDbSecurityTimetable(dataObject, tableNumber, missingObjects);
                    }
                }
            }
            catch (Exception ex)
            {
                // One failure counts as a single error no matter how many items were left. The log
                // entry has "-" as the object name, and the full exception goes to the trace.
                m_Errors++;
                WriteToLog(LogFileItemData.ObjectPersistenceError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.dbSecurityLevelTimetable, "-", m_ImportTargetDescription, ex.Message));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
            // Written after both normal completion and a caught exception, but not after the early
            // return for an empty document.
            CreateLogItemBuffered(UniLockObjectType.dbSecurityLevelTimetable, m_StoredObjectsCounter, m_Errors, m_Warnings);
        }
    }
}
