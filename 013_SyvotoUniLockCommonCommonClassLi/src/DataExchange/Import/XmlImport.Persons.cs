/*
 * Reads every Person element of the loaded XML into an array of anonymous records, then handles
 * them one at a time. For each record it finds the stored person by the field named in
 * IdentificationField, merges or replaces master data, keys, validity periods, group memberships
 * and direct door rights, and saves the result only when a hash of the data differs from the
 * stored one; a delete goes ahead once the person is found. Progress goes to counters shared with
 * the rest of the class (m_Errors, m_Warnings, m_StoredObjectsCounter) and to the import log, and
 * name-to-OID caches for groups, exception periods, time tables and control points are passed by
 * ref into GetOidFromName. When persons are to be deleted before import, each handled person is
 * taken out of a dictionary of stored persons and the remainder is deleted after the loop.
 * Settings and the search-name setup are loaded before the XML is queried, and the loop ends early
 * on a stop request or, without a licence, after ten persons.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.XPath;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Xml.Linq;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    public partial class XmlImport : ImportBase {
         /// <summary>
         /// Runs the whole person import. importSetup is read only to see whether it is an
         /// ImportSetupDatabaseConversion whose DisregardLicense flag lifts the ten-person limit.
         /// </summary>
         private void ImportPersons(IImportSetup importSetup)
        {
            // Times the whole run; the result is traced at the very end together with the number
            // of persons handled.
            Stopwatch timer = TraceDurationStart();

            const UniLockObjectType objectType = UniLockObjectType.Person;

            // The counters start at zero for each run and are reported by CreateLogItemBuffered
            // after the try/catch, including when an exception ended the import.
            m_Warnings = 0;
            m_Errors = 0;

            // Per-person problems are logged and skipped inside the loop, but any exception that
            // escapes to the catch below ends the import for all remaining persons.
            try
            {
                // Loads settings; m_Settings is read later when key codes are calculated for
                // identification by key data.
                this.LoadSettings();

                // Loads the search-name setup used by GenerateSearchName when a person carries the
                // default search name.
                this.LoadPersonSearchNameSetup();

                Dictionary<long, dbPerson> existingDbPersonDictionary;
                // Returns whether stored persons missing from the file are to be deleted, and
                // fills the dictionary of stored persons keyed by OID. Entries are removed as
                // persons are handled, and ProcessPersonDeleting gets whatever is left.
                bool deleteAllPersonsBeforeImport = this.PreparePersonDeleting(out existingDbPersonDictionary);
                
                // ToArray evaluates only the outer query; the nested sequences (UserFields,
                // KeySetups, PeriodsOfValidity, GroupAccessRights, DirectAccessRights) stay lazy
                // and are enumerated again each time they are read, e.g. UserFields is walked
                // twice per person. The person-level PeriodsOfValidity uses Elements, so only
                // direct children are taken and the PeriodsOfValidity blocks nested under
                // GroupAccessRights/Group are not counted as personal periods. The Found flags
                // tell an absent element apart from one that is present but has empty attributes.
                var nextPersonItem = (from queryItem in this.m_XmlData.Descendants("Persons").Descendants("Person")
                                      select new
                                      {
                                          Name = GetAttributeValue(queryItem, "Name", "Value"),
                                          Mode = GetAttributeValue(queryItem, "Mode", "Value"),
                                          IdentificationField = GetAttributeValue(queryItem, "IdentificationField", "Value"),
                                          UserFields = from userFieldData in queryItem.Descendants("UserData").Descendants("UserField")
                                                       select new
                                                       {
                                                           Id = GetAttributeValue(userFieldData, "ID"),
                                                           Value = GetAttributeValue(userFieldData, "Value")
                                                       },
                                          KeysFound = queryItem.Descendants("Keys").Any(),

                                          ActiveKey = GetAttributeValue(queryItem, "Keys", "ActiveKey", "Value"),

                                          NormalKeyFound = queryItem.Descendants("Keys").Descendants("NormalKey").Any(),
                                          NormalKeyText = GetAttributeValue(queryItem, "Keys", "NormalKey", "Text"),
                                          NormalKeyData = GetAttributeValue(queryItem, "Keys", "NormalKey", "KeyData"),
                                          NormalKeyType = GetAttributeValue(queryItem, "Keys", "NormalKey", "Type"),

                                          BackupKeyFound = queryItem.Descendants("Keys").Descendants("BackupKey").Any(),
                                          BackupKeyText = GetAttributeValue(queryItem, "Keys", "BackupKey", "Text"),
                                          BackupKeyData = GetAttributeValue(queryItem, "Keys", "BackupKey", "KeyData"),
                                          BackupKeyType = GetAttributeValue(queryItem, "Keys", "BackupKey", "Type"),

                                          PINCode = GetAttributeValue(queryItem, "Keys", "PINCode", "Value"),

                                          KeySetups = from keySetupData in queryItem.Descendants("Keys").Elements("KeySetups").Descendants("KeySetup")
                                                      select new
                                                      {
                                                          Number = GetAttributeValue(keySetupData, "Number"),
                                                          Active = GetAttributeValue(keySetupData, "Active"),
                                                          Text = GetAttributeValue(keySetupData, "Text"),
                                                          KeyData = GetAttributeValue(keySetupData, "KeyData"),
                                                          Type = GetAttributeValue(keySetupData, "Type")
                                                      },

                                          PeriodsOfValidityEnabled = GetAttributeValue(queryItem, "PeriodsOfValidity", "Enabled"),
                                          PeriodsOfValidity = from periodsOfValidityData in queryItem.Elements("PeriodsOfValidity").Descendants("PeriodOfValidity")
                                                              select new
                                                              {
                                                                  Name = GetAttributeValue(periodsOfValidityData, "Name"),
                                                                  From = GetAttributeValue(periodsOfValidityData, "From"),
                                                                  To = GetAttributeValue(periodsOfValidityData, "To")
                                                              },
                                          GroupAccessRightsFound = queryItem.Descendants("GroupAccessRights").Any(),
                                          ExistingGroups = GetAttributeValue(queryItem, "GroupAccessRights", "ExistingGroups"),
                                          GroupAccessRights = from groupData in queryItem.Descendants("GroupAccessRights").Descendants("Group")
                                                              select new
                                                              {
                                                                  Name = GetAttributeValue(groupData, "Name"),
                                                                  Function = GetAttributeValue(groupData, "Function"),
                                                                  Priority = GetAttributeValue(groupData, "Priority"),
                                                                  GroupPeriodsOfValidity = from validity in groupData.Descendants("PeriodsOfValidity")
                                                                                           select new
                                                                                           {
                                                                                               SharedExceptionPeriodEnabled = GetAttributeValue(validity, "SharedExceptionPeriodEnabled"),
                                                                                               SharedName = GetAttributeValue(validity, "SharedName"),
                                                                                               GroupValidities = from periodsOfValidity in validity.Descendants("PeriodOfValidity")
                                                                                                                 select new
                                                                                                                 {
                                                                                                                     Name = GetAttributeValue(periodsOfValidity, "Name"),
                                                                                                                     From = GetAttributeValue(periodsOfValidity, "From"),
                                                                                                                     To = GetAttributeValue(periodsOfValidity, "To")
                                                                                                                 }
                                                                                           }
                                                              },
                                          DirectAccessRights = from doorsData in queryItem.Descendants("DoorAccessRights").Descendants("Door")
                                                               select new
                                                               {
                                                                   Name = GetAttributeValue(doorsData, "Name"),
                                                                   TimeTable = GetAttributeValue(doorsData, "TimeTable"),
                                                               },
                                          Note = GetAttributeValue(queryItem, "Note", "Value"),
                                          ProgramCreator = GetAttributeValue(queryItem, "ProgramCreator", "Value"),
                                          OperatorCreator = GetAttributeValue(queryItem, "OperatorCreator", "Value")
                                      }).ToArray();

                // With no Person elements and no delete-all request there is nothing to do. This
                // return leaves the method before the summary log item and the final trace are
                // written. With delete-all set and no persons, the loop runs zero times and every
                // stored person in the dictionary is passed on for deletion.
                if (!nextPersonItem.Any() && !deleteAllPersonsBeforeImport)
                {
                    return;
                }

                // Counts each Person element handled, including ones that fail. It is the sequence
                // number in log entries, the basis of the default name "Person N" and the value
                // checked against the licence limit.
                m_StoredObjectsCounter = 0;

                // True when the licence allows a full import or when a database conversion setup
                // asks to disregard the licence; when false the loop stops after ten persons.
                bool disregardLicense = CheckLicenseForImport() || ((importSetup is ImportSetupDatabaseConversion) && ((ImportSetupDatabaseConversion)importSetup).DisregardLicense);
                foreach (var person in nextPersonItem)
                {
                    // A stop request leaves the remaining persons unread, and the Running check
                    // after the loop then skips the delete-all step.
                    if (!Running)
                    {
                        break;
                    }

                    m_StoredObjectsCounter++;
                    // Per-person timer; it is traced only on the path that reaches the end of the
                    // else block, not for persons left with continue.
                    Stopwatch timerStoredObject = TraceDurationStart();

                    // Maps the Mode text to a PersistMode; only Delete, Update, Create and
                    // UpdateCreate are processed, anything else is logged as a mode error below.
                    PersistMode persistMode = GetPersistMode(person.Mode);

                    // A first copy of the master data, holding only user fields whose ID maps to a
                    // field number. It is used to generate the search name and to find the
                    // identification value. Unlike the values stored later, these keep apostrophes
                    // and any leading backslash.
                    LDPersonMasterData userData = new LDPersonMasterData();
                    foreach (var personUserField in person.UserFields)
                    {
                        MasterDataFieldNumber fieldNumber;
                        if (TryGetMasterDataFieldNumber(out fieldNumber, personUserField.Id))
                        {
                            userData[fieldNumber] = personUserField.Value;
                        }
                    }

                    string personName;
                    // A Name equal to DEFAULT_SEARCH_NAME (any case) is replaced by a generated
                    // name. Log messages and the lookup by Name further down still use the raw
                    // person.Name.
                    if (string.Equals(person.Name, DEFAULT_SEARCH_NAME, StringComparison.OrdinalIgnoreCase))
                    {
                        personName = this.GenerateSearchName(userData); 
                    }
                    else
                    {
                        personName = person.Name;
                    }

                    // A person with an unsupported mode is counted as an error and skipped, but
                    // still counts towards the licence limit below.
                    if (persistMode != PersistMode.Delete && persistMode != PersistMode.Update && persistMode != PersistMode.Create && persistMode != PersistMode.UpdateCreate)
                    {
                        m_Errors++;
                        WriteToLog(LogFileItemData.ObjectPersistenceModeError(m_StoredObjectsCounter, DateTime.Now, objectType, personName, person.Mode));
                    }
                    else
                    {       
                        // Stays a fresh default value when no stored person is loaded. Otherwise
                        // it is replaced by the hash of the stored data and compared with the hash
                        // of the merged data to decide whether to save.
                        HashCode hashCode = new HashCode();
                        dbPerson dbPerson;
                        LDPersonMasterData userDataMasterData;
                        List<dbNoegle> keys;
                        List<dbGyldighedsPeriode> periodsOfValidity;
                        List<PersonGroupMembership> personGroupMemberships;
                        List<dbPersonDirectAccessRight> personDots;

                        // Collects names of groups, shared exception periods, time tables and
                        // control points that could not be resolved. The person is still saved and
                        // the list becomes warning text for SaveToDbPerson.
                        List<KeyValuePair<UniLockObjectType, string>> missingObjects = new List<KeyValuePair<UniLockObjectType, string>>();

                        ProgramCreator programCreator = GetProgramCreator(person.ProgramCreator);
                        uint operatorCreator = GetOperatorCreator(person.OperatorCreator);

                        // personObject is the lookup value passed with addrType to Load.
                        // stamdataFieldIndex stays -1 unless a master data field is the
                        // identification field.
                        object personObject = null;
                        int stamdataFieldIndex = -1;

                        Syvoto.UniLock.Common.Types.DataContracts.Enums.PersonUniqueField addrType;

                        // Without an IdentificationField, and for any value not listed in the
                        // switch, the person is looked up by its XML Name.
                        string identificationField = person.IdentificationField;
                        if (identificationField != null)
                        {
                            switch (identificationField)
                            {
                                case "Name":
                                    addrType = PersonUniqueField.ObjectName;
                                    personObject = person.Name;
                                    break;

                                // Identifies by the key code calculated from key data and key
                                // type, written as lowercase hex: a code of 255 becomes "ff". If
                                // the calculation throws, the lookup runs with a null value
                                // instead of stopping the import.
                                case "NormalKeyData":
                                    addrType = PersonUniqueField.KeyCode;
                                    try
                                    {
                                        personObject = string.Format("{0:x}", ULKeyCodeConversion.CalculateKeyCode(GetKeyForIdentification(person.NormalKeyData, person.NormalKeyType), m_Settings.BrugAlleCifreTilBeregningAfNoeglekode));
                                    }
                                    catch 
                                    {
                                        personObject = null; 
                                    }
                                    break;

                                case "BackupKeyData":
                                    addrType = PersonUniqueField.KeyCode;
                                    try
                                    {
                                        personObject = string.Format("{0:x}", ULKeyCodeConversion.CalculateKeyCode(GetKeyForIdentification(person.BackupKeyData, person.BackupKeyType), m_Settings.BrugAlleCifreTilBeregningAfNoeglekode));
                                    }
                                    catch
                                    {
                                        personObject = null;
                                    }
                                    break;

                                // FirstName and LastName are master data fields 1 and 2; their
                                // value is read from the first master data copy after the switch.
                                case "FirstName":
                                    addrType = PersonUniqueField.StamdataField1;
                                    stamdataFieldIndex = 1;
                                    break;

                                case "LastName":
                                    addrType = PersonUniqueField.StamdataField2;
                                    stamdataFieldIndex = 2;
                                    break;

                                // The XML names are shifted against the fields. "FirstName" and
                                // "LastName" take fields 1 and 2, so "StamdataFieldN" maps to
                                // master data index N+2 and the unique field of that index (the
                                // server reads StamdataField01 as field 3). For example,
                                // "StamdataField1" uses index 3 and "StamdataField13" uses index
                                // 15.
                                case "StamdataField1":
                                    addrType = PersonUniqueField.StamdataField3;
                                    stamdataFieldIndex = 3;
                                    break;

                                case "StamdataField2":
                                    addrType = PersonUniqueField.StamdataField4;
                                    stamdataFieldIndex = 4;
                                    break;

                                case "StamdataField3":
                                    addrType = PersonUniqueField.StamdataField5;
                                    stamdataFieldIndex = 5;
                                    break;

                                case "StamdataField4":
                                    addrType = PersonUniqueField.StamdataField6;
                                    stamdataFieldIndex = 6;
                                    break;

                                case "StamdataField5":
                                    addrType = PersonUniqueField.StamdataField7;
                                    stamdataFieldIndex = 7;
                                    break;

                                case "StamdataField6":
                                    addrType = PersonUniqueField.StamdataField8;
                                    stamdataFieldIndex = 8;
                                    break;

                                case "StamdataField7":
                                    addrType = PersonUniqueField.StamdataField9;
                                    stamdataFieldIndex = 9;
                                    break;

                                case "StamdataField8":
                                    addrType = PersonUniqueField.StamdataField08;
                                    stamdataFieldIndex = 10;
                                    break;

                                case "StamdataField9":
                                    addrType = PersonUniqueField.StamdataField09;
                                    stamdataFieldIndex = 11;
                                    break;

                                case "StamdataField10":
                                    addrType = PersonUniqueField.StamdataField10;
                                    stamdataFieldIndex = 12;
                                    break;

                                case "StamdataField11":
                                    addrType = PersonUniqueField.StamdataField11;
                                    stamdataFieldIndex = 13;
                                    break;

                                case "StamdataField12":
                                    addrType = PersonUniqueField.StamdataField14;
                                    stamdataFieldIndex = 14;
                                    break;

                                case "StamdataField13":
                                    addrType = PersonUniqueField.StamdataField15;
                                    stamdataFieldIndex = 15;
                                    break;

                                default:
                                    addrType = PersonUniqueField.ObjectName;
                                    personObject = person.Name;
                                    break;
                            }
                        }
                        else
                        {
                            addrType = PersonUniqueField.ObjectName;
                            personObject = person.Name;
                        }                            

                        // For master data identification the lookup value comes from the user
                        // fields in the XML, not from the database. Example: IdentificationField
                        // "StamdataField1" with a user field for index 3 holding "A17" gives
                        // "A17". If the index has no field number or the field was not supplied,
                        // an empty string is used.
                        if (stamdataFieldIndex > -1)
                        {      
                            MasterDataFieldNumber stamdataField;                      
                            personObject = MasterDataFieldNumberUtils.TryGet(out stamdataField, stamdataFieldIndex) && userData.ContainsKey(stamdataField) ? userData[stamdataField] : string.Empty;                            
                        }

                        // On OK the out parameters hold the stored person and all its related
                        // data. These are the values that the XML is merged into.
                        UniLockDBResult loadResult = m_DataManipulationHandler.Person.Load(out dbPerson, out userDataMasterData, out keys, out personDots, out personGroupMemberships, out periodsOfValidity, addrType, personObject);
                        if (loadResult != UniLockDBResult.OK)
                        {
                            // Delete and Update need an existing person, so a failed load is an
                            // error and the person is skipped. These continue statements also skip
                            // the licence check at the end of the loop body. Create and
                            // UpdateCreate start from a new dbPerson carrying only the creator
                            // information.
                            switch (persistMode)
                            {
                                case PersistMode.Delete:
                                    m_Errors++;
                                    string message = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Delete, loadResult, this.m_PersistenceObjectInfoFactory.Get(objectType, person.Name), person.IdentificationField);
                                    WriteToLog(LogFileItemData.ObjectDeleteError(m_StoredObjectsCounter, DateTime.Now, objectType, person.Name, m_ImportTargetDescription, message));
                                    continue;

                                case PersistMode.Update:
                                    m_Errors++;
                                    message = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, loadResult, this.m_PersistenceObjectInfoFactory.Get(objectType, person.Name), person.IdentificationField);
                                    WriteToLog(LogFileItemData.ObjectUpdateError(m_StoredObjectsCounter, DateTime.Now, objectType, person.Name, m_ImportTargetDescription, message));
                                    continue;

                                case PersistMode.Create:
                                case PersistMode.UpdateCreate:
                                    dbPerson = new dbPerson()
                                    {
                                        ProgramCreator = programCreator,
                                        OperatorCreator = operatorCreator
                                    };
                                    break;
                            }

                        }
                        else
                        {
                            // Hash of the stored state, taken before any change, so that an
                            // unchanged person can be skipped.
                            hashCode = ImportHashCode.Get(dbPerson, userDataMasterData, keys, periodsOfValidity, personDots, personGroupMemberships);
                            // A stored person that is in the delete-all dictionary has its data
                            // replaced by the XML and not merged. It keeps only OID, CreatedTime
                            // and Guid, gets the new creator values, and all related lists are
                            // emptied. A Create is turned into UpdateCreate here so that it is not
                            // rejected as an existing object.
                            if (existingDbPersonDictionary.ContainsKey(dbPerson.OID))
                            {
                                if (persistMode == PersistMode.Create)
                                {
                                    persistMode = PersistMode.UpdateCreate;
                                }

                                long oid = dbPerson.OID;
                                Guid guid = dbPerson.Guid;
                                DateTime createdTime = dbPerson.CreatedTime;
                                dbPerson = new dbPerson()
                                {
                                    OID = oid,
                                    CreatedTime = createdTime,
                                    ProgramCreator = programCreator,
                                    OperatorCreator = operatorCreator,
                                    Guid = guid
                                };

                                personDots = new List<dbPersonDirectAccessRight>();
                                userDataMasterData = new LDPersonMasterData();
                                keys = new List<dbNoegle>();
                                periodsOfValidity = new List<dbGyldighedsPeriode>();
                                personGroupMemberships = new List<PersonGroupMembership>();
                            }
                            else if (persistMode == PersistMode.Create)
                            {
                                m_Errors++;
                                string message = PersistenceMessageFactory.GetPersistenceMessage(PersistenceAction.Save, UniLockDBResult.CreateExistingObject, this.m_PersistenceObjectInfoFactory.Get(objectType, person.Name));
                                WriteToLog(LogFileItemData.ObjectCreateError(m_StoredObjectsCounter, DateTime.Now, objectType, person.Name, m_ImportTargetDescription, message));
                                continue;
                            }
                        }

                        bool updateNecessary = false;
                        // A delete needs no comparison; once the person is found it is always
                        // deleted.
                        if (persistMode == PersistMode.Delete)
                        {
                            updateNecessary = true;
                        }
                        else
                        {
                            // A non-empty Name sets the object name, possibly the generated search
                            // name. Without one, a stored name is kept, and a new person gets a
                            // name from the counter, e.g. the seventh Person element becomes
                            // "Person 7".
                            if (!string.IsNullOrEmpty(person.Name))
                            {
                                dbPerson.ObjectName = personName;
                            }
                            else if (string.IsNullOrEmpty(dbPerson.ObjectName))
                            {
                                dbPerson.ObjectName = string.Format("Person {0}", m_StoredObjectsCounter);
                            }

                            try
                            {
                                // Non-numeric PIN text is logged with the raw text and the person
                                // is skipped. A number too large for Int32 raises
                                // OverflowException, which is not caught here and ends the import
                                // through the outer catch.
                                if (!string.IsNullOrEmpty(person.PINCode))
                                {
                                    dbPerson.PINKodeAktiv = true;
                                    dbPerson.PINKode = Convert.ToInt32(person.PINCode);
                                }
                            }
                            catch (FormatException)
                            {
                                string message = "Ugyldig PIN-kode: '" + person.PINCode + "'";
                                WriteToLog(LogFileItemData.ObjectPersistenceError(m_StoredObjectsCounter, DateTime.Now, objectType, person.Name, m_ImportTargetDescription, message));
                                m_Errors++;
                                continue;
                            }
                            // A PIN of 0 switches the PIN off, also when "0" was given explicitly
                            // or when no PIN was given and the stored PIN is 0.
                            if (dbPerson.PINKode == 0)
                            {
                                dbPerson.PINKodeAktiv = false;
                            }

                            // Only a present Enabled attribute changes the validity setting: true
                            // gives UnconditionallyValid, false gives Invalid. Text that
                            // Convert.ToBoolean cannot parse throws into the outer catch.
                            if (!string.IsNullOrEmpty(person.PeriodsOfValidityEnabled))
                            {
                                bool periodsOfValidityEnabled = Convert.ToBoolean(person.PeriodsOfValidityEnabled);
                                dbPerson.GyldighedsStyring = periodsOfValidityEnabled ? ValidityValues.UnconditionallyValid : ValidityValues.Invalid;
                            }

                            if (!string.IsNullOrEmpty(person.Note))
                            {
                                dbPerson.Note = person.Note;
                            }

                            // Writes the user fields into the master data that will be stored.
                            // Empty values are skipped, so stored values survive, and apostrophes
                            // are removed, e.g. "a'b" becomes "ab". A CardId value is also passed
                            // through RemoveLeadingBackslash.
                            foreach (var personUserField in person.UserFields)
                            {
                                MasterDataFieldNumber numberUserField;
                                if (!string.IsNullOrEmpty(personUserField.Value) && this.TryGetMasterDataFieldNumber(out numberUserField, personUserField.Id))
                                {
                                    string value = personUserField.Value.Replace("'", string.Empty);
                                    if (numberUserField == MasterDataFieldNumber.CardId)
                                    {
                                        UniLockFormatUtils.RemoveLeadingBackslash(ref value);
                                    }
                                    userDataMasterData[numberUserField] = value;
                                }
                            }

                            // Keys are changed only when a Keys element exists. KeySetups take
                            // precedence; the Normal/Backup form is read only when there are no
                            // KeySetup elements. Both forms pass the current keys list into
                            // m_PersonKey.Create and then sort it by key number.
                            if (person.KeysFound)
                            {
                                if (person.KeySetups.Any())
                                {
                                    foreach (var keySetupData in person.KeySetups)
                                    {
                                        m_PersonKey.Create(keys, keySetupData.Number, keySetupData.KeyData, keySetupData.Type, keySetupData.Text, keySetupData.Active);
                                    }

                                    m_PersonKey.SortKeysByNumber(ref keys);
                                }
                                else
                                {
                                    // ActiveKey is compared with "Normal" and "Backup" ignoring
                                    // case; any other value leaves Empty. The same active number
                                    // is passed for both the normal and the backup key.
                                    KeyActiveNumber activeKeyNumber = KeyActiveNumber.Empty;
                                    if (string.Equals("Normal", person.ActiveKey, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        activeKeyNumber = KeyActiveNumber.Normal;
                                    }
                                    else if (string.Equals("Backup", person.ActiveKey, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        activeKeyNumber = KeyActiveNumber.Backup;
                                    }

                                    if (person.NormalKeyFound)
                                    {
                                        m_PersonKey.Create(keys, KeyNumber.Normal, person.NormalKeyData, person.NormalKeyType, person.NormalKeyText, activeKeyNumber);
                                    }
                                    if (person.BackupKeyFound)
                                    {
                                        m_PersonKey.Create(keys, KeyNumber.Backup, person.BackupKeyData, person.BackupKeyType, person.BackupKeyText, activeKeyNumber);
                                    }
                                    m_PersonKey.SortKeysByNumber(ref keys);
                                }
                            }

                            // A present Enabled attribute replaces the stored periods with the
                            // ones in the XML. A missing From or To leaves the default DateTime,
                            // so a period with both missing has equal ends and is dropped. Dates
                            // are parsed with Convert.ToDateTime, which uses the current culture.
                            if (!string.IsNullOrEmpty(person.PeriodsOfValidityEnabled))
                            {
                                periodsOfValidity = new List<dbGyldighedsPeriode>();
                                foreach (var periodsOfValidityData in person.PeriodsOfValidity)
                                {
                                    dbGyldighedsPeriode period = new dbGyldighedsPeriode()
                                    {
                                        Description = periodsOfValidityData.Name
                                    };

                                    if (!string.IsNullOrEmpty(periodsOfValidityData.From))
                                    {
                                        period.FromDateTime = Convert.ToDateTime(periodsOfValidityData.From);
                                    }
                                    if (!string.IsNullOrEmpty(periodsOfValidityData.To))
                                    {
                                        period.ToDateTime = Convert.ToDateTime(periodsOfValidityData.To);
                                    }

                                    // medtag kun perioder som er forskellige
                                    if (period.FromDateTime != period.ToDateTime)
                                    {
                                        periodsOfValidity.Add(period);
                                    }
                                }
                            }

                            // ExistingGroups defaults to Delete, which drops all stored
                            // memberships before the XML groups are applied. Another parsed value
                            // keeps the stored memberships and merges the XML groups into them.
                            if (person.GroupAccessRightsFound)
                            {
                                ExistingDataAction existingDataAction = ExistingDataAction.Delete;
                                if (!string.IsNullOrEmpty(person.ExistingGroups))
                                {
                                    person.ExistingGroups.TryGetParsedEnumValue(out existingDataAction);
                                }
                                if (existingDataAction == ExistingDataAction.Delete)
                                {
                                    personGroupMemberships = new List<PersonGroupMembership>();
                                }

                                int groupCount = 0;

                                foreach (var garItem in person.GroupAccessRights)
                                {
                                    if (!string.IsNullOrEmpty(garItem.Name))
                                    {
                                        groupCount++;

                                        // A group named in the XML is always removed first,
                                        // matched by name ignoring case. Create then adds it back
                                        // with the new settings, and any other function leaves it
                                        // removed.
                                        var groupToRemove = personGroupMemberships.FirstOrDefault(f => string.Equals(f.GroupName, garItem.Name, StringComparison.OrdinalIgnoreCase));
                                        if (groupToRemove != null)
                                        {
                                            personGroupMemberships.Remove(groupToRemove);
                                        }

                                        GroupAccesRightFunction function = GroupAccesRightFunction.Create;
                                        if (!string.IsNullOrEmpty(garItem.Function))
                                        {
                                            garItem.Function.TryGetParsedEnumValue(out function);
                                        }

                                        if (function == GroupAccesRightFunction.Create)
                                        {
                                            PersonGroupMembership personGroupMembership = new PersonGroupMembership();

                                            personGroupMembership.GroupName = garItem.Name;
                                            long groupOid = personGroupMembership.GroupOid;
                                            // An unknown group is recorded as missing and skipped,
                                            // after any stored membership of that name was already
                                            // removed above.
                                            if (!this.GetOidFromName(UniLockObjectType.Group, ref this.m_GroupAndOid, garItem.Name, ref groupOid))
                                            {
                                                missingObjects.Add(new KeyValuePair<UniLockObjectType, string>(UniLockObjectType.Group, garItem.Name));
                                                continue;
                                            }
                                            personGroupMembership.GroupOid = groupOid;

                                            // Highest appends the membership at the end of the
                                            // list, any other priority inserts it at the front.
                                            // Priority is the resulting index: with [A, B] in the
                                            // list, a Highest group C gets 2, otherwise 0.
                                            // Priority values of memberships already in the list
                                            // are not renumbered here.
                                            GroupAccesRightPriority priority = GroupAccesRightPriority.Highest;
                                            if (!string.IsNullOrEmpty(garItem.Priority))
                                            {
                                                garItem.Priority.TryGetParsedEnumValue(out priority);
                                            }
                                            if (priority == GroupAccesRightPriority.Highest)
                                            {
                                                personGroupMemberships.Add(personGroupMembership);
                                            }
                                            else
                                            {
                                                personGroupMemberships.Insert(0, personGroupMembership);
                                            }
                                            personGroupMembership.Priority = personGroupMemberships.IndexOf(personGroupMembership);

                                            //**** Gruppe periods ****
                                            uint validityIndex = 0;
                                            foreach (var validity in garItem.GroupPeriodsOfValidity)
                                            {
                                                // ****** Delt periode ******
                                                if (!string.IsNullOrEmpty(validity.SharedExceptionPeriodEnabled) && Convert.ToBoolean(validity.SharedExceptionPeriodEnabled))
                                                {
                                                    string sharedName = validity.SharedName;

                                                    long sharedExceptionPeriodOid = 0;
                                                    if (!this.GetOidFromName(UniLockObjectType.ExceptionPeriod, ref m_SharedExceptionPeriodAndOid, sharedName, ref sharedExceptionPeriodOid))
                                                    {
                                                        missingObjects.Add(new KeyValuePair<UniLockObjectType, string>(UniLockObjectType.ExceptionPeriod, sharedName));
                                                        continue;
                                                    }

                                                    personGroupMembership.ValidityPeriodType = ValidityPeriodType.SharedValidityExceptionPeriod;
                                                    personGroupMembership.SharedExceptionPeriodId = sharedExceptionPeriodOid;
                                                }

                                                // ***** Normal periode *****
                                                else
                                                {
                                                    // Personal exception periods are numbered from 1
                                                    // inside each PeriodsOfValidity block, so two
                                                    // periods get priorities 1 and 2, and each carries
                                                    // the membership's index as OwnerPriority.
                                                    // Convert.ToDateTime gives DateTime.MinValue for a
                                                    // missing attribute but throws on text it cannot
                                                    // parse.
                                                    personGroupMembership.ValidityPeriodType = ValidityPeriodType.PersonalValidityExceptionPeriods;
                                                    uint exceptionPeriodIndex = 1;

                                                    foreach (var periodOfValidity in validity.GroupValidities)
                                                    {
                                                        dbException exceptionPeriod = new dbException();

                                                        exceptionPeriod.PeriodName = periodOfValidity.Name;
                                                        exceptionPeriod.PeriodBegin = Convert.ToDateTime(periodOfValidity.From);
                                                        exceptionPeriod.PeriodEnd = Convert.ToDateTime(periodOfValidity.To);

                                                        exceptionPeriod.OwnerPriority = personGroupMembership.Priority;
                                                        exceptionPeriod.Priority = exceptionPeriodIndex++;

                                                        personGroupMembership.ExceptionContainer.Add(exceptionPeriod);
                                                    }
                                                }

                                                validityIndex++;
                                            }
                                        }
                                    }
                                }
                            }

                            // Any Door element replaces the stored direct access rights. Without
                            // one, the stored rights are kept.
                            if (person.DirectAccessRights.Any())
                            {
                                personDots = new List<dbPersonDirectAccessRight>();
                                foreach (var adgangItem in person.DirectAccessRights)
                                {
                                    dbPersonDirectAccessRight personDot = new dbPersonDirectAccessRight();

                                    if (!string.IsNullOrEmpty(adgangItem.TimeTable))
                                    {
                                        string timeTableName = adgangItem.TimeTable;
                                        // The name in m_AlwaysString, matched ignoring case, maps
                                        // straight to time table OID 1 without a lookup.
                                        if (string.Equals(timeTableName, m_AlwaysString, StringComparison.OrdinalIgnoreCase))
                                        {
                                            personDot.TimeTableOid = 1;
                                        }
                                        else
                                        {
                                            long timeTableOid = personDot.TimeTableOid;
                                            // The ref value starts as the new door right's current
                                            // time table OID. An unresolved name is recorded as
                                            // missing, and whatever value is left is assigned
                                            // back.
                                            if (!this.GetOidFromName(UniLockObjectType.TimeTable, ref this.m_TimeTableAndOid, timeTableName, ref timeTableOid))
                                            {
                                                missingObjects.Add(new KeyValuePair<UniLockObjectType, string>(UniLockObjectType.TimeTable, timeTableName));
                                            }
                                            personDot.TimeTableOid = timeTableOid;
                                        }
                                    }

                                    if (!string.IsNullOrEmpty(adgangItem.Name))
                                    {
                                        long controlPointOid = personDot.ControlPointOid;
                                        if (!this.GetOidFromName(UniLockObjectType.ControlPoint, ref this.m_ControlPointAndOid, adgangItem.Name, ref controlPointOid))
                                        {
                                            missingObjects.Add(new KeyValuePair<UniLockObjectType, string>(UniLockObjectType.ControlPoint, adgangItem.Name));
                                        }
                                        personDot.ControlPointOid = controlPointOid;
                                    }

                                    // A door right is kept only when both OIDs are non-zero. For
                                    // example, a Door without a TimeTable attribute keeps OID 0
                                    // and is dropped.
                                    if (personDot.TimeTableOid != 0 && personDot.ControlPointOid != 0)
                                    {
                                        personDots.Add(personDot);
                                    }
                                }
                            }

                            // Hashes the merged state with the same inputs as the stored hash;
                            // equal hashes mean the person is logged as unchanged and not saved.
                            HashCode hashCodeNew = ImportHashCode.Get(dbPerson, userDataMasterData, keys, periodsOfValidity, personDots, personGroupMemberships);
                            updateNecessary = !ImportHashCode.AreEqual(hashCode, hashCodeNew);                           
                        }
                        // Every handled person leaves the delete-all dictionary, changed or not,
                        // so it is not deleted after the loop. Remove on an OID that is not
                        // present does nothing.
                        existingDbPersonDictionary.Remove(dbPerson.OID);
                        if (updateNecessary == false)
                        {
                            WriteToLog(LogFileItemData.ObjectUpdateUnchanged(m_StoredObjectsCounter, DateTime.Now, objectType, dbPerson.ObjectName, m_ImportTargetDescription));
                        }
                        else
                        {

                            // Missing objects do not stop the save; they are only turned into
                            // warning text.
                            string missingObjectsString = missingObjects.Any() ? this.CreateWarningTextMissingObjects(missingObjects) : string.Empty;
                            LDPerson person1 = new LDPerson(dbPerson, keys, userDataMasterData, periodsOfValidity, personGroupMemberships, personDots);

                            // Delete and save receive the same assembled LDPerson. For a delete it
                            // holds the loaded data unchanged.
                            if (persistMode == PersistMode.Delete)
                            {
                                this.DeleteFromDbPerson(person1);
                            }
                            else
                            {
                                this.SaveToDbPerson(person1, missingObjectsString);
                            }
                        }

                        TraceDurationLog("ImportPersons", m_StoredObjectsCounter, timerStoredObject, false);
                    }

                    // Runs after each person that gets this far, including ones with a mode error.
                    // Persons left with continue do not reach it, so it fires at the first person
                    // that arrives here with the counter at 10 or more.
                    if (m_StoredObjectsCounter >= 10 && !disregardLicense)
                    {
                        WriteToLog(LogFileItemData.ImportLimitedImportError(DateTime.Now, m_ImportSourceDescription));
                        break;
                    }
                }

                // This runs after the loop, also when the loop was ended by the licence limit,
                // with every person not removed from the dictionary above. After a stop request
                // it is skipped, so persons named only in unread elements are not deleted.
                if (deleteAllPersonsBeforeImport && Running)
                {
                    this.ProcessPersonDeleting(existingDbPersonDictionary);
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in the import counts as one error, logged with "-" as the
                // object name and the current counter. The full exception is traced.
                m_Errors++;
                WriteToLog(LogFileItemData.ObjectPersistenceError(m_StoredObjectsCounter, DateTime.Now, objectType, "-", m_ImportTargetDescription, ex.Message));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            // Writes the summary with the counters of this run. It is not reached when the method
            // returned early because there was nothing to import.
            CreateLogItemBuffered(objectType, m_StoredObjectsCounter, m_Errors, m_Warnings);
            TraceDurationLog("ImportPersons", m_StoredObjectsCounter, timer, true);
        }

    }
}
