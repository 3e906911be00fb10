/*
 * Imports door records (control points) from the loaded XML into the database, one Door element at
 * a time. A single query turns each Door into a flat record of attribute strings, with deferred
 * sub-sequences for its forced security levels, log events, inputs and outputs. For each record
 * the loop picks a persist mode from the Mode value and loads the existing door by name unless the
 * mode is Create. It then lays every non-empty value over the loaded or default objects and saves
 * or deletes the result. Time table, gateway and DAS names are turned into OIDs through the shared
 * name caches. The error, warning and stored-object counters are shared fields that this method
 * resets and then reports in one summary log item.
 */
using System;
using System.IO;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LogFile;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    public partial class XmlImport : ImportBase
    {
        /// <summary>
        /// Runs the whole control point import synchronously, reading m_XmlData and the name-to-OID
        /// caches and updating the shared counters. It returns nothing; results go to the database
        /// through the save and delete helpers, and problems go to the import log.
        /// </summary>
        private void ImportControlpoints()
        {
            //Init before try
            Stopwatch lSW = TraceDurationStart();

            //Init before try
            UniLockObjectType _objectTyp = UniLockObjectType.ControlPoint;

            // The counters are reset per import section, so the summary written at the end covers
            // only the doors handled here.
            m_Warnings = 0;
            m_Errors = 0;

            // A single try wraps the whole loop, so the first exception from any conversion,
            // lookup or save also skips every door after it.
            try
            {
                // Takes every Door element under any Doors element. ToArray evaluates only this
                // outer list; the nested ForcedSecuritylevelSettings, LogSettings, InputSettings
                // and OutputSettings queries stay deferred and are read from the XML when the loop
                // below enumerates them.
                var items = (from data in m_XmlData.Descendants("Doors").Descendants("Door")
                            select new
                            {
                                // Each value is read as a string from the named child element and
                                // attribute, here the Value attribute of Name. The mapping below
                                // treats null or empty as "not given" and then keeps the loaded or
                                // default value.
                                Name = GetAttributeValue(data, "Name", "Value"),
                                Mode = GetAttributeValue(data, "Mode", "Value"),
                                IdentificationField = GetAttributeValue(data, "IdentificationField", "Value"),
                                Note = GetAttributeValue(data, "Note", "Value"),

                                PollingPolled = GetAttributeValue(data, "Identification", "Polling", "Polled"),
                                PollingLocation = GetAttributeValue(data, "Identification", "Polling", "Location"),
                                PollingIDNumber = GetAttributeValue(data, "Identification", "Polling", "IDNumber"),

                                KeyTablePINCodePossible = GetAttributeValue(data, "Identification", "KeyTable", "PINCodePossible"),
                                KeyTableRamModuleInstalled = GetAttributeValue(data, "Identification", "KeyTable", "RamModuleInstalled"),
                                KeyTableMaxNumberOfKeys = GetAttributeValue(data, "Identification", "KeyTable", "MaxNumberOfKeys"),

                                DoorSurveillanceEnabled = GetAttributeValue(data, "Surveillance", "DoorSurveillance", "Enabled"),
                                DoorSurveillanceTimeTable = GetAttributeValue(data, "Surveillance", "DoorSurveillance", "TimeTable"),
                                DoorSurveillanceTimeBeforeAttentionSignal = GetAttributeValue(data, "Surveillance", "DoorSurveillance", "TimeBeforeAttentionSignal"),
                                DoorSurveillanceTimeBeforeAlarmSignal = GetAttributeValue(data, "Surveillance", "DoorSurveillance", "TimeBeforeAlarmSignal"),

                                AssaultCodeEnabled = GetAttributeValue(data, "Surveillance", "AssaultCode", "Enabled"),
                                AssaultCodeOutputEnabled = GetAttributeValue(data, "Surveillance", "AssaultCode", "OutputEnabled"),
                                AssaultCodeAlarmOutput = GetAttributeValue(data, "Surveillance", "AssaultCode", "AlarmOutput"),

                                DoorUnlockedTime = GetAttributeValue(data, "Securitylevel", "DoorUnlockedTime", "Value"),
                                DefaultSecurityLevel = GetAttributeValue(data, "Securitylevel", "DefaultSecurityLevel", "Value"),
                                CommonPINEnabled = GetAttributeValue(data, "Securitylevel", "CommonPIN", "Enabled"),
                                CommonPINCommonPINCode = GetAttributeValue(data, "Securitylevel", "CommonPIN", "CommonPINCode"),
                                TimeControlledSecuritylevelEnabled = GetAttributeValue(data, "Securitylevel", "TimeControlledSecuritylevel", "Enabled"),
                                TimeControlledSecuritylevelTimeTable = GetAttributeValue(data, "Securitylevel", "TimeControlledSecuritylevel", "TimeTable"),

                                ForcedSecuritylevelEnabled = GetAttributeValue(data, "Securitylevel", "ConfigForcedSecuritylevel", "Enabled"),

                                ForcedSecuritylevelSettings = from forcedSecuritylevelData in data.Descendants("ConfigForcedSecuritylevel").Descendants("ForcedSecuritylevel")
                                                              select new
                                                              {
                                                                  // The nested queries search with Descendants from
                                                                  // the Door element, so matching elements are found
                                                                  // at any depth inside that door, not only under
                                                                  // Securitylevel.
                                                                  SecurityLevel = GetAttributeValue(forcedSecuritylevelData, "SecurityLevel"),
                                                                  InputEnabled = GetAttributeValue(forcedSecuritylevelData, "TriggerInput", "Enabled"),
                                                                  InputId = GetAttributeValue(forcedSecuritylevelData, "TriggerInput", "ID"),
                                                                  InputActivation = GetAttributeValue(forcedSecuritylevelData, "TriggerInput", "Activation")
                                                              },

                                OutReader = GetAttributeValue(data, "DAS", "OutReader", "Value"),
                                YellowLED = GetAttributeValue(data, "DAS", "YellowLED", "Value"),
                                DecentralAlarmControl = GetAttributeValue(data, "DAS", "DecentralAlarmControl", "Value"),
                                DecentralAlarmControlDASGroup = GetAttributeValue(data, "DAS", "DecentralAlarmControl", "DASGroup"),
                                TimeConfigurationsWorktimeTimeTable = GetAttributeValue(data, "DAS", "TimeConfigurations", "WorktimeTimeTable"),
                                TimeConfigurationsUnarmAtWorkBegin = GetAttributeValue(data, "DAS", "TimeConfigurations", "UnarmAtWorkBegin"),
                                TimeConfigurationsBuyTime = GetAttributeValue(data, "DAS", "TimeConfigurations", "BuyTime"),
                                TimeConfigurationsEndStopTimeTable = GetAttributeValue(data, "DAS", "TimeConfigurations", "EndStopTimeTable"),
                                AlarmControlAlarmReportBackEnabled = GetAttributeValue(data, "DAS", "AlarmControl", "AlarmReportBackEnabled"),
                                AlarmControlInputEnabled = GetAttributeValue(data, "DAS", "AlarmControl", "InputEnabled"),
                                AlarmControlInput = GetAttributeValue(data, "DAS", "AlarmControl", "Input"),
                                AlarmControlOutputEnabled = GetAttributeValue(data, "DAS", "AlarmControl", "OutputEnabled"),
                                AlarmControlOutput = GetAttributeValue(data, "DAS", "AlarmControl", "Output"),
                                AlarmControlDelayedUnlockEnabled = GetAttributeValue(data, "DAS", "AlarmControl", "DelayedUnlockEnabled"),
                                AlarmControlDelayedUnlock = GetAttributeValue(data, "DAS", "AlarmControl", "DelayedUnlock"),
                                ArmingDelayedArmingEnabled = GetAttributeValue(data, "DAS", "Arming", "DelayedArmingEnabled"),
                                ArmingStarNumberManualArming = GetAttributeValue(data, "DAS", "Arming", "StarNumberManualArming"),
                                ArmingTotalArmingEnabled = GetAttributeValue(data, "DAS", "Arming", "TotalArmingEnabled"),
                                ArmingStarNumberTotalArming = GetAttributeValue(data, "DAS", "Arming", "StarNumberTotalArming"),
                                ArmingDelayedArming = GetAttributeValue(data, "DAS", "Arming", "DelayedArming"),
                                DisarmByKeyAndPin = GetAttributeValue(data, "DAS", "Disarming", "DisarmByKeyAndPin"),
                                DisarmByMasterKeysOnly = GetAttributeValue(data, "DAS", "Disarming", "DisarmByMasterKeysOnly"),
                                PreAlarmManualArmingEnabled = GetAttributeValue(data, "DAS", "PreAlarm", "ManualArmingEnabled"),
                                PreAlarmOutputEnabled = GetAttributeValue(data, "DAS", "PreAlarm", "OutputEnabled"),
                                PreAlarmOutput = GetAttributeValue(data, "DAS", "PreAlarm", "Output"),
                                PreAlarmTime = GetAttributeValue(data, "DAS", "PreAlarm", "Time"),
                                PreAlarmOnTime = GetAttributeValue(data, "DAS", "PreAlarm", "OnTime"),
                                PreAlarmOffTime = GetAttributeValue(data, "DAS", "PreAlarm", "OffTime"),

                                LogSettings = from logSettingsData in data.Descendants("ConfigLog").Descendants("Log")
                                              select new
                                              {
                                                  // Log entries are matched by position unless they
                                                  // carry an ID; the ID is turned into a zero-based
                                                  // bit index in the loop.
                                                  Id = GetAttributeValue(logSettingsData, "ID"),
                                                  LogEnabled = GetAttributeValue(logSettingsData, "LogEnabled"),
                                                  TimeTable = GetAttributeValue(logSettingsData, "TimeTable"),
                                                  ScreenAlarm = GetAttributeValue(logSettingsData, "ScreenAlarm")
                                              },

                                InputSettings = from inputSettingsData in data.Descendants("ConfigInput").Descendants("Input")
                                                select new
                                                {
                                                    // Input entries, like output entries, may omit ID,
                                                    // and then they are numbered by their position after
                                                    // the previous entry.
                                                    Id = GetAttributeValue(inputSettingsData, "ID"),
                                                    DescriptionHi = GetAttributeValue(inputSettingsData, "DescriptionHi"),
                                                    DescriptionLow = GetAttributeValue(inputSettingsData, "DescriptionLow"),
                                                    LogEnabledHi = GetAttributeValue(inputSettingsData, "LogEnabledHi"),
                                                    LogEnabledLow = GetAttributeValue(inputSettingsData, "LogEnabledLow"),
                                                    TimeControlled = GetAttributeValue(inputSettingsData, "TimeControlled")
                                                },

                                OutputSettings = from outputSettingsData in data.Descendants("ConfigOutput").Descendants("Output")
                                                 select new
                                                 {
                                                     Id = GetAttributeValue(outputSettingsData, "ID"),
                                                     DescriptionHi = GetAttributeValue(outputSettingsData, "DescriptionHi"),
                                                     DescriptionLow = GetAttributeValue(outputSettingsData, "DescriptionLow"),
                                                     ControlledByForce = GetAttributeValue(outputSettingsData, "ControlledByForce"),
                                                     TimeTable = GetAttributeValue(outputSettingsData, "TimeTable")
                                                 }
                            }).ToArray();

                // With no Door elements the method returns at once, before the summary log item
                // and the final duration trace are written.
                if (items.Any() == false)
                {
                    return;
                }

                // Counts the doors started, including ones that later fail. It also serves as the
                // one-based position in log messages and in the fallback door name.
                m_StoredObjectsCounter = 0;

                foreach (var lItem in items)
                {
                    // Checked before each door, so a stop request finishes the current door and
                    // still writes the summary for the doors already handled.
                    if (!Running)
                    {
                        break;
                    }

                    // Incremented before any check, so an invalid or not-found door still takes a
                    // position number.
                    m_StoredObjectsCounter++;
                    // A separate stopwatch per door, so each door's duration is traced alongside
                    // the total.
                    Stopwatch lSW2 = TraceDurationStart();

                    //Default preparations
                    dbKPunkt KP = new dbKPunkt();
                    // These defaults are used as they stand only in Create mode. Otherwise Load
                    // replaces all six through its out parameters.
                    dbLogOpsaetning LogHaendelser = new dbLogOpsaetning();
                    Dictionary<ushort, Int64> lTimeTablesAndOid = new Dictionary<ushort, Int64>();
                    Dictionary<ushort, Int64> lSecurityLevelTimetablesAndOid = new Dictionary<ushort, Int64>();
                    dbAlarmSetup dbAlarm = new dbAlarmSetup();
                    List<dbForcedSecurityLevelSetup> ForcedSecurityLevelSetup = new List<dbForcedSecurityLevelSetup>();

                    // The Mode text decides whether the door is created, updated or deleted. A
                    // value that gives Invalid is logged as an error and the door is skipped.
                    PersistMode lPersistMode = GetPersistMode(lItem.Mode);
                    if (lPersistMode == PersistMode.Invalid)
                    {
                        ++m_Errors;
                        WriteToLog(LogFileItemData.ObjectPersistenceModeError(m_StoredObjectsCounter, DateTime.Now, _objectTyp, lItem.Name, lItem.Mode));
                        TraceDurationLog("ImportControlpoints", m_StoredObjectsCounter, lSW2);
                        continue;
                    }

                    // Create skips the load, so a new door always starts from empty objects even
                    // if one with the same name exists. In every other mode Load looks the door up
                    // by its Name as the unique field.
                    if (lPersistMode == PersistMode.Create)
                    {
                        //Skal der oprettes nyt objekt, så er det evenutelle der er loadet ikke valgt
                    }
                    else if (m_DataManipulationHandler.Controlpoint.Load(out KP, out LogHaendelser, out lTimeTablesAndOid, out lSecurityLevelTimetablesAndOid, out dbAlarm, out ForcedSecurityLevelSetup, lItem.Name, DaoUniqueField.Name) != UniLockDBResult.OK)
                    {
                        // Update needs an existing door, so a failed load is logged as a save
                        // error with a not-found message and the door is skipped. Any other mode
                        // that is not Delete goes on with the objects Load returned.
                        if (lPersistMode == PersistMode.Update)
                        {
                            ++m_Errors;
                            string lNotFound = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, UniLockDBResult.NotFound, m_PersistenceObjectInfoFactory.Get(_objectTyp, lItem.Name));
                            WriteToLog(LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, _objectTyp, lItem.Name, m_ImportTargetDescription, lNotFound));
                            continue;
                        }
                        else if (lPersistMode == PersistMode.Delete)
                        {
                            // A door to delete that cannot be found is logged as a delete error
                            // and skipped.
                            ++m_Errors;
                            string lNotFound = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, UniLockDBResult.NotFound, m_PersistenceObjectInfoFactory.Get(_objectTyp, lItem.Name));
                            WriteToLog(LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, _objectTyp, lItem.Name, m_ImportTargetDescription, lNotFound));
                            continue;
                        }
                    }

                    // For Delete no values are mapped; the loaded door is passed on unchanged.
                    if (lPersistMode != PersistMode.Delete)
                    {
                        // A name in the file always wins. Without one, a loaded door keeps its
                        // stored name.
                        if (!string.IsNullOrEmpty(lItem.Name))
                        {
                            KP.ObjectName = lItem.Name;
                        }
                        else if (string.IsNullOrEmpty(KP.ObjectName))
                        {
                            // Only a door with no name in the file and none stored gets a
                            // generated one, built from the counter; the third door in the file
                            // would get "Dør 3".
                            KP.ObjectName = string.Format("Dør {0}", m_StoredObjectsCounter);
                        }

                        if (!string.IsNullOrEmpty(lItem.Note))
                        {
                            KP.Note = lItem.Note;
                        }

                        // Convert.ToBoolean accepts only "True" or "False", ignoring case and
                        // surrounding spaces. Any other text throws and ends the import through
                        // the outer catch.
                        if (!string.IsNullOrEmpty(lItem.PollingPolled))
                        {
                            KP.PollingAktiv = Convert.ToBoolean(lItem.PollingPolled);
                        }

                        if (!string.IsNullOrEmpty(lItem.PollingIDNumber))
                        {
                            // Convert.ToInt32 throws on text that is not a whole number or that
                            // lies outside the Int32 range, and this also stops the remaining
                            // doors.
                            KP.IDNummer = Convert.ToInt32(lItem.PollingIDNumber);
                        }

                        if (!string.IsNullOrEmpty(lItem.PollingLocation))
                        {
                            // The location text is looked up in the gateway-and-locality cache.
                            // Unlike the time table lookups, the search value starts at 0 and not
                            // at the stored OID.
                            string lNameAndGateway = lItem.PollingLocation;
                            Int64 KID = 0;
                            GetOidFromName(UniLockObjectType.GatewayAndLocality, ref m_GatewayAndOid, lNameAndGateway, ref KID);
                            KP.LocalityOID = KID;
                        }

                        if (!string.IsNullOrEmpty(lItem.KeyTableMaxNumberOfKeys))
                        {
                            KP.AntalNoeglerReserveret = Convert.ToInt32(lItem.KeyTableMaxNumberOfKeys);
                        }

                        if (!string.IsNullOrEmpty(lItem.KeyTablePINCodePossible))
                        {
                            KP.PINUnderstoettet = Convert.ToBoolean(lItem.KeyTablePINCodePossible);
                        }

                        if (!string.IsNullOrEmpty(lItem.AssaultCodeEnabled))
                        {
                            KP.OverfaldskodeAktiv = Convert.ToBoolean(lItem.AssaultCodeEnabled);
                        }

                        if (!string.IsNullOrEmpty(lItem.AssaultCodeAlarmOutput))
                        {
                            // Convert.ToByte accepts only 0 to 255; a larger output number throws
                            // an overflow exception.
                            KP.OverfaldsUdgang = Convert.ToByte(lItem.AssaultCodeAlarmOutput);
                        }

                        if (!string.IsNullOrEmpty(lItem.AssaultCodeOutputEnabled))
                        {
                            KP.OverfaldsUdgangAktiv = Convert.ToBoolean(lItem.AssaultCodeOutputEnabled);
                        }

                        if (!string.IsNullOrEmpty(lItem.DoorSurveillanceTimeBeforeAlarmSignal))
                        {
                            KP.OvervaagningsAlarmsignalForsinkelse = Convert.ToInt32(lItem.DoorSurveillanceTimeBeforeAlarmSignal);
                        }

                        if (!string.IsNullOrEmpty(lItem.DoorSurveillanceEnabled))
                        {
                            KP.OvervaagningAktiv = Convert.ToBoolean(lItem.DoorSurveillanceEnabled);
                        }

                        if (!string.IsNullOrEmpty(lItem.DoorSurveillanceTimeBeforeAttentionSignal))
                        {
                            KP.OvervaagningsOpmaerksomhedssignalForsinkelse = Convert.ToInt32(lItem.DoorSurveillanceTimeBeforeAttentionSignal);
                        }

                        if (!string.IsNullOrEmpty(lItem.DoorSurveillanceTimeTable)) //Tidsstyret overvågning
                        {
                            // The lookup starts from the door's stored OID, so the helper receives
                            // the current value through ref and writes the result back.
                            Int64 KID = KP.OvervaagningsTidstabel_OID;
                            GetOidFromName(UniLockObjectType.TimeTable, ref m_TimeTableAndOid, lItem.DoorSurveillanceTimeTable, ref KID);
                            KP.OvervaagningsTidstabel_OID = KID;
                        }

                        if (!string.IsNullOrEmpty(lItem.DefaultSecurityLevel)) //Sikkerhedsniveau
                        {
                            // The security level text goes through GetSecurityLevel, which the
                            // forced security level entries below also use.
                            KP.DefaultSikkerhedsNiveau = GetSecurityLevel(lItem.DefaultSecurityLevel);
                        }

                        if (!string.IsNullOrEmpty(lItem.DoorUnlockedTime))
                        {
                            KP.DoerOplaasningsTid = Convert.ToInt32(lItem.DoorUnlockedTime);
                        }

                        if (!string.IsNullOrEmpty(lItem.CommonPINCommonPINCode))
                        {
                            KP.FaellesPIN = Convert.ToInt32(lItem.CommonPINCommonPINCode);
                        }

                        if (!string.IsNullOrEmpty(lItem.CommonPINEnabled))
                        {
                            KP.FaellesPINAktiv = Convert.ToBoolean(lItem.CommonPINEnabled);
                        }

                        if (!string.IsNullOrEmpty(lItem.TimeControlledSecuritylevelEnabled))
                        {
                            KP.TidsstyretSikkerhedsNiveauAktiv = Convert.ToBoolean(lItem.TimeControlledSecuritylevelEnabled);
                        }

                        if (!string.IsNullOrEmpty(lItem.TimeControlledSecuritylevelTimeTable))
                        {
                            // This OID is nullable on the door, so an unset value enters the
                            // lookup as 0.
                            Int64 KID = KP.SikkerhedsNiveauTidstabel_OID.GetValueOrDefault();
                            GetOidFromName(UniLockObjectType.SecurityLevelTimeTable, ref m_SecurityLevelTimetableAndOid, lItem.TimeControlledSecuritylevelTimeTable, ref KID);
                            // A lookup result of 0 is stored as null, so a door with no resolved
                            // security level time table has no reference at all, not an OID of 0.
                            KP.SikkerhedsNiveauTidstabel_OID = (KID == 0 ? null : KID);
                        }

                        if (!string.IsNullOrEmpty(lItem.ForcedSecuritylevelEnabled))
                        {
                            KP.ForcedSecurityLevelEnabled = Convert.ToBoolean(lItem.ForcedSecuritylevelEnabled);
                        }

                        // Forced security level entries are matched to stored setups by position
                        // in the file: the first entry updates SetupId 0, the second SetupId 1,
                        // and so on. Stored setups whose SetupId lies beyond the entries in the
                        // file are kept unchanged.
                        int setupId = 0; //SetID in SC should begin from 0
                        foreach (var forcedSecurityLevelSettingsData in lItem.ForcedSecuritylevelSettings)
                        {
                            // SingleOrDefault throws if the loaded list holds two setups with the
                            // same SetupId.
                            var item = ForcedSecurityLevelSetup.SingleOrDefault(n => n.SetupId == setupId);
                            if (item != null)
                            {
                                // The matching setup is taken out and, after its fields are
                                // updated, added again at the end. The list therefore always holds
                                // one object per SetupId, while its order follows the file.
                                ForcedSecurityLevelSetup.Remove(item);
                            }
                            else
                            {
                                item = new dbForcedSecurityLevelSetup { SetupId = setupId };
                            }

                            // The counter moves on before the fields are mapped, so each entry
                            // uses a new SetupId even when all its attributes are empty.
                            setupId++;

                            if (!string.IsNullOrEmpty(forcedSecurityLevelSettingsData.SecurityLevel))
                            {
                                item.SecurityLevel = GetSecurityLevel(forcedSecurityLevelSettingsData.SecurityLevel);
                            }

                            if (!string.IsNullOrEmpty(forcedSecurityLevelSettingsData.InputEnabled))
                            {
                                item.InputEnabled = Convert.ToBoolean(forcedSecurityLevelSettingsData.InputEnabled);
                            }

                            if (!string.IsNullOrEmpty(forcedSecurityLevelSettingsData.InputId))
                            {
                                item.Input = Convert.ToByte(forcedSecurityLevelSettingsData.InputId);
                            }

                            if (!string.IsNullOrEmpty(forcedSecurityLevelSettingsData.InputActivation))
                            {
                                item.InputActivation = GetInputActivation(forcedSecurityLevelSettingsData.InputActivation);
                            }

                            ForcedSecurityLevelSetup.Add(item);
                        }

                        OutReaderFunction lOutReaderFunction;
                        // The enum is set only when the text parses. Text that does not parse is
                        // ignored without an error or a warning, and the loaded value stays.
                        if (!string.IsNullOrEmpty(lItem.OutReader) && lItem.OutReader.TryGetParsedEnumValue<OutReaderFunction>(out lOutReaderFunction))
                        {
                            dbAlarm.UdlaeserFunktion = Convert.ToByte((byte)lOutReaderFunction);
                        }

                        YellowLEDFunction lYellowLEDFunction;
                        if (!string.IsNullOrEmpty(lItem.YellowLED) && lItem.YellowLED.TryGetParsedEnumValue<YellowLEDFunction>(out lYellowLEDFunction))
                        {
                            dbAlarm.GulLysdiodeStatus = Convert.ToByte((byte)lYellowLEDFunction);
                        }

                        DASType lDASType;
                        if (!string.IsNullOrEmpty(lItem.DecentralAlarmControl))
                        {
                            // The raw DecentralAlarmControl text becomes the alarm setup's name
                            // even when it does not parse as a DASType; in that case DASType keeps
                            // its loaded value.
                            dbAlarm.ObjectName = lItem.DecentralAlarmControl;
                            if (lItem.DecentralAlarmControl.TryGetParsedEnumValue<DASType>(out lDASType))
                            {
                                dbAlarm.DASType = lDASType;
                            }
                        }

                        if (!string.IsNullOrEmpty(lItem.DecentralAlarmControlDASGroup))
                        {
                            // The OID is passed by ref straight into the alarm setup's field, so
                            // the helper reads the current value and writes the result into
                            // dbAlarm in place.
                            GetOidFromName(UniLockObjectType.DAS, ref m_DasAndOid, lItem.DecentralAlarmControlDASGroup, ref dbAlarm.DASGruppe_OID);
                        }

                        if (!string.IsNullOrEmpty(lItem.TimeConfigurationsUnarmAtWorkBegin))
                        {
                            dbAlarm.FrakobleVedArbejdstidStart = Convert.ToBoolean(lItem.TimeConfigurationsUnarmAtWorkBegin);
                        }

                        if (!string.IsNullOrEmpty(lItem.TimeConfigurationsEndStopTimeTable))
                        {
                            GetOidFromName(UniLockObjectType.TimeTable, ref m_TimeTableAndOid, lItem.TimeConfigurationsEndStopTimeTable, ref dbAlarm.BagstopperTidstabel_OID);
                        }

                        if (!string.IsNullOrEmpty(lItem.TimeConfigurationsBuyTime))
                        {
                            // Convert.ToUInt16 accepts 0 to 65535. A negative or larger buy time
                            // throws and stops the rest of the import.
                            dbAlarm.Koebetid = Convert.ToUInt16(lItem.TimeConfigurationsBuyTime);
                        }

                        if (!string.IsNullOrEmpty(lItem.TimeConfigurationsWorktimeTimeTable))
                        {
                            GetOidFromName(UniLockObjectType.TimeTable, ref m_TimeTableAndOid, lItem.TimeConfigurationsWorktimeTimeTable, ref dbAlarm.ArbejdsTidstabel_OID);
                        }

                        if (!string.IsNullOrEmpty(lItem.AlarmControlOutput))
                        {
                            dbAlarm.AlarmUdgang = Convert.ToByte(lItem.AlarmControlOutput);
                        }

                        if (!string.IsNullOrEmpty(lItem.AlarmControlDelayedUnlockEnabled))
                        {
                            dbAlarm.ForsinketOplaasningAktiv = Convert.ToBoolean(lItem.AlarmControlDelayedUnlockEnabled);
                        }

                        if (!string.IsNullOrEmpty(lItem.AlarmControlOutputEnabled))
                        {
                            dbAlarm.AlarmUdgangAktiv = Convert.ToBoolean(lItem.AlarmControlOutputEnabled);
                        }

                        if (!string.IsNullOrEmpty(lItem.AlarmControlDelayedUnlock))
                        {
                            // The delay is stored as a byte, so values above 255 throw during
                            // conversion.
                            dbAlarm.ForsinketOplaasningstid = Convert.ToByte(lItem.AlarmControlDelayedUnlock);
                        }

                        if (!string.IsNullOrEmpty(lItem.AlarmControlAlarmReportBackEnabled))
                        {
                            dbAlarm.TilbagemeldingAktiv = Convert.ToBoolean(lItem.AlarmControlAlarmReportBackEnabled);
                        }

                        if (!string.IsNullOrEmpty(lItem.AlarmControlInput))
                        {
                            dbAlarm.TilbagemeldingIndgang = Convert.ToByte(lItem.AlarmControlInput);
                        }

                        if (!string.IsNullOrEmpty(lItem.AlarmControlInputEnabled))
                        {
                            dbAlarm.TilbagemeldingIndgangAktiv = Convert.ToBoolean(lItem.AlarmControlInputEnabled);
                        }

                        if (!string.IsNullOrEmpty(lItem.ArmingDelayedArming))
                        {
                            dbAlarm.ForsinketTilkobling = Convert.ToUInt16(lItem.ArmingDelayedArming);
                        }

                        if (!string.IsNullOrEmpty(lItem.ArmingStarNumberManualArming))
                        {
                            // Star numbers are stored as bytes, 0 to 255.
                            dbAlarm.StjernetalManuelTilkobling = Convert.ToByte(lItem.ArmingStarNumberManualArming);
                        }

                        if (!string.IsNullOrEmpty(lItem.ArmingStarNumberTotalArming))
                        {
                            dbAlarm.StjernetalTotalTilkobling = Convert.ToByte(lItem.ArmingStarNumberTotalArming);
                        }

                        if (!string.IsNullOrEmpty(lItem.ArmingTotalArmingEnabled))
                        {
                            dbAlarm.StjernetalTotalTilkoblingAktiv = Convert.ToBoolean(lItem.ArmingTotalArmingEnabled);
                        }

                        if (!string.IsNullOrEmpty(lItem.ArmingDelayedArming))
                        {
                            dbAlarm.ForsinketTilkobling = Convert.ToUInt16(lItem.ArmingDelayedArming);
                        }

                        if (!string.IsNullOrEmpty(lItem.ArmingDelayedArmingEnabled))
                        {
                            // DelayedArmingEnabled sets TidsforskudtTilkoblingTilladt, while the
                            // DelayedArming value above sets ForsinketTilkobling.
                            dbAlarm.TidsforskudtTilkoblingTilladt = Convert.ToBoolean(lItem.ArmingDelayedArmingEnabled);
                        }

                        if (!string.IsNullOrEmpty(lItem.DisarmByKeyAndPin))
                        {
                            dbAlarm.DisarmByKeyAndPin = Convert.ToBoolean(lItem.DisarmByKeyAndPin);
                        }

                        if (!string.IsNullOrEmpty(lItem.DisarmByMasterKeysOnly))
                        {
                            dbAlarm.DisarmByMasterKeysOnly = Convert.ToBoolean(lItem.DisarmByMasterKeysOnly);
                        }


                        if (!string.IsNullOrEmpty(lItem.PreAlarmOutput))
                        {
                            // Pre-alarm output numbers are bytes, while the pre-alarm times below
                            // are 16-bit values from 0 to 65535.
                            dbAlarm.PreAlarmUdgang = Convert.ToByte(lItem.PreAlarmOutput);
                        }

                        if (!string.IsNullOrEmpty(lItem.PreAlarmOutputEnabled))
                        {
                            dbAlarm.PreAlarmUdgangAktiv = Convert.ToBoolean(lItem.PreAlarmOutputEnabled);
                        }

                        if (!string.IsNullOrEmpty(lItem.PreAlarmOffTime))
                        {
                            dbAlarm.PrealarmOfftid = Convert.ToUInt16(lItem.PreAlarmOffTime);
                        }

                        if (!string.IsNullOrEmpty(lItem.PreAlarmOnTime))
                        {
                            dbAlarm.PrealarmOntid = Convert.ToUInt16(lItem.PreAlarmOnTime);
                        }

                        if (!string.IsNullOrEmpty(lItem.PreAlarmTime))
                        {
                            dbAlarm.PreAlarmTid = Convert.ToUInt16(lItem.PreAlarmTime);
                        }

                        if (!string.IsNullOrEmpty(lItem.PreAlarmManualArmingEnabled))
                        {
                            dbAlarm.PrealarmManuelTilkobling = Convert.ToBoolean(lItem.PreAlarmManualArmingEnabled);
                        }

                        // Screen alarms are rebuilt from the file. Loaded ones are replaced at the
                        // assignment below only for a new door or when at least one log entry in
                        // the file has a ScreenAlarm value.
                        ScreenAlarmContainer lScreenAlarms = new ScreenAlarmContainer(16);
                        // Set by any non-empty ScreenAlarm value, "False" included, because an
                        // explicit "False" also has to replace the loaded screen alarms.
                        bool lScreenAlarmsGiven = false;
                        // A new door, also one that UpdateCreate creates because none was found,
                        // starts from the factory default mask, an existing door from its stored
                        // mask. Bits of log entries with an explicit LogEnabled are set or cleared.
                        int lDefaultLogHaendelser = KP.IsNewObject() ? m_DataContractsFactory.GetDefaultLogHaendelser() : LogHaendelser.LogHaendelser;

                        if (lItem.LogSettings != null)
                        {
                            // KID and LogId are declared outside the loop, so their values carry
                            // over from one log entry to the next.
                            Int64 KID = 0;
                            UInt16 LogId = 0;
                            foreach (var lLogXmlData in lItem.LogSettings)
                            {
                                if (!string.IsNullOrEmpty(lLogXmlData.Id))
                                {
                                    // File IDs are one-based while bits and keys are zero-based.
                                    // ID 1 gives LogId 0 and ID 9 gives LogId 8. An entry without
                                    // ID follows the previous one: IDs 3 and then none give 2 and
                                    // 3.
                                    LogId = (UInt16)(Convert.ToUInt16(lLogXmlData.Id) - 1);
                                }

                                if (!string.IsNullOrEmpty(lLogXmlData.TimeTable))
                                {
                                    // The old entry is removed first because Dictionary.Add throws
                                    // on an existing key. A time table in the file thus replaces
                                    // the loaded one for that log event.
                                    lTimeTablesAndOid.Remove(LogId);
                                    GetOidFromName(UniLockObjectType.TimeTable, ref m_TimeTableAndOid, lLogXmlData.TimeTable, ref KID);
                                    lTimeTablesAndOid.Add(LogId, KID);
                                }

                                // An absent LogEnabled leaves the bit as it was. Only an explicit
                                // "True" sets it and only an explicit "False" clears it. With a
                                // stored mask of 0b0101 and LogId 1, "True" gives 0b0111 and
                                // "False" gives 0b0101.
                                bool LogEnabled = true;
                                if (!string.IsNullOrEmpty(lLogXmlData.LogEnabled))
                                {
                                    LogEnabled = Convert.ToBoolean(lLogXmlData.LogEnabled);
                                    if (LogEnabled)
                                    {
                                        BitMask.SetBit(ref lDefaultLogHaendelser, LogId);
                                    }
                                }

                                if (!LogEnabled)
                                {
                                    BitMask.ClearBit(ref lDefaultLogHaendelser, LogId);
                                }

                                if (!string.IsNullOrEmpty(lLogXmlData.ScreenAlarm))
                                {
                                    lScreenAlarmsGiven = true;
                                    if (Convert.ToBoolean(lLogXmlData.ScreenAlarm))
                                    {
                                        ScreenAlarmTrigger lTrigger = ScreenAlarmTrigger.None;

                                        // Only zero-based LogIds 6 to 11, which are file IDs 7 to
                                        // 12, have a screen alarm trigger. ScreenAlarm on any
                                        // other entry only marks the alarms as given, so they are
                                        // cleared without adding one.
                                        switch (LogId)
                                        {
                                            case 6:
                                                lTrigger = ScreenAlarmTrigger.LogHaendelseLDINDB;
                                                break;

                                            case 7:
                                                lTrigger = ScreenAlarmTrigger.LogHaendelseDINF;
                                                break;

                                            case 8:
                                                lTrigger = ScreenAlarmTrigger.LogHaendelseALRM;
                                                break;

                                            case 9:
                                                lTrigger = ScreenAlarmTrigger.LogHaendelseBSBA;
                                                break;

                                            case 10:
                                                lTrigger = ScreenAlarmTrigger.LogHaendelseAAES;
                                                break;

                                            case 11:
                                                lTrigger = ScreenAlarmTrigger.LogHaendelseEKTI;
                                                break;

                                        }

                                        if (lTrigger != ScreenAlarmTrigger.None)
                                        {
                                            // The alarm gets the LogEnabled value of this entry,
                                            // which is true when the entry has no LogEnabled
                                            // attribute.
                                            dbControlPointScreenAlarm ScreenAlarm = new dbControlPointScreenAlarm(lTrigger, LogEnabled);
                                            lScreenAlarms.AddScreenAlarm(ScreenAlarm);
                                        }
                                    }
                                }

                                // Advances for each entry, so the next entry without an ID uses
                                // the following bit.
                                LogId++;
                            }
                        }

                        // An existing door with no ScreenAlarm value anywhere in the file keeps
                        // its loaded screen alarms. In every other case the container built above
                        // replaces them, even when it is empty.
                        if (KP.IsNewObject() || lScreenAlarmsGiven)
                        {
                            KP.ScreenAlarms = lScreenAlarms;
                        }
                        // On update this stores the mask built above from the stored mask.
                        LogHaendelser.LogHaendelser = lDefaultLogHaendelser;


                        // Inputs are numbered 1 to 8. An entry without ID takes the previous
                        // number plus one, so IDs 2 and then none give inputs 2 and 3.
                        byte inputId = 1;
                        foreach (var lInputXmlData in lItem.InputSettings)
                        {
                            if (!string.IsNullOrEmpty(lInputXmlData.Id))
                            {
                                inputId = Convert.ToByte(lInputXmlData.Id);
                            }

                            // Numbers outside 1 to 8 are skipped without a log entry, but the
                            // counter still advances. ID 0 would therefore make the next entry
                            // without ID input 1.
                            if (0 < inputId && inputId <= 8)
                            {
                                // Matches the loaded input setup by number. SingleOrDefault throws
                                // if two stored setups share that number.
                                dbInputOpsaetning lInputOpsaetning = KP.InputSetup.SingleOrDefault(n => n.Indgang == inputId);
                                if (lInputOpsaetning != null)
                                {
                                    // The matched setup is removed and added again after the
                                    // update, so each input number appears once and a new number
                                    // simply adds a setup.
                                    KP.InputSetup.Remove(lInputOpsaetning);
                                }
                                else
                                {
                                    lInputOpsaetning = new dbInputOpsaetning();
                                }

                                lInputOpsaetning.Indgang = inputId;
                                // The setup's name is always the input number as text, such as
                                // "3", whatever name it had before.
                                lInputOpsaetning.ObjectName = inputId.ToString();
                                if (!string.IsNullOrEmpty(lInputXmlData.DescriptionHi))
                                {
                                    lInputOpsaetning.GaarHoejBeskrivelse = lInputXmlData.DescriptionHi;
                                }

                                if (!string.IsNullOrEmpty(lInputXmlData.DescriptionLow))
                                {
                                    lInputOpsaetning.GaarLavBeskrivelse = lInputXmlData.DescriptionLow;
                                }

                                if (!string.IsNullOrEmpty(lInputXmlData.LogEnabledHi))
                                {
                                    lInputOpsaetning.LoggesNaarGaarHoej = Convert.ToBoolean(lInputXmlData.LogEnabledHi);
                                }

                                if (!string.IsNullOrEmpty(lInputXmlData.LogEnabledLow))
                                {
                                    lInputOpsaetning.LoggesNaarGaarLav = Convert.ToBoolean(lInputXmlData.LogEnabledLow);
                                }

                                if (!string.IsNullOrEmpty(lInputXmlData.TimeControlled))
                                {
                                    // Starts from the stored log time table OID, so the lookup
                                    // receives and writes back the current value.
                                    Int64 KID = lInputOpsaetning.LogTidstabel_OID;
                                    GetOidFromName(UniLockObjectType.TimeTable, ref m_TimeTableAndOid, lInputXmlData.TimeControlled, ref KID);
                                    lInputOpsaetning.LogTidstabel_OID = KID;
                                }

                                KP.InputSetup.Add(lInputOpsaetning);
                            }

                            inputId++;
                        }
                        // Assigns the same collection back through the property setter after the
                        // in-place Remove and Add calls above.
                        KP.InputSetup = KP.InputSetup;

                        //Load relæer
                        byte outputId = 1;
                        // Outputs are numbered the same way as inputs, but the valid range is 1 to
                        // 11.
                        foreach (var lOutputXmlData in lItem.OutputSettings)
                        {
                            if (!string.IsNullOrEmpty(lOutputXmlData.Id))
                            {
                                outputId = Convert.ToByte(lOutputXmlData.Id);
                            }

                            if (0 < outputId && outputId <= 11)
                            {
                                // SingleOrDefault throws here too if two stored output setups
                                // share a number.
                                dbOutputOpsaetning lOutputOpsaetning = KP.OutputSetup.SingleOrDefault(n => n.Udgang == outputId);
                                if (lOutputOpsaetning != null)
                                {
                                    KP.OutputSetup.Remove(lOutputOpsaetning);
                                }
                                else
                                {
                                    lOutputOpsaetning = new dbOutputOpsaetning();
                                }

                                lOutputOpsaetning.Udgang = outputId;
                                lOutputOpsaetning.ObjectName = outputId.ToString();

                                if (!string.IsNullOrEmpty(lOutputXmlData.DescriptionHi))
                                {
                                    lOutputOpsaetning.BeskrivelseHoej = lOutputXmlData.DescriptionHi;
                                }

                                if (!string.IsNullOrEmpty(lOutputXmlData.DescriptionLow))
                                {
                                    lOutputOpsaetning.BeskrivelseLav = lOutputXmlData.DescriptionLow;
                                }

                                // Unlike the other fields, the time table lookup runs for every
                                // output entry without checking for an empty value. It always
                                // starts from the stored OID.
                                Int64 KID = lOutputOpsaetning.TidsstyringsTidstabel_OID;
                                GetOidFromName(UniLockObjectType.TimeTable, ref m_TimeTableAndOid, lOutputXmlData.TimeTable, ref KID);
                                lOutputOpsaetning.TidsstyringsTidstabel_OID = KID;

                                UdgangsStyringsType lUdgangsStyringsType;
                                // The control type is changed only when ControlledByForce parses
                                // as UdgangsStyringsType; other text leaves it as it was.
                                if (!string.IsNullOrEmpty(lOutputXmlData.ControlledByForce) && lOutputXmlData.ControlledByForce.TryGetParsedEnumValue<UdgangsStyringsType>(out lUdgangsStyringsType))
                                {
                                    lOutputOpsaetning.UdgangsStyring = lUdgangsStyringsType;
                                }

                                KP.OutputSetup.Add(lOutputOpsaetning);
                            }

                            outputId++;
                        }
                        // As with the inputs, the same collection is assigned back through the
                        // setter.
                        KP.OutputSetup = KP.OutputSetup;
                    }

                    if (lPersistMode == PersistMode.Delete)
                    {
                        // Deletes the door exactly as Load returned it, by way of the shared
                        // delete helper.
                        DeleteFromDbControlPoint(KP);
                    }
                    else
                    {
                        // Saves the door together with its log mask, the log and security level
                        // time table maps, the alarm setup and the forced security level list.
                        SaveToDbControlPoint(KP, LogHaendelser, lTimeTablesAndOid, lSecurityLevelTimetablesAndOid, dbAlarm, ForcedSecurityLevelSetup);
                    }

                    // Traced only for doors that reach the end of the loop body.
                    TraceDurationLog("ImportControlpoints", m_StoredObjectsCounter, lSW2);
                }
            }
            catch (Exception Ex)
            {
                // One exception counts as a single error however many doors were left. The object
                // name is logged as "-", and m_StoredObjectsCounter gives the position of the
                // failed door.
                ++m_Errors;
                WriteToLog(LogFileItemData.ObjectPersistenceError(m_StoredObjectsCounter, DateTime.Now, _objectTyp, "-", m_ImportTargetDescription, Ex.Message));

                // The full exception text, stack trace included, goes to the trace, while the
                // import log gets only the message.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, Ex.ToString()));
            }

            // Written after a normal end, after a stop request and after an exception, but not
            // when there were no doors.
            CreateLogItemBuffered(_objectTyp, m_StoredObjectsCounter, m_Errors, m_Warnings);
            // The true flag marks this as the closing trace for the whole section, timed from the
            // stopwatch started at entry.
            TraceDurationLog("ImportControlpoints", m_StoredObjectsCounter, lSW, true);
        }
    }
}
