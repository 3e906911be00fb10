/*
 * Loads an XML import or backup document from a file path or an open stream into memory, validates
 * it, and imports its object types one after another into the database through base-class save
 * methods. Execute drives the run: it loads the document, validates it, reads the document-level
 * creator, then runs each import step only while Running stays true. A persons-only setup skips
 * every step except persons. The shared m_XmlData document is read by every step, and
 * GetAttributeValue turns element paths into attribute strings. Counters m_StoredObjectsCounter,
 * m_Errors and m_Warnings are reset per step and feed that step's log items.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.LogFile;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    /// <summary>
    /// Import- / backup file XML distrubution.
    /// </summary>
    public partial class XmlImport : ImportBase
    {
        #region Constants

        /// <summary>
        /// GetAttributeValue replaces this character with QUESTION_MARK_CHR in every value it
        /// returns, so an imported name such as O'Brien becomes O?Brien.
        /// </summary>
        private const char SINGLE_QUOTES_CHR = '\'';
        private const char QUESTION_MARK_CHR = '?';
        private const string DOT_STR = ".";
        private const string DEFAULT_SEARCH_NAME = "[auto]";

        #endregion

        /// <summary>
        /// Null until SetImportSource assigns the loaded document during Execute; every import
        /// query reads from this document.
        /// </summary>
        private XDocument m_XmlData;
        /// <summary>
        /// Set only by the stream constructor; it is read when Execute runs, not at construction,
        /// so it must still be readable and positioned at the XML start then.
        /// </summary>
        private readonly Stream m_XmlStream;
        /// <summary>
        /// Chooses the loading path in SetImportSource; the file constructor sets XmlFile and the
        /// stream constructor sets XmlStream.
        /// </summary>
        private readonly SourceType m_SourceType;
        private readonly PeriodTypes m_PeriodTypes;
        /// <summary>
        /// Filled by LoadCreator from the document's Creator element; when it has a value it
        /// overrides any per-object tag passed to GetProgramCreator, and null lets the tag decide.
        /// </summary>
        private ProgramCreator? m_ProgramCreator;
        /// <summary>
        /// Same rule as m_ProgramCreator but for GetOperatorCreator: a value here wins over the
        /// per-object tag.
        /// </summary>
        private uint? m_OperatorCreator;

        #region Constructor

        /// <summary>
        /// Wrapper constructor. Avoids multiple calls to base():
        ///
        /// Rehearsal:
        /// http://stackoverflow.com/questions/204447/what-is-the-appropriate-use-of-c-sharp-base-constructor-calls
        /// </summary>
        private XmlImport(LogFileObjectDescriptionDataStorage importSourceDescription,
            IDataManipulationHandler dataManipulationHandler, dbSessionInfo sessionInfo,
            bool saveToLog, bool showLog)
            : base(importSourceDescription, dataManipulationHandler, sessionInfo,
                "[Always]", saveToLog, showLog)
        {
            // Both public constructors chain here, so the period type helper is built once
            // whichever source is used.
            m_PeriodTypes = new PeriodTypes(dataManipulationHandler);
            ULCulture.Set();
        }

        /// <summary>
        /// Explicit XML file construktør.
        /// </summary>
        public XmlImport(string xmlFilePath, IDataManipulationHandler dataManipulationHandler, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
            : this(new LogFileObjectDescriptionDataStorage(xmlFilePath), dataManipulationHandler, sessionInfo, saveToLog, showLog)
        {
            // Only the path is stored; the file is opened later by SetImportSourceXml when Execute
            // runs.
            m_FilePath = xmlFilePath;
            m_SourceType = SourceType.XmlFile;
        }

        /// <summary>
        /// Explicit XML File; XML Stream constructor.
        /// </summary>
        public XmlImport(Stream xmlStream,
            IDataManipulationHandler dataManipulationHandler, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
            : this(new LogFileObjectDescriptionDataStorage(DataStorageType.Stream)
                                     , dataManipulationHandler, sessionInfo, saveToLog, showLog)
        {
            // A stream has no file path, so m_FilePath receives the storage-type description for
            // the stream instead of a path.
            m_FilePath = LogFileFormattingUtils.GetDataStorageDescription(DataStorageType.Stream);
            m_XmlStream = xmlStream;
            m_SourceType = SourceType.XmlStream;
        }
        #endregion

        /// <summary>
        /// Validates the XML source and imports all object types in a fixed order.
        /// When the setup asks for persons only, only the persons are imported.
        /// </summary>
        public override void Execute(IImportSetup importSetup = null)
        {
            // TraceDurationStart always returns null and TraceDurationLog has an empty body, so
            // this stopwatch stays null and is never read.
            Stopwatch stopWatch = TraceDurationStart();
            try
            {
                // Loading comes first; if it throws, the exception leaves Execute, but the finally
                // block still calls ImportFinished and clears Running.
                SetImportSource();

                // Validation runs on the loaded document before ImportSourceStart, and its
                // messages reach the import log through the WriteToLog delegate.
                XmlValidation xmlValidation = new XmlValidation(m_ImportSourceDescription);
                xmlValidation.WriteToLogFileDelegate += WriteToLog;
                xmlValidation.Validate(m_XmlData);

                ImportSourceStart();
                // Running is checked before every step, so once it turns false all remaining steps
                // are skipped and the finally block runs.
                if (Running)
                {
                    // The creator must be read before any object step, because GetProgramCreator
                    // and GetOperatorCreator consult the fields it sets.
                    LoadCreator();
                }

                // With a persons-only setup, steps 1 to 11 are skipped and only step 12 runs.
                if (!DoImportPersonsOnly(importSetup))
                {
                    if (Running)
                    {
                        //  1. Operators
                        ImportOperators(importSetup);
                    }

                    if (Running)
                    {
                        //  2. Localities
                        ImportLocalities();
                    }

                    if (Running)
                    {
                        //  3. Special day calendar
                        ImportSpecialDayCalendar();
                    }

                    if (Running)
                    {
                        //  4. Period types
                        ImportSharedExceptionPeriod();
                    }

                    if (Running)
                    {
                        //  5. Timetables
                        ImportTimetables();
                    }

                    if (Running)
                    {
                        //  6. Security level timetables
                        ImportSecurityLevelTimetables();
                    }

                    if (Running)
                    {
                        //  7. DAS groups
                        ImportDASGroups();
                    }

                    if (Running)
                    {
                        //  8. Control points
                        ImportControlpoints();
                    }

                    if (Running)
                    {
                        //  9. Poller Data Changed
                        ImportPollerDataChanged();
                    }

                    if (Running)
                    {
                        // 10. Environment settings
                        ImportSettings();
                    }

                    if (Running)
                    {
                        // 11. Person Groups
                        ImportPersonGroups();
                    }
                }

                // 12. Persons
                if (Running)
                {
                    // Persons are imported last whatever the setup, so they come after the person
                    // groups and other objects imported above.
                    ImportPersons(importSetup);
                }
            }
            finally
            {
                // Runs after success or failure alike, so the import always ends with Running set
                // to false.
                ImportFinished();

                TraceDurationLog("Execute", 0, stopWatch, true);
                Running = false;
            }
        }

        /// <summary>
        /// Returns true only for an ImportSetupXml with ImportPersonsOnly set; a null setup or any
        /// other setup type gives false.
        /// </summary>
        private bool DoImportPersonsOnly(IImportSetup importSetup)
        {
            ImportSetupXml importSetupXml = importSetup as ImportSetupXml;
            return importSetupXml != null && importSetupXml.ImportPersonsOnly;
        }

        private void SetImportSource()
        {
            // There is no default case, so any other source type leaves m_XmlData unchanged.
            switch (m_SourceType)
            {
                case SourceType.XmlFile:
                    SetImportSourceXml();
                    break;
                case SourceType.XmlStream:
                    SetImportSourceStream(m_XmlStream);
                    break;
            }
        }

        private void SetImportSourceXml()
        {
            const FileMode fileMode = FileMode.Open;
            const FileAccess fileAccess = FileAccess.Read;
            // The file is read-only for this import, while other processes may still read, write
            // or delete it during the load.
            const FileShare fileShare = FileShare.Read | FileShare.Write | FileShare.Delete;
            try
            {
                // XDocument.Load reads the whole file into memory, so the file stream can be
                // disposed as soon as loading ends.
                using (var xmlStream = new FileStream(m_FilePath, fileMode, fileAccess, fileShare))
                {
                    SetImportSourceStream(xmlStream);
                }
            }
            catch (Exception x)
            {
                // The error is traced and rethrown, so Execute stops before validation and before
                // any import step.
                SyvotoTrace.Tracer.TraceError("XmlImport::SetImportSource  Exception  {0}  String", x.ToString());
                throw;
            }
        }

        private void SetImportSourceStream(Stream xmlStream)
        {
            try
            {
                // XmlResolver set to null keeps the reader from resolving external resources such
                // as DTDs or external entities while loading.
                using (XmlReader xmlReader = new XmlTextReader(xmlStream) { XmlResolver = null })
                {
                    SetImportSource(XDocument.Load(xmlReader));
                }
            }
            catch (Exception x)
            {
                SyvotoTrace.Tracer.TraceError("XmlImport::SetImportSource  Exception  {0}  Stream", x.ToString());
                throw;
            }
        }

        private void SetImportSource(XDocument xmlDocument)
        {
            try
            {
                m_XmlData = xmlDocument;
            }
            catch (Exception x)
            {
                SyvotoTrace.Tracer.TraceError("XmlImport::SetImportSource  Exception  {0}  XDocument", x.ToString());
                throw;
            }
        }

        /// <summary>
        ///  This line of code replaces multiple query single quotes using workarounds like double single quotes, which doesn't work OK with the SQL server view layer.
        ///  Single quotes are replaced with question marks in the attribute values.
        ///  On the attribute NVARCHAR query level, question marks work fine, at least for the tested characters in the Danish language database.
        /// </summary>
        private string GetAttributeValue(XElement data, params string[] elementNames)
        {
            // Every name except the last is a child element name and the last is an attribute
            // name, walked recursively; for example (data, "Name", "Value") reads
            // data.Element("Name").Attribute("Value"). A missing element or attribute, or a null
            // or empty name list, yields an empty string, never null.
            string result = string.Empty;
            if (elementNames == null)
            {
                return result;
            }

            if (!elementNames.Any())
            {
                return result;
            }

            // With a single name, the attribute is read directly on the current element.
            if (elementNames.Count() == 1)
            {
                XAttribute value = data.Attribute(elementNames[0]);
                if (value != null)
                {
                    result = value.Value.Replace(SINGLE_QUOTES_CHR, QUESTION_MARK_CHR);
                }
            }
            else
            {
                // Only the first child element with this name is followed; siblings with the same
                // name are ignored.
                XElement element = data.Element(elementNames[0]);
                if (element == null)
                {
                    return result;
                }

                // Drops the first name and recurses with the rest; for example ("A","B","C")
                // becomes ("B","C") on element A.
                string[] newElementNames = new string[elementNames.Count() - 1];
                Array.Copy(elementNames, 1, newElementNames, 0, newElementNames.Count());

                result = GetAttributeValue(element, newElementNames);
            }

            return result;
        }

        /// <summary>
        /// Matching ignores surrounding spaces and letter case, so " update/create " and
        /// "UpdateCreate" both give UpdateCreate. A null mode throws inside the switch and is
        /// caught, giving Unknown like any unmatched text.
        /// </summary>
        private PersistMode GetPersistMode(string mode)
        {
            try
            {
                switch (mode.Trim().ToUpper())
                {
                    case "CREATE":
                        return PersistMode.Create;
                    case "UPDATE":
                        return PersistMode.Update;
                    case "DELETE":
                        return PersistMode.Delete;
                    case "UPDATECREATE":
                    case "UPDATE/CREATE":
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

        #region Performance debugging methods

        /// <summary>
        /// Performance tracing hook; duration measuring is disabled, so no stopwatch is created.
        /// </summary>
        private Stopwatch TraceDurationStart()
        {
            return null;
        }

        private void TraceDurationLog(string method, int index, Stopwatch stopwatchLoop, bool overAll = false)
        {
        }

        #endregion

        /// <summary>
        /// A document-level creator wins; otherwise the tag must be a number that is a defined
        /// ProgramCreator value. Empty, non-numeric or undefined tags such as "abc" fall back to
        /// ULXML.
        /// </summary>
        private ProgramCreator GetProgramCreator(string programCreatorTag)
        {
            ProgramCreator result;
            if (m_ProgramCreator.HasValue)
            {
                result = m_ProgramCreator.Value;
            }
            else
            {
                int i;
                if (!string.IsNullOrEmpty(programCreatorTag)
                    && Int32.TryParse(programCreatorTag, out i)
                    && Enum.IsDefined(typeof(ProgramCreator), i))
                {
                    result = (ProgramCreator)i;
                }
                else
                {
                    result = ProgramCreator.ULXML;
                }
            }
            return result;
        }

        /// <summary>
        /// A document-level operator wins; otherwise the tag is parsed as an unsigned number.
        /// Empty, negative or non-numeric tags give 0.
        /// </summary>
        private uint GetOperatorCreator(string operatorCreatorTag)
        {
            uint result;
            if (m_OperatorCreator.HasValue)
            {
                result = m_OperatorCreator.Value;
            }
            else if (string.IsNullOrEmpty(operatorCreatorTag)
                    || !uint.TryParse(operatorCreatorTag, out result))
            {
                result = 0;
            }
            return result;
        }

        private void LoadCreator()
        {
            try
            {
                // Only the first Creator element anywhere in the document is used; Source/Value
                // and ID/Value supply the two values, and both are empty strings when their
                // elements are missing.
                var query = (from data in m_XmlData.Descendants("Creator")
                            select new
                            {
                                ProgramCreator =
                                    GetAttributeValue(data, "Source", "Value"),
                                OperatorCreator =
                                    GetAttributeValue(data, "ID", "Value")
                            }).FirstOrDefault();
                ProgramCreator programCreator;
                // Enum.TryParse accepts a member name or a number; when the element is absent or
                // the text does not parse, the field is null so that per-object tags decide.
                if (query != null && Enum.TryParse(query.ProgramCreator, out programCreator))
                {
                    m_ProgramCreator = programCreator;
                }
                else
                {
                    m_ProgramCreator = null;
                }
                uint operatorCreator;
                if (query != null && uint.TryParse(query.OperatorCreator, out operatorCreator))
                {
                    m_OperatorCreator = operatorCreator;
                }
                else
                {
                    m_OperatorCreator = null;
                }
            }
            catch (Exception x)
            {
                // On an unexpected error, fixed defaults are stored instead of null, so ULXML and
                // operator 0 then override every per-object tag.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, x.ToString()));
                m_ProgramCreator = ProgramCreator.ULXML;
                m_OperatorCreator = 0;
            }
        }

        private void ImportSettings()
        {
            Stopwatch stopWatch = TraceDurationStart();
            // The counters are reset here, so the settings log item counts only this step's
            // objects, errors and warnings.
            const UniLockObjectType uniLockObjectType = UniLockObjectType.RequestValues;
            m_Warnings = 0;
            m_Errors = 0;
            try
            {
                // At least one EnvironmentSetup, one UserDataDecription and one SearchName element
                // are all required; if any list is empty, the return inside the try skips both the
                // save and CreateLogItemBuffered.
                var xxx = (from data in m_XmlData.Descendants("EnvironmentSetup")
                    select new
                    {
                        OmstillingNavn = GetAttributeValue(data, "Name", "Value"),
                        UniquePinCode = GetAttributeValue(data, "UniquePINCode", "Enabled"),
                        HidePinCode = GetAttributeValue(data, "HidePINCode", "Enabled"),
                        PINPerLevel = GetAttributeValue(data, "IndividualPINLevel0And1", "Enabled"),
                        PinLength = GetAttributeValue(data, "PINCodeLength", "Value"),
                        TwoDigitAccessCode = GetAttributeValue(data, "Use37NumbersForCalculationOfKeyCode", "Enabled"),
                        GetKey = GetAttributeValue(data, "GetKeyFromDoorID", "Value"),
                        ConversionMode = GetAttributeValue(data, "KeyCodeShowConvertMethod", "Value"),
                        PersonAutoName = GetAttributeValue(data, "AutoGeneratePersonName", "Value")
                    }).ToList();

                // no valid import data
                if (!xxx.Any())
                {
                    return;
                }

                var userdata = (from data in m_XmlData.Descendants("UserDataDecription")
                    select new
                    {
                        ID = GetAttributeValue(data, "ID"),
                        Text = GetAttributeValue(data, "Description")
                    }).ToList();

                // no valid import data
                if (!userdata.Any())
                {
                    return;
                }

                var searchName = (from data in m_XmlData.Descendants("SearchName")
                    select new
                    {
                        FieldNumber = GetAttributeValue(data, "FieldNumber"),
                        Separator = GetAttributeValue(data, "LeadingSeparator"),
                        Description = GetAttributeValue(data, "DescriptionID")
                    }).ToList();

                // no valid import data
                if (!searchName.Any())
                {
                    return;
                }

                m_StoredObjectsCounter = 0;

                var omstillingssetup = new dbIndstillingsOmgivelse();
                var bruger = new List<DomPersonMasterFieldNaming>();
                var soegenavn = new List<DomPersonMasterFieldSetup>();

                // Every EnvironmentSetup element writes into the same settings object, so the last
                // element's values win; with two elements the counter ends at 2 and the values
                // come from the second.
                foreach (var env in xxx)
                {
                    m_StoredObjectsCounter++;

                    if (!Running)
                    {
                        break;
                    }
                    
                    // A missing name becomes a numbered default, for example "Omstillings setup 1"
                    // for the first element.
                    omstillingssetup.ObjectName = string.IsNullOrEmpty(env.OmstillingNavn) ? string.Format("Omstillings setup {0}", m_StoredObjectsCounter) : env.OmstillingNavn;
                    // Missing flags default to true here and for PINPerLevel and
                    // TwoDigitAccessCode, but to false for HidePinCode. Text that
                    // Convert.ToBoolean cannot read, anything but true or false in any letter
                    // case, throws and is counted as one error for the whole step.
                    omstillingssetup.UniquePinCodes = string.IsNullOrEmpty(env.UniquePinCode) || Convert.ToBoolean(env.UniquePinCode);
                    omstillingssetup.HidePinCodeFromOperator = !string.IsNullOrEmpty(env.HidePinCode) && Convert.ToBoolean(env.HidePinCode);
                    omstillingssetup.IndividualPinOnLevel0And1 = string.IsNullOrEmpty(env.PINPerLevel) || Convert.ToBoolean(env.PINPerLevel);
                    // A missing PIN length defaults to 4; non-numeric text throws FormatException
                    // and ends the step through the catch.
                    omstillingssetup.NumberOfPinCodeDigits = string.IsNullOrEmpty(env.PinLength) ? 4 : Convert.ToInt32(env.PinLength);
                    omstillingssetup.BrugAlleCifreTilBeregningAfNoeglekode = string.IsNullOrEmpty(env.TwoDigitAccessCode) || Convert.ToBoolean(env.TwoDigitAccessCode);
                    if (!string.IsNullOrEmpty(env.GetKey))
                    {
                        // A property cannot be passed by ref, so the current OID is copied to a
                        // local, handed to GetOidFromName with the control point name, and written
                        // back.
                        long tempLong = omstillingssetup.GetKeyCodeFromControlPointOid;
                        GetOidFromName(UniLockObjectType.ControlPoint, ref m_ControlPointAndOid, env.GetKey, ref tempLong);
                        omstillingssetup.GetKeyCodeFromControlPointOid = tempLong;
                    }
                    else
                    {
                        omstillingssetup.GetKeyCodeFromControlPointOid = 0;
                    }
                    // A missing conversion mode defaults to 10 and a missing person auto-name mode
                    // defaults to 2.
                    omstillingssetup.NoeglekodeVisKonverteringsMetode = string.IsNullOrEmpty(env.ConversionMode) ? 10 : Convert.ToInt32(env.ConversionMode);
                    if (string.IsNullOrEmpty(env.PersonAutoName))
                    {
                        omstillingssetup.AutoUdfyldPersonnavn = 2;
                    }
                    else
                    {
                        omstillingssetup.AutoUdfyldPersonnavn = Convert.ToInt32(env.PersonAutoName);
                    }

                    // XML import altid disablet
                    omstillingssetup.HentOperatoernavnFraWindowsVedLogin = false;
                }

                // Each UserDataDecription becomes a Danish-culture field naming entry; an empty
                // description gives field Unknown with an empty name, otherwise the ID maps
                // through MasterDataFieldNumberUtils with Unknown as fallback.
                foreach (var environmentItem in userdata)
                {
                    if (!Running)
                    {
                        break;
                    }

                    var item = new DomPersonMasterFieldNaming();
                    if (String.IsNullOrEmpty(environmentItem.Text))
                    {
                        item.FieldNumber = MasterDataFieldNumber.Unknown;
                        item.FieldName = string.Empty;
                    }
                    else
                    {
                        item.FieldNumber = Syvoto.UniLock.Common.Types.MasterDataFieldNumberUtils.Get(environmentItem.ID, MasterDataFieldNumber.Unknown);
                        item.FieldName = environmentItem.Text;
                    }

                    item.Culture = FieldNameCulture.da_DK;
                    bruger.Add(item);
                }

                // The first search name part has no leading separator, and each later part takes
                // the separator of the element before it. With elements A(",") then B(" ") then C,
                // B gets "," and C gets " ", and the last element's separator is never used.
                var person = new DomPersonMasterFieldSetup()
                {
                    FieldNumber = Convert.ToInt32(searchName.ElementAt(0).FieldNumber),
                    MasterDataFieldNumber = Syvoto.UniLock.Common.Types.MasterDataFieldNumberUtils.Get(searchName.ElementAt(0).Description, MasterDataFieldNumber.Unknown),
                    LeadingSeparator = string.Empty
                };

                soegenavn.Add(person);

                for (int i = 1; i < searchName.Count(); ++i)
                {
                    if (!Running)
                    {
                        break;
                    }

                    person = new DomPersonMasterFieldSetup()
                    {
                        FieldNumber = Convert.ToInt32(searchName.ElementAt(i).FieldNumber),
                        MasterDataFieldNumber = Syvoto.UniLock.Common.Types.MasterDataFieldNumberUtils.Get(searchName.ElementAt(i).Description, MasterDataFieldNumber.Unknown),
                        LeadingSeparator = searchName.ElementAt(i - 1).Separator
                    };

                    soegenavn.Add(person);
                }

                // The environment settings, field names and search name parts are saved together
                // in one call after all three lists are built.
                SaveToDbSettings(omstillingssetup, bruger, soegenavn);
            }
            catch (Exception x)
            {
                // Any exception in the step counts as one error, logged with the counter value
                // reached, and nothing in this step is saved.
                m_Errors++;
                WriteToLog(LogFileItemData.ObjectPersistenceError(m_StoredObjectsCounter, DateTime.Now, uniLockObjectType, "-", m_ImportTargetDescription, x.Message));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, x.ToString()));
            }
            // Writes the step summary, using the counters left by the loops or by the catch.
            CreateLogItemBuffered(uniLockObjectType, m_StoredObjectsCounter, m_Errors, m_Warnings);
            TraceDurationLog("ImportSettings", m_StoredObjectsCounter, stopWatch, true);
        }

        private void ImportPollerDataChanged()
        {
            Stopwatch stopWatch = TraceDurationStart();
            const UniLockObjectType uniLockObjectType = UniLockObjectType.PollerDataChanged;
            m_Warnings = 0;
            m_Errors = 0;
            try
            {
                // Collects LastDatabaseChange elements under every PollerDataChanged element, each
                // reduced to its Time/Value text.
                var lastchanges = (from data in m_XmlData.Descendants("PollerDataChanged").Descendants("LastDatabaseChange")
                    select new
                    {
                        Time = GetAttributeValue(data, "Time", "Value"),
                    }).ToList();

                m_StoredObjectsCounter = 0;
                
                // only valid if it's 0 or 1 items
                if (lastchanges.Any())
                {
                    m_StoredObjectsCounter++;
                    DateTime changeTime = DateTime.Now;

                    if (lastchanges.Count == 1)
                    {
                        var change = lastchanges.SingleOrDefault();
                        if (change != null)
                        {
                            // An empty or unreadable time makes Convert.ToDateTime throw, which
                            // the catch records as an error without saving.
                            changeTime = Convert.ToDateTime(change.Time);
                        }
                    }
                    
                    SaveToDbPollerDataChanged(changeTime);
                }
            }
            catch (Exception x)
            {
                m_Errors++;
                WriteToLog(LogFileItemData.ObjectPersistenceError(m_StoredObjectsCounter, DateTime.Now, uniLockObjectType, "-", m_ImportTargetDescription, x.Message));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, x.ToString()));
            }
            // Unlike ImportSettings, this step adds no CreateLogItemBuffered summary; only errors
            // reach the log.
            TraceDurationLog("ImportPollerDataChanged", m_StoredObjectsCounter, stopWatch, true);
        }
    }
}
