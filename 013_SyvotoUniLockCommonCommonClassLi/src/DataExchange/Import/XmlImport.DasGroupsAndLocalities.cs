/*
 * Imports DAS groups and localities from the XML document in m_XmlData and stores them through
 * SaveToDbDasGroup and SaveToDbGateway. Each import resets the shared warning and error counters
 * and projects its XML elements into records of attribute strings. It then walks those records
 * while Running stays true, tracking progress in m_StoredObjectsCounter. DAS groups go through two
 * passes: the first saves every entry with only a name, and the second fills the alarm setup for
 * Create-mode entries and resolves time table and parent DAS references through m_TimeTableAndOid
 * and m_DasAndOid. An exception stops the remaining items and is counted and logged, and a helper
 * decides full-day polling from a start and stop time of day.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.Security;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using dbAlarmSetup = Syvoto.UniLock.Common.Types.DataContracts.DAO.dbAlarmSetup;
using dbDASGroup = Syvoto.UniLock.Common.Types.DataContracts.DAO.dbDASGroup;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    public partial class XmlImport : ImportBase
    {
        #region DASGroups

        /// <summary>
        /// Reads every DASGroup under DASGroups and saves each one twice, first with only a name
        /// and the third SaveToDbDasGroup argument true, then with its full settings and false. A
        /// conversion failure on any entry ends the whole import at that point, but the summary log
        /// item is still written.
        /// </summary>
        private void ImportDASGroups()
        {
            const UniLockObjectType currentType = UniLockObjectType.DASGroup;
            var stopwatch = TraceDurationStart();

            // Resetting here makes the counts passed to CreateLogItemBuffered cover only this
            // import, since the fields are shared with the other imports of the class.
            m_Warnings = 0;
            m_Errors = 0;

            try
            {
                // ToArray evaluates the projection once, so both passes below iterate the same
                // snapshot of records. Each value is an attribute string found by element path and
                // attribute name, and later code treats null and empty alike as absent.
                var query =
                    m_XmlData.Descendants("DASGroups").Descendants("DASGroup")
                        .Select(data =>
                            new
                            {
                                Name = GetAttributeValue(data, "Name", "Value"),
                                Mode = GetAttributeValue(data, "Mode", "Value"),
                                GroupNumber =
                                    GetAttributeValue(data, "GroupNumber", "Value"),
                                Note = GetAttributeValue(data, "Note", "Value"),

                                AlarmReportBackEnabled =
                                    GetAttributeValue(data, "Alarm", "AlarmControl",
                                        "AlarmReportBackEnabled"),

                                TimeConfigurationsWorktimeTimeTable =
                                    GetAttributeValue(data, "Alarm", "TimeConfigurations",
                                        "WorktimeTimeTable"),
                                TimeConfigurationsUnarmAtWorkBegin =
                                    GetAttributeValue(data, "Alarm", "TimeConfigurations",
                                        "UnarmAtWorkBegin"),
                                TimeConfigurationsBuyTime =
                                    GetAttributeValue(data, "Alarm", "TimeConfigurations",
                                        "BuyTime"),
                                TimeConfigurationsEndStopTimeTable =
                                    GetAttributeValue(data, "Alarm", "TimeConfigurations",
                                        "EndStopTimeTable"),

                                PreAlarmManualArmingEnabled =
                                    GetAttributeValue(data, "Alarm", "PreAlarm",
                                        "ManualArmingEnabled"),
                                PreAlarmTime =
                                    GetAttributeValue(data, "Alarm", "PreAlarm", "Time"),
                                PreAlarmOnTime =
                                    GetAttributeValue(data, "Alarm", "PreAlarm", "OnTime"),
                                PreAlarmOffTime =
                                    GetAttributeValue(data, "Alarm", "PreAlarm", "OffTime"),

                                ArmingDelayedArmingEnabled =
                                    GetAttributeValue(data, "Alarm", "Arming",
                                        "DelayedArmingEnabled"),
                                ArmingStarNumberManualArming =
                                    GetAttributeValue(data, "Alarm", "Arming",
                                        "StarNumberManualArming"),
                                ArmingDelayedArming =
                                    GetAttributeValue(data, "Alarm", "Arming",
                                        "DelayedArming"),

                                DisarmByKeyAndPin =
                                    GetAttributeValue(data, "Alarm", "Disarming",
                                        "DisarmByKeyAndPin"),
                                DisarmByMasterKeysOnly =
                                    GetAttributeValue(data, "Alarm", "Disarming",
                                        "DisarmByMasterKeysOnly"),

                                EmptyAreaArming =
                                    GetAttributeValue(data, "Alarm", "EmptyAreaArming", "Value"),

                                DASHierarchy =
                                    GetAttributeValue(data, "DASHierarchy", "OverDas")
                            }).ToArray();

                // Returning here skips CreateLogItemBuffered and the overall duration trace, so an
                // import with no DAS groups writes no log item.
                if (!query.Any())
                {
                    return;
                }

                // The first pass saves every entry whatever its Mode, using a fresh alarm setup
                // and a null group number, so each group gets a row by name before the second
                // pass.
                m_StoredObjectsCounter = 0;
                foreach (var data in query)
                {
                    // Cancellation is checked only between items, so an item already started is
                    // always saved, and the second pass performs the same check.
                    if (!Running)
                    {
                        break;
                    }

                    var stopwatchLoop = TraceDurationStart();

                    var dDasGroup = new dbDASGroup();
                    var dAlarmSetup = new dbAlarmSetup();

                    m_StoredObjectsCounter++;

                    // An unnamed entry is named after its position in this pass, so the third
                    // entry, if unnamed, becomes "DAS Gruppe 3".
                    dDasGroup.ObjectName = string.IsNullOrEmpty(data.Name)
                        ? string.Format("DAS Gruppe {0}", m_StoredObjectsCounter)
                        : data.Name;

                    SaveToDbDasGroup(dDasGroup, dAlarmSetup, true, null);

                    TraceDurationLog("ImportDASGroups", m_StoredObjectsCounter, stopwatchLoop);
                }

                // In this pass the counter rises only for Create-mode entries, so default names
                // can differ from the first pass. For the entries Create, Update, Create, all
                // unnamed, the third entry was "DAS Gruppe 3" in the first pass and becomes "DAS
                // Gruppe 2" here.
                m_StoredObjectsCounter = 0;
                foreach (var data in query)
                {
                    if (!Running)
                    {
                        break;
                    }

                    var stopwatchLoop = TraceDurationStart();

                    var dDasGroup = new dbDASGroup();
                    var dAlarmSetup = new dbAlarmSetup();

                    // This stays null unless the entry is in Create mode and has a GroupNumber.
                    byte? groupNumber = null;

                    // Entries in any other mode are still saved below, with a blank group, a blank
                    // alarm setup and a null group number.
                    if (GetPersistMode(data.Mode) == PersistMode.Create)
                    {
                        m_StoredObjectsCounter++;

                        // Every created group gets a fresh Guid, so importing the same XML twice
                        // yields distinct Guids.
                        dDasGroup.Guid = Guid.NewGuid();

                        dDasGroup.ObjectName = string.IsNullOrEmpty(data.Name)
                            ? string.Format("DAS Gruppe {0}", m_StoredObjectsCounter)
                            : data.Name;

                        if (!string.IsNullOrEmpty(data.GroupNumber))
                        {
                            // Convert.ToByte throws for text that is not a number in the range 0
                            // to 255, and the outer catch then stops the import.
                            groupNumber = Convert.ToByte(data.GroupNumber);
                        }

                        dDasGroup.Note = string.IsNullOrEmpty(data.Note)
                            ? string.Empty
                            : data.Note;

                        dAlarmSetup.DASType = DASType.Standard;

                        // Each boolean setting follows the same rule. An absent value gives false,
                        // and any other value goes to Convert.ToBoolean, which accepts "True" or
                        // "False" in any case and throws otherwise.
                        dAlarmSetup.TilbagemeldingAktiv = !string.IsNullOrEmpty(data.AlarmReportBackEnabled) && Convert.ToBoolean(data.AlarmReportBackEnabled);
                        dAlarmSetup.FrakobleVedArbejdstidStart = !string.IsNullOrEmpty(data.TimeConfigurationsUnarmAtWorkBegin) &&
                                                                 Convert.ToBoolean(data.TimeConfigurationsUnarmAtWorkBegin);

                        // Absent numeric values become 0, and present ones must fit an unsigned
                        // 16-bit value from 0 to 65535 or the conversion throws.
                        dAlarmSetup.Koebetid = (ushort)(!string.IsNullOrEmpty(data.TimeConfigurationsBuyTime)
                            ? Convert.ToUInt16(data.TimeConfigurationsBuyTime) : 0);

                        // The time table reference is matched against the Value side of
                        // m_TimeTableAndOid with an exact, case-sensitive string comparison, and
                        // the Key of the first match becomes the OID. With no match, the OID keeps
                        // its default.
                        if (!string.IsNullOrEmpty(data.TimeConfigurationsWorktimeTimeTable))
                        {
                            var guid = data.TimeConfigurationsWorktimeTimeTable;
                            foreach (var item in m_TimeTableAndOid.Where(item => guid == item.Value))
                            {
                                dAlarmSetup.ArbejdsTidstabel_OID = item.Key;
                                break;
                            }
                        }

                        // The end-stop time table is resolved the same way as the worktime table,
                        // through the first exact match in m_TimeTableAndOid.
                        if (!string.IsNullOrEmpty(data.TimeConfigurationsEndStopTimeTable))
                        {
                            var guid = data.TimeConfigurationsEndStopTimeTable;
                            foreach (var item in m_TimeTableAndOid.Where(item => guid == item.Value))
                            {
                                dAlarmSetup.BagstopperTidstabel_OID = item.Key;
                                break;
                            }
                        }

                        dAlarmSetup.PrealarmManuelTilkobling = !string.IsNullOrEmpty(data.PreAlarmManualArmingEnabled) && Convert.ToBoolean(data.PreAlarmManualArmingEnabled);
                        dAlarmSetup.PrealarmOfftid = (ushort)(!string.IsNullOrEmpty(data.PreAlarmOffTime)
                            ? Convert.ToUInt16(data.PreAlarmOffTime) : 0);
                        dAlarmSetup.PrealarmOntid = (ushort)(!string.IsNullOrEmpty(data.PreAlarmOnTime)
                            ? Convert.ToUInt16(data.PreAlarmOnTime) : 0);
                        dAlarmSetup.PreAlarmTid = (ushort)(!string.IsNullOrEmpty(data.PreAlarmTime)
                            ? Convert.ToUInt16(data.PreAlarmTime) : 0);

                        // The star number is held as a byte, so values above 255 throw.
                        dAlarmSetup.StjernetalManuelTilkobling = (byte)(!string.IsNullOrEmpty(data.ArmingStarNumberManualArming)
                            ? Convert.ToByte(data.ArmingStarNumberManualArming) : 0);

                        dAlarmSetup.TidsforskudtTilkoblingTilladt = !string.IsNullOrEmpty(data.ArmingDelayedArmingEnabled) && Convert.ToBoolean(data.ArmingDelayedArmingEnabled);

                        // Unlike the other numeric settings, an absent delay is not set to 0 here
                        // and keeps whatever default dbAlarmSetup gives it.
                        if (!string.IsNullOrEmpty(data.ArmingDelayedArming))
                        {
                            dAlarmSetup.ForsinketTilkobling =
                                Convert.ToUInt16(data.ArmingDelayedArming);
                        }

                        dAlarmSetup.DisarmByKeyAndPin = !string.IsNullOrEmpty(data.DisarmByKeyAndPin) && Convert.ToBoolean(data.DisarmByKeyAndPin);
                        dAlarmSetup.DisarmByMasterKeysOnly =
                            !string.IsNullOrEmpty(data.DisarmByMasterKeysOnly) && Convert.ToBoolean(data.DisarmByMasterKeysOnly);

                        // The parent DAS is found by the first exact string match on the Value
                        // side of m_DasAndOid, and its Key becomes OverDasOid. With no match,
                        // OverDasOid stays at its default.
                        if (!string.IsNullOrEmpty(data.DASHierarchy))
                        {
                            var guid = data.DASHierarchy;
                            foreach (var item in m_DasAndOid.Where(item => guid == item.Value))
                            {
                                dDasGroup.OverDasOid = item.Key;
                                break;
                            }
                        }
                    }

                    // The final argument carries the group number parsed above, which is null for
                    // entries not in Create mode or without a GroupNumber.
                    SaveToDbDasGroup(dDasGroup, dAlarmSetup,
                        false, groupNumber);

                    TraceDurationLog("ImportDASGroups", m_StoredObjectsCounter, stopwatchLoop);
                }
            }
            catch (Exception ex)
            {
                // The counter logged with the error shows how many entries the current pass had
                // counted when it failed, not a position in the XML.
                m_Errors++;

                WriteToLog(LogFileItemData.ObjectPersistenceError(m_StoredObjectsCounter,
                    DateTime.Now, currentType,
                    "-", m_ImportTargetDescription, ex.Message));

                SyvotoTrace.Tracer.TraceError("XmlImport::ImportDASGroups  Exception  {0}",
                     ex.ToString());
            }

            // This runs after normal completion, cancellation or an exception, but not after the
            // early return for an empty document.
            CreateLogItemBuffered(currentType, m_StoredObjectsCounter, m_Errors, m_Warnings);

            TraceDurationLog("ImportDASGroups", m_StoredObjectsCounter, stopwatchLoop: stopwatch, overAll: true);
        }

        #endregion

        #region Localities

        /// <summary>
        /// Reads every Location under Locations and saves each as a gateway with its connector and
        /// modem setup. Connection details depend on the connection method, and polling times are
        /// filled only for modem connections and for IP connections that poll Always.
        /// </summary>
        private void ImportLocalities()
        {
            const UniLockObjectType currentType = UniLockObjectType.Locality;
            var stopwatch = TraceDurationStart();

            m_Warnings = 0;
            m_Errors = 0;

            try
            {
                // ToArray fixes the set of locations before saving starts. Each field is an
                // attribute string, and absent values are handled per field below.
                var query =
                    m_XmlData.Descendants("Locations").Descendants("Location")
                        .Select(data =>
                            new
                            {
                                Name = GetAttributeValue(data, "Name", "Value"),
                                Mode = GetAttributeValue(data, "Mode", "Value"),
                                Note = GetAttributeValue(data, "Note", "Value"),

                                Polled =
                                    GetAttributeValue(data, "Connection", "Polled", "Value"),
                                LocationType =
                                    GetAttributeValue(data, "Connection", "LocationType", "Value"),

                                LocalConfigComPort =
                                    GetAttributeValue(data, "Connection", "LocalConfig", "ComPort"),

                                ModemConfigComPort =
                                    GetAttributeValue(data, "Connection", "ModemConfig", "ComPort"),
                                ModemConfigPhoneNumber =
                                    GetAttributeValue(data, "Connection", "ModemConfig", "PhoneNumber"),

                                IPConfigIPAddress =
                                    GetAttributeValue(data, "Connection", "IPConfig", "IPAddress"),
                                IPConfigIPPort =
                                    GetAttributeValue(data, "Connection", "IPConfig", "IPPort"),
                                IPConfigEncryptionKey =
                                    GetAttributeValue(data, "Connection", "IPConfig", "EncryptionKey"),

                                PollingTypeValue =
                                    GetAttributeValue(data, "PollingType", "Value"),
                                TimeParametersFrom =
                                    GetAttributeValue(data, "PollingType", "TimeParameters", "From"),
                                TimeParametersTo =
                                    GetAttributeValue(data, "PollingType", "TimeParameters", "To"),
                                TimeParametersAllDayEnabled =
                                    GetAttributeValue(data, "PollingType", "TimeParameters", "AllDayEnabled"),
                                TimeParametersInterval =
                                    GetAttributeValue(data, "PollingType", "TimeParameters", "Interval")
                            }).ToArray();

                // An empty document returns before the summary log item and the overall duration
                // trace are written.
                if (!query.Any())
                {
                    return;
                }

                m_StoredObjectsCounter = 0;
                foreach (var data in query)
                {
                    if (!Running)
                    {
                        break;
                    }

                    // Unlike the second DAS group pass, this counts every location, so an unnamed
                    // Create-mode location is named after its position among all locations.
                    m_StoredObjectsCounter++;


                    var stopwatchLoop = TraceDurationStart();

                    // New for every location, so connector and modem fields set for an earlier
                    // location do not carry over.
                    var dGateway = new Gateway();
                    var dGatewayConnector = new GatewayConnector();
                    var dLocModem = new ModemSetup();

                    // Locations not in Create mode are still saved, with a blank Gateway and a
                    // blank connector.
                    if (GetPersistMode(data.Mode) == PersistMode.Create)
                    {
                        dGateway.ObjectName = string.IsNullOrEmpty(data.Name)
                            ? string.Format("Lokalitet {0}", m_StoredObjectsCounter)
                            : data.Name;

                        dGateway.Note = string.IsNullOrEmpty(data.Note)
                            ? string.Empty
                            : data.Note;

                        // An absent Polled value means polling is inactive, and any other value
                        // must parse as a boolean or the import stops.
                        dGateway.PollingActive = !string.IsNullOrEmpty(data.Polled) && Convert.ToBoolean(data.Polled);

                        // Only Direct, Modem and IP set connection details. Any other method
                        // leaves the port and polling settings at their defaults.
                        dGatewayConnector.ConnectionMethod = LokalitetForbindelsesMetodeImport.FromImport(data.LocationType);

                        if (dGatewayConnector.ConnectionMethod == LocalityConnectionType.Direct)
                        {
                            // An absent COM port becomes 0. The value must fit a byte, or the
                            // conversion throws.
                            dGatewayConnector.PortNumber = Convert.ToByte(!string.IsNullOrEmpty(data.LocalConfigComPort)
                                ? data.LocalConfigComPort
                                : "0");
                        }
                        else if (dGatewayConnector.ConnectionMethod == LocalityConnectionType.Modem)
                        {
                            dGatewayConnector.PortNumber = Convert.ToByte(!string.IsNullOrEmpty(data.ModemConfigComPort)
                                ? data.ModemConfigComPort
                                : "0");
                            // An absent phone number is stored as "00 00 00 00".
                            dGateway.ModemPhoneNumber = string.IsNullOrEmpty(data.ModemConfigPhoneNumber)
                                ? "00 00 00 00"
                                : data.ModemConfigPhoneNumber;

                            // A polling type that does not parse as a PollingMethod falls back to
                            // Always for modem connections.
                            dGatewayConnector.PollingMethod =
                                data.PollingTypeValue.TryGetParsedEnumValue(out PollingMethod pm)
                                    ? pm
                                    : PollingMethod.Always;

                            // An absent From or To becomes the current time. With both absent,
                            // start and stop usually share the same minute, so PollingAllDay sees
                            // stop not after start, adds a day, measures 1440 minutes and returns
                            // true.
                            dGateway.PollingStartTime = string.IsNullOrEmpty(data.TimeParametersFrom)
                                ? DateTime.Now
                                : Convert.ToDateTime(data.TimeParametersFrom);
                            dGateway.PollingEndTime = string.IsNullOrEmpty(data.TimeParametersTo)
                                ? DateTime.Now
                                : Convert.ToDateTime(data.TimeParametersTo);
                            // The interval is parsed as a date and time, so "00:00" gives midnight
                            // on the current date. Only its time of day carries the interval.
                            dGateway.PollingIntervalTime = Convert.ToDateTime(string.IsNullOrEmpty(data.TimeParametersInterval)
                                ? "00:00"
                                : data.TimeParametersInterval);
                            dGateway.PollingAllDay = PollingAllDay(dGateway.PollingStartTime, dGateway.PollingEndTime);
                        }
                        else if (dGatewayConnector.ConnectionMethod == LocalityConnectionType.IP)
                        {
                            dGateway.Hostname = string.IsNullOrEmpty(data.IPConfigIPAddress) ? "00.00.00.00" : data.IPConfigIPAddress;
                            dGateway.IPPort = (ushort)(string.IsNullOrEmpty(data.IPConfigIPPort) ? 0 : Convert.ToUInt16(data.IPConfigIPPort));
                            dGateway.IPEncryptionKey = string.IsNullOrEmpty(data.IPConfigEncryptionKey)
                                ? String.Empty
                                : data.IPConfigEncryptionKey;

                            // IP connections fall back to Manual polling when the type does not
                            // parse, and they set polling times only when the method is Always, so
                            // other methods leave the times at their Gateway defaults.
                            dGatewayConnector.PollingMethod =
                                data.PollingTypeValue.TryGetParsedEnumValue(out PollingMethod pm)
                                    ? pm
                                    : PollingMethod.Manual;
                            if (dGatewayConnector.PollingMethod == PollingMethod.Always)
                            {
                                dGateway.PollingStartTime = string.IsNullOrEmpty(data.TimeParametersFrom)
                                    ? DateTime.Now
                                    : Convert.ToDateTime(data.TimeParametersFrom);
                                dGateway.PollingEndTime = string.IsNullOrEmpty(data.TimeParametersTo)
                                    ? DateTime.Now
                                    : Convert.ToDateTime(data.TimeParametersTo);
                                dGateway.PollingIntervalTime =
                                    Convert.ToDateTime(string.IsNullOrEmpty(data.TimeParametersInterval)
                                        ? "00:00"
                                        : data.TimeParametersInterval);
                                dGateway.PollingAllDay = PollingAllDay(dGateway.PollingStartTime, dGateway.PollingEndTime);
                            }
                        }
                    }

                    // Every location, whether or not it is in Create mode, is saved with a fresh
                    // ModemSetup and a new DomainEncryptionAccessCode.
                    SaveToDbGateway(dGateway, dGatewayConnector, dLocModem, new DomainEncryptionAccessCode());

                    TraceDurationLog("ImportLocalities", m_StoredObjectsCounter, stopwatchLoop);
                }
            }
            catch (Exception ex)
            {
                m_Errors++;

                // The counter in this entry is the number of locations started when the exception
                // was raised, including the failing one.
                WriteToLog(LogFileItemData.ObjectPersistenceError(m_StoredObjectsCounter,
                    DateTime.Now, currentType, "-", m_ImportTargetDescription, ex.Message));

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            CreateLogItemBuffered(currentType, m_StoredObjectsCounter, m_Errors, m_Warnings);

            TraceDurationLog("ImportLocalities", m_StoredObjectsCounter, stopwatchLoop: stopwatch, overAll: true);
        }

        /// <summary>
        /// Check start and stop time for full day polling from Unilock
        /// </summary>
        private bool PollingAllDay(DateTime start, DateTime stop)
        {
            // Both times are reduced to hour and minute on one fixed date, so only the time of day
            // is compared. For example, 08:00 to 20:00 gives 720 minutes and false.
            DateTime normalisedStart = NormalizeTime(start);
            DateTime normalisedStop = NormalizeTime(stop);

            // A stop at or before the start is read as falling on the next day. For example, 08:00
            // to 07:59 becomes 1439 minutes and true, and equal times give 1440 minutes.
            if (normalisedStop <= normalisedStart)
            {
                normalisedStop = normalisedStop.AddDays(1);
            }

            double timespan = normalisedStop.Subtract(normalisedStart).TotalMinutes;
            // 1439 minutes, one minute short of a day, lets a range such as 00:00 to 23:59 count
            // as full-day polling.
            const double fullDayMinutes = 23 * 60 + 59;

            if (timespan >= fullDayMinutes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Normalise the time to the same date and 0 seconds
        /// </summary>
        private DateTime NormalizeTime(DateTime time)
        {
            // Seconds and the original date are dropped, so two times in the same minute compare
            // as equal.
            return new DateTime(1899, 12, 30, time.Hour, time.Minute, 0);
        }

        /// <summary>
        /// Removes everything up to and including the first underscore and parses the rest as
        /// hexadecimal, so "Level_1A" gives 26. Without an underscore, IndexOf returns -1, nothing
        /// is removed and the whole string is parsed as hexadecimal, which throws for non-hex text.
        /// </summary>
        private int GetSecurityLevel(string securityLevel)
        {
            return Convert.ToInt32(securityLevel.Remove(0, securityLevel.IndexOf("_", StringComparison.Ordinal) + 1),
                16);
        }

        /// <summary>
        /// Enum.TryParse is case-sensitive here and also accepts numeric text. Null, empty or
        /// unknown names fall back to I1.
        /// </summary>
        private InputActivationLevel GetInputActivation(string inputActivationLevel)
        {
            return Enum.TryParse(inputActivationLevel, out InputActivationLevel ial) ? ial : InputActivationLevel.I1;
        }

        #endregion
    }
}
