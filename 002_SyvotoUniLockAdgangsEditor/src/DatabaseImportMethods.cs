/*
 * Writes UniLock objects read from the database into the import XML stream, one element per
 * object: shared exception periods, DAS groups, locations, doors (control points) and person
 * groups. Each method first increments m_IdCounterXml. When Running is false it counts the object
 * in m_Fejl and returns a cancellation error entry without writing anything. Otherwise it writes
 * the element through InsertAttribute, InsertAttributesAndValues and m_TextWriter, and returns a
 * success log entry carrying the same id. References by OID are written as names through the
 * Get...FromOid helpers, and exception period names are recorded in m_SharedExceptionPeriodAndOid
 * as they are written. The explicit WriteEndElement calls line up with the calls that pass a
 * non-empty first argument, so a new section needs its own closing call in the matching place.
 */
namespace Syvoto.UniLock.AdgangsEditor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Syvoto.General.Management;
    using Syvoto.SharedLibrary.Formatting;
    using Syvoto.UniLock.Common.CommonClassLib;
    using Syvoto.UniLock.Common.Interfaces;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.UnilockControls.Forms;
    using Syvoto.UniLock.Common.UsbDriver;
    using Syvoto.UniLock.Common.UnilockCommonResources;
    using Xceed.Grid;

    public partial class DatabaseImport
    {
        /// <summary>
        /// Writes one shared exception period as a Period with Begin and End times, plus an
        /// optional Note, and records its OID-to-name pair for later lookups.
        /// </summary>
        private Common.Types.LogFile.LogFileItemData StoreSharedExceptionPeriodsInXml(Common.Types.DataContracts.DAO.dbSharedExceptionPeriod exceptionPeriod)
        {
            // The id advances before the Running check, so a cancelled object still uses an id and
            // the log entries keep distinct numbers.
            m_IdCounterXml++;

            // Running is read once per object, so a cancellation stops the objects that follow
            // while leaving already written elements in the stream.
            if (!Running)
            {
                m_Fejl++;
                return Common.Types.LogFile.LogFileItemData.ObjectCreateError(m_IdCounterXml, DateTime.Now,
                    Common.Types.DataContracts.Enums.UniLockObjectType.EXCEPTIONPERIOD,
                    exceptionPeriod.ObjectName,
                    m_ImportTargetDescription, Common.UnilockCommonResources.UnilockResources.LOG_FUNCTION_IMPORT_CANCELLED_BY_OPERATOR);
            }

            // Indexer assignment rather than Add, so a repeated OID overwrites the stored name
            // instead of throwing, and only periods that are actually written get an entry.
            m_SharedExceptionPeriodAndOid[exceptionPeriod.OID] = exceptionPeriod.ObjectName;

            InsertAttribute("SharedExceptionPeriod", "Name", "Value", exceptionPeriod.ObjectName);
            InsertAttribute(string.Empty, "Mode", "Value", "Create");

            InsertAttributesAndValues(string.Empty, "Period", new[]
            { 
                "Begin", FormatUtils.FormatTime_XSD(exceptionPeriod.PeriodeStart),
                "End", FormatUtils.FormatTime_XSD(exceptionPeriod.PeriodeSlut)
            });

            // A null or empty note writes no Note element here, whereas DAS groups and locations
            // always write one.
            if (!string.IsNullOrEmpty(exceptionPeriod.Note))
            {
                InsertAttribute(string.Empty, "Note", "Value", exceptionPeriod.Note);
            }

            // Closes the SharedExceptionPeriod element opened by the first InsertAttribute call.
            m_TextWriter.WriteEndElement();

            return Common.Types.LogFile.LogFileItemData.ObjectCreateOk(m_IdCounterXml, DateTime.Now,
                Common.Types.DataContracts.Enums.UniLockObjectType.EXCEPTIONPERIOD,
                exceptionPeriod.ObjectName, m_ImportTargetDescription);
        }

        /// <summary>
        /// Writes a DAS group together with its alarm setup; groupNumber is supplied by the caller
        /// and written as decimal text, for example 5 becomes "5".
        /// </summary>
        private Common.Types.LogFile.LogFileItemData StoreDasGroupsInXml(Common.Types.DataContracts.DAO.dbDASGroup dasGroup, Common.Types.DataContracts.DAO.dbAlarmSetup alarmSetup, byte groupNumber)
        {
            m_IdCounterXml++;

            if (!Running)
            {
                m_Fejl++;
                return Common.Types.LogFile.LogFileItemData.ObjectCreateError(m_IdCounterXml, DateTime.Now,
                    Common.Types.DataContracts.Enums.UniLockObjectType.DASGROUP,
                    dasGroup.ObjectName,
                    m_ImportTargetDescription, Common.UnilockCommonResources.UnilockResources.LOG_FUNCTION_IMPORT_CANCELLED_BY_OPERATOR);
            }

            InsertAttribute("DASGroup", "Name", "Value", dasGroup.ObjectName);
            InsertAttribute(string.Empty, "Mode", "Value", "Create");
            // A byte gives text from "0" to "255", so no range check is needed here.
            InsertAttribute(string.Empty, "GroupNumber", "Value", groupNumber.ToString());

            // Opens the Alarm section, which stays open through AlarmControl, PreAlarm, Arming and
            // EmptyAreaArming; both timetable OIDs are written as timetable names.
            InsertAttributesAndValues("Alarm", "TimeConfigurations", new[]
            {
                "WorktimeTimeTable", GetTimetableNameFromOid(alarmSetup.ArbejdsTidstabel_OID),
                "UnarmAtWorkBegin", alarmSetup.FrakobleVedArbejdstidStart.ToString(),
                "BuyTime", alarmSetup.Koebetid.ToString(),
                "EndStopTimeTable", GetTimetableNameFromOid(alarmSetup.BagstopperTidstabel_OID)
            });

            InsertAttributesAndValues(string.Empty, "AlarmControl", new[]
            {
                "AlarmReportBackEnabled", alarmSetup.TilbagemeldingAktiv.ToString()
            });

            InsertAttributesAndValues(string.Empty, "PreAlarm", new[]
            {
                "ManualArmingEnabled", alarmSetup.PrealarmManuelTilkobling.ToString(),
                "Time", alarmSetup.PreAlarmTid.ToString(),
                "OnTime", alarmSetup.PrealarmOntid.ToString(),
                "OffTime", alarmSetup.PrealarmOfftid.ToString()
            });            

            InsertAttributesAndValues(string.Empty, "Arming", new[]
            {
                 "DelayedArmingEnabled", alarmSetup.TidsforskudtTilkoblingTilladt.ToString(),
                "StarNumberManualArming", alarmSetup.StjernetalManuelTilkobling.ToString(),
                "DelayedArming", alarmSetup.ForsinketTilkobling.ToString()
            });

            // EmptyAreaArming is always written as "[none]", whatever the alarm setup holds.
            InsertAttributesAndValues(string.Empty, "EmptyAreaArming", new[]
            {
                 "Value", "[none]"
            });


            // End of alarm 
            m_TextWriter.WriteEndElement();

            // The parent DAS is written by name, resolved from OverDasOid, so the hierarchy in the
            // XML does not depend on database OIDs.
            InsertAttribute(string.Empty, "DASHierarchy", "OverDas", GetDasNameFromOid(dasGroup.OverDasOid));

            // Written even when the note is null or empty.
            InsertAttribute(string.Empty, "Note", "Value", dasGroup.Note);

            // Closes the DASGroup element.
            m_TextWriter.WriteEndElement();

            return Common.Types.LogFile.LogFileItemData.ObjectCreateOk(m_IdCounterXml, DateTime.Now,
                Common.Types.DataContracts.Enums.UniLockObjectType.DASGROUP,
                dasGroup.ObjectName, m_ImportTargetDescription);
        }

        /// <summary>
        /// Writes a location with its connection settings and polling times; the connector supplies
        /// the connection method, port and polling method.
        /// </summary>
        private Common.Types.LogFile.LogFileItemData StoreLocalitiesInXml(Common.Types.DataContracts.DAO.Gateway lokalitet, Common.Types.DataContracts.DAO.GatewayConnector localityConnection)
        {
            m_IdCounterXml++;

            if (!Running)
            {
                m_Fejl++;
                return Common.Types.LogFile.LogFileItemData.ObjectCreateError(m_IdCounterXml, DateTime.Now,
                    Common.Types.DataContracts.Enums.UniLockObjectType.LOCATION,
                    lokalitet.ObjectName,
                    m_ImportTargetDescription, Common.UnilockCommonResources.UnilockResources.LOG_FUNCTION_IMPORT_CANCELLED_BY_OPERATOR);
            }

            InsertAttribute("Location", "Name", "Value", lokalitet.ObjectName);
            InsertAttribute(string.Empty, "Mode", "Value", "Create");

            // Opens the Connection section; bool values are written through ToString, so they
            // appear as "True" or "False".
            InsertAttributesAndValues("Connection", "Polled", new[]
            {
                "Value", lokalitet.PollingActive.ToString()
            });
            InsertAttributesAndValues(string.Empty, "LocationType", new[]
            {
                "Value", LokalitetForbindelsesMetodeImport.ToImport(localityConnection.ConnectionMethod)
            });            
            // LocalConfig, ModemConfig and IPConfig are all written whatever the connection method
            // is, and PortNumber appears in both LocalConfig and ModemConfig.
            InsertAttributesAndValues(string.Empty, "LocalConfig", new[]
            {
                "ComPort", localityConnection.PortNumber.ToString()
            });
            InsertAttributesAndValues(string.Empty, "ModemConfig", new[]
            {
                "ComPort", localityConnection.PortNumber.ToString(),
                "PhoneNumber", lokalitet.ModemPhoneNumber
            });
            InsertAttributesAndValues(string.Empty, "IPConfig", new[]
            {
                "IPAddress", lokalitet.Hostname,
                "IPPort", lokalitet.IPPort.ToString(),
                "EncryptionKey", lokalitet.IPEncryptionKey
            });

            // End of connection
            m_TextWriter.WriteEndElement();

            // Opens the PollingType section, which stays open for TimeParameters until the closing
            // call below.
            InsertAttributesAndValues("PollingType", string.Empty, new[]
            {
                "Value", localityConnection.PollingMethod.ToString()
            });

            // AllDayEnabled is always "False"; From, To and Interval come from the location's
            // polling times in XSD time format.
            InsertAttributesAndValues(string.Empty, "TimeParameters", new[]
            {
                "From", FormatUtils.FormatTime_XSD(lokalitet.PollingStartTime),
                "To", FormatUtils.FormatTime_XSD(lokalitet.PollingEndTime),
                "AllDayEnabled", false.ToString(),
                "Interval", FormatUtils.FormatTime_XSD(lokalitet.PollingIntervalTime)
            });

            // End of polling type
            m_TextWriter.WriteEndElement();

            // Written even when the note is null or empty.
            InsertAttribute(string.Empty, "Note", "Value", lokalitet.Note);


            // Closes the Location element.
            m_TextWriter.WriteEndElement();

            return Common.Types.LogFile.LogFileItemData.ObjectCreateOk(m_IdCounterXml, DateTime.Now,
                Common.Types.DataContracts.Enums.UniLockObjectType.LOCATION,
                lokalitet.ObjectName, m_ImportTargetDescription);
        }

        /// <summary>
        /// Writes one door from a control point and its log, input, output and DAS alarm setups,
        /// with the location resolved by name from kPunktsLokalitetOID. The method changes
        /// controlPoint.OverfaldsUdgang in place, so the caller's object keeps the masked value
        /// after the call.
        /// </summary>
        private Common.Types.LogFile.LogFileItemData StoreControlpointsInXml(Common.Types.DataContracts.DAO.dbKPunkt controlPoint, Common.Types.DataContracts.DAO.dbLogOpsaetning logSetup, List<ControlpointLogSetting> logSetupTimeTables, List<dbInputOpsaetning> inputSetups, List<dbOutputOpsaetning> outputSetups, uint kPunktsLokalitetOID, Common.Types.DataContracts.DAO.dbAlarmSetup alarmSetupDas)
        {
            m_IdCounterXml++;

            if (!Running)
            {
                m_Fejl++;
                return Common.Types.LogFile.LogFileItemData.ObjectCreateError(m_IdCounterXml, DateTime.Now,
                    Common.Types.DataContracts.Enums.UniLockObjectType.KPOINT,
                    controlPoint.ObjectName,
                    m_ImportTargetDescription, Common.UnilockCommonResources.UnilockResources.LOG_FUNCTION_IMPORT_CANCELLED_BY_OPERATOR);
            }

            // A RAM module is taken as installed only when the reserved key count equals
            // dbKPunkt.MaxNumberOfKeysWithRamModule; any other count gives False.
            bool ramModuleInstalled = (controlPoint.AntalNoeglerReserveret == dbKPunkt.MaxNumberOfKeysWithRamModule);

            // Extraherer oplæsere med high A7/DK5
            bool isReader7HighInstalled = (controlPoint.OverfaldsUdgang & 128) != 0;
            // Bit 7 must be read before this mask, which keeps only bits 0 to 3 as the assault
            // output. For example, 139 (0x8B) gives isReader7HighInstalled true and
            // OverfaldsUdgang 11.
            controlPoint.OverfaldsUdgang = (byte)(controlPoint.OverfaldsUdgang & 15);

            InsertAttribute("Door", "Name", "Value", controlPoint.ObjectName);
            InsertAttribute(string.Empty, "Mode", "Value", "Create");
            // The door is identified by its name, matching the Name attribute written just above.
            InsertAttribute(string.Empty, "IdentificationField", "Value", "Name");

            // IDNummer is cast to ushort before formatting, so it is written as an unsigned 16-bit
            // number.
            InsertAttributesAndValues("Identification", "Polling", new[]
            {
                "Polled", controlPoint.PollingAktiv.ToString(),
                "Location", GetLocationFromOid(kPunktsLokalitetOID),
                "IDNumber", ((ushort)controlPoint.IDNummer).ToString()
            });
            
            InsertAttributesAndValues(string.Empty, "KeyTable", new[]
            {
                "PINCodePossible", controlPoint.PINUnderstoettet.ToString(),
                "RamModuleInstalled", ramModuleInstalled.ToString(),
                "MaxNumberOfKeys", controlPoint.AntalNoeglerReserveret.ToString()
            });            

            // End of identification
            m_TextWriter.WriteEndElement();

            InsertAttributesAndValues("Surveillance", "DoorSurveillance", new[]
            {
                "Enabled", controlPoint.OvervaagningAktiv.ToString(),
                "TimeTable", GetTimetableNameFromOid(controlPoint.OvervaagningsTidstabel_OID),
                "TimeBeforeAttentionSignal", controlPoint.OvervaagningsOpmaerksomhedssignalForsinkelse.ToString(),
                "TimeBeforeAlarmSignal", controlPoint.OvervaagningsAlarmsignalForsinkelse.ToString()
            });

            // OutputEnabled comes from bit 7 of the original OverfaldsUdgang, not from a separate
            // field, and AlarmOutput holds the masked low four bits.
            InsertAttributesAndValues(string.Empty, "AssaultCode", new[]
            {
                "Enabled", controlPoint.OverfaldskodeAktiv.ToString(),
                "OutputEnabled", isReader7HighInstalled.ToString(),
                "AlarmOutput", controlPoint.OverfaldsUdgang.ToString()
            });

            // End of surveillance
            m_TextWriter.WriteEndElement();

            InsertAttributesAndValues("Securitylevel", "DoorUnlockedTime", new[]
            {
                "Value", controlPoint.DoerOplaasningsTid.ToString()
            });

            InsertAttributesAndValues(string.Empty, "CommonPIN", new[]
            {
                "Enabled", controlPoint.FaellesPINAktiv.ToString(),
                "CommonPINCode", controlPoint.FaellesPIN.ToString()
            });

            // Enum.GetName returns null when DefaultSikkerhedsNiveau is not a defined
            // SecurityLevelType value.
            string defaultSecurityLevel = Enum.GetName(typeof(Common.Types.DataContracts.Enums.SecurityLevelType),
            controlPoint.DefaultSikkerhedsNiveau);

            InsertAttributesAndValues(string.Empty, "DefaultSecurityLevel", new[]
            {
                "Value", defaultSecurityLevel
            });

            // A missing security level timetable OID is passed on as 0.
            InsertAttributesAndValues(string.Empty, "TimeControlledSecuritylevel", new[]
            {
                "Enabled", controlPoint.TidsstyretSikkerhedsNiveauAktiv.ToString(),
                "TimeTable", GetSecLevelTimetableNameFromOid(controlPoint.SikkerhedsNiveauTidstabel_OID ?? 0)
            });

            // End of securitylevel
            m_TextWriter.WriteEndElement();

            // Opens the DAS section, which stays open through YellowLED; the DAS group is written
            // by name, resolved from DASGruppe_OID.
            InsertAttributesAndValues("DAS", "DecentralAlarmControl", new[]
            {
                "Value", alarmSetupDas.DASType.ToString(),
                "DASGroup", GetDasGroupNameFromOid(alarmSetupDas.DASGruppe_OID)
            });

            InsertAttributesAndValues(string.Empty, "TimeConfigurations", new[]
            {
                "WorktimeTimeTable", GetTimetableNameFromOid(alarmSetupDas.ArbejdsTidstabel_OID),
                "UnarmAtWorkBegin", alarmSetupDas.FrakobleVedArbejdstidStart.ToString(),
                "BuyTime", alarmSetupDas.Koebetid.ToString(),
                "EndStopTimeTable", GetTimetableNameFromOid(alarmSetupDas.BagstopperTidstabel_OID)
            });

            // Only the low four bits of AlarmUdgang are written as Output, for example 147 (0x93)
            // gives "3".
            InsertAttributesAndValues(string.Empty, "AlarmControl", new[]
            {
                "AlarmReportBackEnabled", alarmSetupDas.TilbagemeldingAktiv.ToString(),
                "InputEnabled", alarmSetupDas.TilbagemeldingIndgangAktiv.ToString(),
                "Input", alarmSetupDas.TilbagemeldingIndgang.ToString(),
                "OutputEnabled", alarmSetupDas.AlarmUdgangAktiv.ToString(),
                "Output", (alarmSetupDas.AlarmUdgang & 15).ToString(),
                "DelayedUnlockEnabled", alarmSetupDas.ForsinketOplaasningAktiv.ToString(),
                "DelayedUnlock", alarmSetupDas.ForsinketOplaasningstid.ToString()
            });

            InsertAttributesAndValues(string.Empty, "Arming", new[]
            {
                "DelayedArmingEnabled", alarmSetupDas.TidsforskudtTilkoblingTilladt.ToString(),
                "StarNumberManualArming", alarmSetupDas.StjernetalManuelTilkobling.ToString(),
                "TotalArmingEnabled", alarmSetupDas.StjernetalTotalTilkoblingAktiv.ToString(),
                "StarNumberTotalArming", alarmSetupDas.StjernetalTotalTilkobling.ToString(),
                "DelayedArming", alarmSetupDas.ForsinketTilkobling.ToString()
            });

            // The stored number is cast to OutReaderFunction, so a value with no matching member
            // is written as its digits.
            string outReaderFunction = ((OutReaderFunction)alarmSetupDas.UdlaeserFunktion).ToString();

            InsertAttributesAndValues(string.Empty, "OutReader",     new[]
            {
                "Value", outReaderFunction
            });

            // PreAlarmUdgang is masked to its low four bits in the same way as AlarmUdgang.
            InsertAttributesAndValues(string.Empty, "PreAlarm", new[]
            {
                "ManualArmingEnabled", alarmSetupDas.PrealarmManuelTilkobling.ToString(),
                "OutputEnabled", alarmSetupDas.PreAlarmUdgangAktiv.ToString(),
                "Output", (alarmSetupDas.PreAlarmUdgang & 15).ToString(),
                "Time", alarmSetupDas.PreAlarmTid.ToString(),
                "OnTime", alarmSetupDas.PrealarmOntid.ToString(),
                "OffTime", alarmSetupDas.PrealarmOfftid.ToString()
            });
            
            // A status of 0 maps to ON, and any other value maps to DEACTIVATED.
            string yellowLedFunction = alarmSetupDas.GulLysdiodeStatus == 0 ?
                YellowLEDFunction.ON.ToString() :
                YellowLEDFunction.DEACTIVATED.ToString();

            InsertAttributesAndValues(string.Empty, "YellowLED", new[]
            {
                "Value", yellowLedFunction
            });

            // End of DAS
            m_TextWriter.WriteEndElement();

            // ConfigLog is written only when at least one log setting exists; an empty list writes
            // no element.
            if (logSetupTimeTables.Any())
            {
                m_TextWriter.WriteStartElement("ConfigLog");
                
                foreach (ControlpointLogSetting item in logSetupTimeTables)
                {
                    // Each setting tests its own bit in LogHaendelser and in ScreenAlarms. For
                    // example, with index 3 and LogHaendelser 10 (binary 1010), 10 & 8 is 8, so
                    // logging is enabled.
                    bool logIsEnabled = (logSetup.LogHaendelser & (1 << item.LogEnablingFlagIndex)) != 0;
                    bool screenAlarmIsEnabled = (logSetup.ScreenAlarms & (1 << item.LogEnablingFlagIndex)) != 0;

                    InsertAttributesAndValues(string.Empty, "Log", new[]
                    {
                        "ID", item.Index.ToString(),
                        "LogEnabled", logIsEnabled.ToString(),
                        "TimeTable", GetTimetableNameFromOid(item.TimeTableOid),
                        "ScreenAlarm", screenAlarmIsEnabled.ToString()
                    });
                }

                m_TextWriter.WriteEndElement();
            }

            if (inputSetups.Any())
            {
                m_TextWriter.WriteStartElement("ConfigInput");

                foreach (var item in inputSetups)
                {
                    // A timetable OID of 0 means the input is logged at all times, which is
                    // written as "[always]" instead of a timetable name.
                    string timeControlledValue = "[always]";
                    if(item.LogTidstabel_OID != 0)
                    {
                        timeControlledValue = GetTimetableNameFromOid(item.LogTidstabel_OID);
                    }
                    
                    InsertAttributesAndValues(string.Empty, "Input", new[]
                    {
                        "ID", item.Indgang.ToString(),
                        "DescriptionHi", item.GaarHoejBeskrivelse,
                        "DescriptionLow", item.GaarLavBeskrivelse,
                        "LogEnabledHi", item.LoggesNaarGaarHoej.ToString(),
                        "LogEnabledLow", item.LoggesNaarGaarLav.ToString(),
                        "TimeControlled", timeControlledValue
                    });                
                }

                m_TextWriter.WriteEndElement();
            }

            if (outputSetups.Any())
            {
                m_TextWriter.WriteStartElement("ConfigOutput");

                foreach (var item in outputSetups)
                {                  

                    // Unlike the inputs, the output timetable is always resolved through
                    // GetTimetableNameFromOid, even when its OID is 0.
                    InsertAttributesAndValues(string.Empty, "Output", new[]
                    {
                        "ID", item.Udgang.ToString(),
                        "DescriptionHi", item.BeskrivelseHoej,
                        "DescriptionLow", item.BeskrivelseLav,
                        "ControlledByForce", item.UdgangsStyring.ToString(),
                        "TimeTable", GetTimetableNameFromOid(item.TidsstyringsTidstabel_OID)
                    });
                }

                m_TextWriter.WriteEndElement();
            }
            // A null or empty note writes no Note element for doors.
            if (!string.IsNullOrEmpty(controlPoint.Note))
            {
                InsertAttribute(string.Empty, "Note", "Value", controlPoint.Note);
            }

            // Closes the Door element.
            m_TextWriter.WriteEndElement();

            return Common.Types.LogFile.LogFileItemData.ObjectCreateOk(m_IdCounterXml, DateTime.Now,
                Common.Types.DataContracts.Enums.UniLockObjectType.KPOINT,
                controlPoint.ObjectName, m_ImportTargetDescription);
        }

        /// <summary>
        /// Writes a person group and, when it has any, its door access rights, with each door and
        /// timetable written by name.
        /// </summary>
        private Common.Types.LogFile.LogFileItemData StoreGroupsInXml(Common.Types.DataContracts.DAO.dbPersonGruppe group, List<dbGroupControlPointAccessRight> accessRightsList)
        {
            m_IdCounterXml++;

            if (!Running)
            {
                m_Fejl++;
                return Common.Types.LogFile.LogFileItemData.ObjectCreateError(m_IdCounterXml, DateTime.Now,
                    Common.Types.DataContracts.Enums.UniLockObjectType.GROUP,
                    group.ObjectName,
                    m_ImportTargetDescription, Common.UnilockCommonResources.UnilockResources.LOG_FUNCTION_IMPORT_CANCELLED_BY_OPERATOR);
            }

            InsertAttribute("Group", "Name", "Value", group.ObjectName);
            InsertAttribute(string.Empty, "Mode", "Value", "Create");

            // AccessRights is written only when at least one right exists; a group without rights
            // gets no element.
            if (accessRightsList.Any())
            {
                m_TextWriter.WriteStartElement("AccessRights");

                foreach (dbGroupControlPointAccessRight accessRight in accessRightsList)
                {
                    // An OID of 0 is written as "[Always]" with a capital A, while door inputs use
                    // "[always]".
                    string timeTable = accessRight.TimeTableOid == 0 ? "[Always]" : GetTimetableNameFromOid(accessRight.TimeTableOid);
                    // The door is written by name through GetKpunktNameFromOid, so control point
                    // names must be resolvable when groups are written.
                    InsertAttributesAndValues(string.Empty, "AccessRight", new[]
                    {
                        "Door", GetKpunktNameFromOid(accessRight.ControlPointOid),
                        "TimeTable", timeTable
                    });
                }

                m_TextWriter.WriteEndElement();
            }

            // Closes the Group element.
            m_TextWriter.WriteEndElement();

            return Common.Types.LogFile.LogFileItemData.ObjectCreateOk(m_IdCounterXml, DateTime.Now,
                Common.Types.DataContracts.Enums.UniLockObjectType.GROUP,
                group.ObjectName, m_ImportTargetDescription);
        }
    }
}
