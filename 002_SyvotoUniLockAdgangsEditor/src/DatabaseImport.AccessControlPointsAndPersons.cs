/*
 * Reads control points, person groups and persons from DataSets loaded out of an Access database
 * and writes each one as XML through m_TextWriter, under "Doors", "Groups" and "Persons" elements.
 * Each import method resets m_IdCounterXml, then walks its main table row by row and joins related
 * rows from other tables by OID or key-set number. The collected objects go to a Store…InXml
 * method, and the result of each is passed to UpdateListAndWriteToLogFile. The loops stop early
 * when Running turns false. Small Convert helpers turn an unreadable cell into a default value
 * instead of an exception.
 */
using Syvoto.General.Management;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Import af data fra Access databasen
    /// </summary>
    public partial class DatabaseImport : _UIBaseWithMinimumSize, IPositionedForm, IULForm
    {
        /// <summary>
        /// Builds one control point per row of m_DataFromKPunkter and gathers its common PIN, door
        /// monitoring, log setup, input and output setups, alarm setup and list memberships before
        /// storing it.
        /// </summary>
        private void ImportKPunkterFromAccess()
        {
            // The counter restarts at zero for every section, so IDs in the log count from 1
            // within "Doors".
            m_IdCounterXml = 0;
            m_TextWriter.WriteStartElement("Doors");

            // Filled here with OID and name for each control point; Add throws if two rows share
            // the same OID.
            m_KpunkterAndOid.Clear();
            foreach (DataRow row in m_DataFromKPunkter.Tables[0].Rows)
            {
                // The loop uses break, not return, so the closing "Doors" element is still written
                // when the import is stopped.
                if (!Running) { break; }

                var kPunkt = new dbKPunkt();
                uint faellesPINCodeID = 0;
                var dasSetup = new dbAlarmSetup();
                kPunkt.DefaultSikkerhedsNiveau = ConvertInt(row, "DefaultSikkerhedsNiveau", 0);
                kPunkt.DoerOplaasningsTid = ConvertInt(row, "DørOplåsningstid", 0);
                kPunkt.DoerSpaerretHvisAlarmTilkoblet = ConvertBool(row, "DørSpæretHvisAlarmTilkoblet");
                kPunkt.IDNummer = ConvertInt(row, "IDNummer", 0);
                // These fields are read with Convert directly rather than through the helpers, so
                // a DBNull or out-of-range cell raises an exception instead of falling back to a
                // default.
                kPunkt.LS10PalVersion = Convert.ToUInt16(row["LS10_PALVersion"]);
                kPunkt.LS10Revision = ConvertDateTime(row, "LS10_Revision");
                kPunkt.LS10SoftwareNr = Convert.ToUInt16(row["LS10_SoftwareNr"]).BCDToDec();
                kPunkt.LS10Version = Convert.ToUInt16(row["LS10_Version"]).BCDToDec();
                kPunkt.ObjectName = row["Navn"].ToString();
                kPunkt.Note = row["Note"].ToString();
                kPunkt.OverfaldskodeAktiv = ConvertBool(row, "OverfaldskodeBruges");
                kPunkt.OverfaldsUdgang = Convert.ToByte(row["OverfaldsUdgang"]);
                kPunkt.PollingAktiv = ConvertBool(row, "Pollet");
                kPunkt.OID = ConvertUInt(row, "ID");
                kPunkt.AntalNoeglerReserveret = ConvertInt(row, "AntalNøgler", 0);
                kPunkt.PINUnderstoettet = ConvertBool(row, "PIN_KodeBruges");
                kPunkt.SikkerhedsNiveauTidstabel_OID = ConvertUInt(row, "SikkerhedsNiveauTidstabel");
                kPunkt.LogOpsaetning_OID = ConvertUInt(row, "LogOpsætning");
                uint lastDasGroupNumber = ConvertUInt(row, "SidsteAlarmområde");
                int commonPinId = ConvertInt(row, "FællesPINKode");
                m_KpunkterAndOid.Add(kPunkt.OID, kPunkt.ObjectName);

                // Only the first common-PIN row whose ID matches is used; with no match FaellesPIN
                // and FaellesPINAktiv keep their initial values.
                DataRow faellesPINRow = m_DataFromFaellesPinKoder.Tables[0].AsEnumerable().FirstOrDefault(r => r.Field<int>("ID") == commonPinId);
                if (faellesPINRow != null)
                {
                    kPunkt.FaellesPIN = ConvertInt(faellesPINRow, "PIN_Kode");
                    kPunkt.FaellesPINAktiv = ConvertBool(faellesPINRow, "Brug_PIN_Kode");
                }

                // Monitoring fields are set only when a door row points to this control point; the
                // delays default to 20 and 10 when their cells cannot be converted.
                DataRow doorRow = m_DataFromDoors.Tables[0].AsEnumerable().FirstOrDefault(r => r.Field<int>("TilK_Punkt") == (int)kPunkt.OID);
                if (doorRow != null)
                {
                    kPunkt.OvervaagningAktiv = ConvertBool(doorRow, "OvervågningsKarmkontakt");
                    kPunkt.OvervaagningsAlarmsignalForsinkelse = ConvertInt(doorRow, "OvervågningsAlarmsignalForsinkelse", 20);
                    kPunkt.OvervaagningsOpmaerksomhedssignalForsinkelse = ConvertInt(doorRow, "OvervågningsOpmærksomhedssignalForsinkelse", 10);
                    kPunkt.TidsstyretSikkerhedsNiveauAktiv = ConvertBool(row, "BrugSikkerhedsniveau");
                    kPunkt.OvervaagningsTidstabel_OID = ConvertUInt(doorRow, "OvervågningsTidstabel");
                }

                var logOpsaetning = new dbLogOpsaetning();
                List<ControlpointLogSetting> logSettings;
                DataRow logOpsaetningRow = m_DataFromLogOpsaetninger.Tables[0].AsEnumerable().FirstOrDefault(r => r.Field<int>("ID") == (int)kPunkt.LogOpsaetning_OID);
                // Without a matching log setup the control point gets an empty settings list and a
                // dbLogOpsaetning with no fields set.
                if (logOpsaetningRow == null)
                {
                    logSettings = new List<ControlpointLogSetting>();
                }
                else
                {
                    logOpsaetning.LogHaendelser = ConvertInt(logOpsaetningRow, "LogHændelser");
                    logOpsaetning.ScreenAlarms = ConvertInt(logOpsaetningRow, "VisesPåSkærm");
                    logOpsaetning.ObjectName = logOpsaetningRow["Navn"].ToString();
                    logOpsaetning.OID = ConvertUInt(logOpsaetningRow, "ID");
                    // Twelve settings are built; the first argument numbers them 1 to 12, and the
                    // third is the H column number minus one, e.g. H9Tidstabel gets 8. Columns H7,
                    // H8 and H14 are not read.
                    logSettings = new List<ControlpointLogSetting>
                { new ControlpointLogSetting(1, ConvertUInt(logOpsaetningRow, "H1Tidstabel"), 0),
                  new ControlpointLogSetting(2, ConvertUInt(logOpsaetningRow, "H2Tidstabel"), 1),
                    new ControlpointLogSetting(3, ConvertUInt(logOpsaetningRow, "H3Tidstabel"), 2),
                    new ControlpointLogSetting(4, ConvertUInt(logOpsaetningRow, "H4Tidstabel"), 3),
                    new ControlpointLogSetting(5, ConvertUInt(logOpsaetningRow, "H5Tidstabel"), 4),
                    new ControlpointLogSetting(6, ConvertUInt(logOpsaetningRow, "H6Tidstabel"), 5),
                    new ControlpointLogSetting(7, ConvertUInt(logOpsaetningRow, "H9Tidstabel"), 8),
                    new ControlpointLogSetting(8, ConvertUInt(logOpsaetningRow, "H10Tidstabel"), 9),
                    new ControlpointLogSetting(9, ConvertUInt(logOpsaetningRow, "H11Tidstabel"), 10),
                    new ControlpointLogSetting(10, ConvertUInt(logOpsaetningRow, "H12Tidstabel"), 11),
                    new ControlpointLogSetting(11, ConvertUInt(logOpsaetningRow, "H13Tidstabel"), 12),
                    new ControlpointLogSetting(12, ConvertUInt(logOpsaetningRow, "H15Tidstabel"), 14)};
                }

                // DataTable.Select with a filter expression returns every input row for this OID;
                // no match gives an empty list.
                List<dbInputOpsaetning> inputSettings = m_DataFromInputOpsaetning.Tables[0].Select("KPunkt = " + kPunkt.OID).Select(inputOpsaetning => new dbInputOpsaetning
                {
                    GaarHoejBeskrivelse = inputOpsaetning["GårHøjBeskrivelse"].ToString(),
                    GaarLavBeskrivelse = inputOpsaetning["GårLavBeskrivelse"].ToString(),
                    Indgang = Convert.ToByte(inputOpsaetning["Indgang"]),
                    LoggesNaarGaarHoej = ConvertBool(inputOpsaetning, "LoggesNårGårHøj"),
                    LoggesNaarGaarLav = ConvertBool(inputOpsaetning, "LoggesNårGårLav"),
                    KPunkt_OID = ConvertUInt(inputOpsaetning, "KPunkt"),
                    LogTidstabel_OID = ConvertUInt(inputOpsaetning, "LogTidstabel")
                }).ToList();

                var outputSettings = new List<dbOutputOpsaetning>();
                foreach (DataRow outputOpsaetning in m_DataFromOutputOpsaetning.Tables[0].Select("KPunkt = " + kPunkt.OID))
                {
                    var outputOpsaetningItem = new dbOutputOpsaetning
                    { BeskrivelseHoej = outputOpsaetning["Beskrivelse"].ToString() };
                    // The low description is a copy of the high one, because the output row holds
                    // only one "Beskrivelse".
                    outputOpsaetningItem.BeskrivelseLav = outputOpsaetningItem.BeskrivelseHoej;
                    outputOpsaetningItem.KPunkt_OID = ConvertUInt(outputOpsaetning, "KPunkt");
                    outputOpsaetningItem.ObjectName = outputOpsaetning["Beskrivelse"].ToString();
                    outputOpsaetningItem.TidsstyringsTidstabel_OID = ConvertUInt(outputOpsaetning, "TidsstyringsTidstabel");
                    outputOpsaetningItem.Udgang = Convert.ToByte(outputOpsaetning["Udgang"]);
                    // When the UdgangsKontrol text cannot be parsed into UdgangsStyringsType,
                    // SkaltFastStyres is used.
                    outputOpsaetningItem.UdgangsStyring = outputOpsaetning["UdgangsKontrol"].ToString().TryGetParsedEnumValue(out UdgangsStyringsType styring) ? styring : UdgangsStyringsType.SkaltFastStyres;
                    outputSettings.Add(outputOpsaetningItem);
                }

                DataRow alarmContainer = m_DataFromAlarmer.Tables[0].AsEnumerable().FirstOrDefault(r => r.Field<int>("AlarmK_Punkt") == (int)kPunkt.OID);
                if (alarmContainer != null)
                {
                    // The alarm setup from GetDataFromAlarmer replaces the empty default created
                    // at the top of the loop.
                    dasSetup = GetDataFromAlarmer(alarmContainer);
                }

                // The area searched for has the stored number plus one, e.g. SidsteAlarmområde 0
                // looks up AlarmområdeNummer 1.
                DataRow dasOmraade = m_DataFromAlarmomraader.Tables[0].AsEnumerable().FirstOrDefault(r => r.Field<byte>("AlarmområdeNummer") == (byte)(lastDasGroupNumber + 1));
                if (dasOmraade != null)
                {
                    dasSetup.DASGruppe_OID = ConvertUInt(dasOmraade, "ID");
                }

                // Each list row can override values set above; later rows overwrite earlier ones,
                // including a DASGruppe_OID taken from the alarm area.
                foreach (DataRow listRow in m_DataFromLister.Tables[0].Select("Element = " + kPunkt.OID))
                {
                    uint prioritetsListeOid = ConvertUInt(listRow, "Liste");
                    // A value above the upper bound sets the common PIN code ID by subtracting a
                    // fixed offset; a value exactly equal to 1426064384 matches neither branch.
                    if (prioritetsListeOid > 1426064384)
                    {
                        faellesPINCodeID = prioritetsListeOid - 1207960576;
                    }

                    // A value strictly between the two bounds marks the setup as a DAS cluster and
                    // derives the group OID by subtracting another fixed offset.
                    if (prioritetsListeOid > 1426063360 && prioritetsListeOid < 1426064384)
                    {
                        dasSetup.DASType = DASType.DASCluster;
                        dasSetup.DASGruppe_OID = prioritetsListeOid - 1006632960;
                    }
                }

                UpdateListAndWriteToLogFile(StoreControlpointsInXml(kPunkt, logOpsaetning, logSettings, inputSettings, outputSettings, faellesPINCodeID, dasSetup));
            }

            m_TextWriter.WriteEndElement(); // Doors
        }

        /// <summary>
        /// Imports only rows whose Slags is 5 as person groups, each with its access rights taken
        /// from the Nøglesæt column of m_DataFromAdgangsrettigheder.
        /// </summary>
        private void ImportGrupperFromAccess()
        {
            m_IdCounterXml = 0;
            m_TextWriter.WriteStartElement("Groups");

            foreach (DataRow row in m_DataFromGrupper.Tables[0].Rows)
            {
                if (!Running) { break; }

                var slags = Convert.ToByte(row["Slags"]);
                if (slags != 5) continue;
                var gruppe = new dbPersonGruppe
                {
                    GruppeType = slags,
                    ObjectName = row["Navn"].ToString(),
                    OID = ConvertUInt(row, "ID")
                };
                // Each right pairs a control point ("Steder") with a time table
                // ("Rettighedsperioder"); no match gives an empty list.
                List<dbGroupControlPointAccessRight> groupAccessRights = m_DataFromAdgangsrettigheder.Tables[0].Select("Nøglesæt = " + gruppe.OID).Select(adgangsrettighed =>
                        new dbGroupControlPointAccessRight
                        {
                            ControlPointOid = ConvertUInt(adgangsrettighed, "Steder"),
                            GroupOid = gruppe.OID,
                            TimeTableOid = ConvertUInt(adgangsrettighed, "Rettighedsperioder")
                        }).ToList();
                UpdateListAndWriteToLogFile(StoreGroupsInXml(gruppe, groupAccessRights));
            }

            m_TextWriter.WriteEndElement(); // Groups
        }

        /// <summary>
        /// Returns the text after the last backslash, e.g. "C:\pics\a.jpg" gives "a.jpg"; with no
        /// backslash the input comes back unchanged. Forward slashes are not split.
        /// </summary>
        private string GetFilenameAndFindCommonPath(string pathAndName)
        {
            var filename = pathAndName;
            int lastBackslash = pathAndName.LastIndexOf('\\');
            if (lastBackslash >= 0)
            {
                filename = pathAndName.Substring(lastBackslash + 1, pathAndName.Length - lastBackslash - 1);
            }

            return filename;
        }
        /// <summary>
        /// Imports persons, each joined to one key set by the "Nøgler" number, and logs every key
        /// set that no person used as an error.
        /// </summary>
        private void ImportPersonerFromAccess()
        {
            // A later row with the same ID overwrites an earlier one in this dictionary.
            var keySets = new Dictionary<int, DataRow>();
            foreach (DataRow row in m_DataFromNoegleSaet.Tables[0].Rows)
            {
                keySets[(int)row["ID"]] = row;
            }

            m_IdCounterXml = 0;
            m_TextWriter.WriteStartElement("Persons");
            foreach (DataRow row in m_DataFromPersoner.Tables[0].Rows)
            {
                if (!Running) { break; }

                var person = new dbPerson();
                var keyListForCurrentPerson = new List<dbNoegle>();
                var dbGyldighedsPerioder = new List<dbGyldighedsPeriode>();
                var personGroups = new List<dbPersonGruppe>();
                var directRights = new List<dbPersonDirectAccessRight>();
                var fillValues = new List<(string feltNr, string feltValue)>();

                // Stays 0 when the cell cannot be read, and that 0 is then used for the key-set,
                // priority-list and access-right lookups.
                int keyNr = 0;
                try
                {
                    keyNr = ConvertInt(row, "Nøgler", 0);
                }
                catch
                { }

                // A key set is used only by the first person that points to it, because it is
                // removed below; a second person with the same number gets no name, PIN, keys or
                // validity periods.
                if (keySets.Keys.Contains(keyNr))
                {
                    DataRow keyRow = keySets[keyNr];
                    person.ObjectName = keyRow["Navn"].ToString();
                    person.Note = row["Note"].ToString();
                    int gültighedsStyring = ConvertInt(keyRow, "GyldighedsStyring");
                    // Only value 2 means time-controlled validity; every other value, including an
                    // unreadable cell, gives always.
                    person.GyldighedsStyring = gültighedsStyring == 2
                        ? ValidityValues.time
                        : ValidityValues.always;
                    person.PINKode = ConvertInt(keyRow, "PIN_Kode");
                    person.PINKodeAktiv = ConvertBool(keyRow, "PIN_Kode_Aktiv");
                    // An empty KortDesignID cell gives 0 instead of going through the conversion.
                    person.Kortdesign_OID = string.IsNullOrEmpty(row["KortDesignID"].ToString()) ? 0 : ConvertUInt(row, "KortDesignID");
                    person.ProgramCreator = ProgramCreator.AdgangsEditor;
                    person.OperatorCreator = 0;

                    uint periodeOid = ConvertUInt(keyRow, "Gyldighedsperioder");
                    // Validity periods come from an already loaded collection, matched by TableOid
                    // against the key set's period table.
                    var periodeRows = m_DataFromDatoPerioder.Where(n => n.TableOid == periodeOid).ToList();
                    dbGyldighedsPerioder.AddRange(periodeRows);

                    var aktivNoegle = Convert.ToByte(keyRow["AktivNøgle"]);
                    uint normalNoegleOid = ConvertUInt(keyRow, "NormalNøgle");
                    uint reserveNoegleOid = ConvertUInt(keyRow, "ReserveNøgle");
                    // The normal key gets number 0 and the reserve key number 1; AktivNøgle picks
                    // which one is active, e.g. 2 makes the normal key inactive and the reserve
                    // key active. A key that GetKeyFromId cannot find is left out.
                    dbNoegle keyToStore = GetKeyFromId(normalNoegleOid);
                    if (keyToStore != null)
                    {
                        keyToStore.Aktiv = aktivNoegle == 1;
                        keyToStore.NoegleNummer = 0;
                        keyListForCurrentPerson.Add(keyToStore);
                    }

                    keyToStore = GetKeyFromId(reserveNoegleOid);
                    if (keyToStore != null)
                    {
                        keyToStore.Aktiv = aktivNoegle == 2;
                        keyToStore.NoegleNummer = 1;
                        keyListForCurrentPerson.Add(keyToStore);
                    }

                    keySets.Remove(keyNr);
                }

                // Fields Stamdatafelt1 to Stamdatafelt17 are stored under the keys "0" to "16",
                // and the picture file name under "200"; this runs even when no key set was found.
                for (int i = 0; i < 17; i++)
                {
                    fillValues.Add((i.ToString(), row[$"Stamdatafelt{i + 1}"].ToString()));
                }
                fillValues.Add(("200", GetFilenameAndFindCommonPath(row["BilledFil"].ToString())));
                
                var prioritetslisteSortert = new SortedDictionary<int, dbPersonGruppe>();
                foreach (DataRow prioritetsRow in m_DataFromPrioritetsLister.Tables[0].Select("NøgleSætID = " + keyNr))
                {
                    uint elementId = ConvertUInt(prioritetsRow, "ElementID");
                    // Only element IDs in this half-open range count as groups, and each group
                    // object carries just its OID.
                    if (elementId >= 1392508928u && elementId < 1409286144u)
                    {
                        var g = new dbPersonGruppe() { OID = elementId };
                        var gruppe = g;
                        var prioritet = ConvertInt(prioritetsRow, "Prioritet", 1);
                        // Sorted by priority ascending; two rows with the same priority keep only
                        // the last group.
                        prioritetslisteSortert[prioritet] = gruppe;
                    }
                }

                var sorterteGruppeliste = prioritetslisteSortert.Select(item => item.Value).ToList();
                // Added in reverse order so the highest priority value comes first, e.g.
                // priorities 1, 3, 2 give groups in the order 3, 2, 1.
                for (int i = sorterteGruppeliste.Count; i > 0; i--)
                {
                    personGroups.Add(sorterteGruppeliste[i - 1]);
                }

                foreach (DataRow row2 in m_DataFromAdgangsrettigheder.Tables[0].Select("Nøglesæt = " + keyNr))
                {
                    var directAccessRight = new dbPersonDirectAccessRight
                    {
                        ControlPointOid = ConvertUInt(row2, "Steder"),
                        TimeTableOid = ConvertUInt(row2, "Rettighedsperioder")
                    };
                    directRights.Add(directAccessRight);
                }

                UpdateListAndWriteToLogFile(StorePersonInXml(person, fillValues, keyListForCurrentPerson, dbGyldighedsPerioder, personGroups, directRights));
            }

            m_TextWriter.WriteEndElement(); // Persons

            // Key sets still in the dictionary had no person, so each is counted in m_Fejl and
            // logged as a person create error with its name.
            foreach (DataRow row2 in keySets.Values)
            {
                if (!Running) { return; }

                m_IdCounterXml++;
                m_Fejl++;
                UpdateListAndWriteToLogFile(LogFileItemData.ObjectCreateError(
                    m_IdCounterXml,
                    DateTime.Now,
                    UniLockObjectType.Person,
                    row2["Navn"].ToString(),
                    m_ImportTargetDescription,
                    string.Empty));
            }
        }

        /// <summary>
        /// Looks up a key row by ID and builds a dbNoegle from it; returns null when no row matches
        /// or when reading the row throws, in which case the exception is traced.
        /// </summary>
        private dbNoegle GetKeyFromId(uint keyId)
        {
            dbNoegle noegle = null;
            try
            {
                DataRow keySelection = m_DataFromNoegler.Tables[0].AsEnumerable().Where(myRow => myRow.Field<int>("ID") == (int)keyId).FirstOrDefault();

                if (keySelection != null)
                {
                    noegle = new dbNoegle { OID = ConvertUInt(keySelection, "ID") };
                    noegle.NoegleData = Convert.ToString(keySelection["NøgleData"]);
                    noegle.NoegleTekst = keySelection["NøgleNummer"].ToString();
                    // SerialNumber is the fallback; it is replaced only when NøgleDataFormat is a
                    // value defined in KeyCalculationType.
                    noegle.NoegleType = KeyCalculationType.SerialNumber;
                    int calcType = Convert.ToInt32(keySelection["NøgleDataFormat"]);
                    if (Enum.IsDefined(typeof(KeyCalculationType), calcType))
                    {
                        noegle.NoegleType = (KeyCalculationType)calcType;
                    }
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("DatabaseImport::GetKeyFromId  Exception  {0}", e.ToString());
            }

            return noegle;
        }

        /// <summary>
        /// Any failure, such as a DBNull cell, a missing column or text that is not a boolean,
        /// returns defaultValue, which is false unless given.
        /// </summary>
        private static bool ConvertBool(DataRow dataRow, string columnName, bool defaultValue = false)
        {
            try
            {
                return Convert.ToBoolean(dataRow[columnName]);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Any conversion failure, including DBNull or a value outside the Int32 range, returns
        /// defaultValue.
        /// </summary>
        private static int ConvertInt(DataRow dataRow, string columnName, int defaultValue = 0)
        {
            try
            {
                return Convert.ToInt32(dataRow[columnName]);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// A negative or too large value throws OverflowException inside Convert and so returns
        /// defaultValue, which is 0 unless given.
        /// </summary>
        private uint ConvertUInt(DataRow dataRow, string columnName, uint defaultValue = 0)
        {
            try
            {
                return Convert.ToUInt32(dataRow[columnName]);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// With no default given, a failed conversion returns DateTime.MinValue.
        /// </summary>
        private static DateTime ConvertDateTime(DataRow dataRow, string columnName, DateTime? defaultValue = null)
        {
            try
            {
                return Convert.ToDateTime(dataRow[columnName]);
            }
            catch
            {
                if (defaultValue.HasValue)
                    return defaultValue.Value;

                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// Writes a "Creator" element with a Source attribute holding the program creator name and
        /// an ID attribute holding the operator number, and advances m_IdCounterXml.
        /// </summary>
        private void StoreCreatorInXml(ProgramCreator programCreator, uint operatorCreator)
        {
            m_IdCounterXml++;
            if (!Running) { m_Fejl++; }

            m_TextWriter.WriteStartElement("Creator");

            InsertAttribute(string.Empty, "Source", "Value", programCreator.ToString());
            InsertAttribute(string.Empty, "ID", "Value", operatorCreator.ToString());

            m_TextWriter.WriteEndElement();
        }

        /// <summary>
        /// Maps 2 to 3 and 3 to 4; every other input, e.g. 1 or 7, gives 2.
        /// </summary>
        private int GetPersonnameFillNumber(int accessnumber)
        {
            int nummer = 2;
            if (accessnumber == 2)
            {
                nummer = 3;
            }
            else if (accessnumber == 3)
            {
                nummer = 4;
            }

            return nummer;
        }
    }
}
