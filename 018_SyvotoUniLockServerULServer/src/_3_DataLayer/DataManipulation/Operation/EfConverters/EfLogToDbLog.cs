/*
 * Rebuilds a domain dbLogEntry from a loaded LogEntries entity, the reverse of the conversion in
 * DbLogToEfLog. ConvertLog copies the header fields, then calls one helper per element kind. Each
 * helper walks the matching child collection and calls the dbLogEntry setter for each row. Every
 * helper keeps only rows whose stored ItemType is a defined member of its enum and is not that
 * enum's Unknown value, so rows with unrecognised codes are dropped silently instead of failing
 * the conversion.
 */
using System;
using System.Collections.Generic;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    public class EfLogToDbLog
    {
        public static dbLogEntry ConvertLog(LogEntries log)
        {
            var dbLog = new dbLogEntry();
            dbLog.Oid = log.ID;
            // A stored log number that matches no PollingLogNumber member is mapped to
            // PollingLogNumber.TMAX rather than cast to an unnamed enum value.
            if (Enum.IsDefined(typeof(PollingLogNumber), log.LogNumber))
            {
                dbLog.LogNumber = (PollingLogNumber)log.LogNumber;
            }
            else
            {
                dbLog.LogNumber = PollingLogNumber.TMAX;
            }
            
            dbLog.PcDateTime = log.PCDateTime;
            // Unlike LogNumber, AlarmType is cast without an IsDefined check, so an unrecognised
            // stored number becomes an AlarmTypes value with no name.
            dbLog.AlarmType = (AlarmTypes)log.AlarmType;


            // Each helper enumerates its collection directly, so a null navigation collection
            // throws NullReferenceException here.
            AddOidElements(dbLog, log.LogEntryOidElements);
            AddNumberElements(dbLog, log.LogEntryNumberElements);
            AddDatetimeElements(dbLog, log.LogEntryDatetimeElements);
            AddStringElements(dbLog, log.UniqueLogTextElements);
            AddBoolElements(dbLog, log.LogEntryBoolElements);
            AddGuidElements(dbLog, log.LogEntryGuidElements);

            return dbLog;
        }

        private static void AddGuidElements(dbLogEntry dbLog, ICollection<LogEntryGuidElements> guidElements)
        {
            foreach (var guidElement in guidElements)
            {
                // IsDefined compares the stored number with the enum's member values. For example,
                // an ItemType that no ElementGuidValues member carries is skipped without error.
                if (Enum.IsDefined(typeof(ElementGuidValues), guidElement.ItemType))
                {
                    var elementType = (ElementGuidValues)guidElement.ItemType;
                    if (elementType != ElementGuidValues.Unknown)
                    {
                        // ObjectType is cast to UniLockObjectType without a definedness check,
                        // unlike ItemType.
                        dbLog.SetGuidValue(elementType, guidElement.Value, (UniLockObjectType)guidElement.ObjectType);
                    }
                }
            }
        }

        private static void AddOidElements(dbLogEntry dbLog, ICollection<LogEntryOidElements> oidElements)
        {
            foreach (var oidElement in oidElements)
            {
                if (Enum.IsDefined(typeof(ElementOidValues), oidElement.ItemType))
                {
                    var elementType = (ElementOidValues)oidElement.ItemType;
                    if (elementType != ElementOidValues.Unknown)
                    {
                        dbLog.SetOidValue(elementType, oidElement.Value);
                    }
                }
            }
        }

        private static void AddNumberElements(dbLogEntry dbLog, ICollection<LogEntryNumberElements> numberElements)
        {
            foreach (var numberElement in numberElements)
            {
                if (Enum.IsDefined(typeof(ElementNumberValues), numberElement.ItemType))
                {
                    var elementType = (ElementNumberValues)numberElement.ItemType;
                    if (elementType != ElementNumberValues.Unknown)
                    {
                        dbLog.SetNumberValue(elementType, numberElement.Value);
                    }
                }
            }
        }

        private static void AddDatetimeElements(dbLogEntry dbLog, ICollection<LogEntryDatetimeElements> datetimeElements)
        {
            foreach (var datetimeElement in datetimeElements)
            {
                if (Enum.IsDefined(typeof(ElementDatetimeValues), datetimeElement.ItemType))
                {
                    var elementType = (ElementDatetimeValues)datetimeElement.ItemType;
                    if (elementType != ElementDatetimeValues.Unknown)
                    {
                        dbLog.SetDatetimeValue(elementType, datetimeElement.Value);
                    }
                }
            }
        }

        private static void AddBoolElements(dbLogEntry dbLog, ICollection<LogEntryBoolElements> boolElements)
        {
            foreach (var booleanElement in boolElements)
            {
                if (Enum.IsDefined(typeof(ElementBoolValues), booleanElement.ItemType))
                {
                    var elementType = (ElementBoolValues)booleanElement.ItemType;
                    if (elementType != ElementBoolValues.Unknown)
                    {
                        dbLog.SetBoolValue(elementType, booleanElement.Value);
                    }
                }
            }
        }

        private static void AddStringElements(dbLogEntry dbLog, ICollection<efUniqueLogTextElements> stringElements)
        {
            foreach (var stringElement in stringElements)
            {
                if (Enum.IsDefined(typeof(ElementStringValues), stringElement.ItemType))
                {
                    var elementType = (ElementStringValues)stringElement.ItemType;
                    if (elementType != ElementStringValues.Unknown)
                    {
                        // Only the text in CSValue is passed on; the shared unique-text entity
                        // itself is not referenced by the domain object.
                        dbLog.SetStringValue(elementType, stringElement.CSValue);
                    }
                }
            }
        }
    }
}
