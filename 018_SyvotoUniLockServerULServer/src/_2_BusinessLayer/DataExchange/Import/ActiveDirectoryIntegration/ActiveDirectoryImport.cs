/*
 * Runs one synchronization pass from Active Directory into the UniLock database for persons and,
 * if enabled, for operators. Execute loads the persons this import created earlier and picks a
 * synchronization strategy from the driver setup. It then reconciles AD users into person records
 * to create, update, leave unchanged or delete, and optionally turns members of configured AD
 * groups into operators. Persons and operators each end in a persist step that resets the shared
 * stored, error and warning counters and writes one buffered summary log item.
 * LastRessourceChangedTime on the import setup is shared state: the person pass moves it forward,
 * and Execute restores the earlier value while operators are checked.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    /// <summary>
    /// Import driver for one Active Directory channel, built on the shared import base that
    /// supplies logging, counters, persistence and m_DataManipulationHandler.
    /// </summary>
    public class ActiveDirectoryImport : ImportBase
    {
        #region Fields

        /// <summary>
        /// Key calculation type passed to m_PersonKey.CreateDefault when a deleted person's keys
        /// are reset in LoadDeletedPersons.
        /// </summary>
        protected const string KEY_CALCULATION_TYPE = "HEX";

        /// <summary>
        /// Source of the integration factory, which hands out the AD connection for this driver's
        /// channel number.
        /// </summary>
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        /// <summary>
        /// Driver configuration: mapped source fields, synchronization mode, operator group
        /// mappings, access-right groups and deletion mode.
        /// </summary>
        private readonly ImportDriverSetupActiveDirectory m_ImportDriverSetup;

        /// <summary>
        /// Set at the start of Execute and passed to the synchronization strategy, which reads and
        /// updates the same instance, including LastRessourceChangedTime and FullSynchronization.
        /// </summary>
        public ImportSetupActiveDirectory ImportSetupActiveDirectory { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Hands the base class an API log description, the data manipulation factory taken from
        /// the database factory, and the session and logging flags.
        /// </summary>
        public ActiveDirectoryImport(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupActiveDirectory importDriverSetup,
            dbSessionInfo sessionInfo, bool saveToLog, bool showLog) :
                base(new LogFileObjectDescriptionDataStorage(DataStorageType.Api), bizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory(),
                    sessionInfo, UnilockResources.DEFAULT_TEXT_ALWAYS, saveToLog, showLog)
        {
            m_BizLayerFactory = bizLayerFactory;
            m_ImportDriverSetup = importDriverSetup;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Threadworker-Entry - afvikle aktuelle Active Directory-synkronisering
        /// </summary>
        public override void Execute(IImportSetup importSetup = null)
        {
            try
            {
                // Falls back to whatever GetImportSetup returns when no setup is passed; an
                // Invoked setup marks a manually triggered run and starts the log source with the
                // manual text.
                ImportSetupActiveDirectory = GetImportSetup<ImportSetupActiveDirectory>(importSetup);
                if (ImportSetupActiveDirectory.Invoked)
                {
                    ImportSourceStart(false, UnilockResources.IMPORT_MANUAL_SYNCHRONIZATION);
                }

                // The connection is looked up by the driver's channel number, so each configured
                // AD channel talks to its own directory connection.
                var activeDirectoryWebserviceConnection = m_BizLayerFactory.GetIntegrationFactory().GetActiveDirectoryConnection(m_ImportDriverSetup.Info.Id.ChannelNumber);
                long[] legacyOperatorCreatorIds         = activeDirectoryWebserviceConnection.GetLegacyOperatorCreatorIds();
                long operatorCreator                    = activeDirectoryWebserviceConnection.GetOperatorCreator();

                // With no operator creator (0) or no legacy creator list, the pass skips all work
                // and only ImportFinished runs in finally.
                if (operatorCreator != 0 && legacyOperatorCreatorIds != null)
                {
                    // Loads only persons created by the AD program under the current creator or
                    // any legacy creator, keyed by OID, with the import key field as FieldText;
                    // these are the candidates for update, unchanged logging and deletion.
                    m_DataManipulationHandler.Person.LoadLitePersons(out Dictionary<long, dbLitePerson> importedPersons,
                                                                     MasterDataFieldNumber.ImportKeyNumber, ProgramCreator.ActiveDirectory, new List<long>(legacyOperatorCreatorIds) { operatorCreator }, null);

                    var activeDirectorySynchronization = GetActiveDirectorySynchronization(activeDirectoryWebserviceConnection, importedPersons);

                    // Taken before LoadPersons, which may already move the time on to the newest group change.
                    var previousChangedTime = activeDirectorySynchronization.ImportSetup.LastRessourceChangedTime;
                    activeDirectorySynchronization.LoadPersons(out var adPersons);
                    var deletedPersons = new Dictionary<long, dbLitePerson>();

                    // Each AD result is turned into its DirectoryEntry here, so ProcessPersons
                    // works on entries rather than search results.
                    ProcessPersons(activeDirectorySynchronization, importedPersons, adPersons.Select(x => x.GetDirectoryEntry()).ToList(), deletedPersons, operatorCreator);

                    // Operators are synchronized only after persons, so person saves happen even
                    // if the operator pass later throws.
                    if (m_ImportDriverSetup.ImportOperatorGroups)
                    {
                        // Holds the time ProcessPersons stored so ShouldUpdateOperator compares
                        // against the previous run's time; the advanced time is put back
                        // afterwards so the next run starts from it.
                        var advancedChangedTime = activeDirectorySynchronization.ImportSetup.LastRessourceChangedTime;
                        activeDirectorySynchronization.ImportSetup.LastRessourceChangedTime = previousChangedTime;
                        ProcessOperators(activeDirectorySynchronization, operatorCreator);
                        activeDirectorySynchronization.ImportSetup.LastRessourceChangedTime = advancedChangedTime;
                    }
                }
            }
            catch (ArgumentException ex)
            {
                // Each handler traces the exception with the extra fields its type carries and
                // reports it through ImportError under the same polling log number;
                // ArgumentException also covers ArgumentNullException and
                // ArgumentOutOfRangeException thrown in this class.
                SyvotoTrace.Tracer.TraceError(@"ActivedirectoryImport::Execute  ArgumentException  {0}", ex.ToString());
                ImportError(ex, PollingLogNumber.PolJobActiveDirectoryImportError);
            }
            catch (ActiveDirectoryServerDownException ex)
            {
                SyvotoTrace.Tracer.TraceError($@"ActivedirectoryImport::Execute ActiveDirectoryServerDownException {ex}\n Extended Info: Name={ex.Name}, Errorcode={ex.ErrorCode}, ErrorMessage={ex.Message}");
                ImportError(ex, PollingLogNumber.PolJobActiveDirectoryImportError);
            }
            catch (ActiveDirectoryOperationException ex)
            {
                SyvotoTrace.Tracer.TraceError($@"ActivedirectoryImport::Execute ActiveDirectoryOperationException {ex}\n Extended Info: Errorcode={ex.ErrorCode}");
                ImportError(ex, PollingLogNumber.PolJobActiveDirectoryImportError);
            }
            catch (ActiveDirectoryObjectNotFoundException ex)
            {
                SyvotoTrace.Tracer.TraceError($@"ActivedirectoryImport::Execute ActiveDirectoryObjectNotFoundcexeption {ex}\n Extended Info: Type={ex.Type}, Name={ex.Name}");
                ImportError(ex, PollingLogNumber.PolJobActiveDirectoryImportError);
            }
            catch (ActiveDirectoryObjectExistsException ex)
            {
                SyvotoTrace.Tracer.TraceError($@"ActivedirectoryImport::Execute ActiveDirectoryObjectExistsException {ex}");
                ImportError(ex, PollingLogNumber.PolJobActiveDirectoryImportError);
            }
            catch (DirectoryServicesCOMException ex)
            {
                SyvotoTrace.Tracer.TraceError($@"ActivedirectoryImport::Execute  DirectoryServicesCOMException  {ex}\n Extended Info: Errorcode={ex.ExtendedError}, ErrorMessage={ex.ExtendedErrorMessage}");
                ImportError(ex, PollingLogNumber.PolJobActiveDirectoryImportError);
            }
            catch (COMException ex)
            {
                SyvotoTrace.Tracer.TraceError(@"ActivedirectoryImport::Execute  COMException  {0}", ex.ToString());
                ImportError(ex, PollingLogNumber.PolJobActiveDirectoryImportError);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(@"ActivedirectoryImport::Execute  Exception  {0}", ex.ToString());
                ImportError(ex, PollingLogNumber.PolJobActiveDirectoryImportError);
            }
            finally
            {
                // Runs on success and after any caught error, so the import is always closed out.
                ImportFinished();
            }
        }

        /// <summary>
        /// True when the edit person and the stored lite person agree on the object name, on the
        /// identification value compared as text with either the OID or FieldText, or on the master
        /// data field named by the lite person's FieldNumber; ProcessPersons uses it to drop
        /// persons already queued from the unchanged list.
        /// </summary>
        private static bool MatchEditPerson(ImportEditPerson person, dbLitePerson x)
        {
            if (person.Person.ObjectName == x.Name
                || (person.IdentificationValue.ToString() == x.Oid.ToString()
                    || person.IdentificationValue.ToString() == x.FieldText)
                || (person.MasterData.ContainsKey(x.FieldNumber) && person.MasterData[x.FieldNumber] == x.FieldText))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 24 random bytes from the cryptographic generator give a 32-character Base64 string (24 /
        /// 3 * 4 = 32, no padding); callers encrypt it before storing it as an operator password.
        /// </summary>
        private static string CreateRandomPassword()
        {
            var bytes = new byte[24];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Sorts the list in place, newest WhenChanged first, and returns the newest time plus one
        /// second; for example a newest change at 10:15:30 gives 10:15:31. ProcessPersons calls it
        /// only when the list is non-empty, so FirstOrDefault does not return null there.
        /// </summary>
        private static DateTime GetLastResourceChangedTime(List<DirectoryEntry> adPersons)
        {
            adPersons.Sort((entry1, entry2) => DateTime.Compare(entry2.GetDate("WhenChanged"), entry1.GetDate("WhenChanged")));
            return adPersons.FirstOrDefault().GetDate("WhenChanged").AddSeconds(1);
        }

        /// <summary>
        /// During a full sync, every imported person whose FieldText is not in the GUID strings
        /// from this pass is added to deletedPersons; matching is an exact string comparison with
        /// Guid.ToString output, and persons already in the dictionary are not added twice.
        /// </summary>
        private static void FindPersonsNotInFullSync(Dictionary<long, dbLitePerson> importedPersons, List<string> adPersonGuids,
            ref Dictionary<long, dbLitePerson> deletedPersons)
        {
            foreach (var importedPerson in importedPersons.Where(importedPerson => !adPersonGuids.Contains(importedPerson.Value.FieldText)))
            {
                if (!deletedPersons.ContainsKey(importedPerson.Key))
                {
                    deletedPersons.Add(importedPerson.Key, importedPerson.Value);
                }
            }
        }
        
        /// <summary>
        /// LoadSettings and LoadPersonSearchNameSetup must run first because m_Settings and
        /// m_PersonSearchNameSetups are read on the next line to pick the generator.
        /// </summary>
        private IPersonSearchNameGenerator GetPersonSearchNameGenerator()
        {
            LoadSettings();
            LoadPersonSearchNameSetup();
            return PersonSearchNameGeneratorFactory.GetGenerator((AutoGenerateSearchname)m_Settings.AutoUdfyldPersonnavn, m_PersonSearchNameSetups);
        }

        /// <summary>
        /// Wraps the person loader in a delegate so the edit-person accessor can load full person
        /// records through this handler.
        /// </summary>
        private LoadPersonDelegate GetLoadPersonDelegate()
        {
            return (out dbPerson person, out LDPersonMasterData masterData, out List<dbNoegle> keys, out List<dbPersonDirectAccessRight> directAccessRights,
                    out List<PersonGroupMembership> groupAccessRights, out List<dbGyldighedsPeriode> validityPeriods, PersonUniqueField identificationField, object identificationValue) =>
                m_DataManipulationHandler.Person.Load(
                    out person,
                    out masterData,
                    out keys,
                    out directAccessRights,
                    out groupAccessRights,
                    out validityPeriods,
                    identificationField,
                    identificationValue);
        }
        
        /// <summary>
        /// Combines the configured AD source field names with the attributes the import itself
        /// reads; Distinct removes the repeated sAMAccountName and any overlap with configured
        /// fields, and blank entries from unmapped fields are dropped.
        /// </summary>
        private List<string> GetPropertiesToLoad()
        {
            var properties = m_ImportDriverSetup.ActiveDirectorySourceFields.Values
                .Union(new[]
                {
                    "objectGUID",
                    "sAMAccountName",
                    "accountExpires",
                    "distinguishedName",
                    "objectSid",
                    "sAMAccountName",
                    "userAccountControl",
                    "name",
                    "isDeleted",
                    "WhenChanged",
                    "member",
                    "memberOf"
                }).Distinct()
                .ToList();
            properties.RemoveAll(string.IsNullOrWhiteSpace);
            return properties;
        }

        /// <summary>
        /// Same list as GetPropertiesToLoad with the extra attribute names merged in, deduplicated
        /// and with blanks dropped again.
        /// </summary>
        private List<string> GetPropertiesToLoad(IEnumerable<string> extraProperties)
        {
            var properties = GetPropertiesToLoad().Union(extraProperties).Distinct().ToList();
            properties.RemoveAll(string.IsNullOrWhiteSpace);
            return properties;
        }

        /// <summary>
        /// Compares the members of the configured AD groups with operators already created by this
        /// import and builds three lists for PersistOperators: create or update, delete and
        /// unchanged.
        /// </summary>
        private void ProcessOperators(IActiveDirectorySynchronization activeDirectorySynchronization, long operatorCreator)
        {
            var createUpdateOperator = new List<DomOperator>();
            var deletedOperators = new List<DomOperator>();
            var propertiesToLoad = GetPropertiesToLoad();

            m_DataManipulationHandler.Operator.LoadAll(out List<DomOperator> importedOperators, ProgramCreator.ActiveDirectory, operatorCreator);
            // Only OperatorType.Operator entries are matched, keyed by ExternalId (the AD
            // objectGUID); two operators sharing an ExternalId make ToDictionary throw an
            // ArgumentException, which Execute catches.
            var importedOperatorDict = importedOperators.Where(x => x.OperatorType == OperatorType.Operator).ToDictionary(x => x.ExternalId);

            // find the ad groups that we need to synchronize and load (nested) members        
            var membersOfOperatorAdGroups = GetMembersOfOperatorGroups(m_ImportDriverSetup.OperatorGroupsAdGroups, activeDirectorySynchronization.Connection, propertiesToLoad);

            CompareWithExistingOperators(membersOfOperatorAdGroups, importedOperatorDict, out Dictionary<string, (SearchResult operatorGroup, List<ImportSubObject>)> existingOperators, out Dictionary<string, (SearchResult operatorGroup, List<ImportSubObject>)> newOperators, out var missingOperators);
            var domainName = activeDirectorySynchronization.Connection.DomainPath;
            ProcessOperatorLists(activeDirectorySynchronization.ImportSetup, domainName, newOperators, createUpdateOperator, existingOperators, importedOperatorDict, deletedOperators, operatorCreator);

            // Operators whose GUID is not among the current group members are deleted along with
            // those found disabled.
            deletedOperators.AddRange(missingOperators);
            // Whatever is neither queued for saving nor for deletion is logged as unchanged.
            var uneditedOperators = importedOperatorDict.Values.Except(createUpdateOperator).Except(deletedOperators).ToList();           
            PersistOperators(createUpdateOperator, deletedOperators, uneditedOperators);
        }

        private void ProcessOperatorLists(ImportSetupActiveDirectory importSetupActiveDirectory, string domainName, Dictionary<string, (SearchResult operatorGroup, List<ImportSubObject>)> newOperators, List<DomOperator> createUpdateOperator, Dictionary<string, (SearchResult operatorGroup, List<ImportSubObject>)> existingOperators, Dictionary<string, DomOperator> adOperators, List<DomOperator> deletedOperators, long operatorCreator)
        {
            // New operators are built first, then existing ones are updated, all into the same
            // createUpdateOperator list.
            CreateNewOperators(newOperators, createUpdateOperator, domainName, operatorCreator);
            UpdateExistingOperators(importSetupActiveDirectory, createUpdateOperator, existingOperators, adOperators, deletedOperators, domainName, operatorCreator);
        }

        /// <summary>
        /// Builds one operator per AD member not yet imported, skipping disabled AD accounts; its
        /// memberships are the OIDs of the operator groups the member was mapped to, or an empty
        /// list.
        /// </summary>
        private void CreateNewOperators(Dictionary<string, (SearchResult operatorGroup, List<ImportSubObject>)> newOperators, List<DomOperator> createUpdateOperator, string domainName, long operatorCreator)
        {
            foreach (var adOperatorGroup in newOperators)
            {
                if (!adOperatorGroup.Value.Item1.IsDisabled())
                {
                    var operatorGroup = new DomOperator
                    {
                        Guid = Guid.NewGuid(),
                        ExternalId = adOperatorGroup.Key,
                        LoginName = adOperatorGroup.Value.Item1.GetPropertyValue("sAMAccountName") ?? "",
                        ObjectName = $@"{domainName}\{adOperatorGroup.Value.Item1.GetPropertyValue("name")}",
                        Password = ULEncryption.EncryptWithUniLockKey(CreateRandomPassword(), true),
                        Memberships = adOperatorGroup.Value.Item2?.Select(x => x.OID).ToList() ?? new List<long>(),
                        OperatorType = OperatorType.Operator,
                        ProgramCreator = (int)ProgramCreator.ActiveDirectory,
                        OperatorCreator = operatorCreator,
                        Note = string.Empty
                    };

                    if (!string.IsNullOrWhiteSpace(operatorGroup.ObjectName))
                    {
                        createUpdateOperator.Add(operatorGroup);
                    }
                }
            }
        }

        /// <summary>
        /// For each AD member that matches an existing operator and passes ShouldUpdateOperator: an
        /// enabled account is refreshed and queued only if something changed; a disabled account is
        /// queued for deletion.
        /// </summary>
        private void UpdateExistingOperators(ImportSetupActiveDirectory importSetupActiveDirectory, List<DomOperator> createUpdateOperator, Dictionary<string, (SearchResult operatorGroup, List<ImportSubObject>)> existingoperators, Dictionary<string, DomOperator> adOperators, List<DomOperator> deletedOperators, string domainName, long operatorCreator)
        {
            foreach (var adOperatorGroup in existingoperators)
            {

                if (ShouldUpdateOperator(importSetupActiveDirectory, adOperatorGroup))
                {
                    if (!adOperatorGroup.Value.Item1.IsDisabled())
                    {
                        var item = adOperators[adOperatorGroup.Key];

                        if (item != null)
                        {
                            // Snapshots of the old values for OperatorHasChanged; because
                            // Memberships is later replaced by a new list, opGroupOidList keeps
                            // the old membership list.
                            var name = item.ObjectName;
                            var login = item.LoginName;
                            var opGroupOidList = item.Memberships;
                            var password = item.Password;

                            // update
                            item.LoginName = adOperatorGroup.Value.Item1.GetPropertyValue("sAMAccountName") ?? "";
                            item.ObjectName = $@"{domainName}\{adOperatorGroup.Value.Item1.GetPropertyValue("name")}";
                            // The stored password is replaced only when it is empty or equals the
                            // encrypted form of the literal checked here; any other password is
                            // kept as it is.
                            if (string.IsNullOrEmpty(item.Password) || item.Password == ULEncryption.EncryptWithUniLockKey("password", true))
                            {
                                item.Password = ULEncryption.EncryptWithUniLockKey(CreateRandomPassword(), true);
                            }
                            item.Memberships = adOperatorGroup.Value.Item2?.Select(x => x.OID).ToList() ?? new List<long>();
                            item.OperatorType = OperatorType.Operator;
                            item.OperatorCreator = operatorCreator;
                            item.ProgramCreator = (int)ProgramCreator.ActiveDirectory;
                            // A null note becomes empty so the saved operator always has a
                            // non-null Note.
                            item.Note = item.Note ?? string.Empty;

                            if (OperatorHasChanged(item, name, login, password, opGroupOidList))
                            {
                                createUpdateOperator.Add(item);
                            }
                        }
                    }                    
                    else if (adOperators.ContainsKey(adOperatorGroup.Key))
                    {
                        deletedOperators.Add(adOperators[adOperatorGroup.Key]);
                    }
                }
            }
        }
        
    /// <summary>
    /// An existing operator is reconsidered on a full sync, when its AD entry changed after
    /// LastRessourceChangedTime, or when the account is disabled so it can be deleted.
    /// </summary>
    private bool ShouldUpdateOperator(
        ImportSetupActiveDirectory importSetupActiveDirectory,
        KeyValuePair<string, (SearchResult operatorGroup, List<ImportSubObject>)> existingOperator)
    {
        return importSetupActiveDirectory.FullSynchronization || 
            existingOperator.Value.Item1.HasChanged(importSetupActiveDirectory.LastRessourceChangedTime) || 
            existingOperator.Value.Item1.IsDisabled();
    }


    /// <summary>
    /// Splits the AD group members into existing and new operators by objectGUID and returns the
    /// imported operators with no matching member as missing.
    /// </summary>
    private void CompareWithExistingOperators(
            Dictionary<SearchResult, List<ImportSubObject>> membersOfOperatorAdGroups,
            Dictionary<string, DomOperator> adOperators,
            out Dictionary<string, (SearchResult operatorGroup, List<ImportSubObject>)> existingOperators,
            out Dictionary<string, (SearchResult operatorGroup, List<ImportSubObject>)> newOperators,
            out IEnumerable<DomOperator> missingOperators)
        {
            // A null input is rejected with ArgumentNullException, which Execute handles as an
            // ArgumentException.
            if (membersOfOperatorAdGroups == null)
            {
                throw new ArgumentNullException(nameof(membersOfOperatorAdGroups));
            }

            existingOperators = new Dictionary<string, (SearchResult, List<ImportSubObject>)>();
            newOperators = new Dictionary<string, (SearchResult, List<ImportSubObject>)>();

            // Key lookup for the missing-operator test; GetMembersOfOperatorGroups already merges
            // members with the same Path.
            var groupDictionary = membersOfOperatorAdGroups.ToDictionary(x => x.Key.GetPropertyValue("objectGUID"));

            foreach (var item in membersOfOperatorAdGroups)
            {
                var guid = item.Key.GetPropertyValue("objectGUID");
                var tuple = (item.Key, item.Value);

                if (adOperators.ContainsKey(guid))
                {
                    existingOperators.Add(guid, tuple);
                }
                else
                {
                    newOperators.Add(guid, tuple);
                }
            }

            // missingOperators is a deferred query; it is evaluated when ProcessOperators adds it
            // to deletedOperators.
            missingOperators = adOperators.Where(x => !groupDictionary.ContainsKey(x.Key)).Select(x => x.Value);
        }

    /// <summary>
    /// Compares the refreshed operator with the snapshots; memberships count as equal when the
    /// counts match and every new OID is in the old list, so [5, 7] against [7, 5] is no change.
    /// </summary>
    private bool OperatorHasChanged(DomOperator item, string name, string loginname, string password,
        List<long> operatorGroupOidList)
    {
        return item.ObjectName != name ||
               item.LoginName != loginname ||
               item.Memberships.Count != operatorGroupOidList.Count ||
               !item.Memberships.All(operatorGroupOidList.Contains) ||
               item.Password != password;
    }
        
    /// <summary>
    /// Resets the shared counters, starts the log source only if any list has entries, then saves,
    /// logs unchanged and deletes in that order; the finally block writes the summary even if a
    /// step throws.
    /// </summary>
    private void PersistOperators(List<DomOperator> createUpdateOperator, List<DomOperator> deletedOperators, List<DomOperator> uneditedOperators)
    {
        m_StoredObjectsCounter = 0;
        m_Errors = 0;
        m_Warnings = 0;
        try
        {
            if (createUpdateOperator.Any() ||
                deletedOperators.Any() ||
                uneditedOperators.Any())
            {
                ImportSourceStart(false, "");
                foreach (DomOperator operatortoPersist in createUpdateOperator)
                {
                    UpdateCreateOperator(operatortoPersist);
                }

                ProcesUnEditedOperators(uneditedOperators);
                ProcessOperatorDeleting(deletedOperators);
            }
        }
        finally
        {
            CreateLogItemBuffered(UniLockObjectType.OperatorGroup, m_StoredObjectsCounter, m_Errors, m_Warnings);
        }
    }

    /// <summary>
    /// Each unchanged operator counts as stored and gets an unchanged log entry; a failure while
    /// logging counts as an error instead of stopping the loop.
    /// </summary>
    private void ProcesUnEditedOperators(List<DomOperator> uneditedOperators)
    {
        foreach (var dboperator in uneditedOperators)
        {
            try
            {
                m_StoredObjectsCounter++;
                WriteToLog(
                    LogFileItemData.ObjectUpdateUnchanged(m_StoredObjectsCounter, DateTime.Now,
                        UniLockObjectType.OperatorGroup, dboperator.ObjectName,
                        m_ImportTargetDescription));
            }
            catch
            {
                m_Errors++;
            }
        }
    }

    /// <summary>
    /// The stored counter is incremented before saving, so a failed save counts both as stored and
    /// as an error; exceptions do not escape, so the other operators are still processed.
    /// </summary>
    private void UpdateCreateOperator(DomOperator createUpdateoperator)
    {
        try
        {
            m_StoredObjectsCounter++;
            SaveToDbOperator(createUpdateoperator);
        }
        catch
        {
            m_Errors++;
        }
    }

    /// <summary>
    /// get the persons of the ad operator groups that are to be synchronized
    /// </summary>
    private Dictionary<SearchResult, List<ImportSubObject>> GetMembersOfOperatorGroups(SortedList<uint, ImportActiveDirectoryGroupOperatorGroups> syncedADGroup, IActiveDirectoryWebserviceConnection connection, List<string> props)
    {
        // Keyed by the member's search result; the value lists the operator group mapped from each
        // configured AD group that contains the member.
        var dict = new Dictionary<SearchResult, List<ImportSubObject>>();

        // get all guids and their distinguishedname
        var guidTranslationDic = connection.LoadGroupGuidAndDistinguishedNames();

        // The configured groups are walked in SortedList key order; each group's distinguished
        // name comes from the GUID map, or from loading the entry by GUID when it is missing
        // there.
        foreach (var adOperatorGroupEntry in syncedADGroup.Values)
        {
            var deGroupDistinguishedName = guidTranslationDic.ContainsKey(adOperatorGroupEntry.ResourceId) ? guidTranslationDic[adOperatorGroupEntry.ResourceId] : connection.LoadDirectoryEntry(IdType.GUID, adOperatorGroupEntry.ResourceId).GetPropertyValue("distinguishedName");

            // load all active members nested for each syncronized ad group
            var adMembers = connection.LoadNestedMembersSearchResults(deGroupDistinguishedName, props);

            foreach (var member in adMembers)
            {
                // Members are matched by Path, so a user found in two configured groups keeps one
                // entry whose list grows, e.g. groups mapped to operator groups 10 and 20 give
                // memberships [10, 20].
                var alreadyAdded = dict.Keys.FirstOrDefault(x => x.Path == member.Path);
                if (alreadyAdded == null)
                {
                    // Only the first operator group configured for each AD group entry is used.
                    dict.Add(member, new List<ImportSubObject> { adOperatorGroupEntry.OperatorGroups.FirstOrDefault() });
                }
                else
                {
                    dict[alreadyAdded].Add(adOperatorGroupEntry.OperatorGroups.FirstOrDefault());
                }
            }
        }

        return dict;
    }

    /// <summary>
    /// Builds edit persons from the AD entries, adds deletions from the strategy and, on a full
    /// sync, from the comparison with stored persons, then splits everything into save, unchanged
    /// and delete lists for PersistPersons.
    /// </summary>
    private void ProcessPersons(IActiveDirectorySynchronization activeDirectorySynchronization, Dictionary<long, dbLitePerson> importedPersons, List<DirectoryEntry> adPersons, Dictionary<long, dbLitePerson> deletedPersons, long operatorCreator)
    {
        Dictionary<string, ImportEditPerson> editPersons = new Dictionary<string, ImportEditPerson>();

        var guidTranslationDic = activeDirectorySynchronization.Connection.LoadGroupGuidAndDistinguishedNames();

        // The accessor gets the search name generator, the person loader, the group GUID map and
        // the strategy, and does the per-person loading and mapping.
        var importEditPerson = new ImportEditPersonActiveDirectoryAccessor(m_ImportDriverSetup, GetPersonSearchNameGenerator(), GetLoadPersonDelegate(), operatorCreator, guidTranslationDic, activeDirectorySynchronization);

        // Despite its name, this is the set of AD group resource IDs from the member-of
        // synchronization groups and the access-right groups, used to build each user's group
        // membership list keyed by distinguishedName.
        IEnumerable<string> propertiesToLoad = m_ImportDriverSetup.SynchronizationMemberOfAdGroups.Select(x => x.ResourceId).Union(m_ImportDriverSetup.AccessRightsAdGroups.Values.Select(x => x.ResourceId));

        var adUserMembershipDictionary = activeDirectorySynchronization.Connection.GetAdUserMembershipDictionary(
            propertiesToLoad, guidTranslationDic, "distinguishedName");

        if (adPersons.Any())
        {
            // AD-related work and the change time update happen only when the pass returned
            // entries; deletion checks below run either way.
            LoadCreateAffectedPersons(ref editPersons, importEditPerson, adPersons, adUserMembershipDictionary);

            UpdateAffectedPersons(importEditPerson, editPersons, deletedPersons);

            // Stores the newest change time seen in this pass. Execute puts the earlier time back
            // while ShouldUpdateOperator runs, so operators are checked against the previous run.
            activeDirectorySynchronization.ImportSetup.LastRessourceChangedTime = GetLastResourceChangedTime(adPersons);
        }

        activeDirectorySynchronization.FindDeletedPersons(ref deletedPersons);

        if (activeDirectorySynchronization.ImportSetup.FullSynchronization)
        {
            try
            {
                // adPersons has already been sorted by GetLastResourceChangedTime when it was
                // non-empty; order does not matter for this membership test.
                var adPersonGuids = adPersons.Select(x => x.Guid.ToString()).ToList();
                FindPersonsNotInFullSync(importedPersons, adPersonGuids, ref deletedPersons);
            }
            catch (DirectoryServicesCOMException ex)
            {
                SyvotoTrace.Tracer.TraceError($@"ActivedirectoryImport::ProcessPersons  DirectoryServicesCOMException  {ex}\n Extended Info: Errorcode={ex.ExtendedError}, ErrorMessage={ex.ExtendedErrorMessage}");
            }
        }

        // In RemoveMasterdatafields mode deleted persons are kept but stripped of keys and PIN,
        // and LoadDeletedPersons takes them out of deletedPersons; other modes leave them to be
        // deleted.
        if (deletedPersons.Any() && m_ImportDriverSetup.PersonDeletionMode == ActiveDirectoryPersonDeletionMode.RemoveMasterdatafields)
        {
            LoadDeletedPersons(ref editPersons, importEditPerson, deletedPersons);
        }

        // A person is saved only when the accessor says it needs saving and it is not still marked
        // for deletion.
        List<ImportEditPerson> updateCreateEditPersons = GetEditPersons(editPersons, p => importEditPerson.ShouldUpdateCreatePerson(p) && !deletedPersons.ContainsKey(p.Person.OID)).ToList();

        var uneditedPersons = new List<dbLitePerson>(importedPersons.Values);

        //Remove all delete before send.
        uneditedPersons.RemoveAll(person => updateCreateEditPersons.Exists(editPerson => MatchEditPerson(editPerson, person)) || deletedPersons.ContainsKey(person.Oid));

        PersistPersons(updateCreateEditPersons, deletedPersons, uneditedPersons, operatorCreator);
    }

    /// <summary>
    /// Each entry's memberships are looked up by its distinguishedName; entries with no membership
    /// entry get an empty list, and LoadCreate adds or updates the entry in editPersons.
    /// </summary>
    private void LoadCreateAffectedPersons(ref Dictionary<string, ImportEditPerson> editPersons, IImportEditPersonActiveDirectoryAccessor importEditPerson, List<DirectoryEntry> adPersons, Dictionary<string, List<string>> adUserMembershipDictionary)
    {
        foreach (DirectoryEntry adPerson in adPersons)
        {
            // load external groups
            var currentMemberships = adUserMembershipDictionary.ContainsKey(adPerson.GetPropertyValue("distinguishedName"))
                ? adUserMembershipDictionary[adPerson.GetPropertyValue("distinguishedName")].ToList()
                : new List<string>();

            importEditPerson.LoadCreate(adPerson, currentMemberships, ref editPersons);
        }
    }

    private void UpdateAffectedPersons(IImportEditPersonActiveDirectoryAccessor importEditPerson, Dictionary<string, ImportEditPerson> editPersons, Dictionary<long, dbLitePerson> deletedPersons)
    {
        // The object group OID dictionary is loaded once and shared by all access data updates.
        if (editPersons.Any())
        {
            m_DataManipulationHandler.GeneralObject.GetOidDictionary(out dbOIDDictionary oiddict, UniLockObjectType.ObjectGroup);
            foreach (var person in editPersons.Values)
            {
                importEditPerson.UpdatePersonAccessData(person, oiddict);
                // An existing person seen in AD is taken out of the deletion set; new persons have
                // no stored OID to remove.
                if (!person.Person.IsNewObject())
                {
                    deletedPersons.Remove(person.Person.OID);
                }
            }
        }
    }

    /// <summary>
    /// Returns a deferred filter over the edit persons; the caller materializes it with ToList.
    /// </summary>
    private IEnumerable<ImportEditPerson> GetEditPersons(Dictionary<string, ImportEditPerson> editPersons,
        Func<ImportEditPerson, bool> predicate)
    {
        return editPersons.Values.Where(predicate);
    }

    /// <summary>
    /// Same pattern as PersistOperators: counters reset, log source started only if there is work,
    /// saves first, then unchanged entries, then deletions, and the summary is always written for
    /// the Person type.
    /// </summary>
    private void PersistPersons(List<ImportEditPerson> updateCreateEditPersons, Dictionary<long, dbLitePerson> deletedPersons, List<dbLitePerson> unEditedPersons, long operatorCreator)
    {
        try
        {
            m_StoredObjectsCounter = 0;
            m_Errors = 0;
            m_Warnings = 0;

            if (updateCreateEditPersons.Any() ||
                deletedPersons.Any() ||
                unEditedPersons.Any())
            {
                ImportSourceStart(false, "");

                foreach (ImportEditPerson editPerson in updateCreateEditPersons)
                {
                    UpdateCreatePerson(editPerson, operatorCreator);
                }

                ProcesUnEditedPersons(unEditedPersons);
                ProcessPersonDeleting(deletedPersons);
            }
        }
        finally
        {
            CreateLogItemBuffered(UniLockObjectType.Person, m_StoredObjectsCounter, m_Errors, m_Warnings);
        }
    }

    /// <summary>
    /// Logs each unchanged person under the running counter; a logging failure is counted as an
    /// error and the loop continues.
    /// </summary>
    private void ProcesUnEditedPersons(List<dbLitePerson> importedPersons)
    {
        foreach (dbLitePerson dbperson in importedPersons)
        {
            try
            {
                m_StoredObjectsCounter++;
                WriteToLog(
                    LogFileItemData.ObjectUpdateUnchanged(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Person,
                        dbperson.Name, m_ImportTargetDescription));
            }
            catch
            {
                m_Errors++;
            }
        }
    }

    /// <summary>
    /// Turns each deleted person into a kept person with default keys and no PIN, removing it from
    /// deletedPersons; persons that cannot be loaded as existing records stay marked for deletion.
    /// </summary>
    private void LoadDeletedPersons(ref Dictionary<string, ImportEditPerson> editPersons, IImportEditPersonActiveDirectoryAccessor importEditPerson, Dictionary<long, dbLitePerson> deletedPersons)
    {
        m_DataManipulationHandler.GeneralObject.GetOidDictionary(out dbOIDDictionary oiddict, UniLockObjectType.ObjectGroup);
        // Iterates over a snapshot because entries are removed from deletedPersons inside the
        // loop, which would otherwise make the enumeration throw.
        foreach (var deletedPerson in deletedPersons.ToArray())
        {
            // The lite person's FieldText is the key used in editPersons, so a person already
            // loaded from AD is reused instead of being loaded again.
            string identificationValue = deletedPerson.Value.FieldText;

            if (!editPersons.ContainsKey(identificationValue))
            {
                ImportEditPerson person = importEditPerson.LoadCreate(importEditPerson.OperatorCreator, PersonUniqueField.Oid, deletedPerson.Key, false, true, true);
                importEditPerson.UpdatePersonAccessData(person, oiddict);
                if (!person.Person.IsNewObject())
                {
                    editPersons[identificationValue] = person;
                }
            }

            if (editPersons.ContainsKey(identificationValue))
            {
                // Replaces the person's keys with a default key (empty value, HEX calculation
                // type, first active key) and turns the PIN off, so the kept record no longer
                // grants access by key or PIN.
                m_PersonKey.CreateDefault(editPersons[identificationValue].Keys, "", KEY_CALCULATION_TYPE, KeyActiveNumber.ActiveKey1);
                editPersons[identificationValue].Person.PINKode = 0;
                editPersons[identificationValue].Person.PINKodeAktiv = false;
                deletedPersons.Remove(deletedPerson.Key);
            }
        }
    }

    /// <summary>
    /// Saves an edit person only when its content hash differs from the stored import hash;
    /// otherwise logs it as unchanged. Any exception, including the overlap check, counts as an
    /// error and skips the save.
    /// </summary>
    private void UpdateCreatePerson(ImportEditPerson editPerson, long operatorCreator)
    {
        try
        {
            // A person taken over from another creator or program gets the current AD creator, and
            // its stored hash is reset to HashCode(0) so the comparison below is made against that
            // value instead of the earlier one.
            if (editPerson.Person.OperatorCreator != operatorCreator || editPerson.Person.ProgramCreator != ProgramCreator.ActiveDirectory)
            {
                editPerson.Person.OperatorCreator = operatorCreator;
                editPerson.Person.ProgramCreator = ProgramCreator.ActiveDirectory;
                editPerson.ImportHashCode = new HashCode(0);
            }

            // The hash covers the person record, master data, keys, validity periods and both
            // kinds of access rights, so a change in any of them triggers a save.
            HashCode importHashCode = ImportHashCode.Get(
                editPerson.Person,
                editPerson.MasterData,
                editPerson.Keys,
                editPerson.ValidityPeriods,
                editPerson.DirectAccessRights,
                editPerson.GroupAccessRights);

            if (!ImportHashCode.AreEqual(editPerson.ImportHashCode, importHashCode))
            {
                // Runs before saving so a person with duplicate group rights is never written.
                LegacyOverlapPersonGroupCheck(editPerson);

                m_StoredObjectsCounter++;
                LDPerson ldPerson = new LDPerson(
                    editPerson.Person,
                    editPerson.Keys,
                    editPerson.MasterData,
                    editPerson.ValidityPeriods,
                    editPerson.GroupAccessRights,
                    editPerson.DirectAccessRights);
                SaveToDbPerson(ldPerson, null);
            }
            else
            {
                m_StoredObjectsCounter++;
                WriteToLog(
                    LogFileItemData.ObjectUpdateUnchanged(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.Person,
                        editPerson.Person.ObjectName, m_ImportTargetDescription));
            }
        }
        catch
        {
            m_Errors++;
        }
    }
        
    /// <summary>
    /// Throws when any group OID appears more than once in the person's group access rights; for
    /// example rights for groups [3, 8, 3] fail on OID 3, and the message is traced before the
    /// exception is thrown.
    /// </summary>
    private void LegacyOverlapPersonGroupCheck(ImportEditPerson editPerson)
    {
        foreach (long groupOid in editPerson.GroupAccessRights.Select(x => x.GroupOid))
        {
            if (editPerson.GroupAccessRights.FindAll(x => x.GroupOid == groupOid).Count > 1)
            {
                string strbuff = "ActiveDirectoryImport::UpdateCreatePerson Fejl med import af " +
                                                           $"person(Navn: {editPerson.Person.ObjectName}, OID: {editPerson.Person.OID}, Id: {editPerson.MasterData[MasterDataFieldNumber.ImportKeyNumber]}) " +
                                                           $"ved tilføjelse af gruppen med Oid: {groupOid}, optræder flere gange. tjek import setup af Active Directory for overlap af persongroup <-> activedirectorygroup relationer. " +
                                                           $"fejl ved import er rettet så det ikke længere er muligt.";

                SyvotoTrace.Tracer.TraceError(strbuff);
                throw new ArgumentException(strbuff);
            }
        }
    }

    #endregion

    #region Activedirectory synchronization

    /// <summary>
    /// Chooses the strategy that decides which AD users belong to this pass; every strategy gets
    /// the connection, the attribute list, the access-right groups and the shared import setup.
    /// </summary>
    private IActiveDirectorySynchronization GetActiveDirectorySynchronization(IActiveDirectoryWebserviceConnection adWebserviceConnection, Dictionary<long, dbLitePerson> importedPersons)
    {
        switch (m_ImportDriverSetup.SynchronizationMode)
        {
            case ActiveDirectorySynchronizationMode.SynchronizationFromDomainRoot:
                return new ActiveDirectorySynchronizationFromDomainRoot(adWebserviceConnection, GetPropertiesToLoad(), importedPersons, m_ImportDriverSetup.SynchronizationFromDomainRootSpecificPath, m_ImportDriverSetup.SynchronizationFromDomainRootSearchPath, m_ImportDriverSetup.AccessRightsAdGroups, ImportSetupActiveDirectory);
            case ActiveDirectorySynchronizationMode.SynchronizationByDataField:
                // The data-field mode first loads lite persons from all creators with the
                // configured target field, passing LastImport as a limit except on a full sync.
                m_DataManipulationHandler.Person.LoadLitePersons(out Dictionary<long, dbLitePerson> ulDataField, m_ImportDriverSetup.SynchronizationByDataFieldTarget, ProgramCreator.all, null, ImportSetupActiveDirectory.FullSynchronization ? null : ImportSetupActiveDirectory.LastImport);
                return new ActiveDirectorySynchronizationByDataField(adWebserviceConnection, GetPropertiesToLoad(), m_ImportDriverSetup.SynchronizationByDataFieldSource, importedPersons, ulDataField, m_ImportDriverSetup.AccessRightsAdGroups, ImportSetupActiveDirectory);
            case ActiveDirectorySynchronizationMode.SynchronizationMemberOfAdGroup:
                return new ActiveDirectorySynchronizationMemberOfAdGroup(adWebserviceConnection, GetPropertiesToLoad(), importedPersons, m_ImportDriverSetup.SynchronizationMemberOfAdGroups, m_ImportDriverSetup.AccessRightsAdGroups, ImportSetupActiveDirectory);
            case ActiveDirectorySynchronizationMode.SynchronizationManuelFiltering:
                return new ActiveDirectorySynchronizationManuelFiltering(adWebserviceConnection, GetPropertiesToLoad(), m_ImportDriverSetup.SynchronizationManuelFilteringSearchPath, m_ImportDriverSetup.SynchronizationManuelFilteringPersonFilter, importedPersons, m_ImportDriverSetup.AccessRightsAdGroups, ImportSetupActiveDirectory);
            default:
                // An unknown mode throws ArgumentOutOfRangeException, which Execute catches as an
                // ArgumentException.
                throw new ArgumentOutOfRangeException($@"ActiveDirectoryImport::GetActiveDirectorySynchronization  m_ImportDriverSetup.SynchronizationMode = {m_ImportDriverSetup.SynchronizationMode}");
        }
    }
    #endregion
}
}
