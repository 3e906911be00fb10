/*
 * Converts a domain log entry into the Entity Framework entity graph used for storage: one
 * LogEntries row plus child rows for its typed elements. ConvertLog creates a fresh entity and
 * hands it to ModifyLog, which can also be called on an entity that already exists. ModifyLog
 * copies the header fields, then AddSubElements checks each element's runtime type and puts it in
 * the matching child collection. String elements are not built here but looked up in the caller's
 * dictionary. After the children are attached, SearchDateTime is read from them, falling back to
 * PCDateTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;


namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    public class DbLogToEfLog
    {
        /// <summary>
        /// uniqueStrings must already hold an entry for every string element of log, keyed by
        /// UniqueLogStringCache.BuildUniqueStringKey, or the dictionary indexer in AddSubElements
        /// throws KeyNotFoundException.
        /// </summary>
        public static LogEntries ConvertLog(dbLogEntry log, Dictionary<string, efUniqueLogTextElements> uniqueStrings)
        {
            var efLog = new LogEntries();

            // An Oid of 0 marks an entry that has no stored row yet, so ID keeps its default value
            // on the new entity.
            if (log.Oid != 0L)
            {
                efLog.ID = log.Oid;
            }
            
            ModifyLog(efLog, log, uniqueStrings);
            
            return efLog;
        }

        /// <summary>
        /// convert the dbLog object to an EF log object, with all the subelements
        /// </summary>
        /// <param name="efLog"></param>
        /// <param name="dbLog"></param>
        public static void ModifyLog(LogEntries efLog, dbLogEntry dbLog, Dictionary<string, efUniqueLogTextElements> uniqueStrings)
        {
            // The enum fields are stored as their int values, so the EF columns hold numeric
            // codes.
            efLog.LogNumber = (int)dbLog.LogNumber;
            efLog.PCDateTime = dbLog.PcDateTime;
            efLog.AlarmType = (int)dbLog.AlarmType;
            // AlarmDisarmed is only written for real alarms; for AlarmTypes.None it keeps whatever
            // value efLog already had, which matters when modifying an existing entity.
            if (dbLog.AlarmType != AlarmTypes.None)
            {
                efLog.AlarmDisarmed = (dbLog.GetOidValue(Syvoto.UniLock.Common.Types.DataContracts.Logs.ElementOidValues.AlarmDisarmededBy) != null);
            }
            
            // This must run before the SearchDateTime lookup below, which reads the datetime
            // children added here; children are appended to the existing collections, not
            // replacing them.
            AddSubElements(efLog, dbLog, uniqueStrings);

            var x = efLog.LogEntryDatetimeElements.FirstOrDefault(dte => dte.ItemType == (int)Syvoto.UniLock.Common.Types.DataContracts.Logs.ElementDatetimeValues.SearchDateTime);
            // Dates at or below 1800-01-01 count as absent. AddSubElements clamps any year up to
            // 1800 to exactly 1800-01-01, which fails this strict test. For example, 0100-01-01
            // becomes 1800-01-01, so SearchDateTime falls back to PCDateTime.
            if (x != null && x.Value > new DateTime(1800, 1, 1, 0, 0, 0))
            {
                efLog.SearchDateTime = x.Value;
            }
            else
            {
                efLog.SearchDateTime = efLog.PCDateTime;
            }
        }

        private static void AddSubElements(LogEntries efLog, dbLogEntry dbLog, Dictionary<string, efUniqueLogTextElements> uniqueStrings)
        {
            // Each known element type goes to its own child collection; an element of any other
            // type matches no branch and is skipped.
            foreach (ILogEntryElement logElement in dbLog.Elements.Elements)
            {
                if (logElement is LogEntryElementOid)
                {
                    var logEntryOidElement = (LogEntryElementOid)logElement;

                    var efLogEntryOidElement = new LogEntryOidElements
                    {
                        ItemType = logEntryOidElement.ElementType.TypeValue,
                        Value = logEntryOidElement.Value
                    };
                    // The foreign key is only set when the log already has an Oid; for a new log
                    // (Oid 0) it stays at its default.
                    if (dbLog.Oid != 0L)
                    {
                        efLogEntryOidElement.LogEntryID = dbLog.Oid;
                    }

                    efLog.LogEntryOidElements.Add(efLogEntryOidElement);
                }


                else if (logElement is LogEntryElementDatetime)
                {

                    var logEntryDatetimeElement = (LogEntryElementDatetime)logElement;
                    // EF has a problem with mapping from database to .NET with some really old dates (0100-01-01 is one such date)
                    // We don't store time values that old, so change it to a year that will work.
                    if (logEntryDatetimeElement.Value.Year <= 1800) { logEntryDatetimeElement.Value = new DateTime(1800, 1, 1, 0, 0, 0); }

                    // The clamp above writes back into the source element, so dbLog itself also
                    // holds 1800-01-01 afterwards; every date in year 1800 or earlier, such as
                    // 1800-12-31, is clamped.
                    var efLogEntryDatetimeElement = new LogEntryDatetimeElements
                    {
                        ItemType = logEntryDatetimeElement.ElementType.TypeValue,
                        Value = logEntryDatetimeElement.Value
                    };
                    if (dbLog.Oid != 0L)
                    {
                        efLogEntryDatetimeElement.LogEntryID = dbLog.Oid;
                    }

                    efLog.LogEntryDatetimeElements.Add(efLogEntryDatetimeElement);
                }


                else if (logElement is LogEntryElementNumber)
                {
                    var logEntryNumberElement = (LogEntryElementNumber)logElement;
                    var efLogEntryNumberElement = new LogEntryNumberElements
                    {
                        ItemType = logEntryNumberElement.ElementType.TypeValue,
                        Value = logEntryNumberElement.Value
                    };
                    if (dbLog.Oid != 0L)
                    {
                        efLogEntryNumberElement.LogEntryID = dbLog.Oid;
                    }

                    efLog.LogEntryNumberElements.Add(efLogEntryNumberElement);
                }

                else if (logElement is LogEntryElementBool)
                {
                    var logEntryBoolElement = (LogEntryElementBool)logElement;
                    var efLogEntryBoolElement = new LogEntryBoolElements
                    {
                        ItemType = logEntryBoolElement.ElementType.TypeValue,
                        Value = logEntryBoolElement.Value
                    };
                    if (dbLog.Oid != 0L)
                    {
                        efLogEntryBoolElement.LogEntryID = dbLog.Oid;
                    }

                    efLog.LogEntryBoolElements.Add(efLogEntryBoolElement);
                }

                else if (logElement is LogEntryElementString)
                {
                    var logEntryStringElement = (LogEntryElementString)logElement;

                    // -----------------------------------------------------------
                    // Use a string cache so we don't have to hit the database
                    // every time a string is converted
                    var key = UniqueLogStringCache.BuildUniqueStringKey(logEntryStringElement.ElementType.TypeValue, logEntryStringElement.Value);
                    // No new child row is created for strings. The cached unique-text entity is
                    // attached instead, so the same instance can be linked from many log entries.
                    efLog.UniqueLogTextElements.Add(uniqueStrings[key]);
                }

                else if (logElement is LogEntryElementGuid)
                {
                    var logEntryGuidElement = (LogEntryElementGuid)logElement;
                    // Guid elements also carry the related object type, stored as its int value.
                    var efLogEntryGuidElement = new LogEntryGuidElements
                    {
                        ItemType = logEntryGuidElement.ElementType.TypeValue,
                        Value = logEntryGuidElement.Value,
                        ObjectType =  (int)logEntryGuidElement.ObjectType
                    };
                    if (dbLog.Oid != 0L)
                    {
                        efLogEntryGuidElement.LogEntryID = dbLog.Oid;
                    }

                    efLog.LogEntryGuidElements.Add(efLogEntryGuidElement);
                }
            }
        }
    }
}
