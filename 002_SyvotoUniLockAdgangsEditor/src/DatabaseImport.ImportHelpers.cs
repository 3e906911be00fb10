/*
 * Helpers for an import form that runs XML or CSV imports into the UniLock database and then
 * builds XML export text from legacy tables. An import runs through CsvFile or an XML counterpart:
 * it attaches the log handler, flags the form as importing, and starts the importer only if the
 * service reports both databases attached and connected; FinalizeImport then restores the UI,
 * clears the flags, sets the done signal and logs the operator out. Lookup helpers resolve legacy
 * IDs to names from cached DataSets and dictionaries, loading some on first use. A file copy
 * helper keeps a copy of each imported file in the history folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Threading;
using System.Data.SqlClient;
using System.ServiceModel;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.Poller;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib.SpecialDayCalendars;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.CommonClassLib.LogFile;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Export;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Setup;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class DatabaseImport : _UIBaseWithMinimumSize, IPositionedForm, IULForm
    {
        #region Importering
         /// <summary>
         /// Subscribes the XML importer's log to the form list and log file, switches the UI into
         /// importing mode, and starts the importer only after the database check passes; the
         /// persons-only flag is passed on through ImportSetupXml.
         /// </summary>
         private void XmlFile_exe()
        {
            // The handler must be attached before Execute so entries written during the import
            // reach the list and the log file.
            m_XmlImport.WriteLog += UpdateListAndWriteToLogFile;

            Importing = true;

            UpdateStatusStrip(string.Format(UnilockResources.STATUS_IMPORT_SOURCE_START, LogFileFormattingUtils.GetDataStorageDescription(DataStorageType.FileXml)));
            ProgressBarControl(true);
            UpdateButtonStatus(false);

            // If the check fails, the check itself logs the attachment error and nothing is
            // imported, but the caller's finalization still runs.
            if (IsDatabaseConnectionOk())
            {
                m_XmlImport.Execute(new ImportSetupXml(m_ImportPersonsOnly));
            }
        }

        /// <summary>
        /// Ends an import whatever its outcome: the progress bar stops, the status text is shown,
        /// and the flags are cleared before the done signal is set, so a thread woken by the signal
        /// already sees Importing and Running as false.
        /// </summary>
        private void FinalizeImport(string statusText)
        {
            ProgressBarControl(false);
            UpdateStatusStrip(statusText);

            Importing = false;
            Running = false;
            ImportSignalSet();
            // The operator session is closed after every import, so the editor's login must be
            // reset as well.
            OperatorSession.Logout(LogoutReason.Command);
            // Only acts when an Editor form is open; EnableLogin is called through SafeInvoker
            // with this form, because the import may finish off the UI thread.
            if (WindowManager.Workspace.FindForm<Editor>() is Editor ede)
            {
                SafeInvoker.Call(new Action(() =>
                {
                    ede.EnableLogin(false);
                }), this, null);
            }
        }

        /// <summary>
        /// Wrapper that guarantees cleanup: an exception from the CSV import is only traced, and
        /// the finally block always finalizes with the CSV end status and clears the importer's
        /// Running flag, even when the database check stopped the import.
        /// </summary>
        private void CsvFile()
        {
            try
            {
                CsvFile_exe();
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(e.Message));
            }
            finally
            {
                FinalizeImport(string.Format(UnilockResources.STATUS_IMPORT_SOURCE_END, LogFileFormattingUtils.GetDataStorageDescription(DataStorageType.FileCsv)));
                m_CsvImport.Running = false;
            }
        }

        /// <summary>
        /// Same sequence as the XML start: log handler, importing flag, start status, progress bar
        /// on, buttons off, then Execute with a null setup only if the database connection check
        /// succeeds.
        /// </summary>
        private void CsvFile_exe()
        {
            m_CsvImport.WriteLog += UpdateListAndWriteToLogFile;

            Importing = true;

            UpdateStatusStrip(string.Format(UnilockResources.STATUS_IMPORT_SOURCE_START, LogFileFormattingUtils.GetDataStorageDescription(DataStorageType.FileCsv)));
            ProgressBarControl(true);
            UpdateButtonStatus(false);

            if (IsDatabaseConnectionOk())
            {
                m_CsvImport.Execute(null);
            }
        }

        /// <summary>
        /// Prepares the done signal before an import: the AutoResetEvent is created unsignalled on
        /// first use and reset on later runs, so a waiter cannot pass on a signal left from the
        /// previous import.
        /// </summary>
        private void ImportSignalReset()
        {
            if (m_ImportDoneSignal == null)
            {
                m_ImportDoneSignal = new AutoResetEvent(false);
            }
            else
            {
                m_ImportDoneSignal.Reset();
            }
        }

        /// <summary>
        /// Does nothing if the signal was never created; an AutoResetEvent releases one waiting
        /// thread and then resets itself.
        /// </summary>
        private void ImportSignalSet()
        {
            if (m_ImportDoneSignal != null)
            {
                m_ImportDoneSignal.Set();
            }
        }

        #endregion

        #region Xml tekst

        /// <summary>
        /// Writes name and value pairs from attributesAndValues, where even indexes are attribute
        /// names and odd indexes are values. Integer division sets the pair count, so a 5-element
        /// array writes 2 attributes and ignores the last element.
        /// </summary>
        private void InsertAttributesAndValues(string startElement, string startAttribute, string[] attributesAndValues)
        {
            // The startElement is opened but not closed here, so the caller must write its end
            // element later; only the startAttribute element is closed.
            if (!string.IsNullOrEmpty(startElement))
            {
                m_TextWriter.WriteStartElement(startElement);
            }

            if (!string.IsNullOrEmpty(startAttribute))
            {
                m_TextWriter.WriteStartElement(startAttribute);
            }

            for (int a = 0; a < attributesAndValues.Count()/2; a++)
            {
                m_TextWriter.WriteStartAttribute(attributesAndValues[2*a]);
                // Each value goes through RemoveIllegalChars first, because the writer rejects
                // control characters.
                m_TextWriter.WriteString(RemoveIllegalChars(attributesAndValues[2*a + 1]));
            }

            m_TextWriter.WriteEndAttribute();

            if (!string.IsNullOrEmpty(startAttribute))
            {
                m_TextWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes an element named element with a single attribute holding the cleaned value and
        /// closes it right away; an optional startElement is opened first and, as with the method
        /// above, is left open for the caller to close.
        /// </summary>
        private void InsertAttribute(string startElement, string element, string attribute, string elementValue)
        {
            if (!string.IsNullOrEmpty(startElement))
            {
                m_TextWriter.WriteStartElement(startElement);
            }
            m_TextWriter.WriteStartElement(element);
            m_TextWriter.WriteAttributeString(attribute, RemoveIllegalChars(elementValue));
            m_TextWriter.WriteEndElement();

        }

        /// <summary>
        /// Returns null for null input; otherwise each control character other than tab, line feed
        /// and carriage return becomes '?', because XML 1.0 does not allow those characters. For
        /// example, "A\x01B" becomes "A?B".
        /// </summary>
        private string RemoveIllegalChars(string source)
        {
            string newString = null;
            if (source != null)
            {
                newString = System.Text.RegularExpressions.Regex.Replace(source, @"[\x00-\x08\x0B\x0C\x0E-\x1F]", "?");

                // Only a changed string is traced, and the trace shows the cleaned text, not the
                // original.
                if (newString != source)
                {
                    SyvotoTrace.Tracer.TraceInformation("DatabaseImport::RemoveIllegalChars  Illegal chars detected in  '{0}'", newString);
                }
            }
            return newString;
        }

        #endregion

        /// <summary>
        /// Maps a table enum member to its table name in the legacy database, including the x_ and
        /// y_ prefixed system tables; PrioritetsLister and GruppePrioritetsLister resolve to the
        /// same table.
        /// </summary>
        private string GetAccessTableNameFromType(DatabaseImport.DatabaseTabel table)
        {
            switch (table)
            {
                case DatabaseImport.DatabaseTabel.Alarmer:
                    return "Alarmer";
                case DatabaseImport.DatabaseTabel.Alarmomraader:
                    return "Alarmområder";
                case DatabaseImport.DatabaseTabel.AlarmRettigheder:
                    return "AlarmRettigheder";
                case DatabaseImport.DatabaseTabel.Grupper:
                    return "Grupper";
                case DatabaseImport.DatabaseTabel.GyldighedsPerioder:
                    return "GyldighedsPerioder";
                case DatabaseImport.DatabaseTabel.InputOpsaetning:
                    return "InputOpsætning";
                case DatabaseImport.DatabaseTabel.KPunkter:
                    return "K_Punkter";
                case DatabaseImport.DatabaseTabel.Kalenderdage:
                    return "Kalenderdage";
                case DatabaseImport.DatabaseTabel.LogOpsaetninger:
                    return "LogOpsætninger";
                case DatabaseImport.DatabaseTabel.Lokaliteter:
                    return "Lokaliteter";
                case DatabaseImport.DatabaseTabel.LokalitetsForbindelser:
                    return "LokalitetsForbindelser";
                case DatabaseImport.DatabaseTabel.Modemopsaetninger:
                    return "Modemopsætninger";
                case DatabaseImport.DatabaseTabel.Noegler:
                    return "Nøgler";
                case DatabaseImport.DatabaseTabel.Noeglesaet:
                    return "Nøglesæt";
                case DatabaseImport.DatabaseTabel.OperatoerAdgangskodeOprettet:
                    return "OperatørAdgangskodeOprettet";
                case DatabaseImport.DatabaseTabel.OperatoerOpsaetninger:
                    return "OperatørOpsætninger";
                case DatabaseImport.DatabaseTabel.OperatoerRettigheder:
                    return "OperatørRettigheder";
                case DatabaseImport.DatabaseTabel.OutputOpsaetning:
                    return "OutputOpsætning";
                case DatabaseImport.DatabaseTabel.Personer:
                    return "Personer";
                case DatabaseImport.DatabaseTabel.SikkerhedsNiveauskift:
                    return "SikkerhedsNiveauskift";
                case DatabaseImport.DatabaseTabel.SikkerhedsniveauTidstabeller:
                    return "SikkerhedsniveauTidstabeller";
                case DatabaseImport.DatabaseTabel.SikkerhedsniveauTidstabelUndtagelser:
                    return "SikkerhedsniveauTidstabelUndtagelser";
                case DatabaseImport.DatabaseTabel.Specialdage:
                    return "Specialdage";
                case DatabaseImport.DatabaseTabel.Specialdagskalendere:
                    return "Specialdagskalendere";
                case DatabaseImport.DatabaseTabel.Tidstabeller:
                    return "Tidstabeller";
                case DatabaseImport.DatabaseTabel.TidstabelUndtagelser:
                    return "TidstabelUndtagelser";
                case DatabaseImport.DatabaseTabel.TidsPerioder:
                    return "TidsPerioder";
                case DatabaseImport.DatabaseTabel.UndtagelsesPerioder:
                    return "UndtagelsesPerioder";
                case DatabaseImport.DatabaseTabel.FeltVisningsNavne:
                    return "y_FeltVisningsNavne";
                case DatabaseImport.DatabaseTabel.NavneFeltUdfyldning:
                    return "y_NavneFeltUdfyldning";
                case DatabaseImport.DatabaseTabel.ProgramOpsaetning:
                    return "y_ProgramOpsætning";
                case DatabaseImport.DatabaseTabel.VinduesListe:
                    return "y_VinduesListe";
                case DatabaseImport.DatabaseTabel.VinduesPositioner:
                    return "y_VinduesPositioner";
                case DatabaseImport.DatabaseTabel.DatabaseRevision:
                    return "x_DatabaseRevision";
                case DatabaseImport.DatabaseTabel.Doere:
                    return "Døre";
                case DatabaseImport.DatabaseTabel.GruppePrioritetsLister:
                    return "GruppePrioritetsLister";
                case DatabaseImport.DatabaseTabel.Adgangsrettigheder:
                    return "Adgangsrettigheder";
                case DatabaseImport.DatabaseTabel.DatoPeriode:
                    return "DatoPeriode";
                case DatabaseImport.DatabaseTabel.Lister:
                    return "Lister";
                case DatabaseImport.DatabaseTabel.PrioritetsLister:
                    return "GruppePrioritetsLister";
                case DatabaseImport.DatabaseTabel.FaellesPinKoder:
                    return "FællesPIN_Koder";
                case DatabaseImport.DatabaseTabel.LokalitetsNumre:
                    return "LokalitetsNumre";
                case DatabaseImport.DatabaseTabel.Omgivelser:
                    return "Omgivelser";
                case DatabaseImport.DatabaseTabel.PollerDataChanged:
                    return "x_PollerDataChanged";
            }

            // Any member without a case falls through to an empty name.
            return string.Empty;
        }

        #region LoadTables

        /// <summary>
        /// Fills the timetable cache once from the first table of the Tidstabeller DataSet, keyed
        /// by ID; later calls do nothing while the cache exists. A duplicate ID makes
        /// Dictionary.Add throw, which is not caught here.
        /// </summary>
        private void LoadTimeTables()
        {
            if (m_Tidstabeller == null)
            {
                m_Tidstabeller = new Dictionary<long, Timetable>();
                foreach (DataRow row in m_DataFromTidstabeller.Tables[0].Rows)
                {
                    var dt = new Timetable
                    {
                        ObjectName = row["Navn"].ToString(),
                        OID  = ConvertUInt(row, "ID"),
                        Note = row["Note"].ToString()
                    };

                    m_Tidstabeller.Add(dt.OID, dt);
                }
            }
        }

        /// <summary>
        /// Same lazy, one-time load as for timetables, but from the security-level timetables
        /// DataSet into its own cache.
        /// </summary>
        private void LoadSecuritylevelTimetables()
        {
            if (m_SikkerhedsniveauTidstabeller == null)
            {
                m_SikkerhedsniveauTidstabeller = new Dictionary<long, SecurityTimetable>();
                foreach (DataRow row in m_DataFromSikkerhedsniveauTidstabeller.Tables[0].Rows)
                {
                    var dt = new SecurityTimetable
                    {
                        ObjectName = row["Navn"].ToString(),
                        OID = ConvertUInt(row, "ID"),
                        Note = row["Note"].ToString()
                    };

                    m_SikkerhedsniveauTidstabeller.Add(dt.OID, dt);
                }
            }
        }

        /// <summary>
        /// Builds the exception list once from TidstabelUndtagelser. Each row is converted inside
        /// its own try, so a row whose conversion fails is traced and skipped while the remaining
        /// rows still load.
        /// </summary>
        private void LoadExceptionTimetables()
        {
            if (m_Undtagelser == null)
            {
                m_Undtagelser = new List<TimetableException>();
                foreach (DataRow row in m_DataFromTidstabelUndtagelser.Tables[0].Rows)
                {
                    try
                    {

                        var ete = new TimetableException {Name = row["Navn"].ToString()};
                        int argument = ConvertInt(row, "Argument");
                        uint functionType = ConvertUInt(row, "Funktion");
                        ete.PeriodOid = ConvertUInt(row, "PeriodeID");
                        // Only the first period is taken from the row's start and end columns.
                        ete.SetFirstPeriod(ConvertDateTime(row, "PeriodeStart"), ConvertDateTime(row, "PeriodeSlut"));
                        // Priority falls back to 1 when the column gives no value.
                        ete.Priority = ConvertInt(row, "Prioritet", 1);
                        ete.TimeTableOid = ConvertUInt(row, "TidstabelID");
                        ete.Active = ConvertBool(row, "Aktiv");

                        // Funktion 1 is split by argument: 0 gives ConstantOn and 1 gives
                        // ConstantOff. Funktion 1 with any other argument, or a Funktion outside 1
                        // to 3, leaves Function as the initializer left it.
                        if (functionType == 1 && argument == 0)
                        {
                            ete.Function = ExceptionFunctionTimetable.ConstantOn;
                        }
                        else if (functionType == 1 && argument == 1)
                        {
                            ete.Function = ExceptionFunctionTimetable.ConstantOff;
                        }
                        else if (functionType == 2)
                        {
                            // For Funktion 2 the argument is passed on as the other timetable's
                            // reference.
                            ete.Function = ExceptionFunctionTimetable.UseOtherTimetable(argument);
                        }
                        else if (functionType == 3)
                        {
                            // For Funktion 3 the argument is a legacy day number that is
                            // translated to a period type first, e.g. 12 becomes 10.
                            ete.Function = ExceptionFunctionTimetable.UseSpecialDayCalendar(GetSpecialDayCalendarPeriodType(argument));
                        }
                        m_Undtagelser.Add(ete);
                    }
                    catch (Exception exception)
                    {
                        SyvotoTrace.Tracer.TraceError("DatabaseImport::LoadExceptionTimetables  Exception  {0}  TidstabelUndtagelser={1}", exception.ToString(), row.ToString());
                    }
                }
            }
        }

        #endregion

        #region Get addtional from other tables

        /// <summary>
        /// Returns null, not an empty string, when the OID is not in the shared exception
        /// dictionary.
        /// </summary>
        private string GetSharedExceptionNameFromOid(long oid)
        {
            m_SharedExceptionPeriodAndOid.TryGetValue(oid, out var name);    
            return name;
        }

        /// <summary>
        /// Translates a legacy day number to a CalendarPeriodType: 0 to 9 pass through unchanged
        /// and 10 or more are lowered by 2, so 10 and 11 land on 8 and 9, and 14 becomes 12. A
        /// result the enum does not define gives DefaultDaytype.
        /// </summary>
        private CalendarPeriodType GetSpecialDayCalendarPeriodType(int dayNumber)
        {
            // For 0 - 9 kan overtages direkte, >= 10 er med verdier med 2 mindre
            int newValue = dayNumber < 10 ? dayNumber : dayNumber - 2;
            // Without this check the cast would silently produce an enum value that has no name.
            if (!Enum.IsDefined(typeof(CalendarPeriodType), newValue))
            {
                return CalendarPeriodType.DefaultDaytype;
            }
            return (CalendarPeriodType)newValue;
        }

        /// <summary>
        /// Casts a stored security level to the enum, falling back to Trace for any value the enum
        /// does not define.
        /// </summary>
        private static SecurityLevelType GetSecurityLevelType(int securityLevel)
        {
            if (!Enum.IsDefined(typeof(SecurityLevelType), securityLevel))
            {
                return SecurityLevelType.Trace;
            }

            return (SecurityLevelType)securityLevel;
        }

        /// <summary>
        /// Looks the period type up among the period types of the first special-day calendar and
        /// returns its enum name; a type that is not configured there gives an empty string, not
        /// the name.
        /// </summary>
        private string GetSpecialDayCalendarPeriodeTypeXmlName(CalendarPeriodType periodeType)
        {
            var dct = m_PeriodTypes.Get(SpecialDayCalendarsUtils.GetFirstOid(), t => t.PeriodType == periodeType);
            if (dct == null)
            {
                return string.Empty;
            }

            return Enum.GetName(typeof(CalendarPeriodType), dct.PeriodType);
        }

        /// <summary>
        /// Returns null when the OID is not in the K-point dictionary.
        /// </summary>
        private string GetKpunktNameFromOid(long oid)
        {
            m_KpunkterAndOid.TryGetValue(oid, out var name);    
            return name;
        }

        /// <summary>
        /// Translates the stored key type byte: 0 gives UniKey, 3 gives DESCodeFromSyvoto and 5
        /// gives DESCodeFromCustomer. Every other value, such as 1, 2 or 4, also gives UniKey.
        /// </summary>
        private string GetKeyTypeNameFromOldID(byte keyType)
        {
            string keyTypeString;
            switch (keyType)
            {
                case 0:
                    keyTypeString = KeyCalculationType.UniKey.ToString();
                    break;
                case 3:
                    keyTypeString = KeyCalculationType.DESCodeFromSyvoto.ToString();
                    break;
                case 5:
                    keyTypeString = KeyCalculationType.DESCodeFromCustomer.ToString();
                    break;
                default:
                    keyTypeString = KeyCalculationType.UniKey.ToString(); // Default UniKey
                    break;
            }
            return keyTypeString;
        }

        /// <summary>
        /// Loads the timetable cache on first use, then returns the cached name; an unknown OID
        /// gives an empty string.
        /// </summary>
        private string GetTimetableNameFromOid(long oid)
        {
            string name = string.Empty;
            if (m_Tidstabeller == null)
            {
                LoadTimeTables();
            }
            if (m_Tidstabeller != null && m_Tidstabeller.TryGetValue(oid, out var dt))
            {
                name = dt.ObjectName;
            }
            return name;
        }

        /// <summary>
        /// Same lazy lookup as for timetables, but from the security-level timetable cache.
        /// </summary>
        private string GetSecLevelTimetableNameFromOid(long oid)
        {
            string name = string.Empty;
            if (m_SikkerhedsniveauTidstabeller == null)
            {
                LoadSecuritylevelTimetables();
            }
            if (m_SikkerhedsniveauTidstabeller != null && m_SikkerhedsniveauTidstabeller.TryGetValue(oid, out var dt))
            {
                name = dt.ObjectName;
            }
            return name;
        }

        /// <summary>
        /// Returns null when the OID has no entry in the alarm area dictionary.
        /// </summary>
        private string GetDasGroupNameFromOid(long oid)
        {
            m_Alarmomraader.TryGetValue(oid, out var name);
            return name;
        }

        /// <summary>
        /// Builds an alarm setup from one Alarmer row. Columns read through Convert.ToByte and
        /// Convert.ToUInt16 throw on DBNull or out-of-range values; only the two columns tested
        /// with "is byte" fall back to 0.
        /// </summary>
        private dbAlarmSetup GetDataFromAlarmer(DataRow alarm)
        {
            var das = new dbAlarmSetup()
                          {
                              OID = ConvertUInt(alarm, "ID")
                          };
            das.ObjectName = alarm["Navn"].ToString();
            //! 128 i AlarmUdgang betyder plus. MUST HAVE - IMPORTANT
            das.AlarmUdgang = Convert.ToByte(alarm["AlarmUdgang"]);
            // Bit 128 set means the output is not active, and the mask then keeps only the low 4
            // bits as the output number. For example, 131 gives AlarmUdgangAktiv false and
            // AlarmUdgang 3, and 5 gives true and 5; bits 16 to 64 are dropped as well.
            das.AlarmUdgangAktiv = (das.AlarmUdgang & 128) == 0;
            das.AlarmUdgang &= 15;
            // A true Gyldig flag marks a DAS; any other value marks a group.
            das.DASType = ConvertBool(alarm, "Gyldig") ? DASType.DAS : DASType.Group;
            das.ForsinketOplaasningAktiv = ConvertBool(alarm, "OplåsningsforsinkelseBruges");
            das.ForsinketOplaasningstid = Convert.ToByte(alarm["Oplåsningsforsinkelse"]);
            das.ForsinketTilkobling = Convert.ToUInt16(alarm["Tilkoblingsforsinkelse"]);
            das.FrakobleVedArbejdstidStart = ConvertBool(alarm, "FrakobleAlarmVedStartAfIkketilkoblingsPeriode");
            das.GulLysdiodeStatus = Convert.ToByte(alarm["GulLEDTilkoblingsStatusVisesVedvarende"]);
            int koebetid = Convert.ToInt16(alarm["Købetid"]);
            // A negative value is replaced by 1 before scaling.
            if (koebetid < 0)
            {
                koebetid = 1;
            }
            // The stored value is multiplied by 60, so 5 gives 300 and a negative value gives 60.
            // The result is cast to UInt16, so values above 1092 wrap around.
            das.Koebetid = (UInt16)(koebetid * 60);
            das.PrealarmManuelTilkobling = ConvertBool(alarm, "PrealarmVedManuelTilkobling");
            das.PrealarmOfftid = Convert.ToUInt16(alarm["PreAlarmPauseTid"]);
            das.PrealarmOntid = Convert.ToUInt16(alarm["PreAlarmLydTid"]);
            das.PreAlarmTid = Convert.ToUInt16(alarm["PreAlarmTid"]);
            // 128 i PreAlarmUdgang betyder plus. MUST HAVE - IMPORTANT 
            das.PreAlarmUdgang = Convert.ToByte(alarm["PreAlarmUdgang"]);
            // Same bit 128 and low-nibble split as for the alarm output.
            das.PreAlarmUdgangAktiv = (das.PreAlarmUdgang & 128) == 0;
            das.PreAlarmUdgang &= 15;
            das.StjernetalManuelTilkobling = Convert.ToByte(alarm["AlarmtilkoblingsStjernetal"]);
            // A value of any type other than a boxed byte, including DBNull or a wider integer
            // type, is treated as 0.
            if (alarm["AlarmTotalTilkoblingsStjernetal"] is byte)
            {
                das.StjernetalTotalTilkobling = Convert.ToByte(alarm["AlarmTotalTilkoblingsStjernetal"]);
            }
            else
            {
                das.StjernetalTotalTilkobling = 0;
            }
            das.StjernetalTotalTilkoblingAktiv = ConvertBool(alarm, "AlarmTotalTilkoblingsStjernetalBruges");
            das.TidsforskudtTilkoblingTilladt = ConvertBool(alarm, "TidsprogrammeringAfDASTilkobling");
            // Same byte-only test; DBNull or another type gives input 0, which then reads as
            // active.
            if (alarm["AlarmTilbagemeldingsIndgang"] is byte)
            {
                das.TilbagemeldingIndgang = Convert.ToByte(alarm["AlarmTilbagemeldingsIndgang"]);
            }
            else
            {
                das.TilbagemeldingIndgang = 0;
            }
            // 128 i TilbagemeldingIndgang betyder plus. MUST HAVE - IMPORTANT             
            das.TilbagemeldingIndgangAktiv = (das.TilbagemeldingIndgang & 128) == 0;
            das.TilbagemeldingIndgang &= 15;

            var udlaesKoebetid = ConvertBool(alarm, "UdlæserKøberIkkeTid");
            var udlaesOplaas = ConvertBool(alarm, "UdlæserOplåserIkke");

            // Combines the two reader flags into one code: 1 when only UdlæserKøberIkkeTid is set,
            // 2 when only UdlæserOplåserIkke is set, and 0 when both or neither are set.
            if (udlaesKoebetid && !udlaesOplaas)
            {
                das.UdlaeserFunktion = 1;
            }
            else if (!udlaesKoebetid && udlaesOplaas)
            {
                das.UdlaeserFunktion = 2; ;
            }
            else
            {
                das.UdlaeserFunktion = 0;
            }

            das.TilbagemeldingAktiv = ConvertBool(alarm, "DASGruppeAlarmTilbagemeldingBruges");
            // Only the timetable OIDs are stored here; their names are resolved later through the
            // timetable lookups.
            das.ArbejdsTidstabel_OID = ConvertUInt(alarm, "IkketilkoblingsPerioder");
            das.BagstopperTidstabel_OID = ConvertUInt(alarm, "BagstopperTidstabel");
            return das;
        }

        /// <summary>
        /// Scans the Lokaliteter rows in order and returns the first matching name, or an empty
        /// string when no row has that ID; each call repeats the scan.
        /// </summary>
        private string GetLocationFromOid(uint oid)
        {
            string name = string.Empty;
            var result = m_DataFromLokaliteter.Tables[0].AsEnumerable().FirstOrDefault(r => r.Field<int>("ID") == oid);
            if (result != null)
            {
                name = result["Navn"].ToString();
            }
            return name;
        }

        /// <summary>
        /// Same linear lookup against the Grupper table.
        /// </summary>
        private string GetPersonGroupAccessRightNameFromOid(long oid)
        {
            string name = string.Empty;
            var result = m_DataFromGrupper.Tables[0].AsEnumerable().FirstOrDefault(r => r.Field<int>("ID") == oid);
            if (result != null)
            {
                name = result["Navn"].ToString();
            }
            return name;
        }

        /// <summary>
        /// Same linear lookup against the Alarmomraader DataSet. GetDasGroupNameFromOid uses the
        /// dictionary instead and returns null on a miss.
        /// </summary>
        private string GetDasNameFromOid(long oid)
        {
            string name = string.Empty;
            var result = m_DataFromAlarmomraader.Tables[0].AsEnumerable().FirstOrDefault(r => r.Field<int>("ID") == oid);
            if (result != null)
            {
                name = result["Navn"].ToString();
            }
            return name;
        }

        #endregion

        /// <summary>
        /// All three conditions must hold: both databases attached, the database server status Ok,
        /// and the poller's connection to the database server Ok. On failure an import attachment
        /// error is written to the list and the log file before false is returned.
        /// </summary>
        private bool IsDatabaseConnectionOk()
        {
            bool result = Common.CommonClassLib.ServiceClients.ULServiceClient.UniqueInstance.SystemStatus.IsBothDatabasesAttached() && 
                            Common.CommonClassLib.ServiceClients.ULServiceClient.UniqueInstance.SystemStatus.Info.DBServerStatus == 
                            SystemInfoItemStatus.Ok && Common.CommonClassLib.ServiceClients.ULServiceClient.UniqueInstance.SystemStatus.Info.PollerToDBServerConnection ==
                            SystemInfoItemStatus.Ok;
            if (result == false)
            {
                UpdateListAndWriteToLogFile(LogFileItemData.DatabaseAttachmentError(DateTime.Now, string.Empty, LogFileItemFunction.SYSTEM_DATABASE_ATTACHMENT_ERROR_IMPORT));
            }
            return result;
        }

        #region Copy imported file

        /// <summary>
        /// Copies an import source file into the history folder. The method returns true once the
        /// copy step has run without an exception, even when CopyFile skipped the copy because
        /// source and target paths match; in every other case it logs why and returns false.
        /// </summary>
        private bool CopyImportFile(FileInfo sourceFile, out FileInfo targetFile)
        {
            string sourcePath = UnilockResources.EMPTY;
            string targetPath = UnilockResources.EMPTY;

            bool copyToTargetOk = false;
            targetFile = null;

            try
            {
                // A null source logs a not-stated error and a missing file logs a not-found error;
                // in both cases targetFile stays null.
                if (sourceFile == null)
                {
                    UpdateListAndWriteToLogFile(LogFileItemData.FileValidationNotStatedError(DateTime.Now, new LogFileObjectDescriptionDataStorage()));
                }
                else if (!File.Exists(sourceFile.FullName))
                {
                    UpdateListAndWriteToLogFile(LogFileItemData.FileValidationNotFoundError(DateTime.Now, sourceFile.FullName));
                }
                else
                {
                    string targetFileName = sourceFile.Name;
                    sourcePath = sourceFile.FullName;

                    // If the source path is the import log file's own name, the copy gets a
                    // "Source_" prefix, e.g. "data.xml" becomes "Source_data.xml".
                    if (ULServiceClient.UniqueInstance.Data.NameEqualsLogFileName(m_LogFileSetupImport, m_LogFileToken, sourcePath))
                    {
                        targetFileName = string.Format("{0}{1}", "Source_", targetFileName);
                    }

                    // The history folder is created on demand, so the first import works without
                    // the folder existing.
                    if (!Directory.Exists(m_HistoryFolder))
                    {
                        Directory.CreateDirectory(m_HistoryFolder);
                    }

                    // targetFile is assigned before the copy, so after a failed copy the out value
                    // may still hold the intended target.
                    targetFile = new FileInfo(Path.Combine(m_HistoryFolder, targetFileName));

                    targetPath = targetFile.FullName;

                    CopyFile(sourcePath, targetPath);

                    copyToTargetOk = true;
                }
            }
            catch (Exception ex)
            {
                // Any I/O exception is traced with both paths and logged as a copy error; it is
                // not rethrown.
                SyvotoTrace.Tracer.TraceError("ImportFileHandler::CopyImportFile  Exception  {0}  Source={1}  Target={2}", ex.ToString(), sourcePath, targetPath);
                UpdateListAndWriteToLogFile(LogFileItemData.FileCopyError(DateTime.Now, sourcePath, targetPath, ex.Message));
            }
            return copyToTargetOk;
        }

        /// <summary>
        /// Copies only when the paths differ and the source exists, and writes a copy-ok entry
        /// after the copy.
        /// </summary>
        private void CopyFile(string sourcePath, string targetPath)
        {
            if (sourcePath != targetPath)
            {
                if (File.Exists(sourcePath))
                {
                    // An existing target is first set to Normal attributes, so a read-only target
                    // does not make the overwrite fail.
                    if (File.Exists(targetPath))
                    {
                        // Gør filen skrivbar da Copy nægter at overskrive en Read-Only fil
                        File.SetAttributes(targetPath, FileAttributes.Normal);
                    }
                    // Overwrite is enabled, so an earlier copy of the same file in the history
                    // folder is replaced.
                    File.Copy(sourcePath, targetPath, true);
                    UpdateListAndWriteToLogFile(LogFileItemData.FileCopyOk(DateTime.Now, sourcePath, targetPath));
                }
            }
        }

        #endregion
    }
}
