/*
 * Imports person records from a comma-separated text file into the person store. The whole file is
 * read when the object is built and applied when Execute runs. Rows are sorted by their first
 * column: type 12 rows select groups of existing persons for bulk deletion, and type 10 rows
 * create, update or delete single persons. For each person row the stored person is loaded or a
 * new one is started, the row's columns are merged into it, and a hash taken before and after the
 * merge decides whether anything is written. Persons selected by type 12 rows that no person row
 * touches are handed to ProcessPersonDeleting at the end, and the row, error and warning counters
 * feed one summary log item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.IO;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    /// <summary>Utility class for importing person data from CSV format.</summary>
    public class CsvImport : ImportBase
    {
        /// <summary>Define import format fields.</summary>
        private enum CsvFormatType
        {
            // ReSharper disable UnusedMember.Local
            Persons = 10,
            /// <summary>
            /// Row type values as they appear in column 0; GetDataFromCsvFile compares column 0
            /// with the number's text, so a person row starts with "10" and a bulk delete row with
            /// "12".
            /// </summary>
            DeleteAllPersons = 12
            // ReSharper restore UnusedMember.Local
        }

        /// <summary>Define value for enum CsvDeleteFunction.</summary>
        private enum CsvDeleteFunction
        {
            // ReSharper disable UnusedMember.Local
            All = 10,
            /// <summary>
            /// Column 2 of a type 12 row selects which persons are gathered for deletion by the
            /// program that created them; GetDeleteFunction maps any other value, including 10, to
            /// All.
            /// </summary>
            Manual = 20,
            Import = 30
            // ReSharper restore UnusedMember.Local
        }

        /// <summary>Define value for enum TxtPersistMode.</summary>
        private enum TxtPersistMode
        {
            // ReSharper disable UnusedMember.Local
            Create = 1,
            /// <summary>
            /// Modes read from the semicolon lists in the group and checkpoint columns, used both
            /// for the whole list (first token) and for each item in it.
            /// </summary>
            Delete = 3,
            CreateHigherPriority = 11
            // ReSharper restore UnusedMember.Local
        }

        /// <summary>Define import format fields.</summary>
        private enum CsvDeletePersonFieldId
        {
            /// <summary>
            /// Zero-based column index of the delete selector in a type 12 row.
            /// </summary>
            DeleteFunction = 2
        }
        /// <summary>Define import format fields.</summary>
        private enum CsvPersonFieldId
        {
            /// <summary>
            /// Zero-based column positions in a type 10 row; column 0 holds the row type and column
            /// 1 the persist mode. IdFieldNo holds a one-based column number that
            /// GetIdentificationField turns back into one of these values.
            /// </summary>
            FormatType = 0,
            PersistMode = 1,
            IdFieldNo = 2,
            SearchName = 3,
            FirstName = 4,
            LastName = 5,
            EmployeeId = 6,
            NormalKeyText = 7,
            NormalKeyData = 8,
            BackupKeyText = 9,
            BackupKeyData = 10,
            ActiveKey = 11,
            PinCode = 12,
            UserField01 = 13,
            UserField02 = 14,
            UserField03 = 15,
            UserField04 = 16,
            UserField05 = 17,
            UserField06 = 18,
            UserField07 = 19,
            UserField08 = 20,
            UserField09 = 21,
            UserField10 = 22,
            Image = 23,
            WebUrl = 24,
            ValidityPeriods = 25,
            ValidityManagement = 26,
            GroupAccessRights = 27,
            CheckpointAccessRights = 28
        }
        /// <summary>Define value for enum CSVKeyActiveNumber</summary>
        public enum CSVKeyActiveNumber
        {
            // ReSharper disable UnusedMember.Local
            CarryOver = -1,
            /// <summary>
            /// CarryOver is what GetActiveNumber returns for an empty column and leaves every key's
            /// Aktiv flag as it is; Both activates the normal and the backup key together.
            /// </summary>
            None = 0,
            Normal = 1,
            KeyNumberTwo = 2,
            Both = 3
            // ReSharper restore UnusedMember.Local
        }
        /// <summary>
        /// Quote marks toggle the "inside a quoted field" state in
        /// ReplaceSeparatorsInsideQuotations and are stripped from every value by GetValue.
        /// </summary>
        private const char DoubleQuotesChr = '\"';
        /// <summary>
        /// Field separator of a row; commas inside quotes are swapped for CommaReplacementStr
        /// before splitting so that they survive the split.
        /// </summary>
        private const char CommaChr = ',';
        /// <summary>
        /// Placeholder text for a comma inside quotes; GetValue turns it back into a comma after
        /// the row has been split.
        /// </summary>
        private const string CommaReplacementStr = "0x2C";
        /// <summary>
        /// Separates the tokens of the validity period, group and checkpoint list columns.
        /// </summary>
        private const char SemicolonChr = ';';
        /// <summary>
        /// Separates the start and end stamps of one validity period, so the stamps themselves must
        /// be plain digit strings.
        /// </summary>
        private const char HyphenChr = '-';
        private const string DefaultSearchName = "<auto>";
        private const string DefaultKeyCalculationType = "HEX";
        /// <summary>
        /// Set by SetImportSource from the result of FileUtils.OpenFile.
        /// </summary>
        private bool m_FileExists;
        /// <summary>
        /// The file's lines after line-end normalisation; it stays null when the file could not be
        /// opened.
        /// </summary>
        private IEnumerable<string> m_CsvData;

        /// <summary>Load the import file into the import object.</summary>
        public CsvImport(string csvFilePath, IDataManipulationHandler dataManipulationHandler, dbSessionInfo sessionInfo,
                         bool saveToLog, bool showLog)
            : base(new LogFileObjectDescriptionDataStorage(csvFilePath), dataManipulationHandler, sessionInfo,
                   UnilockResources.DEFAULT_TEXT_ALWAYS, saveToLog, showLog)
        {
            // Reads and splits the file here in the constructor, so the file contents are fixed
            // before Execute runs and a read exception reaches the caller of the constructor.
            SetImportSource(csvFilePath);
        }

        /// <summary> Perform csv import operation.</summary>
        public override void Execute(IImportSetup importSetup = null)
        {
            // The finally block runs on every exit path, including the early return when settings
            // are missing, so ImportFinished is always called and Running is always cleared.
            try
            {
                // Starts the import session in the base class before any settings are read.
                ImportSourceStart(true, "");
                // Both the import settings and the search-name setup must load; the second is not
                // tried when the first fails, and either failure logs one settings error and ends
                // the run.
                if (!LoadSettings() || !LoadPersonSearchNameSetup())
                {
                    WriteToLog(LogFileItemData.ImportFileSettingsNotFoundError(DateTime.Now, m_ImportSourceDescription));
                    return;
                }

                // An unsupported encoding only produces a warning; the import still goes on with
                // the text as it was read.
                if (!FileUtils.IsSupportedFileEncoding(m_FilePath))
                    WriteToLog(LogFileItemData.FileValidationUnsupportedEncodingWarning(DateTime.Now, m_FilePath, FileUtils.GetSupportedFileEncodingDescriptions()));

                // Running may already be false here, for instance after a stop request during
                // start-up, and then no rows are processed.
                if (Running)
                    ImportPersons();
            }
            finally
            {
                ImportFinished();
                Running = false;
            }
        }

        /// <summary>
        /// Stores the path and keeps the file's lines in memory. CRLF pairs become LF before the
        /// split on LF, so Windows and Unix line ends both give one entry per line with no trailing
        /// carriage return.
        /// </summary>
        private void SetImportSource(
          string csvFilePath)
        {
            try
            {
                this.m_FilePath = csvFilePath;
                string fileData;
                this.m_FileExists = FileUtils.OpenFile(this.m_FilePath, out fileData);
                if (this.m_FileExists)
                    this.m_CsvData = fileData.Replace("\r\n", "\n").Split(new char[1]
                    {
            '\n'
                    });
            }
            catch (Exception ex)
            {
                // The exception is traced with its full text and then rethrown unchanged to the
                // constructor's caller.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, new object[] { ex.ToString() }), Array.Empty<object>());
                throw;
            }
        }

        private IList<string[]> GetDataFromCsvFile(CsvFormatType formatType)
        {
            return (from line in this.m_CsvData
                    let fields = CsvImport.ReplaceSeparatorsInsideQuotations(line, CommaChr, CommaReplacementStr).Split(new char[1] { CommaChr })
                    where fields[0] == ((int)formatType).ToString()
                    select fields).ToList<string[]>();
        }

        /// <summary>
        /// Walks the line once and flips an inside-quotes flag at every quote mark, replacing each
        /// separator found while the flag is set. For a,"b,c",d the comma between b and c becomes
        /// 0x2C and the other two commas stay. Quotes are not nested, so an odd number of quote
        /// marks leaves the rest of the line treated as quoted.
        /// </summary>
        private static string ReplaceSeparatorsInsideQuotations(
          string input,
          char separatorChar,
          string separatorReplacement)
        {
            bool flag = false;
            for (int index = 0; index < input.Length; ++index)
            {
                if (input[index].Equals('\"'))
                    flag = !flag;
                else if (input[index].Equals(separatorChar) && flag)
                {
                    // Rebuilds the string with the placeholder in place of the single separator
                    // character, so the string grows by the placeholder length minus one.
                    input = input.Substring(0, index) + separatorReplacement + input.Substring(index + 1, input.Length - index - 1);
                    // Moves the index past the inserted placeholder so the loop goes on with the
                    // character that followed the separator; with the 4-character placeholder it
                    // moves 3 further before the loop's own increment.
                    index += separatorReplacement.Length - 1;
                }
            }
            return input;
        }

        /// <summary>
        /// Builds the dictionary key for a direct access right from its control point and time
        /// table OIDs, for example 12 and 34 give 12_34.
        /// </summary>
        private static string CreateDualKey(long partA, long partB) => partA.ToString() + "_" + partB.ToString();

        /// <summary>
        /// Splits a key built by CreateDualKey at its first underscore: 12_34 gives 12 for part A
        /// and 34 for part B. A key without an underscore is returned whole for either part.
        /// </summary>
        private static string GetDualKeyPart(string key, bool partA)
        {
            int length1 = key.IndexOf("_", StringComparison.Ordinal);
            if (-1 >= length1 || length1 >= key.Length)
                return key;
            if (partA)
                return key.Substring(0, length1);
            int length2 = length1;
            return key.Substring(length2 + 1);
        }

        /// <summary>
        /// Returns null for a column the row does not have, so short rows read as "column absent".
        /// A field of exactly two quote marks becomes an empty string. Otherwise every quote mark
        /// is removed and the comma placeholder is turned back into a comma. The update methods
        /// leave data unchanged for both null and empty, and only a value of blanks clears data.
        /// </summary>
        private static string GetValue(string[] importInput, int index)
        {
            if (0 > index || index >= ((IList<string>)importInput).Count)
                return null;
            return importInput[index].Equals("\"\"") ? string.Empty : importInput[index].Replace(DoubleQuotesChr.ToString(), string.Empty).Replace(CommaReplacementStr, CommaChr.ToString());
        }

        /// <summary>
        /// Maps the numeric text of the persist mode column onto PersistMode; text that is not a
        /// number makes Convert.ToInt32 throw, and that text and any number outside the four modes
        /// both give Unknown.
        /// </summary>
        private static PersistMode GetPersistMode(string mode)
        {
            try
            {
                switch (System.Convert.ToInt32(mode))
                {
                    case (int)PersistMode.Create:
                        return PersistMode.Create;
                    case (int)PersistMode.Update:
                        return PersistMode.Update;
                    case (int)PersistMode.Delete:
                        return PersistMode.Delete;
                    case (int)PersistMode.UpdateCreate:
                        return PersistMode.UpdateCreate;
                    default:
                        return PersistMode.Unknown;
                }
            }
            catch
            {
                return PersistMode.Unknown;
            }
        }

        /// <summary>
        /// Reads a compact digit stamp of year, month, day, hour and minute. Shorter input is
        /// padded on the right with zeros, so an eight-digit day value means midnight of that day.
        /// The pieces are rebuilt as year-month-day hour:minute text and handed to
        /// DateTime.TryParse.
        /// </summary>
        private static bool TryParseDate(string date, out DateTime result)
        {
            try
            {
                // Padding to 12 characters guarantees that every Substring below is in range; an
                // exception, such as one from null input, is caught and reported as a failed
                // parse.
                string str = date.PadRight(12, '0');
                return DateTime.TryParse(string.Format("{0}-{1}-{2} {3,2}:{4,2}", str.Substring(0, 4), str.Substring(4, 2), str.Substring(6, 2), str.Substring(8, 2), str.Substring(10, 2)), out result);
            }
            catch
            {
                result = new DateTime();
                return false;
            }
        }

        /// <summary>
        /// Collects every person whose program creator matches the selector of any type 12 row,
        /// keyed by OID. The result is true when at least one person was found. On an exception the
        /// error is logged and the persons collected so far are still returned.
        /// </summary>
        private bool PreparePersonDeleteList(out Dictionary<long, dbPerson> personDeleteList)
        {
            personDeleteList = new Dictionary<long, dbPerson>();
            try
            {
                this.WriteToLog(LogFileItemData.ObjectDeletionPrepareStart(DateTime.Now, UniLockObjectType.Person));
                foreach (string[] strArray in (IEnumerable<string[]>)this.GetDataFromCsvFile(CsvFormatType.DeleteAllPersons))
                {
                    // Without a usable selector in column 2 the row falls through to All, which
                    // selects persons created by ProgramCreator.System.
                    CsvDeleteFunction deleteFunction = GetDeleteFunction(GetValue(strArray, CsvDeletePersonFieldId.DeleteFunction));
                    ProgramCreator programCreator;
                    switch (deleteFunction)
                    {
                        case CsvDeleteFunction.Manual:
                            programCreator = ProgramCreator.OPPE;
                            break;
                        case CsvDeleteFunction.Import:
                            programCreator = ProgramCreator.Import;
                            break;
                        default:
                            programCreator = ProgramCreator.System;
                            break;
                    }
                    List<dbPerson> persons;
                    // A failed load for one selector adds nothing but does not stop the remaining
                    // type 12 rows.
                    if (this.m_DataManipulationHandler.Person.LoadFromCreator(out persons, programCreator, null) == UniLockDBResult.OK)
                    {
                        foreach (dbPerson dbPerson in persons)
                        {
                            // Several type 12 rows can select overlapping persons; the OID check
                            // keeps the first entry and avoids a duplicate key exception.
                            if (!personDeleteList.ContainsKey(dbPerson.OID))
                                personDeleteList.Add(dbPerson.OID, dbPerson);
                        }
                    }
                }
                this.WriteToLog(LogFileItemData.ObjectDeletionPrepareEnd(DateTime.Now, UniLockObjectType.Person));
            }
            catch (Exception ex)
            {
                this.WriteToLog(LogFileItemData.ObjectDeletionPrepareEndError(DateTime.Now, UniLockObjectType.Person, ex.Message));
                SyvotoTrace.Tracer.TraceError("CsvImport::PreparePersonDeleteList  Exception  {0}", ex.ToString());
            }
            return personDeleteList.Any<KeyValuePair<long, dbPerson>>();
        }

        /// <summary>
        /// Only 20 and 30 are recognised; a missing, non-numeric or other value, 10 included,
        /// yields All.
        /// </summary>
        private static CsvDeleteFunction GetDeleteFunction(string deleteFunction)
        {
            try
            {
                switch (System.Convert.ToInt32(deleteFunction))
                {
                    case (int)CsvDeleteFunction.Manual:
                        return CsvDeleteFunction.Manual;
                    case (int)CsvDeleteFunction.Import:
                        return CsvDeleteFunction.Import;
                }
            }
            catch
            {
            }
            return CsvDeleteFunction.All;
        }

        private static string GetValue(string[] importInput, CsvDeletePersonFieldId index)
        {
            return GetValue(importInput, (int)index);
        }

        /// <summary>
        /// Processes every type 10 row in file order, isolating each row in its own try block so
        /// one bad row costs an error count and a log entry but does not stop the rest. The bulk
        /// deletions run only after all rows, because the rows first remove the persons they name
        /// from the delete list.
        /// </summary>
        private void ImportPersons()
        {
            // The counters are reset per run because the summary at the end reports this run's
            // totals.
            this.m_Warnings = 0U;
            this.m_Errors = 0U;
            this.m_StoredObjectsCounter = 0;
            try
            {
                Dictionary<long, dbPerson> personDeleteList;
                // Runs before the person rows so that LoadOrInitPerson can see which loaded
                // persons are marked for deletion and rebuild them from the row alone.
                bool doPersonDeleting = this.PreparePersonDeleteList(out personDeleteList);
                foreach (string[] importPerson in (IEnumerable<string[]>)this.GetDataFromCsvFile(CsvFormatType.Persons))
                {
                    // Checked before each row, so a stop request ends the import between rows and
                    // also skips the bulk deletion below.
                    if (!this.Running)
                        break;
                    PersistMode persistMode = PersistMode.Unknown;
                    string searchName = string.Empty;
                    try
                    {
                        string mode = GetValue(importPerson, CsvPersonFieldId.PersistMode);
                        persistMode = GetPersistMode(mode);
                        // Counted before the mode check, so rows with an unknown mode also take a
                        // row number; this number identifies the row in every log entry.
                        ++this.m_StoredObjectsCounter;
                        // Uses only the row's own columns, so the name is available for log
                        // entries even when loading the stored person fails.
                        searchName = this.GetSearchName(importPerson);
                        if (persistMode == PersistMode.Unknown)
                        {
                            ++this.m_Errors;
                            this.WriteToLog(LogFileItemData.ObjectPersistenceModeError(this.m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Person, searchName, mode));
                        }
                        else
                        {
                            HashCode hashPreEdit;
                            dbPerson editPerson;
                            LDPersonMasterData editMasterData;
                            List<dbNoegle> editKeys;
                            List<dbGyldighedsPeriode> editValidityPeriods;
                            Dictionary<string, dbPersonDirectAccessRight> editDirectAccessRights;
                            Dictionary<string, PersonGroupMembership> editGroupAccessRights;
                            // May change persistMode from Create to UpdateCreate, and returns
                            // false after it has itself logged an error for a row that cannot be
                            // applied, for example an Update of a person that is not found.
                            if (this.LoadOrInitPerson(ref persistMode, out hashPreEdit, out editPerson, out editMasterData, out editKeys, out editValidityPeriods, out editDirectAccessRights, out editGroupAccessRights, UniLockObjectType.Person, importPerson, searchName, personDeleteList))
                            {
                                List<KeyValuePair<UniLockObjectType, string>> tempMissingObjects = new List<KeyValuePair<UniLockObjectType, string>>();
                                // Stays true for deletes, so a delete row is always carried out
                                // and is never reported as unchanged.
                                bool changedObject = true;
                                if (persistMode != PersistMode.Delete)
                                {
                                    // Each update step leaves its part of the person alone when
                                    // its column is absent or empty; only a value of blanks clears
                                    // data, so a row can change a few columns and keep the rest.
                                    UpdatePinCode(editPerson, importPerson);
                                    UpdateValidityManagement(editPerson, importPerson);
                                    UpdateMasterData(editMasterData, importPerson, CsvPersonFieldId.FirstName);
                                    UpdateMasterData(editMasterData, importPerson, CsvPersonFieldId.LastName);
                                    UpdateMasterData(editMasterData, importPerson, CsvPersonFieldId.EmployeeId);
                                    UpdateMasterData(editMasterData, importPerson, CsvPersonFieldId.UserField01);
                                    UpdateMasterData(editMasterData, importPerson, CsvPersonFieldId.UserField02);
                                    UpdateMasterData(editMasterData, importPerson, CsvPersonFieldId.UserField03);
                                    UpdateMasterData(editMasterData, importPerson, CsvPersonFieldId.UserField04);
                                    UpdateMasterData(editMasterData, importPerson, CsvPersonFieldId.UserField05);
                                    UpdateMasterData(editMasterData, importPerson, CsvPersonFieldId.UserField06);
                                    UpdateMasterData(editMasterData, importPerson, CsvPersonFieldId.UserField07);
                                    UpdateMasterData(editMasterData, importPerson, CsvPersonFieldId.UserField08);
                                    UpdateMasterData(editMasterData, importPerson, CsvPersonFieldId.UserField09);
                                    UpdateMasterData(editMasterData, importPerson, CsvPersonFieldId.UserField10);
                                    UpdateMasterData(editMasterData, importPerson, CsvPersonFieldId.WebUrl);
                                    UpdateMasterData(editMasterData, importPerson, CsvPersonFieldId.Image);
                                    UpdateKeys(editKeys, importPerson);
                                    UpdateValidityPeriods(ref editValidityPeriods, importPerson);
                                    UpdateGroupAccessRights(ref editGroupAccessRights, ref tempMissingObjects, importPerson);
                                    UpdateDirectAccessRights(ref editDirectAccessRights, ref tempMissingObjects, importPerson);
                                    // Recomputes the name from the merged master data rather than
                                    // from the row alone, so a generated name reflects stored
                                    // values for columns the row left empty; it replaces the name
                                    // set in LoadOrInitPerson.
                                    string aktivPersonnavn = GetValue(importPerson, CsvPersonFieldId.SearchName);
                                    if (string.IsNullOrEmpty(aktivPersonnavn) || string.Equals(aktivPersonnavn, "<auto>", StringComparison.OrdinalIgnoreCase))
                                        aktivPersonnavn = PersonSearchNameGeneratorFactory.GetGenerator((AutoGenerateSearchname)this.m_Settings.AutoUdfyldPersonnavn, this.m_PersonSearchNameSetups).GetSearchName(editMasterData);
                                    editPerson.ObjectName = aktivPersonnavn;
                                    // Hashes the merged state with the same inputs used for the
                                    // hash taken right after loading, so equal hashes mean the row
                                    // changed nothing that is stored.
                                    HashCode hashAfterEdit = ImportHashCode.Get(editPerson, editMasterData, editKeys, editValidityPeriods, editDirectAccessRights.Values.ToList<dbPersonDirectAccessRight>(), editGroupAccessRights.Values.ToList<PersonGroupMembership>());
                                    changedObject = !ImportHashCode.AreEqual(hashPreEdit, hashAfterEdit);
                                }
                                // Every person a row resolves is taken off the bulk delete list,
                                // whether the row saves, deletes or changes nothing, so
                                // ProcessPersonDeleting never touches it.
                                if (personDeleteList.ContainsKey(editPerson.OID))
                                    personDeleteList.Remove(editPerson.OID);
                                if (!changedObject)
                                {
                                    this.WriteToLog(LogFileItemData.ObjectUpdateUnchanged(this.m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Person, searchName, this.m_ImportTargetDescription));
                                }
                                else
                                {
                                    // Names of groups, time tables or control points that could
                                    // not be resolved are turned into warning text that goes along
                                    // with the save.
                                    string buffer = tempMissingObjects.Any<KeyValuePair<UniLockObjectType, string>>() ? this.CreateWarningTextMissingObjects(tempMissingObjects) : string.Empty;
                                    LDPerson ldPerson = new LDPerson(editPerson, editKeys, editMasterData, editValidityPeriods, editGroupAccessRights.Values.ToList<PersonGroupMembership>(), editDirectAccessRights.Values.ToList<dbPersonDirectAccessRight>());
                                    // A delete row removes the person as loaded, including when it
                                    // was rebuilt as a blank with the same OID because it was on
                                    // the delete list.
                                    if (persistMode == PersistMode.Delete)
                                        this.DeleteFromDbPerson(ldPerson);
                                    else
                                        this.SaveToDbPerson(ldPerson, buffer);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Per-row failures, such as a non-numeric PIN or identification column
                        // number, end here; the log entry chosen depends on whether the row was a
                        // delete.
                        ++this.m_Errors;
                        if (persistMode == PersistMode.Delete)
                            this.WriteToLog(LogFileItemData.ObjectDeleteError(this.m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Person, searchName, this.m_ImportTargetDescription, ex.Message));
                        else
                            this.WriteToLog(LogFileItemData.ObjectPersistenceError(this.m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Person, searchName, this.m_ImportTargetDescription, ex.Message));
                        SyvotoTrace.Tracer.TraceError("CsvImport::ImportPersons  Exception  {0}  Process persons  Id={1}  Errors={2}", ex.ToString(), m_StoredObjectsCounter, m_Errors);
                    }
                }
                // Skipped when no type 12 row selected anyone, or when the import was stopped
                // during the row loop.
                if (doPersonDeleting && this.Running)
                    this.ProcessPersonDeleting(personDeleteList);
            }
            catch (Exception ex)
            {
                // Reached only by failures outside the per-row handler, such as a failure while
                // reading the row list, and logged with "-" in place of a person name.
                ++this.m_Errors;
                this.WriteToLog(LogFileItemData.ObjectPersistenceError(this.m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Person, "-", this.m_ImportTargetDescription, ex.Message));
                SyvotoTrace.Tracer.TraceError("CsvImport::ImportPersons  Exception  {0}  Process persons  Id={1}  Errors={2}", ex.ToString(), m_StoredObjectsCounter, m_Errors);
            }
            // Always written, even after an outer failure, so every run leaves one summary with
            // its counts.
            this.CreateLogItemBuffered(UniLockObjectType.Person, this.m_StoredObjectsCounter, this.m_Errors, this.m_Warnings);
        }


        /// <summary>
        /// Resolves the person a row refers to and prepares the edit state the update steps work
        /// on. The outcome depends on whether a person is found, which mode the row asks for, and
        /// whether the found person is on the bulk delete list. It returns false after logging and
        /// counting an error when the row cannot be applied.
        /// </summary>
        private bool LoadOrInitPerson(
          ref PersistMode persistMode,
          out HashCode hashPreEdit,
          out dbPerson editPerson,
          out LDPersonMasterData editMasterData,
          out List<dbNoegle> editKeys,
          out List<dbGyldighedsPeriode> editValidityPeriods,
          out Dictionary<string, dbPersonDirectAccessRight> editDirectAccessRights,
          out Dictionary<string, PersonGroupMembership> editGroupAccessRights,
          UniLockObjectType objectType,
          string[] importPerson,
          string searchName,
          Dictionary<long, dbPerson> personDeleteList)
        {
            // The access right dictionaries start empty and are filled from the stored rights only
            // for Update and UpdateCreate, so Create and Delete rows begin with no rights.
            hashPreEdit = new HashCode();
            editDirectAccessRights = new Dictionary<string, dbPersonDirectAccessRight>();
            editGroupAccessRights = new Dictionary<string, PersonGroupMembership>();
            CsvPersonFieldId idFieldNo;
            PersonUniqueField identificationField;
            object identificationValue;
            // Chooses the lookup field and value from the row's identification column, falling
            // back to the search name.
            this.GetIdentificationField(out idFieldNo, out identificationField, out identificationValue, importPerson, searchName);
            List<dbPersonDirectAccessRight> dbPersonDirectAccessRightList;
            List<PersonGroupMembership> personGroupMembershipList;
            UniLockDBResult uniLockDbResult = this.m_DataManipulationHandler.Person.Load(out editPerson, out editMasterData, out editKeys, out dbPersonDirectAccessRightList, out personGroupMembershipList, out editValidityPeriods, identificationField, identificationValue);
            // Not found: Create and UpdateCreate start a new person marked as created by the
            // import, while Update and Delete report a not-found error.
            if (!uniLockDbResult.IsOk)
            {
                switch (persistMode)
                {
                    case PersistMode.Create:
                    case PersistMode.UpdateCreate:
                        editPerson = new dbPerson()
                        {
                            ProgramCreator = ProgramCreator.Import,
                            OperatorCreator = 2L,
                        };
                        break;
                    case PersistMode.Update:
                        ++this.m_Errors;
                        string personPersistenceMessage1 = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, uniLockDbResult, this.m_PersistenceObjectInfoFactory.Get(objectType, searchName), idFieldNo.ToString());
                        this.WriteToLog(LogFileItemData.ObjectUpdateError(this.m_StoredObjectsCounter, DateTime.Now, objectType, searchName, this.m_ImportTargetDescription, personPersistenceMessage1));
                        return false;
                    case PersistMode.Delete:
                        ++this.m_Errors;
                        string personPersistenceMessage2 = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, uniLockDbResult, this.m_PersistenceObjectInfoFactory.Get(objectType, searchName), idFieldNo.ToString());
                        this.WriteToLog(LogFileItemData.ObjectDeleteError(this.m_StoredObjectsCounter, DateTime.Now, objectType, searchName, this.m_ImportTargetDescription, personPersistenceMessage2));
                        return false;
                }
            }
            else
            {
                // Direct rights are keyed by control point and time table OIDs joined by
                // CreateDualKey, and group memberships by group name; the update steps add and
                // remove entries by these keys.
                if (persistMode == PersistMode.Update || persistMode == PersistMode.UpdateCreate)
                {
                    foreach (dbPersonDirectAccessRight personDirectAccessRight in dbPersonDirectAccessRightList)
                        editDirectAccessRights[CsvImport.CreateDualKey(personDirectAccessRight.ControlPointOid, personDirectAccessRight.TimeTableOid)] = personDirectAccessRight;
                    foreach (PersonGroupMembership personGroupMembership in personGroupMembershipList)
                        editGroupAccessRights[personGroupMembership.GroupName] = personGroupMembership;
                }
                // Taken before any rebuild below, so a person rebuilt from the delete list
                // compares against its stored state and is saved unless the row reproduces it
                // exactly.
                hashPreEdit = ImportHashCode.Get(editPerson, editMasterData, editKeys, editValidityPeriods, editDirectAccessRights.Values.ToList<dbPersonDirectAccessRight>(), editGroupAccessRights.Values.ToList<PersonGroupMembership>());
                // A person on the delete list is replaced by a blank keeping only its OID and
                // creation time, so the row's columns alone define it, and a Create row for it
                // becomes UpdateCreate so it can be saved over the existing record.
                if (personDeleteList.ContainsKey(editPerson.OID))
                {
                    if (persistMode == PersistMode.Create)
                        persistMode = PersistMode.UpdateCreate;
                    editPerson = new dbPerson()
                    {
                        OID = editPerson.OID,
                        CreatedTime = editPerson.CreatedTime,
                        ProgramCreator = ProgramCreator.Import,
                        OperatorCreator = 0L
                    };
                    editDirectAccessRights = new Dictionary<string, dbPersonDirectAccessRight>();
                    editMasterData = new LDPersonMasterData();
                    editKeys = new List<dbNoegle>();
                    editValidityPeriods = new List<dbGyldighedsPeriode>();
                    editGroupAccessRights = new Dictionary<string, PersonGroupMembership>();
                }
                else if (persistMode == PersistMode.Create)
                {
                    // Create for a person that already exists and is not marked for deletion is
                    // refused with a create-existing-object message.
                    ++this.m_Errors;
                    string personPersistenceMessage = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, UniLockDBResult.CreateExistingObject, this.m_PersistenceObjectInfoFactory.Get(objectType, searchName));
                    this.WriteToLog(LogFileItemData.ObjectCreateError(this.m_StoredObjectsCounter, DateTime.Now, objectType, searchName, this.m_ImportTargetDescription, personPersistenceMessage));
                    return false;
                }
            }
            // Delete rows keep the stored name; for the other modes a non-empty row-based search
            // name is set here and may later be replaced in ImportPersons.
            if ((persistMode == PersistMode.Create || persistMode == PersistMode.Update || persistMode == PersistMode.UpdateCreate) && !string.IsNullOrEmpty(searchName))
                editPerson.ObjectName = searchName;
            return true;
        }


        /// <summary>
        /// Uses column 3 when it holds a name; an empty column or the text auto in angle brackets,
        /// in any letter case, asks the configured generator for a name instead.
        /// </summary>
        private string GetSearchName(string[] importPerson)
        {
            string autoGeneratedSearchName = GetValue(importPerson, CsvPersonFieldId.SearchName);
            if (string.IsNullOrEmpty(autoGeneratedSearchName) || string.Equals(autoGeneratedSearchName, "<auto>", StringComparison.OrdinalIgnoreCase))
                autoGeneratedSearchName = this.GenerateSearchName(importPerson);
            return autoGeneratedSearchName;
        }

        /// <summary>
        /// Builds a temporary master data record from the row's mapped columns only, with empty
        /// text for absent columns, so the generated name does not depend on stored data.
        /// </summary>
        private string GenerateSearchName(string[] importPerson)
        {
            LDPersonMasterData ldPersonMasterData = new LDPersonMasterData();
            foreach (KeyValuePair<MasterDataFieldNumber, CsvPersonFieldId> fieldMapping in GetFieldMappings())
            {
                string s = GetValue(importPerson, fieldMapping.Value);
                ((Dictionary<MasterDataFieldNumber, string>)ldPersonMasterData)[fieldMapping.Key] = string.IsNullOrEmpty(s) ? string.Empty : s;
            }
            return PersonSearchNameGeneratorFactory.GetGenerator((AutoGenerateSearchname)this.m_Settings.AutoUdfyldPersonnavn, this.m_PersonSearchNameSetups).GetSearchName(ldPersonMasterData);
        }

        /// <summary>
        /// Pairs 13 master data fields with their row columns for name generation; Image and WebUrl
        /// are left out, so they never take part in a generated name.
        /// </summary>
        private static Dictionary<MasterDataFieldNumber, CsvPersonFieldId> GetFieldMappings() => new Dictionary<MasterDataFieldNumber, CsvPersonFieldId>()
    {
        {
          MasterDataFieldNumber.FirstName,
          CsvImport.CsvPersonFieldId.FirstName
        },
        {
          MasterDataFieldNumber.LastName,
          CsvImport.CsvPersonFieldId.LastName
        },
        {
          MasterDataFieldNumber.EmployeeId,
          CsvImport.CsvPersonFieldId.EmployeeId
        },
        {
          MasterDataFieldNumber.UserField01,
          CsvImport.CsvPersonFieldId.UserField01
        },
        {
          MasterDataFieldNumber.UserField02,
          CsvImport.CsvPersonFieldId.UserField02
        },
        {
          MasterDataFieldNumber.UserField03,
          CsvImport.CsvPersonFieldId.UserField03
        },
        {
          MasterDataFieldNumber.UserField04,
          CsvImport.CsvPersonFieldId.UserField04
        },
        {
          MasterDataFieldNumber.UserField05,
          CsvImport.CsvPersonFieldId.UserField05
        },
        {
          MasterDataFieldNumber.UserField06,
          CsvImport.CsvPersonFieldId.UserField06
        },
        {
          MasterDataFieldNumber.UserField07,
          CsvImport.CsvPersonFieldId.UserField07
        },
        {
          MasterDataFieldNumber.UserField08,
          CsvImport.CsvPersonFieldId.UserField08
        },
        {
          MasterDataFieldNumber.UserField09,
          CsvImport.CsvPersonFieldId.UserField09
        },
        {
          MasterDataFieldNumber.UserField10,
          CsvImport.CsvPersonFieldId.UserField10
        }
    };

        /// <summary>
        /// An absent or empty PIN column keeps the current PIN. A value of blanks clears the PIN
        /// and turns it off, and any other value must be a whole number: 1234 sets PIN 1234 and
        /// turns it on, while text that is not a number throws.
        /// </summary>
        private static void UpdatePinCode(dbPerson editPerson, string[] importPerson)
        {
            string s = GetValue(importPerson, CsvPersonFieldId.PinCode);
            if (string.IsNullOrEmpty(s))
                return;
            if (s.Trim().Equals(string.Empty))
            {
                editPerson.PINKode = 0;
                editPerson.PINKodeAktiv = false;
            }
            else
            {
                editPerson.PINKode = System.Convert.ToInt32(s);
                editPerson.PINKodeAktiv = true;
            }
        }

        /// <summary>
        /// Blanks or 0 switch validity control off (ValidityValues.None); any other non-empty
        /// value, such as 1, switches it to date periods.
        /// </summary>
        private static void UpdateValidityManagement(dbPerson editPerson, string[] importPerson)
        {
            string s = GetValue(importPerson, CsvPersonFieldId.ValidityManagement);
            if (string.IsNullOrEmpty(s))
                return;
            editPerson.GyldighedsStyring = s.Trim().Equals(string.Empty) || s.Trim().Equals("0") ? ValidityValues.None : ValidityValues.Dates;
        }

        /// <summary>
        /// Writes one trimmed column into the matching master data field, leaving the field
        /// unchanged when the column is absent or empty. The image column keeps only the file name
        /// from GetImageName. A column with no master data field makes GetMasterDataFieldNumber
        /// throw.
        /// </summary>
        private static void UpdateMasterData(
          LDPersonMasterData editMasterData,
          string[] importPerson,
          CsvPersonFieldId index)
        {
            string str = GetValue(importPerson, index);
            if (string.IsNullOrEmpty(str))
                return;
            editMasterData[CsvImport.GetMasterDataFieldNumber(index)] = index == CsvPersonFieldId.Image ? CsvImport.GetImageName(str.Trim()) : str.Trim();
        }

        /// <summary>
        /// An empty or absent column means carry the current Aktiv flags over; text that does not
        /// parse into the enum deactivates both keys that get data from the row.
        /// </summary>
        private CSVKeyActiveNumber GetActiveNumber(string active)
        {
            CSVKeyActiveNumber enumValue;
            if (string.IsNullOrEmpty(active))
                enumValue = CSVKeyActiveNumber.CarryOver;
            else if (!active.TryGetParsedEnumValue<CSVKeyActiveNumber>(out enumValue))
                enumValue = CSVKeyActiveNumber.None;
            return enumValue;
        }

        /// <summary>
        /// Key number 0 holds the normal key and key number 1 the backup key; each is created when
        /// missing so the row's values always have a record to go into. Both keys are read with the
        /// same active selector and then sorted by number.
        /// </summary>
        private void UpdateKeys(List<dbNoegle> editKeys, string[] personItem)
        {
            CSVKeyActiveNumber activeNumber = this.GetActiveNumber(GetValue(personItem, CsvPersonFieldId.ActiveKey));
            string keyText1 = GetValue(personItem, CsvPersonFieldId.NormalKeyText);
            string keyData1 = GetValue(personItem, CsvPersonFieldId.NormalKeyData);
            if (editKeys.FirstOrDefault<dbNoegle>(k => k.NoegleNummer == 0) == null)
            {
                var dbNoegleItem = new dbNoegle();
                dbNoegleItem.NoegleNummer = 0;
                editKeys.Add(dbNoegleItem);
            }
            CsvImport.UpdateKey(editKeys.FirstOrDefault<dbNoegle>(k => k.NoegleNummer == 0), keyText1, keyData1, activeNumber, CSVKeyActiveNumber.Normal);
            string keyText2 = GetValue(personItem, CsvPersonFieldId.BackupKeyText);
            string keyData2 = GetValue(personItem, CsvPersonFieldId.BackupKeyData);
            if (editKeys.FirstOrDefault<dbNoegle>(k => k.NoegleNummer == 1) == null)
            {
                var dbNoegleItem = new dbNoegle();
                dbNoegleItem.NoegleNummer = 1;
                editKeys.Add(dbNoegleItem);
            }
            CsvImport.UpdateKey(editKeys.FirstOrDefault<dbNoegle>(k => k.NoegleNummer == 1), keyText2, keyData2, activeNumber, CSVKeyActiveNumber.KeyNumberTwo);
            this.m_PersonKey.SortKeysByNumber(ref editKeys);
        }

        /// <summary>
        /// Text and data only overwrite the key when the row gives them, with data right-trimmed.
        /// The Aktiv flag changes only when the row gives text or data for this key and the
        /// selector is not CarryOver. Then a selector of Both, or one equal to this key's type,
        /// sets Aktiv to true and any other value sets it to false.
        /// </summary>
        private static void UpdateKey(
          dbNoegle key,
          string keyText,
          string keyData,
          CSVKeyActiveNumber keyActiveNumber,
          CSVKeyActiveNumber keyType)
        {
            if (key == null)
                return;
            if (!string.IsNullOrEmpty(keyText))
                key.NoegleTekst = keyText;
            if (!string.IsNullOrEmpty(keyData))
                key.NoegleData = keyData.TrimEnd();
            if (string.IsNullOrEmpty(keyText) && string.IsNullOrEmpty(keyData) || keyActiveNumber == CSVKeyActiveNumber.CarryOver)
                return;
            key.Aktiv = keyActiveNumber == keyType || keyActiveNumber == CSVKeyActiveNumber.Both;
        }

        /// <summary>
        /// An absent or empty column keeps the current periods. Any other value replaces the whole
        /// list, and blanks leave it empty. Periods are separated by semicolons and each is a start
        /// and end stamp joined by a hyphen; a stamp that is missing or fails to parse leaves that
        /// end as the new period holds it.
        /// </summary>
        private static void UpdateValidityPeriods(
          ref List<dbGyldighedsPeriode> editValidityPeriods,
          string[] importPerson)
        {
            string str1 = GetValue(importPerson, CsvPersonFieldId.ValidityPeriods);
            if (string.IsNullOrEmpty(str1))
                return;
            editValidityPeriods = new List<dbGyldighedsPeriode>();
            if (str1.Trim().Equals(string.Empty))
                return;
            foreach (string str2 in str1.Split(new char[1]
            {
        SemicolonChr
            }))
            {
                string[] strArray = str2.Split(new char[1] { HyphenChr });
                var dbGyldighedsPeriodeItem = new dbGyldighedsPeriode();
                DateTime result;
                string str3 = GetValue(strArray, 0);
                if (!string.IsNullOrEmpty(str3) && TryParseDate(str3.Trim(), out result))
                    dbGyldighedsPeriodeItem.FromDateTime = result;
                string str4 = GetValue(strArray, 1);
                if (!string.IsNullOrEmpty(str4) && TryParseDate(str4.Trim(), out result))
                    dbGyldighedsPeriodeItem.ToDateTime = result;
                // Periods whose start equals their end are dropped, which also drops a pair in
                // which neither stamp was usable.
                if (dbGyldighedsPeriodeItem.FromDateTime != dbGyldighedsPeriodeItem.ToDateTime)
                {
                    // Stamps outside the database's supported range are clamped to its limits
                    // before the period is kept.
                    if (dbGyldighedsPeriodeItem.FromDateTime < DatetimeExtensions.MinValueDB)
                        dbGyldighedsPeriodeItem.FromDateTime = DatetimeExtensions.MinValueDB;
                    if (dbGyldighedsPeriodeItem.ToDateTime > DatetimeExtensions.MaxValueDB)
                        dbGyldighedsPeriodeItem.ToDateTime = DatetimeExtensions.MaxValueDB;
                    editValidityPeriods.Add(dbGyldighedsPeriodeItem);
                }
            }
        }

        /// <summary>
        /// The column holds a list mode followed by pairs of item mode and group name, all
        /// separated by semicolons. For example 3;1;A;1;B clears the memberships and adds groups A
        /// and B. An absent or empty column keeps the memberships and blanks clear them.
        /// </summary>
        private void UpdateGroupAccessRights(
          ref Dictionary<string, PersonGroupMembership> editGroupAccessRights,
          ref List<KeyValuePair<UniLockObjectType, string>> tempMissingObjects,
          string[] importPerson)
        {
            string str1 = GetValue(importPerson, CsvPersonFieldId.GroupAccessRights);
            if (string.IsNullOrEmpty(str1))
                return;
            if (str1.Trim().Equals(string.Empty))
            {
                editGroupAccessRights = new Dictionary<string, PersonGroupMembership>();
            }
            else
            {
                // Holds the person's previous memberships aside in Create list mode so new groups
                // are inserted first and the previous ones are added back after the loop; in the
                // other modes it stays empty.
                Dictionary<string, PersonGroupMembership> dictionary = new Dictionary<string, PersonGroupMembership>();
                string[] vals = str1.Split(new char[1]
                {
          SemicolonChr
                });
                CsvImport.TxtPersistMode enumValue1;
                // An unparsable list mode counts as CreateHigherPriority, which keeps the current
                // memberships in place and adds new groups to them.
                if (!CsvImport.GetValue(vals, 0).TryGetParsedEnumValue<CsvImport.TxtPersistMode>(out enumValue1))
                    enumValue1 = CsvImport.TxtPersistMode.CreateHigherPriority;
                // Delete list mode starts from no memberships, so only groups named in this column
                // remain.
                if (enumValue1 == CsvImport.TxtPersistMode.Delete)
                    editGroupAccessRights = new Dictionary<string, PersonGroupMembership>();
                else if (enumValue1 == CsvImport.TxtPersistMode.Create)
                {
                    dictionary = editGroupAccessRights;
                    editGroupAccessRights = new Dictionary<string, PersonGroupMembership>();
                }
                // Pairs start at token 1 and advance by two tokens; a trailing item mode with no
                // group name adds nothing.
                for (int index = 1; index < ((IList<string>)vals).Count; index += 2)
                {
                    PersonGroupMembership personGroupMembership = new PersonGroupMembership();
                    CsvImport.TxtPersistMode enumValue2;
                    // An item mode that does not parse counts as Create, so a plain group name
                    // adds the group.
                    if (!CsvImport.GetValue(vals, index).TryGetParsedEnumValue<CsvImport.TxtPersistMode>(out enumValue2))
                        enumValue2 = CsvImport.TxtPersistMode.Create;
                    str1 = CsvImport.GetValue(vals, index + 1);
                    if (!string.IsNullOrEmpty(str1))
                    {
                        personGroupMembership.GroupName = str1.TrimEnd();
                        long OID = personGroupMembership.GroupOid;
                        // The group must resolve to an OID; an unknown name is reported as a
                        // missing object and neither added nor removed.
                        if (!this.GetOidFromName(UniLockObjectType.Group, ref this.m_GroupAndOid, personGroupMembership.GroupName, ref OID))
                            tempMissingObjects.Add(new KeyValuePair<UniLockObjectType, string>(UniLockObjectType.Group, personGroupMembership.GroupName));
                            else
                            {
                                personGroupMembership.GroupOid = OID;
                                // A Delete item removes the group from both the working set and
                                // the held-aside previous set, so it is not added back after the
                                // loop.
                                if (enumValue2 == CsvImport.TxtPersistMode.Delete)
                                {
                                    editGroupAccessRights.Remove(personGroupMembership.GroupName);
                                    dictionary.Remove(personGroupMembership.GroupName);
                                }
                                else if (!editGroupAccessRights.ContainsKey(personGroupMembership.GroupName) && !dictionary.ContainsKey(personGroupMembership.GroupName))
                                    editGroupAccessRights.Add(personGroupMembership.GroupName, personGroupMembership);

                            }
                    }
                }
                // Adds the held-aside memberships back after the new ones; a name cannot collide
                // here because new groups already held aside were skipped in the loop.
                foreach (KeyValuePair<string, PersonGroupMembership> keyValuePair in dictionary)
                    editGroupAccessRights.Add(keyValuePair.Key, keyValuePair.Value);
            }
        }

        /// <summary>
        /// The column holds a list mode followed by triples of item mode, control point name and
        /// time table name. Rights are keyed by their two OIDs through CreateDualKey. An absent or
        /// empty column keeps the rights, blanks clear them, and Delete list mode starts from none.
        /// </summary>
        private void UpdateDirectAccessRights(
          ref Dictionary<string, dbPersonDirectAccessRight> editDirectAccessRights,
          ref List<KeyValuePair<UniLockObjectType, string>> tempMissingObjects,
          string[] importPerson)
        {
            string str1 = GetValue(importPerson, CsvPersonFieldId.CheckpointAccessRights);
            if (string.IsNullOrEmpty(str1))
                return;
            if (str1.Trim().Equals(string.Empty))
            {
                editDirectAccessRights = new Dictionary<string, dbPersonDirectAccessRight>();
            }
            else
            {
                string[] vals = str1.Split(new char[1]
                {
          SemicolonChr
                });
                CsvImport.TxtPersistMode enumValue1;
                // Any list mode other than Delete, including text that does not parse, keeps the
                // current rights and applies the items to them.
                if (!CsvImport.GetValue(vals, 0).TryGetParsedEnumValue<CsvImport.TxtPersistMode>(out enumValue1))
                    enumValue1 = CsvImport.TxtPersistMode.Create;
                if (enumValue1 == CsvImport.TxtPersistMode.Delete)
                    editDirectAccessRights = new Dictionary<string, dbPersonDirectAccessRight>();
                // Triples start at token 1 and advance by three tokens; the time table is read
                // from the third token of the triple before the control point is read from the
                // second.
                for (int index = 1; index < ((IList<string>)vals).Count; index += 3)
                {
                    dbPersonDirectAccessRight personDirectAccessRight = new dbPersonDirectAccessRight();
                    CsvImport.TxtPersistMode enumValue2;
                    if (!CsvImport.GetValue(vals, index).TryGetParsedEnumValue<CsvImport.TxtPersistMode>(out enumValue2))
                        enumValue2 = CsvImport.TxtPersistMode.Create;
                    string str2 = CsvImport.GetValue(vals, index + 2);
                    long OID;
                    if (!string.IsNullOrEmpty(str2))
                    {
                        string timeTable = str2.Trim();
                        // The built-in "always" time table text is matched without regard to case
                        // and takes OID 1 without a lookup.
                        if (string.Equals(timeTable, UnilockResources.DEFAULT_TEXT_ALWAYS, StringComparison.OrdinalIgnoreCase))
                        {
                            personDirectAccessRight.TimeTableOid = 1L;
                        }
                        else
                        {
                            OID = personDirectAccessRight.TimeTableOid;
                            if (!this.GetOidFromName(UniLockObjectType.TimeTable, ref this.m_TimeTableAndOid, timeTable, ref OID))
                                tempMissingObjects.Add(new KeyValuePair<UniLockObjectType, string>(UniLockObjectType.TimeTable, timeTable));
                            // The OID is stored whether or not the lookup succeeded, and the name
                            // is reported as missing when it did not.
                            personDirectAccessRight.TimeTableOid = OID;
                        }

                    }
                    str2 = CsvImport.GetValue(vals, index + 1);
                    if (!string.IsNullOrEmpty(str2))
                    {
                        OID = personDirectAccessRight.ControlPointOid;
                        if (!this.GetOidFromName(UniLockObjectType.ControlPoint, ref this.m_ControlPointAndOid, str2.Trim(), ref OID))
                            tempMissingObjects.Add(new KeyValuePair<UniLockObjectType, string>(UniLockObjectType.ControlPoint, str2.Trim()));
                        personDirectAccessRight.ControlPointOid =OID;
                    }
                    // Nothing happens for an item without a resolved control point OID; OID 0
                    // means none.
                    if (personDirectAccessRight.ControlPointOid != 0L)
                    {
                        // Deleting with the "always" time table removes every right of that
                        // control point, whatever its time table, by comparing the control point
                        // part of each key.
                        if (personDirectAccessRight.TimeTableOid == 1L && enumValue2 == CsvImport.TxtPersistMode.Delete)
                        {
                            foreach (string key in editDirectAccessRights.Keys.ToList<string>())
                            {
                                if (CsvImport.GetDualKeyPart(key, true) == personDirectAccessRight.ControlPointOid.ToString())
                                    editDirectAccessRights.Remove(key);
                            }
                        }
                        else if (personDirectAccessRight.TimeTableOid != 0L)
                        {
                            // Any existing pair with the same control point and time table is
                            // removed first. Only a Create item puts it back, so a Delete or
                            // CreateHigherPriority item only removes the pair.
                            editDirectAccessRights.Remove(CsvImport.CreateDualKey(personDirectAccessRight.ControlPointOid, personDirectAccessRight.TimeTableOid));
                            if (enumValue2 == CsvImport.TxtPersistMode.Create)
                                editDirectAccessRights.Add(CsvImport.CreateDualKey(personDirectAccessRight.ControlPointOid, personDirectAccessRight.TimeTableOid), personDirectAccessRight);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the part of a path after the last backslash, so dir\photo.jpg becomes photo.jpg. A
        /// path that ends in a backslash gives no match and is returned unchanged, and forward
        /// slashes are not treated as separators.
        /// </summary>
        private static string GetImageName(string path)
        {
            // ReSharper disable StringLiteralTypo
            MatchCollection matchCollection = new Regex("[^\\\\]+$", RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace).Matches(path);
            if (matchCollection.Count != 1)
                return path;
            return matchCollection[0].ToString();
            // ReSharper restore StringLiteralTypo
        }

        private static string GetValue(string[] importInput, CsvPersonFieldId index)
        {
            return GetValue(importInput, (int)index);
        }

        /// <summary>
        /// Covers the 13 fields of GetFieldMappings plus WebUrl and Image; any other column throws,
        /// so UpdateMasterData must be called only with these.
        /// </summary>
        private static MasterDataFieldNumber GetMasterDataFieldNumber(CsvPersonFieldId index)
        {
            switch (index)
            {
                case CsvPersonFieldId.FirstName:
                    return MasterDataFieldNumber.FirstName;
                case CsvPersonFieldId.LastName:
                    return MasterDataFieldNumber.LastName;
                case CsvPersonFieldId.EmployeeId:
                    return MasterDataFieldNumber.EmployeeId;
                case CsvPersonFieldId.UserField01:
                    return MasterDataFieldNumber.UserField01;
                case CsvPersonFieldId.UserField02:
                    return MasterDataFieldNumber.UserField02;
                case CsvPersonFieldId.UserField03:
                    return MasterDataFieldNumber.UserField03;
                case CsvPersonFieldId.UserField04:
                    return MasterDataFieldNumber.UserField04;
                case CsvPersonFieldId.UserField05:
                    return MasterDataFieldNumber.UserField05;
                case CsvPersonFieldId.UserField06:
                    return MasterDataFieldNumber.UserField06;
                case CsvPersonFieldId.UserField07:
                    return MasterDataFieldNumber.UserField07;
                case CsvPersonFieldId.UserField08:
                    return MasterDataFieldNumber.UserField08;
                case CsvPersonFieldId.UserField09:
                    return MasterDataFieldNumber.UserField09;
                case CsvPersonFieldId.UserField10:
                    return MasterDataFieldNumber.UserField10;
                case CsvPersonFieldId.WebUrl:
                    return MasterDataFieldNumber.WebUrl;
                case CsvPersonFieldId.Image:
                    return MasterDataFieldNumber.Image;
                default:
                    // ReSharper disable StringLiteralTypo
                    throw new ArgumentOutOfRangeException(string.Format("CsvImport::GetMasterdataFieldNumber  FieldId = {0}", index));
                    // ReSharper restore StringLiteralTypo
            }
        }

        /// <summary>
        /// Turns the one-based column number in column 2 into a zero-based field id, so 7 selects
        /// EmployeeId and 9 selects NormalKeyData. A number that does not match a field falls back
        /// to SearchName, and text that is not a number throws. The field id then decides which
        /// stored field is searched and with which value from the row.
        /// </summary>
        private void GetIdentificationField(
          out CsvPersonFieldId idFieldNo,
          out PersonUniqueField identificationField,
          out object identificationValue,
          string[] importPerson,
          string searchName)
        {
            if (!(System.Convert.ToInt32(GetValue(importPerson, CsvPersonFieldId.IdFieldNo)) - 1).ToString().TryGetParsedEnumValue<CsvPersonFieldId>(out idFieldNo))
                idFieldNo = CsvPersonFieldId.SearchName;
            switch (idFieldNo)
            {
                // Both key data columns are looked up as the normal key code, after converting the
                // row's hex text with the setting that controls whether all digits are used; a
                // failed conversion makes the value null.
                case CsvPersonFieldId.NormalKeyData:
                case CsvPersonFieldId.BackupKeyData:
                    identificationField = PersonUniqueField.NormalKeyCode;
                    try
                    {
                        identificationValue = ULKeyCodeConversion.StandardHexToHexKeyCode(GetValue(importPerson, idFieldNo), this.m_Settings.BrugAlleCifreTilBeregningAfNoeglekode);
                        break;
                    }
                    catch
                    {
                        identificationValue = null;
                        break;
                    }
                case CsvPersonFieldId.FirstName:
                    identificationField = PersonUniqueField.FirstName;
                    identificationValue = GetValue(importPerson, idFieldNo);
                    break;
                case CsvPersonFieldId.LastName:
                    identificationField = PersonUniqueField.LastName;
                    identificationValue = GetValue(importPerson, idFieldNo);
                    break;
                case CsvPersonFieldId.EmployeeId:
                    identificationField = PersonUniqueField.EmployeeId;
                    identificationValue = GetValue(importPerson, idFieldNo);
                    break;
                case CsvPersonFieldId.UserField01:
                    identificationField = PersonUniqueField.UserField01;
                    identificationValue = GetValue(importPerson, idFieldNo);
                    break;
                case CsvPersonFieldId.UserField02:
                    identificationField = PersonUniqueField.UserField02;
                    identificationValue = GetValue(importPerson, idFieldNo);
                    break;
                case CsvPersonFieldId.UserField03:
                    identificationField = PersonUniqueField.UserField03;
                    identificationValue = GetValue(importPerson, idFieldNo);
                    break;
                case CsvPersonFieldId.UserField04:
                    identificationField = PersonUniqueField.UserField04;
                    identificationValue = GetValue(importPerson, idFieldNo);
                    break;
                case CsvPersonFieldId.UserField05:
                    identificationField = PersonUniqueField.UserField05;
                    identificationValue = GetValue(importPerson, idFieldNo);
                    break;
                case CsvPersonFieldId.UserField06:
                    identificationField = PersonUniqueField.UserField06;
                    identificationValue = GetValue(importPerson, idFieldNo).Trim();
                    break;
                case CsvPersonFieldId.UserField07:
                    identificationField = PersonUniqueField.UserField07;
                    identificationValue = GetValue(importPerson, idFieldNo);
                    break;
                case CsvPersonFieldId.UserField08:
                    identificationField = PersonUniqueField.UserField08;
                    identificationValue = GetValue(importPerson, idFieldNo);
                    break;
                case CsvPersonFieldId.UserField09:
                    identificationField = PersonUniqueField.UserField09;
                    identificationValue = GetValue(importPerson, idFieldNo);
                    break;
                case CsvPersonFieldId.UserField10:
                    identificationField = PersonUniqueField.UserField10;
                    identificationValue = GetValue(importPerson, idFieldNo);
                    break;
                // SearchName, and every column without its own case such as the PIN or key text,
                // looks the person up by the search name from GetSearchName.
                default:
                    identificationField = PersonUniqueField.SearchName;
                    identificationValue = searchName;
                    break;
            }
        }
    }
}
