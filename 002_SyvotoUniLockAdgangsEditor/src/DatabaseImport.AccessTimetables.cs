/*
 * Converts tables read from an Access database into special-day calendars, timetables,
 * security-level timetables, shared exception periods, DAS groups and locations, and streams each
 * one to XML through m_TextWriter. Each import method resets m_IdCounterXml to 0 and builds one
 * object per source row. Child rows are matched to their parent by ID through DataTable.Select
 * filters or LINQ lookups. The import hands the result of the matching Store...InXml call to
 * UpdateListAndWriteToLogFile, mostly inside a wrapping element that is closed after the loop. The
 * loops over timetables, security-level timetables, DAS groups and locations check Running before
 * each row and stop early when it is false. Access day codes are mapped onto CalendarPeriodType by
 * arithmetic or lookup tables, and EnsureAllWeekTimePeriodeCorrect widens a
 * Monday-midnight-to-Monday-midnight period to the whole week.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Import of the old data to XML.
    /// </summary>
    public partial class DatabaseImport
    {
        #region Methods.

        /// <summary>
        /// Importerer Specialdagskalender fra importKlasse til XML.
        /// </summary>
        private void ImportSpecialdagskalenderFromAccess()
        {
            // Every import resets m_IdCounterXml to 0 before building its objects, so the counter
            // starts afresh in each section.
            m_IdCounterXml = 0;
            SpecialDayCalendar specialDayCalendar = new SpecialDayCalendar();
            DataRowCollection dataRowSpecialDayCal = m_DataFromSpecialdagskalender.Tables[0].Rows;
            DataRowCollection dataRowSpecialDay = m_DataFromSpecialdage.Tables[0].Rows;
            // Only the first row of the special-day calendar table is read, so the import yields
            // one calendar, and an empty table throws on Rows[0].
            specialDayCalendar.ObjectName = dataRowSpecialDayCal[0]["Navn"].ToString();
            specialDayCalendar.Note = dataRowSpecialDayCal[0]["Note"].ToString();

            // Starts at 1 to skip NormalDay and runs through SpecialDayF (the calendar's day types
            // Monday..SpecialDayF; the enum's later values and other spellings are no day types).
            // Special-day row i-1 supplies the name for enum value i.
            for (int indexOfSpecialDay = 1; indexOfSpecialDay <= (int)CalendarPeriodType.SpecialDayF; indexOfSpecialDay++)
            {
                // Enum.GetName followed by Enum.Parse turns the loop integer back into the named
                // enum value. dataRowSpecialDay must hold at least as many rows as SpecialDayF's
                // value, or the row indexer throws.
                SpecialDayCalendarPeriodType tempPeriodeType = new SpecialDayCalendarPeriodType()
                {
                    PeriodType = (CalendarPeriodType)Enum.Parse(typeof(CalendarPeriodType), Enum.GetName(typeof(CalendarPeriodType), indexOfSpecialDay)),
                    ObjectName = dataRowSpecialDay[indexOfSpecialDay - 1]["Navn"].ToString()
                };
                // The types are appended in enum order, and the period mapping below picks its
                // PeriodType from this list by position.
                specialDayCalendar.PeriodTypes.Add(tempPeriodeType);
            }

            // Perioder til Specialdagskalender
            //                                 0  1  2  3  4  5  6  7  8  9 10   11   12       
            byte[] dayNumberConvert = { 0, 0, 1, 2, 3, 4, 5, 6, 0, 0, 7, 8, 9, 10, 11, 12 };
            // Every calendar-day row becomes a single-day period, because begin and end both come
            // from Dato. Tilbagevendende equal to 1 gives Recurring, and any other value gives
            // OneTime. Slagsdag indexes the 16-entry dayNumberConvert, so a value above 15 throws
            // IndexOutOfRangeException. The entry found is used as a position in PeriodTypes, and
            // the period reuses the type stored there.
            specialDayCalendar.Periods = m_DataFromKalenderdage.Tables[0].Rows.Cast<DataRow>().Select(
                                        specialDage => new SpecialDayCalendarPeriod()
                                        {
                                            LockedType = (byte)specialDage["Tilbagevendende"] == 1 ? CalendarPeriodLockedType.Recurring : CalendarPeriodLockedType.OneTime,
                                            PeriodBegin = ConvertDateTime(specialDage, "Dato"),
                                            PeriodEnd = ConvertDateTime(specialDage, "Dato"),
                                            PeriodType = specialDayCalendar.PeriodTypes[dayNumberConvert[ConvertInt(specialDage, "Slagsdag")]].PeriodType
                                        }).ToList();

            // The whole calendar is written in one call, with no Running check and no wrapping
            // element.
            UpdateListAndWriteToLogFile(StoreSpecialDayCalendarInXml(specialDayCalendar));
        }

        /// <summary>
        /// Importerer fra importKlasse Tidstabeller til XML.
        /// </summary>
        private void ImportTidstabellerFromAccess()
        {
            // 1  => Mandag 
            // 2  => Tirsdag
            // 3  => Onsdag
            // 4  => Torsdag 
            // 5  => Fredag
            // 6  => Lørdag
            // 7  => Søndag
            // 10 => Skoledage    virkedage og weekend
            // 11 => Skoledage 2  virkedage og weekend not used
            // 12 => Virkedage    virkedage
            // 13 => Weekend      weekend

            m_IdCounterXml = 0;
            // The Timetables element wraps all timetables and is closed after the loop, even when
            // Running ends it early.
            m_TextWriter.WriteStartElement("Timetables");
            // Both loads run before the loop that reads m_Tidstabeller and m_Undtagelser.
            LoadTimeTables();
            LoadExceptionTimetables();

            foreach (Timetable tidstabel in m_Tidstabeller.Values)
            {
                // Once Running is false the remaining timetables are skipped, but the closing
                // element is still written.
                if (!Running)
                {
                    break;
                }
                List<TimetablePeriod> timetablePeriodes = new List<TimetablePeriod>();
                // The DataTable.Select filter keeps only the period rows whose TidstabelID equals
                // this timetable's OID.
                foreach (DataRow row in m_DataFromTidsPerioder.Tables[0].Select("TidstabelID = " + tidstabel.OID.ToString()))
                {
                    CalendarPeriodType tempEnum;
                    TimetablePeriod tidstabelPeriode = new TimetablePeriod();
                    // Access day codes 1..7 are the weekdays and 10..13 are the groups listed
                    // above. Subtracting 2 from codes above 7 closes that gap, so 12 becomes 10
                    // before its text is passed to TryGetParsedEnumValue. When that parse fails,
                    // NoSelection is used.
                    byte tempNumber = (byte)row["FraDag"];
                    if (tempNumber > 7) tempNumber -= 2;
                    tidstabelPeriode.BeginDay = tempNumber.ToString().TryGetParsedEnumValue<CalendarPeriodType>(out tempEnum) ? tempEnum : CalendarPeriodType.NoSelection;
                    // TilDag goes through the same shift and the same NoSelection fallback.
                    tempNumber = (byte)row["TilDag"];
                    if (tempNumber > 7) tempNumber -= 2;
                    tidstabelPeriode.EndDay = tempNumber.ToString().TryGetParsedEnumValue<CalendarPeriodType>(out tempEnum) ? tempEnum : CalendarPeriodType.NoSelection;
                    tidstabelPeriode.BeginTime = ConvertDateTime(row, "FraTid");
                    tidstabelPeriode.EndTime = ConvertDateTime(row, "TilTid");

                    // Applied to each period before it is added, so a Monday 00:00 to Monday 00:00
                    // row is stored as the full week.
                    EnsureAllWeekTimePeriodeCorrect(ref tidstabelPeriode);
                    timetablePeriodes.Add(tidstabelPeriode);
                }
                // Exceptions come from m_Undtagelser by matching TimeTableOid, not from a table
                // query as in the security-level import.
                List<TimetableException> tidstabelUndtagelser = m_Undtagelser.Where(q => q.TimeTableOid == tidstabel.OID).ToList();
                // objectNumber stays 0 when LokalitetsNumre has no row whose ObjektID equals the
                // OID. If several rows match, the first one wins.
                int objectNumber = 0;
                DataRow tempObjektNummer = m_DataFromLokalitetsNumre.Tables[0].AsEnumerable().FirstOrDefault(r => r.Field<int>("ObjektID") == (int)tidstabel.OID);
                if (tempObjektNummer != null)
                {
                    objectNumber = ConvertInt(tempObjektNummer, "ObjektNummer");
                }
                UpdateListAndWriteToLogFile(StoreTimetablesInXml(tidstabel, timetablePeriodes, tidstabelUndtagelser, objectNumber));
            }
            m_TextWriter.WriteEndElement();
        }

        /// <summary>
        /// Expands a period from Monday 00:00 to Monday 00:00 to cover the whole week.
        /// </summary>
        /// <param name="timePeriod">Time/timetable station</param>
        private void EnsureAllWeekTimePeriodeCorrect(ref TimetablePeriod timePeriod)
        {
            // Default tid (30.12.1899 00.00.00)
            DateTime defaultTime = DefaultTime();

            // Mandag
            if (timePeriod.BeginDay != CalendarPeriodType.Monday)
            {
                // A period that does not begin on Monday is left unchanged. The three checks below
                // return early in the same way, so only a period running from Monday at default
                // midnight to Monday at default midnight is altered.
                return;
            }
            // Mandag
            if (timePeriod.EndDay != CalendarPeriodType.Monday)
            {
                return;
            }
            // 30.12.1899 00.00.00
            if (!timePeriod.BeginTime.Equals(defaultTime))
            {
                // DateTime.Equals compares ticks, so the time must be exactly 00:00:00 on
                // 30.12.1899; the same clock time on any other date does not match.
                return;
            }
            // 30.12.1899 00.00.00
            if (!timePeriod.EndTime.Equals(defaultTime))
            {
                // When this last check passes, the end moves forward. For example, Monday 00:00:00
                // to Monday 00:00:00 becomes Monday 00:00:00 to Sunday 23:59:59, both still dated
                // 30.12.1899.
                return;
            }
            // Søndag
            timePeriod.EndDay = CalendarPeriodType.Sunday;
            // 30.12.1899 23.59.59
            timePeriod.EndTime = DefaultTime(23, 59, 59);
        }

        /// <summary>
        /// Default date (30.12.1899) with the given time of day.
        /// </summary>
        private DateTime DefaultTime(int hour = 0, int minute = 0, int second = 0)
        {
            // 30.12.1899 is day zero of the OLE Automation date format, which is the date Access
            // gives time-only values. The constructor throws ArgumentOutOfRangeException for an
            // hour above 23 or a minute or second above 59.
            return new DateTime(1899, 12, 30, hour, minute, second);
        }

        /// <summary>
        /// Importerer Sikkerhedsniveautidstabeller fra importKlasse til XML.
        /// </summary>
        private void ImportSikkerhedsniveauTidstabellerFromAccess()
        {
            m_IdCounterXml = 0;
            // One SecurityLevelTimetables element wraps all rows and is closed even after Running
            // stops the loop.
            m_TextWriter.WriteStartElement("SecurityLevelTimetables");
            foreach (DataRow row in m_DataFromSikkerhedsniveauTidstabeller.Tables[0].Rows)
            {
                if (!Running)
                {
                    break;
                }
                // The OID read from ID is used to select this timetable's level changes and
                // exceptions and to look up its object number.
                SecurityTimetable sikkerhedsniveauTidstabel = new SecurityTimetable
                {
                    ObjectName = row["Navn"].ToString(),
                    Note = row["Note"].ToString(),
                    OID = ConvertUInt(row, "ID")
                };

                List<SecurityTimetableLevel> sikkerhedsniveauSkifte = new List<SecurityTimetableLevel>();
                foreach (DataRow niveauSkift in m_DataFromSikkerhedsNiveauskift.Tables[0].Select("SikkerhedsniveautidstabelID = " + sikkerhedsniveauTidstabel.OID.ToString()))
                {
                    SecurityTimetableLevel skift = new SecurityTimetableLevel();
                    // Dag indexes this 16-entry table, so a value above 15 throws
                    // IndexOutOfRangeException. The entry's text is then parsed into
                    // CalendarPeriodType, with NoSelection when the parse fails.
                    uint[] dayNumberConvert = { 0, 1, 2, 3, 4, 5, 6, 7, 0, 0, 8, 9, 10, 11, 12, 13 };
                    uint tempNumber = ConvertUInt(niveauSkift, "Dag");
                    tempNumber = dayNumberConvert[tempNumber];
                    skift.Day = tempNumber.ToString().TryGetParsedEnumValue<CalendarPeriodType>(out var tempEnum) ? tempEnum : CalendarPeriodType.NoSelection;

                    // The text of the Niveau column is parsed into SecurityLevelType, and anything
                    // that does not parse becomes V.
                    skift.SecurityLevel = niveauSkift["Niveau"].ToString().TryGetParsedEnumValue<SecurityLevelType>(out var tempSecurityEnum) ? tempSecurityEnum : SecurityLevelType.V;
                    skift.Time = ConvertDateTime(niveauSkift, "Tidspunkt");

                    sikkerhedsniveauSkifte.Add(skift);
                }
                List<TimetableException> sikkerhedsniveauTidstabelUndtagelser = new List<TimetableException>();
                // Unlike in the timetable import, exceptions are read straight from their own
                // table by TidstabelID and built here.
                foreach (DataRow tempException in m_DataFromSikkerhedsniveauTidstabelUndtagelser.Tables[0].Select("TidstabelID = " + sikkerhedsniveauTidstabel.OID.ToString()))
                {
                    TimetableException undtagelse = new TimetableException
                    {
                        Active = ConvertBool(tempException, "Aktiv")
                    };

                    // Argument's meaning depends on Funktion: it is turned into a level for 1,
                    // used as another security timetable's ID for 2, and turned into a special-day
                    // calendar period type for 3. Any other Funktion matches no case, and Function
                    // stays as the new exception has it.
                    uint funktion = ConvertUInt(tempException, "Funktion");
                    int argument = ConvertInt(tempException, "Argument");
                    // Funktion
                    switch (funktion)
                    {
                        //Konstant sikkerhedsniveau
                        case 1:
                            undtagelse.Function = ExceptionFunctionSecurityTimetable.ConstantLevel(GetSecurityLevelType(argument));
                            break;
                        // Brug af sikkerhedstidstabel
                        case 2:
                            undtagelse.Function = ExceptionFunctionSecurityTimetable.UseOtherSecurityTimetable(argument);
                            break;
                        // Brug af specialdagskalender
                        case 3:
                            undtagelse.Function = ExceptionFunctionSecurityTimetable.UseSpecialDayCalendar(GetSpecialDayCalendarPeriodType(argument));
                            break;
                    }
                    undtagelse.Name = tempException["Navn"].ToString();
                    // PeriodeStart and PeriodeSlut become the exception's first period through
                    // SetFirstPeriod.
                    undtagelse.SetFirstPeriod(ConvertDateTime(tempException, "PeriodeStart"), ConvertDateTime(tempException, "PeriodeSlut"));
                    undtagelse.Priority = ConvertInt(tempException, "Prioritet");
                    undtagelse.PeriodOid = ConvertUInt(tempException, "PeriodeID");

                    sikkerhedsniveauTidstabelUndtagelser.Add(undtagelse);
                }
                int objectNumber = 0;
                DataRow tempObjektNummer = m_DataFromLokalitetsNumre.Tables[0].AsEnumerable().FirstOrDefault(r => r.Field<int>("ObjektID") == (int)sikkerhedsniveauTidstabel.OID);
                if (tempObjektNummer != null)
                {
                    // This call passes 1 as a third argument to ConvertInt, which the timetable
                    // import does not. objectNumber still stays 0 when no row matches.
                    objectNumber = ConvertInt(tempObjektNummer, "ObjektNummer", 1);
                }
                UpdateListAndWriteToLogFile(StoreSecurityLevelTimetablesInXml(sikkerhedsniveauTidstabel, sikkerhedsniveauSkifte, sikkerhedsniveauTidstabelUndtagelser, objectNumber));
            }
            m_TextWriter.WriteEndElement();
        }

        /// <summary>
        /// Importerer fra importKlasse Fremmede Undtagelsesperioder til XML.
        /// </summary>
        private void ImportUndtagelsesPerioderFromAccess()
        {
            m_IdCounterXml = 0;
            // The SharedExceptionPeriods element is written only when rows exist, so an empty
            // table leaves no element at all. This loop has no Running check.
            if (m_DataFromUndtagelsesPerioder.Tables[0].Rows.Count > 0)
            {
                m_TextWriter.WriteStartElement("SharedExceptionPeriods");
                foreach (DataRow tempDataRow in m_DataFromUndtagelsesPerioder.Tables[0].Rows)
                {
                    dbSharedExceptionPeriod fremmedeUndtagelsesPeriode = new dbSharedExceptionPeriod(50)
                    {
                        ObjectName = tempDataRow["Navn"].ToString(),
                        OID = ConvertUInt(tempDataRow, "ID")
                    };
                    // Each row yields one shared period holding a single exception that spans
                    // PeriodeStart to PeriodeSlut.
                    fremmedeUndtagelsesPeriode.ExceptionContainer.Add(new dbException(
                        ConvertDateTime(tempDataRow, "PeriodeStart"),
                        ConvertDateTime(tempDataRow, "PeriodeSlut"),
                        string.Empty));
                    UpdateListAndWriteToLogFile(StoreSharedExceptionPeriodsInXml(fremmedeUndtagelsesPeriode));
                }
                m_TextWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Importerer DasGrupper fra importKlasse til XML.
        /// </summary>
        private void ImportDasGruppeFromAccess()
        {
            m_IdCounterXml = 0;
            m_TextWriter.WriteStartElement("DASGroups");

            // m_Alarmomraader is emptied first, so afterwards it holds only the names of the
            // groups read in this pass, keyed by OID.
            m_Alarmomraader.Clear();

            foreach (DataRow dasTempDataRow in m_DataFromAlarmomraader.Tables[0].Rows)
            {
                if (!Running)
                {
                    break;
                }
                dbDASGroup dasGruppe = new dbDASGroup();
                dbAlarmSetup alarmeTempDataRow = new dbAlarmSetup();

                dasGruppe.ObjectName = dasTempDataRow["Navn"].ToString();
                dasGruppe.Note = dasTempDataRow["Note"].ToString();
                dasGruppe.OverDasOid = ConvertUInt(dasTempDataRow, "OverAlarmOmråde");
                dasGruppe.OID = ConvertUInt(dasTempDataRow, "ID");
                dasGruppe.AlarmSetupOID = ConvertUInt(dasTempDataRow, "Alarm");
                // Convert.ToByte throws OverflowException for values above 255 and
                // InvalidCastException for DBNull, so AlarmområdeNummer must be a filled-in number
                // from 0 to 255.
                byte dasAddress = Convert.ToByte(dasTempDataRow["AlarmområdeNummer"]);
                m_Alarmomraader.Add(dasGruppe.OID, dasGruppe.ObjectName);

                // The alarm setup comes from the Alarmer row whose ID equals the group's Alarm
                // value. Without a match, the default dbAlarmSetup created above is stored with no
                // DASType set.
                DataRow tempAlarmer = m_DataFromAlarmer.Tables[0].AsEnumerable().FirstOrDefault(r => r.Field<int>("ID") == (int)dasGruppe.AlarmSetupOID);
                if (tempAlarmer != null)
                {
                    alarmeTempDataRow = GetDataFromAlarmer(tempAlarmer);
                    alarmeTempDataRow.DASType = DASType.DasGroup;
                }
                UpdateListAndWriteToLogFile(StoreDasGroupsInXml(dasGruppe, alarmeTempDataRow, dasAddress));
            }
            m_TextWriter.WriteEndElement();
        }

        /// <summary>
        /// Importerer Lokaliteter fra importKlasse til XML.
        /// </summary>
        private void ImportLokaliteterFromAccess()
        {
            m_IdCounterXml = 0;
            m_TextWriter.WriteStartElement("Locations");
            foreach (DataRow row in m_DataFromLokaliteter.Tables[0].Rows)
            {
                if (!Running)
                {
                    break;
                }
                Gateway lokalitet = new Gateway();
                GatewayConnector forbindelseForLokalitet = new GatewayConnector();
                lokalitet.ObjectName = row["Navn"].ToString();
                lokalitet.Note = row["Note"].ToString();

                lokalitet.PollingActive = ConvertBool(row, "Polles");
                lokalitet.PollingIntervalTime = ConvertDateTime(row, "PollingPauseTid");
                lokalitet.PollingStartTime = ConvertDateTime(row, "PollingStartTidspunkt");
                lokalitet.PollingEndTime = ConvertDateTime(row, "PollingStopTidspunkt");

                uint forbindelsesnummerLokalitet = ConvertUInt(row, "ForbindelseNummer");
                // PollingsType 2 selects encrypted polling and any other value selects standard
                // polling. The cast requires the column to hold an int.
                forbindelseForLokalitet.PollingMethod = (int)row["PollingsType"] == 2 ? PollingMethod.Encrypt : PollingMethod.Standard;
                lokalitet.OID = ConvertUInt(row, "ID");
                // Modemopsætning chooses the connection: 2 means network, while 0 (direct serial)
                // and 1 (modem) both use a COM port.
                int modem = ConvertInt(row, "Modemopsætning"); // Modemopsætning

                if (modem == 2)
                {
                    // 0:DirekteForbundet | 1:ModemForbundet | 2:NetvaerkIP
                    string ipAdress = row["ModemTelefonNummer"].ToString();
                    // For network locations, ModemTelefonNummer holds host and port split at the
                    // first colon. For host:9000, Hostname gets host and port gets ':9000', whose
                    // colon is trimmed before conversion.
                    string port = ipAdress.Remove(0, ipAdress.IndexOf(':'));
                    lokalitet.Hostname = ipAdress.Remove(ipAdress.IndexOf(':'));

                    // Hvis den er under 1024 og over max
                    if (Convert.ToInt32(port.TrimStart(':')) < 1024 ||
                        Convert.ToInt32(port.TrimStart(':')) > 65535)
                    {
                        lokalitet.IPPort = 7211;
                    }
                    else
                    {
                        lokalitet.IPPort = Convert.ToUInt16(port.TrimStart(':'));
                    }
                    lokalitet.IPEncryptionKey = row["Kryptograferingsnøgle"].ToString();
                    forbindelseForLokalitet.ConnectionMethod = LocalityConnectionType.Network;
                }
                else
                {
                    // For serial and modem setups, the COM port comes from the connection row
                    // whose ForbindelseNummer equals the location's, compared as bytes. If there
                    // is no such row, or if Modemopsætning is not 0, 1 or 2, ConnectionMethod and
                    // PortNumber stay as a new GatewayConnector has them.
                    DataRow dataLokalitetsForbindelser = m_DataFromLokalitetsForbindelser.Tables[0].AsEnumerable().FirstOrDefault(
                        r => r.Field<byte>("ForbindelseNummer") == (byte)forbindelsesnummerLokalitet);
                    if (dataLokalitetsForbindelser != null)
                    {
                        // COM port
                        forbindelseForLokalitet.PortNumber = (byte)dataLokalitetsForbindelser["COMPortNo"];
                        // Hvis den ikke er forbundet
                        if (modem == 0)
                        {
                            forbindelseForLokalitet.ConnectionMethod = LocalityConnectionType.DirectSerial;
                        }
                        // Hvis den har modem forbundet
                        else if (modem == 1)
                        {
                            lokalitet.ModemPhoneNumber = row["ModemTelefonNummer"].ToString();
                            forbindelseForLokalitet.ConnectionMethod = LocalityConnectionType.Modem;
                        }
                    }
                }
                UpdateListAndWriteToLogFile(StoreLocalitiesInXml(lokalitet, forbindelseForLokalitet));
            }
            m_TextWriter.WriteEndElement();
        }
        #endregion
    }
}
