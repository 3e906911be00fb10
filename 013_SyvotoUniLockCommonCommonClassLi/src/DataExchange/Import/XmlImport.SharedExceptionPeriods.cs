/*
 * Imports shared exception periods from the loaded XML: each SharedExceptionPeriod element is
 * projected into a flat item, its Mode text picks create, update, update-or-create or delete, and
 * any stored record is loaded before the file values are applied. Periods may come in either a
 * Period element with Begin/End or an ExceptionPeriods/ExceptionPeriod element with Name/From/To,
 * and the second wins when both are present. A hash taken before and after editing decides whether
 * the record is saved at all. The shared counters m_Errors, m_Warnings and m_StoredObjectsCounter
 * are reset at the start, updated per item and written out as one summary log entry at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Syvoto.General.Management;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.ExceptionPeriods;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.LogFile;


namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
   public partial class XmlImport : ImportBase
   {

        #region Methods ================================================================ private


        /// <summary>
        /// Processes items one by one, and a failed item only skips itself. An exception escaping
        /// the loop ends the whole import but still produces the summary.
        /// </summary>
        private void ImportSharedExceptionPeriod()
        {
            var methodWatch           = TraceDurationStart();
            var exceptionPeriodFactory = new ExceptionContainerFactory();
            // Reset here because the summary at the end reports only this import's counts.
            m_Warnings                = 0;
            m_Errors                  = 0;

            try
            {
                // Only the outer sequence is materialized by ToArray. The inner period Selects
                // stay lazy and parse their attributes when they are enumerated further down.
                // ExceptionPeriodsFound is true as soon as either element exists, even if it holds
                // no usable entries, and entries in the older format always get an empty name.
                var sharedExceptionPeriods = m_XmlData.Descendants("SharedExceptionPeriods").Descendants("SharedExceptionPeriod")
                    .Select(data => new
                    {
                        Name                 = GetAttributeValue(data, "Name",  "Value"),                        
                        Mode                 = GetAttributeValue(data, "Mode",  "Value"),
                        Note                 = GetAttributeValue(data, "Note",  "Value"),
                        ExceptionPeriodsFound = (data.Descendants("Period"         ).Any() || 
                                                 data.Descendants("ExceptionPeriods").Any()),
                        ExceptionPeriodOld = data.Descendants("Period").Select(periodData => new
                            {
                                Name = string.Empty,
                                From = GetAttributeValue(periodData, "Begin"),
                                To   = GetAttributeValue(periodData, "End")
                            }),
                        ExceptionPeriodsNew = data.Descendants("ExceptionPeriods").Descendants("ExceptionPeriod").Select(exceptionPeriodData => new
                            {
                                Name = GetAttributeValue(exceptionPeriodData, "Name"),
                                From = GetAttributeValue(exceptionPeriodData, "From"),
                                To   = GetAttributeValue(exceptionPeriodData, "To")
                            })
                    })
                    .ToArray();

                // Returning here leaves the method before the summary log item and the final
                // duration trace are written.
                if (!sharedExceptionPeriods.Any())
                {
                    return;
                }

                // Serves as the 1-based item number in every log entry, and it counts skipped and
                // failed items too.
                m_StoredObjectsCounter = 0;

                foreach (var fileItem in sharedExceptionPeriods)
                {
                    // Checked once per item, so a stop request leaves earlier items already
                    // persisted and still writes the summary.
                    if (!Running)
                    {
                        break;
                    }
                    
                    m_StoredObjectsCounter++;

                    var itemWatch = TraceDurationStart();
                    // An unrecognised Mode is logged with its raw text and the item is skipped
                    // before anything is loaded.
                    var mode      = GetPersistMode(fileItem.Mode);

                    if (mode == PersistMode.Error)
                    {
                        m_Errors++;

                        WriteToLog(LogFileItemData.ObjectPersistenceModeError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SharedExceptionPeriod, fileItem.Name, fileItem.Mode));

                        TraceDurationLog("ImportSharedExceptionPeriod", m_StoredObjectsCounter, itemWatch);
                        continue;
                    }

                    // Stays empty unless a stored record is loaded and hashed below, and it is
                    // compared with the post-edit hash later.
                    var preEditHashCode = new HashCode();

                    var dao = new dbSharedExceptionPeriod(50);

                    if (mode != PersistMode.Create)
                    {
                        // The file's Name is matched against the stored id or name. If nothing is
                        // found, delete and update count as errors, while update-or-create goes on
                        // with a fresh object.
                        var loadResult = m_DataManipulationHandler.SharedExceptionPeriod.Load(out dao, fileItem.Name, DaoUniqueField.IdOrName);
                        if (!loadResult.IsOk)
                        {
                            switch (mode)
                            {
                                case PersistMode.Delete:
                                    {
                                        m_Errors++;
                                        var restMsgDelete = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, UniLockDBResult.NotFound, m_PersistenceObjectInfoFactory.Get(UniLockObjectType.SharedExceptionPeriod, fileItem.Name));
                                        WriteToLog(LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SharedExceptionPeriod, fileItem.Name, m_ImportTargetDescription, restMsgDelete));
                                        continue;
                                    }
                                case PersistMode.Update:
                                    {
                                        m_Errors++;
                                        var restMsgSave = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, UniLockDBResult.NotFound, m_PersistenceObjectInfoFactory.Get(UniLockObjectType.SharedExceptionPeriod, fileItem.Name));
                                        WriteToLog(LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SharedExceptionPeriod, fileItem.Name, m_ImportTargetDescription, restMsgSave));
                                        continue;
                                    }
                                case PersistMode.UpdateCreate:
                                    {
                                        // A fresh object is created so nothing left in the out
                                        // parameter by the failed load is carried forward.
                                        dao = new dbSharedExceptionPeriod(50);
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            // The list of referencing objects is used only to block deletion of a
                            // period that is still in use.
                            m_DataManipulationHandler.SharedExceptionPeriod.LoadUsedBy(out var appearsOn, fileItem.Name, DaoUniqueField.IdOrName);

                            if (mode != PersistMode.Delete)
                            {
                                // This snapshot reflects the stored state before the file values
                                // are applied. If hashing fails, the error is only traced and the
                                // hash stays empty.
                                try { preEditHashCode.Add(ImportHashCode.Get(dao)); }
                                catch (Exception e) { SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}  Pre-edit hash-code", false, 2, new object[] { e.ToString() })); }
                            }
                            else if (appearsOn.Any())
                            {
                                // A referenced period is never deleted, and the refusal is logged
                                // as an in-use error.
                                m_Errors++;
                                
                                var restMsgDelete = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, UniLockDBResult.ObjectInUse, m_PersistenceObjectInfoFactory.Get(dao));
                                WriteToLog(LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SharedExceptionPeriod, fileItem.Name, m_ImportTargetDescription, restMsgDelete));
                                continue;
                            }
                        }
                    }

                    var editObject = true;

                    if (mode == PersistMode.Delete)
                    {
                        // Deletion skips the edit and hash comparison, so a delete that reaches
                        // this point is always carried out.
                        editObject = true;
                    }
                    else
                    {
                        // A name from the file wins, otherwise the stored name is kept. A nameless
                        // new record gets a numbered default, for example "Undtagelse 3" for the
                        // third item.
                        if (!string.IsNullOrEmpty(fileItem.Name))
                        {
                            dao.ObjectName = fileItem.Name;
                        }
                        else if (string.IsNullOrEmpty(dao.ObjectName))
                        {
                            dao.ObjectName = $"Undtagelse {m_StoredObjectsCounter}";
                        }

                        // An empty Note keeps the stored note, so an import cannot clear it.
                        if (!string.IsNullOrEmpty(fileItem.Note))
                        {
                            dao.Note = fileItem.Note;
                        }

                        // When neither period element is present, the stored periods are left
                        // unchanged.
                        if (fileItem.ExceptionPeriodsFound)
                        {
                            // The newer format takes priority, and the older entries are used only
                            // when it yields no entries.
                            var exceptionPeriodsFound = fileItem.ExceptionPeriodsNew.Any() ? fileItem.ExceptionPeriodsNew : fileItem.ExceptionPeriodOld;
                            var exceptionPeriods      = exceptionPeriodsFound.ToList();

                            if (exceptionPeriods.Any())
                            {
                                var exceptions = new List<dbException>();
                                string periodsError = null;
                                // Every entry is attempted even after a failure, but only the
                                // first error message is kept for the log.
                                foreach (var ep in exceptionPeriods)
                                {
                                    // An entry whose dates fail to convert marks the whole item
                                    // as failed. Convert.ToDateTime parses with the current
                                    // culture.
                                    try
                                    {
                                        var from        = Convert.ToDateTime(ep.From);
                                        var to          = Convert.ToDateTime(ep.To);
                                        var dbException = new dbException(from, to, ep.Name);
                                        exceptions.Add(dbException);
                                    }
                                    catch (Exception e) { periodsError = periodsError ?? e.Message; }
                                }

                                // A single bad entry rejects the item, and the stored periods are
                                // not touched because nothing is saved.
                                if (periodsError != null)
                                {
                                    m_Errors++;
                                    WriteToLog(LogFileItemData.ObjectPersistenceError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SharedExceptionPeriod, fileItem.Name, m_ImportTargetDescription, periodsError));
                                    TraceDurationLog("ImportSharedExceptionPeriod", m_StoredObjectsCounter, itemWatch);
                                    continue;
                                }
                                
                                // This replaces the whole stored container.
                                dao.ExceptionContainer = exceptionPeriodFactory.Get(exceptions, dao.OID);
                            }
                            else
                            {
                                // The existing container is emptied in place rather than replaced.
                                dao.ExceptionContainer.Clear();
                                // at this stage ExceptionPeriodFound is true
                                // but there are no valid exception periods
                                // so we will add an empty exception period 
                                // for later NULL detection
                                dao.ExceptionContainer.Add(new dbException());
                            }                            
                        }

                        // If the hash matches the pre-edit value, the write is skipped. A hashing
                        // failure counts as a change, so the record is then saved.
                        try
                        {
                            var postEditHashCode = new HashCode();
                            postEditHashCode.Add(ImportHashCode.Get(dao));
                            editObject = !ImportHashCode.AreEqual(preEditHashCode, postEditHashCode);
                        }
                        catch (Exception e)
                        {
                            editObject = true;
                            SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}  Post-edit hash-code", false, 2, new object[] { e.ToString() }));
                        }
                    }

                    if (!editObject)
                    {
                        // Unchanged records are logged and not written back.
                        WriteToLog(LogFileItemData.ObjectUpdateUnchanged(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SharedExceptionPeriod, fileItem.Name, m_ImportTargetDescription));
                    }
                    else
                    {
                        if (mode == PersistMode.Delete)
                        {
                            // Reached only when the record exists and nothing references it.
                            DeleteFromDbSharedExceptionPeriod(dao);
                        }
                        else
                        {
                            SaveToDbSharedExceptionPeriod(dao);
                        }    
                    }

                    TraceDurationLog("ImportSharedExceptionPeriod", m_StoredObjectsCounter, itemWatch);
                }
            }
            catch (Exception e)
            {
                // Any exception that escapes an item ends the whole loop. It is logged against the
                // current item number with "-" as the object name.
                m_Errors++;
                WriteToLog(LogFileItemData.ObjectPersistenceError(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.SharedExceptionPeriod, "-", m_ImportTargetDescription, e.Message));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, new object[] { e.ToString() }));
            }

            // The item, error and warning totals of this import are written as one summary entry.
            CreateLogItemBuffered(UniLockObjectType.SharedExceptionPeriod, m_StoredObjectsCounter, m_Errors, m_Warnings);
            
            // The whole-method duration is traced, which the per-item traces above do not cover.
            TraceDurationLog("ImportSharedExceptionPeriod", m_StoredObjectsCounter, methodWatch, true);
        }

   #endregion
   }
}
