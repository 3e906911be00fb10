/*
 * Synchronizes persons, and optionally operators, from Active Directory into the UniLock database
 * as one import run. Execute loads the persons earlier created by this import under the current
 * and legacy operator creator ids, builds a synchronization strategy from the driver setup's mode,
 * and fetches the matching AD entries through it. ProcessPersons then sorts persons into
 * create/update, unchanged and deleted sets and persists them while writing log items. When
 * operator groups are enabled, ProcessOperators matches the members of the configured AD groups by
 * objectGUID against existing operators and splits them the same way. The inherited counters
 * m_StoredObjectsCounter, m_Errors and m_Warnings are reset for each persist pass and reported
 * through CreateLogItemBuffered.
 */
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.ActiveDirectoryIntegration
{
  /// <summary>
  /// Import driver for one Active Directory channel; the driver setup is fixed per instance, while
  /// ImportSetupActiveDirectory is replaced on every Execute.
  /// </summary>
  public class ActiveDirectoryImport : ImportBase
  {
    #region Properties

    #region Private

    /// <summary>
    /// Supplies the channel number, the AD attribute names mapped to data fields, the
    /// synchronization mode, the AD group mappings and the person deletion mode.
    /// </summary>
    private readonly ImportDriverSetupActiveDirectory m_ImportDriverSetup;
    private readonly IBusinessLayerFactory m_BizLayerFactory;

    /// <summary>
    /// Assigned at the start of Execute; later steps read FullSynchronization, LastImport and
    /// LastRessourceChangedTime from it, so it is null before the first run.
    /// </summary>
    public ImportSetupActiveDirectory ImportSetupActiveDirectory { get; set; }

    /// <summary>
    /// Calculation type handed to m_PersonKey.CreateDefault when the keys of persons removed from
    /// AD are reset in LoadDeletedPersons.
    /// </summary>
    protected const string KEY_CALCULATION_TYPE = "HEX";
    #endregion

    #endregion

    #region Constructors

    /// <summary>
    /// The base class is told the source is ActiveDirectory and gets its data manipulation handler
    /// from the business layer's database factory; the same factory is kept for reaching the AD
    /// connection in Execute.
    /// </summary>
    public ActiveDirectoryImport(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupActiveDirectory importDriverSetup,
                                 long operatorOid, string operatorName, bool saveToLog, bool showLog)
      : base(ImportSource.ActiveDirectory, bizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory(), operatorOid,
             operatorName, UnilockResources.DEFAULT_TEXT_ALWAYS, saveToLog, showLog)
    {
      m_BizLayerFactory = bizLayerFactory;
      m_ImportDriverSetup = importDriverSetup;
    }

    #endregion

    #region Methods

    #region Public

    public override void Execute(IImportSetup importSetup = null)
    {
      try
      {
        // Typed setup for this run; it is also passed into the synchronization strategy and into
        // the operator update logic.
        ImportSetupActiveDirectory = GetImportSetup<ImportSetupActiveDirectory>(importSetup);
        // Only a manually invoked run opens the log source here; otherwise the source is started
        // later, inside PersistPersons or PersistOperators, and only when there is something to
        // log.
        if (ImportSetupActiveDirectory.Invoked) ImportSourceStart(false, UnilockResources.IMPORT_MANUAL_SYNCHRONIZATION);
        // The connection is chosen by the driver's channel number, so each channel talks to its
        // own AD web service connection.
        var adWebserviceConnection = m_BizLayerFactory.GetIntegrationFactory().GetActiveDirectoryConnection(m_ImportDriverSetup.ChannelNumber);
        var legacyOperatorCreatorIds = adWebserviceConnection.GetLegacyOperatorCreatorIds();
        var operatorCreator = adWebserviceConnection.GetOperatorCreator();

        // With no current operator creator (0) or no legacy id list nothing is imported, but the
        // finally block still calls ImportFinished.
        if (operatorCreator != 0 && legacyOperatorCreatorIds != null)
        {
          Dictionary<long, dbLitePerson> importedPersons;
          // The legacy ids plus the current id are combined so persons created under earlier
          // creator ids still count as imported and can be matched, updated or deleted; the result
          // is keyed by person OID and loaded for the UsernameActiveDirectory field.
          m_DataManipulationHandler.Person.LoadLitePersons(out importedPersons, StamdataFieldNumber.UsernameActiveDirectory,
                                                           ProgramCreator.ActiveDirectory, new List<long>(legacyOperatorCreatorIds) { operatorCreator });

          var activeDirectorySynchronization = GetActiveDirectorySynchronization(adWebserviceConnection, importedPersons);

          List<SearchResult> adPersonsEntries;
          activeDirectorySynchronization.LoadPersons(out adPersonsEntries);

          var deletedPersons = new Dictionary<long, dbLitePerson>();
          // Person processing works on DirectoryEntry objects, so each SearchResult is converted
          // first; deletedPersons starts empty and is filled inside ProcessPersons.
          ProcessPersons(activeDirectorySynchronization, importedPersons, adPersonsEntries.Select(x => x.GetDirectoryEntry()).ToList(),
                         deletedPersons, operatorCreator);

          // Operators are handled after persons; ProcessOperators traces and swallows its own
          // exceptions, so an operator failure does not reach the handlers below.
          if (m_ImportDriverSetup.ImportOperatorGroups)
          {
            ProcessOperators(activeDirectorySynchronization, operatorCreator);
          }
        }
      }
      catch (ArgumentException ex)
      {
        // Handlers run from most to least specific: the AD-specific exceptions, then
        // DirectoryServicesCOMException before its base COMException, then Exception; each traces
        // details and reports ActiveDirectoryImportFailed through ImportError.
        SyvotoTrace.Tracer.TraceError("ActivedirectoryImport::Execute  ArgumentException  {0}", ex.ToString());
        ImportError(ex, PollingLogNumber.ActiveDirectoryImportFailed);
        return;
      }
      catch(System.DirectoryServices.ActiveDirectory.ActiveDirectoryServerDownException serverdownEx)
      {
        // The server-down handler also traces the server name and error code to help find which
        // domain controller failed.
        SyvotoTrace.Tracer.TraceError("ActivedirectoryImport::Execute ActiveDirectoryServerDownException {0}\n Extended Info: Name={1}, Errorcode={2}, ErrorMessage={3}", serverdownEx, serverdownEx.Name, serverdownEx.ErrorCode, serverdownEx.Message);
        ImportError(serverdownEx, PollingLogNumber.ActiveDirectoryImportFailed);
        return;
      }
      catch(System.DirectoryServices.ActiveDirectory.ActiveDirectoryOperationException activeDEx)
      {
        SyvotoTrace.Tracer.TraceError("ActivedirectoryImport::Execute ActiveDirectoryOperationException {0}\n Extended Info: Errorcode={1}", activeDEx, activeDEx.ErrorCode);
        ImportError(activeDEx, PollingLogNumber.ActiveDirectoryImportFailed);
        return;
      }
      catch (System.DirectoryServices.ActiveDirectory.ActiveDirectoryObjectNotFoundException objectNotFoundEx)
      {
        SyvotoTrace.Tracer.TraceError("ActivedirectoryImport::Execute ActiveDirectoryObjectNotFoundcexeption {0}\n Extended Info: Type={1}, Name={2}",
                                      objectNotFoundEx, objectNotFoundEx.Type, objectNotFoundEx.Name);
        ImportError(objectNotFoundEx, PollingLogNumber.ActiveDirectoryImportFailed);
        return;
      }
      catch (System.DirectoryServices.ActiveDirectory.ActiveDirectoryObjectExistsException exixtEx)
      {
        SyvotoTrace.Tracer.TraceError("ActivedirectoryImport::Execute ActiveDirectoryObjectExistsException {0}",exixtEx);
        ImportError(exixtEx, PollingLogNumber.ActiveDirectoryImportFailed);
        return;
      }
      catch (System.DirectoryServices.DirectoryServicesCOMException ex)
      {
        SyvotoTrace.Tracer.TraceError("ActivedirectoryImport::Execute  DirectoryServicesCOMException  {0}\n Extended Info: Errorcode={1}, ErrorMessage={2}", ex, ex.ExtendedError, ex.ExtendedErrorMessage);
        ImportError(ex, PollingLogNumber.ActiveDirectoryImportFailed);
        return;
      }
      catch (COMException ex)
      {
        SyvotoTrace.Tracer.TraceError("ActivedirectoryImport::Execute  COMException  {0}", ex.ToString());
        ImportError(ex, PollingLogNumber.ActiveDirectoryImportFailed);
        return;
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceError("ActivedirectoryImport::Execute  Exception  {0}", ex.ToString());
        ImportError(ex, PollingLogNumber.ActiveDirectoryImportFailed);
        return;
      }
      finally
      {
        // Runs on success, on the early exit when no operator creator is set, and after any
        // handled failure.
        ImportFinished();
      }
    }

    #endregion

    #region Private
    /// <summary>
    /// Adds the imported persons which are not in the ad list to the deleted persons.
    /// </summary>
    private void FindPersonsNotInFullSync(Dictionary<long, dbLitePerson> importedPersons, List<String> adPersonGuids, ref Dictionary<long, dbLitePerson> deletedPersons)
    {
      // Every imported person whose FieldText is absent from adPersonGuids is added; persons
      // already in deletedPersons are left as they are, so repeated calls add no duplicates.
      foreach (var importedPerson in importedPersons.Where(importedPerson => !adPersonGuids.Contains(importedPerson.Value.FieldText)))
      {
        if (!deletedPersons.ContainsKey(importedPerson.Key))
          deletedPersons.Add(importedPerson.Key, importedPerson.Value);
      }
    }
    /// <summary>
    /// Settings and name field settings must be loaded before the generator is built, because it is
    /// created from m_Settings.AutoUdfyldPersonnavn and m_NameFieldSettings.
    /// </summary>
    private IPersonSearchNameGenerator GetPersonSearchNameGenerator()
    {
      LoadSettings();
      LoadNameFieldSettings();
      return PersonSearchNameGeneratorFactory.GetGenerator((AutoGenerateSearchname)m_Settings.AutoUdfyldPersonnavn, m_NameFieldSettings, true);
    }

    /// <summary>
    /// Method group conversion; the accessor calls back into the person data layer through this
    /// delegate when it needs a full person.
    /// </summary>
    private LoadPersonDelegate GetLoadPersonDelegate()
    {
      return m_DataManipulationHandler.Person.Load;
    }
    /// <summary>
    /// Gets a list of properties that is defined in this import
    /// </summary>
    private List<string> GetPropertiesToLoad()
    {
      // Combines the AD attribute names mapped in the driver setup with the attributes the import
      // always needs, including member and memberOf, which GetMembersOfOperatorGroups requires;
      // Distinct keeps sAMAccountName only once.
      var propertiesToLoad =
        m_ImportDriverSetup.ActiveDirectorySourceFields.Values.Union(new[]
                                                                       {
                                                                         "objectGUID", "sAMAccountName", "accountExpires", "distinguishedName"
                                                                         , "objectSid", "sAMAccountName"
                                                                         , "userAccountControl", "name", "isDeleted", "WhenChanged", "member", "memberOf"
                                                                       }).Distinct().ToList();
      // Unmapped source fields have blank attribute names, so they are removed rather than
      // requested from AD.
      propertiesToLoad.RemoveAll(string.IsNullOrWhiteSpace);
      return propertiesToLoad;
    }

    private List<string> GetPropertiesToLoad(IEnumerable<string> extraProperties)
    {
      var propertiesToLoad = GetPropertiesToLoad().Union(extraProperties).Distinct().ToList();
      propertiesToLoad.RemoveAll(string.IsNullOrWhiteSpace);
      return propertiesToLoad;
    }

    /// <summary>
    /// Process the operators.
    /// </summary>
    private void ProcessOperators(IActiveDirectorySynchronization activeDirectorySynchronization, long operatorCreator)
    {
      // Failures here are traced only and not passed to ImportError, so a failed operator pass
      // leaves the person results and ImportFinished in Execute unaffected.
      try
      {
        List<DomOperator> operators;
        var createUpdateOperators = new List<DomOperator>();
        var deletedOperators = new List<DomOperator>();
        var props = GetPropertiesToLoad().ToList();

        // Loads only operators created by the AD import for this operator creator; the filter
        // below keeps type Operator, keyed by ExternalId, which holds the AD objectGUID string.
        m_DataManipulationHandler.Operator.LoadAll(out operators, ProgramCreator.ActiveDirectory, operatorCreator);
        // ToDictionary throws on a repeated ExternalId; that exception ends up in the catch below.
        var adOperators = operators.Where(x => x.OperatorType == OperatorType.Operator).ToDictionary(x => x.ExternalId);
        // props contains member and memberOf, as the precondition on GetMembersOfOperatorGroups
        // demands.
        var membersOfOperatorAdGroups = GetMembersOfOperatorGroups(m_ImportDriverSetup.OperatorGroupsAdGroups, activeDirectorySynchronization.Connection, props);

        Dictionary<string, KeyValuePair<SearchResult, ImportSubObject>> existingoperators;
        Dictionary<string, KeyValuePair<SearchResult, ImportSubObject>> newoperators;
        IEnumerable<DomOperator> missingoperators;
        // Splits the AD group members into those already known as operators, those that are new,
        // and known operators no longer in any configured group.
        CompareWIthExistingOperators(membersOfOperatorAdGroups, adOperators, out existingoperators, out newoperators, out missingoperators);
        var domainName = activeDirectorySynchronization.Connection.DomainPath;

        ProcessOperatorLists(activeDirectorySynchronization.ImportSetup, domainName, newoperators, createUpdateOperators, existingoperators, adOperators, deletedOperators, operatorCreator);
        // Enumerating here runs the deferred missingoperators query against the dictionaries built
        // in CompareWIthExistingOperators.
        deletedOperators.AddRange(missingoperators);
        // Existing operators are updated in place on the instances held by adOperators, so Except
        // removes them by reference; what remains is logged as unchanged.
        var unEditedOperators = adOperators.Values.Except(createUpdateOperators).Except(deletedOperators).ToList();
        PersistOperators(createUpdateOperators, deletedOperators, unEditedOperators);
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceError("ActiveDirectoryImport::ProcessOperators Exception  {0}", ex);
      }
    }

    private void ProcessOperatorLists(ImportSetupActiveDirectory importSetupActiveDirectory,string domainName, Dictionary<string, KeyValuePair<SearchResult, ImportSubObject>> newoperators, List<DomOperator> createUpdateOperator, Dictionary<string, KeyValuePair<SearchResult, ImportSubObject>> existingoperators, Dictionary<string, DomOperator> adOperators, List<DomOperator> deletedOperators, long operatorCreator)
    {
      // New operators are appended first, then changed existing ones, into the same
      // createUpdateOperator list.
      CreateNewOperators(newoperators, createUpdateOperator, domainName, operatorCreator);
      UpdateExistingOperators(importSetupActiveDirectory ,createUpdateOperator, existingoperators, adOperators, deletedOperators, domainName, operatorCreator);
    }

    private void CreateNewOperators(Dictionary<string, KeyValuePair<SearchResult, ImportSubObject>> newoperators, List<DomOperator> createUpdateOperator, string domainName, long operatorCreator)
    {
      foreach (var operatoritem in newoperators)
      {
        var addedUser = operatoritem.Value;
        // Disabled AD accounts never become new operators.
        if (addedUser.Key.IsDisabled()) continue;

        // Navn takes the form "DOMAIN\name"; the random password is stored encrypted with the
        // UniLock key; AD operators never get administrator flags, and a missing operator group
        // gives OperatorGroupId 0.
        var item = new DomOperator
        {
          ExternalId = operatoritem.Key,
          LoginName = string.Format("{0}", addedUser.Key.GetPropertyValue("sAMAccountName"))
          , Navn = string.Format("{0}\\{1}", domainName, addedUser.Key.GetPropertyValue("name"))
          , Password = ULEncryption.EncryptWithUniLockKey(CreateRandomPassword())
          , Administrator = false
          , AdministratorRights = false
          , OperatorGroupId = addedUser.Value?.OID ?? 0
          , OperatorType = OperatorType.Operator
          , ProgramCreator = (int) ProgramCreator.ActiveDirectory
          , OperatorCreator = operatorCreator
        };
        if (String.IsNullOrWhiteSpace(item.Navn)) continue;
        createUpdateOperator.Add(item);
      }
    }

    private void UpdateExistingOperators(ImportSetupActiveDirectory importSetupActiveDirectory ,List<DomOperator> createUpdateOperator, Dictionary<string, KeyValuePair<SearchResult, ImportSubObject>> existingoperators, Dictionary<string, DomOperator> adOperators, List<DomOperator> deletedOperators, string domainName, long operatorCreator)
    {
      foreach (var item in existingoperators)
      {
        // Outside full synchronization an operator is skipped unless its AD entry changed since
        // LastRessourceChangedTime or is disabled.
        if (!ShouldUpdateOperator(importSetupActiveDirectory, item))
          continue;

        // An enabled account is refreshed from AD; a disabled account leads to deletion of the
        // matching operator.
        if (!item.Value.Key.IsDisabled())
        {
          var updateUser = adOperators[item.Key];
          if (updateUser == null)
            continue;

          // Snapshot of the old values, compared by OperatorHasChanged after the AD values are
          // applied.
          string oldname = updateUser.Navn;
          string oldlogin = updateUser.LoginName;
          var oldgroup = updateUser.OperatorGroupId;
          var oldpassword = updateUser.Password;
          var oldadmin = updateUser.Administrator;
          var oldadminrights = updateUser.AdministratorRights;

          updateUser.LoginName = string.Format("{0}", item.Value.Key.GetPropertyValue("sAMAccountName"));
          updateUser.Navn = string.Format("{0}\\{1}", domainName, item.Value.Key.GetPropertyValue("name"));
          // A stored password is replaced by a random one only when it is empty or equals the
          // encrypted literal "password"; any other password is kept.
          if (string.IsNullOrEmpty(oldpassword) || oldpassword == ULEncryption.EncryptWithUniLockKey("password"))
            updateUser.Password = ULEncryption.EncryptWithUniLockKey(CreateRandomPassword());
          // Administrator flags are forced off on every update, so rights granted inside UniLock
          // are reset by the sync.
          updateUser.Administrator = false;
          updateUser.AdministratorRights = false;
          updateUser.OperatorGroupId = item.Value.Value?.OID ?? 0; ;
          updateUser.OperatorType = OperatorType.Operator;
          updateUser.OperatorCreator = operatorCreator;
          updateUser.ProgramCreator = (int) ProgramCreator.ActiveDirectory;

          // Example: an AD name changed from "Ann" to "Anne" changes Navn, so the operator is
          // saved; during full synchronization every enabled existing operator is saved whether or
          // not it changed.
          if (OperatorHasChanged(updateUser, oldname, oldlogin, oldpassword, oldgroup, oldadmin, oldadminrights) || importSetupActiveDirectory.FullSynchronization)
          {
            createUpdateOperator.Add(updateUser);
          }
        }
        else if (adOperators.ContainsKey(item.Key))
        {
          // The key check guards the lookup so a GUID with no matching operator is ignored.
          deletedOperators.Add(adOperators[item.Key]);
        }

      }
    }

    private static string CreateRandomPassword()
    {
      // 32 random bytes from the cryptographic provider, Base64-encoded, give a 44-character
      // password.
      var bytes = new byte[32];
      using (var rng = new RNGCryptoServiceProvider())
      {
        rng.GetBytes(bytes);
      }
      return Convert.ToBase64String(bytes);
    }

    private bool ShouldUpdateOperator(ImportSetupActiveDirectory importSetupActiveDirectory ,KeyValuePair<string, KeyValuePair<SearchResult, ImportSubObject>> existingoperator)
    {
      if (importSetupActiveDirectory.FullSynchronization)
      {
        return true;
      }
      // Uses the LastRessourceChangedTime held by the setup at this point; ProcessPersons, which
      // runs first, sets it when AD persons were found.
      return existingoperator.Value.Key.HasChanged(importSetupActiveDirectory.LastRessourceChangedTime) || existingoperator.Value.Key.IsDisabled();
    }

    private void CompareWIthExistingOperators(Dictionary<SearchResult, ImportSubObject> membersOfOperatorAdGroups, Dictionary<string, DomOperator> AdOperators,
      out Dictionary<string, KeyValuePair<SearchResult, ImportSubObject>> existingoperators, out Dictionary<string, KeyValuePair<SearchResult, ImportSubObject>> newoperators
      , out IEnumerable<DomOperator> missingoperators)
    {
      // Throws ArgumentNullException, which ProcessOperators catches and traces.
      if (membersOfOperatorAdGroups == null)
        throw new ArgumentNullException("membersOfOperatorAdGroups");
      existingoperators = new Dictionary<string, KeyValuePair<SearchResult, ImportSubObject>>();
      newoperators = new Dictionary<string, KeyValuePair<SearchResult, ImportSubObject>>();
      // Re-keys members by objectGUID string so they can be matched against operator ExternalIds;
      // GetMembersOfOperatorGroups already drops repeated GUIDs.
      var groupDictionary = membersOfOperatorAdGroups.ToDictionary(x => x.Key.GetPropertyValue("objectGUID"));
      foreach (var operatoritem in groupDictionary)
      {
        if (AdOperators.ContainsKey(operatoritem.Key))
          existingoperators.Add(operatoritem.Key, operatoritem.Value);
        else
          newoperators.Add(operatoritem.Key, operatoritem.Value);
      }
      // Deferred query: operators whose ExternalId no longer appears among the AD group members.
      missingoperators = AdOperators.Where(x => !groupDictionary.ContainsKey(x.Key)).Select(x => x.Value);
    }

    private bool OperatorHasChanged(DomOperator item, string name, string loginname, string password, long operatorgroupoid, bool oldadmin, bool oldadminrights)
    {
      // Compares only the fields the update assigns from AD; OperatorType, OperatorCreator and
      // ProgramCreator changes are not counted as a change.
      return item.Navn != name || item.LoginName != loginname || item.OperatorGroupId != operatorgroupoid
          || item.Password != password || item.Administrator != oldadmin || item.AdministratorRights != oldadminrights;
    }

    private Dictionary<StamdataFieldNumber, string> GetDataFields(SearchResult entry)
    {
      Dictionary<StamdataFieldNumber, string> dataFields = new Dictionary<StamdataFieldNumber, string>();
      foreach (var activeDirectorySourceField in m_ImportDriverSetup.ActiveDirectorySourceFields)
      {
        var fieldNumber = (StamdataFieldNumber)(byte)((int)activeDirectorySourceField.Key - 1);
        if (!string.IsNullOrWhiteSpace(activeDirectorySourceField.Value))
        {
          var value = entry.GetPropertyValue(activeDirectorySourceField.Value);
          if (!string.IsNullOrWhiteSpace(value))
            dataFields.Add(fieldNumber, value);
        }
      }
      return dataFields;
    }

    /// <summary>
    /// Persist the operators to DB
    /// </summary>
    private void PersistOperators(List<DomOperator> createUpdateOperator, List<DomOperator> deletedOperators, List<DomOperator> uneditedOperators)
    {
      // Counters are reset so the summary log item reports operator figures only, separate from
      // the person pass.
      m_StoredObjectsCounter = 0;
      m_Errors = 0;
      m_Warnings = 0;
      try
      {

        // The log source is started only when at least one operator will be saved, logged or
        // deleted.
        if (createUpdateOperator.Any() || deletedOperators.Any() || uneditedOperators.Any())
        {
          ImportSourceStart(false);

          foreach (var item in createUpdateOperator)
          {
            UpdateCreateOperator(item);
          }
          // Order is saves first, then unchanged log entries, then deletions, all sharing the same
          // running counter.
          ProcesUnEditedOperators(uneditedOperators);
          ProcessOperatorDeleting(deletedOperators);
        }
      }
      finally
      {
        // The summary is written even if one of the steps throws.
        CreateLogItemBuffered(UniLockObjectType.DOMOperator, m_StoredObjectsCounter, m_Errors, m_Warnings);
      }
    }

    private void ProcesUnEditedOperators(List<DomOperator> uneditedOperators)
    {
      foreach (var importedOperator in uneditedOperators)
      {
        try
        {
          // Each unchanged operator is counted as a stored object and logged as a successful
          // import with the unchanged message; a logging failure only raises m_Errors.
          m_StoredObjectsCounter++;
          var logItem = new LogFileItemData(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.DOMOperator, importedOperator.Navn, LogFileItemFunction.Import, LogFileItemResult.Success)
          {
            FunctionArgs = new object[] { m_ImportTargetDescription },
            ResultArgs = new object[] { UnilockResources.IMPORT_MESSAGE_UNCHANGED_OBJECT }
          };
          WriteToLog(logItem);
        }
        catch
        {
          m_Errors++;
        }
      }
    }

    private void UpdateCreateOperator(DomOperator createUpdateoperator)
    {
      try
      {
        m_StoredObjectsCounter++;
        // The counter is increased before saving, so a failed save still counts as stored and also
        // as an error.
        SaveToDbOperator(createUpdateoperator);
      }
      catch
      {
        m_Errors++;
      }
    }

    /// <summary>
    /// Precondition:
    ///   Must have DirectoryEntryExtension.LoadProperties called before and requested properites must cointain ldap members due to this lines in code: 
    ///         TryAddToPropertiesLoaded("member", propertiesLoaded);
    ///         TryAddToPropertiesLoaded("memberOf", propertiesLoaded);
    /// </summary>
    private Dictionary<SearchResult, ImportSubObject> GetMembersOfOperatorGroups(SortedList<uint, ImportActiveDirectoryGroupOperatorGroups> syncedADGroup, IActiveDirectoryWebserviceConnection connection, List<string> props)
    {
      // Maps each AD member to the UniLock operator group it should receive.
      Dictionary<SearchResult, ImportSubObject> result = new Dictionary<SearchResult, ImportSubObject>();
      Dictionary<string, string> distinguishedNamesForGuids = connection.LoadGroupGuidAndDistinguishedNames();


      //Find all members
      foreach (var groupArray in syncedADGroup)
      {
        // The group's distinguished name comes from the cached GUID-to-DN map; only groups missing
        // from it cost an extra directory lookup by GUID.
        string groupDistinguishedName = distinguishedNamesForGuids.ContainsKey(groupArray.Value.ResourceId) ? distinguishedNamesForGuids[groupArray.Value.ResourceId] :
          connection.LoadDirectoryEntry(IdType.GUID, groupArray.Value.ResourceId).GetPropertyValue("distinguishedName");
        // Nested membership is resolved, so users in subgroups of a configured group are included.
        var clonedGroupMembers =
          connection.LoadNestedMembersSearchResults(groupDistinguishedName, props);
        foreach (var member in clonedGroupMembers)
        {
          // A member already added through an earlier group is skipped; since the SortedList
          // iterates by ascending uint key, the group with the lowest key wins, e.g. a user in
          // groups keyed 1 and 3 gets group 1's operator group.
          if (!result.Keys.All(x => x.GetPropertyValue("objectGUID") != member.GetPropertyValue("objectGUID")))
            continue;
          // Only the first operator group of the mapping is used; it may be null, which later
          // gives OperatorGroupId 0.
          result.Add(member, groupArray.Value.OperatorGroups.FirstOrDefault());
        }
      }
      return result;
    }

    private void ProcessPersons(IActiveDirectorySynchronization activeDirectorySynchronization, Dictionary<long, dbLitePerson> importedPersons, List<DirectoryEntry> adPersons, Dictionary<long, dbLitePerson> deletedPersons, long operatorCreator)
    {
      // Edit persons are keyed by their identification value string, which LoadDeletedPersons also
      // uses to look them up.
      Dictionary<string, ImportEditPerson> editPersons = new Dictionary<string, ImportEditPerson>();

      Dictionary<string, string> distinguishedNamesForGuids = activeDirectorySynchronization.Connection.LoadGroupGuidAndDistinguishedNames();
      // The accessor gets the name generator, a person-loading delegate, the group GUID-to-DN map
      // and the strategy, and does the per-person loading and access-right mapping.
      var importEditPerson = new ImportEditPersonActiveDirectoryAccessor(m_ImportDriverSetup, GetPersonSearchNameGenerator(), GetLoadPersonDelegate(), operatorCreator, distinguishedNamesForGuids, activeDirectorySynchronization);

      // Membership is resolved for the union of synchronization groups and access-rights groups,
      // keyed by user distinguishedName.
      var memberOfAdGroupList = m_ImportDriverSetup.SynchronizationMemberOfAdGroups.Select(x => x.ResourceId).Union(m_ImportDriverSetup.AccessRightsAdGroups.Values.Select(x => x.ResourceId));
      var adToMemberOfAdsMap = activeDirectorySynchronization.Connection.GetAdUserMembershipDictionary(memberOfAdGroupList, distinguishedNamesForGuids, "distinguishedName");

      // With no AD entries nothing is loaded or updated and LastRessourceChangedTime stays as it
      // was.
      if (adPersons.Any())
      {
        LoadCreateAffectedPersons(ref editPersons, importEditPerson, adPersons, adToMemberOfAdsMap);
        UpdateAffectedPersons(importEditPerson, editPersons, deletedPersons);
        // Moves the incremental sync mark past the newest change seen in this run.
        activeDirectorySynchronization.ImportSetup.LastRessourceChangedTime = GetLastRessourceChangedTime(adPersons);
      }

      // The strategy adds the persons it judges deleted in AD.
      activeDirectorySynchronization.FindDeletedPersons(ref deletedPersons);

      if (activeDirectorySynchronization.ImportSetup.FullSynchronization)
      {
        try
        {
          // In full synchronization every imported person not returned by AD counts as deleted.
          var adPersonguids=adPersons.Select(x => x.Guid.ToString()).ToList();
          FindPersonsNotInFullSync(importedPersons, adPersonguids , ref deletedPersons);
        }
        catch (DirectoryServicesCOMException ex)
        {
          SyvotoTrace.Tracer.TraceError("ActivedirectoryImport::ProcessPersons  DirectoryServicesCOMException  {0}\n Extended Info: Errorcode={1}, ErrorMessage={2}", ex, ex.ExtendedError, ex.ExtendedErrorMessage);
        }

      }

      // In this deletion mode deleted persons are turned into edits that clear keys and PIN
      // instead of being deleted; those handled are removed from deletedPersons.
      if (deletedPersons.Any() && m_ImportDriverSetup.PersonDeletionMode == ActiveDirectoryPersonDeletionMode.ClearMarkedAccessRightsFromUniLock)
      {
        LoadDeletedPersons(ref editPersons, importEditPerson, deletedPersons); 
      }
      // Persons still marked deleted are never saved as well.
      var updateCreateEditPersons = GetEditPersons(editPersons, p => importEditPerson.ShouldUpdateCreatePerson(p) && !deletedPersons.ContainsKey(p.Person.OID)).ToList();
      var unEditedPersons = new List<dbLitePerson>(importedPersons.Values);
      // Unchanged persons are the imported ones neither matched by an edit person nor marked
      // deleted; they are only logged.
      unEditedPersons.RemoveAll(person => updateCreateEditPersons.Exists(editperson => matchEditPerson(editperson, person)) || deletedPersons.ContainsKey(person.Oid));

      PersistPersons(updateCreateEditPersons, deletedPersons, unEditedPersons, operatorCreator);
    }

    private static bool matchEditPerson(ImportEditPerson editperson, dbLitePerson x)
    {
      // A lite person matches when any one of name, OID, identification value or the mapped master
      // data field agrees, e.g. an identification value equal to the person's FieldText.
      return editperson.Person.Navn == x.Name ||
             editperson.IdentificationValue.ToString() == x.Oid.ToString() || editperson.IdentificationValue.ToString() == x.FieldText ||
             (editperson.MasterData.ContainsKey(x.FieldNumber) && editperson.MasterData[x.FieldNumber] == x.FieldText);
    }


    private static DateTime GetLastRessourceChangedTime(List<DirectoryEntry> adPersons)
    {
      // Sorts the caller's list in place, newest WhenChanged first; only the order of adPersons
      // changes.
      adPersons.Sort((entry1, entry2) => DateTime.Compare(entry2.GetDate("WhenChanged"), entry1.GetDate("WhenChanged")));
      // Adding one second skips the newest entry on the next incremental run, e.g. a newest change
      // at 12:00:05 gives a mark of 12:00:06.
      return adPersons.FirstOrDefault().GetDate("WhenChanged").AddSeconds(1);
    }

    private void LoadCreateAffectedPersons(ref Dictionary<string, ImportEditPerson> editPersons, IImportEditPersonActiveDirectoryAccessor importEditPerson,
                                           List<DirectoryEntry> adPersons, Dictionary<string, List<string>> adUserMembershipDictionary)
    {
      foreach (var entry in adPersons)
      {
        // Users with no membership entry get an empty list so LoadCreate always receives a group
        // list.
        var memberOfAdGroupList = adUserMembershipDictionary.ContainsKey(entry.GetPropertyValue("distinguishedName"))
          ? adUserMembershipDictionary[entry.GetPropertyValue("distinguishedName")].ToList()
          : new List<string>();

        importEditPerson.LoadCreate(entry, memberOfAdGroupList, ref editPersons);
      }
    }

    private void UpdateAffectedPersons(IImportEditPersonActiveDirectoryAccessor importEditPerson, Dictionary<string, ImportEditPerson> editPersons, Dictionary<long, dbLitePerson> deletedPersons)
    {
      if (editPersons.Any())
      {
        dbOIDDictionary groupOids;
        // Group OIDs are loaded once and reused for every person.
        m_DataManipulationHandler.ULObject.GetOIDDictionary(out groupOids, UniLockObjectType.DOMGroup);

        foreach (var editPerson in editPersons.Values)
        {
          importEditPerson.UpdatePersonAccessData(editPerson, groupOids);
          // An existing person found in AD is taken off the deleted list; new persons have no OID
          // entry there.
          if (!editPerson.Person.IsNewObject())
            deletedPersons.Remove(editPerson.Person.OID);
        }
      }
    }

    private IEnumerable<ImportEditPerson> GetEditPersons(Dictionary<string, ImportEditPerson> editPersons, Func<ImportEditPerson, bool> predicate)
    {
      // Deferred filter; the caller materializes it with ToList.
      return editPersons.Values.Where(predicate);
    }


    /// <summary>
    /// Persist the persons to DB
    /// </summary>
    private void PersistPersons(List<ImportEditPerson> updateCreateEditPersons, Dictionary<long, dbLitePerson> deletedPersons, List<dbLitePerson> unEditedPersons, long operatorCreator)
    {
      try
      {
        // Counters are reset so the person summary log item holds person figures only.
        m_StoredObjectsCounter = 0;
        m_Errors = 0;
        m_Warnings = 0;
        if (updateCreateEditPersons.Any() || deletedPersons.Any() || unEditedPersons.Any())
        {
          // The log source is started only when there is work; the order then matches
          // PersistOperators: saves, unchanged entries, deletions.
          ImportSourceStart(false);

          foreach (var editPerson in updateCreateEditPersons)
          {
            UpdateCreatePerson(editPerson, operatorCreator);
          }
          ProcesUnEditedPersons(unEditedPersons);
          ProcessPersonDeleting(deletedPersons);
        }
      }
      finally
      {
        // Written in finally so the summary appears even if a step throws.
        CreateLogItemBuffered(UniLockObjectType.DOMPerson, m_StoredObjectsCounter, m_Errors, m_Warnings);
      }
    }

    private void ProcesUnEditedPersons(List<dbLitePerson> importedPersons)
    {
      foreach (var importedPerson in importedPersons)
      {
        try
        {
          // Unchanged persons are counted and logged as successful imports; a failure only raises
          // m_Errors.
          m_StoredObjectsCounter++;
          var logItem = new LogFileItemData(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.DOMPerson,
                                            importedPerson.Name, LogFileItemFunction.Import, LogFileItemResult.Success)
          {
            FunctionArgs = new object[] { m_ImportTargetDescription },
            ResultArgs = new object[] { UnilockResources.IMPORT_MESSAGE_UNCHANGED_OBJECT }
          };
          WriteToLog(logItem);
        }
        catch
        {
          m_Errors++;
        }
      }
    }

    private void LoadDeletedPersons(ref Dictionary<string, ImportEditPerson> editPersons, IImportEditPersonActiveDirectoryAccessor importEditPerson, Dictionary<long, dbLitePerson> deletedPersons)
    {
      dbOIDDictionary groupOids;
      // Group OIDs are needed to recompute access data for each loaded person.
      m_DataManipulationHandler.ULObject.GetOIDDictionary(out groupOids, UniLockObjectType.DOMGroup);

      // Iterates a copy because entries are removed from deletedPersons inside the loop.
      foreach (var deletedPerson in deletedPersons.ToArray())
      {
        var identificationValue = deletedPerson.Value.FieldText;

        if (!editPersons.ContainsKey(identificationValue))
        {
          // A person not loaded this run is read from the database by OID, without decryption and
          // with relations, then given the access data that follows from its AD state.
          var editPerson = importEditPerson.LoadCreate(importEditPerson.OperatorCreator,
            PersonUniqueField.Oid, deletedPerson.Key, decrypt: false, loadRelations: true);

          importEditPerson.UpdatePersonAccessData(editPerson, groupOids);

          // Only persons that exist in the database become edit persons.
          if (!editPerson.Person.IsNewObject())
            editPersons[identificationValue] = editPerson;
        }

        if (editPersons.ContainsKey(identificationValue))
        {
          // Keys are reset to the default, the PIN cleared and the entry removed from
          // deletedPersons, so the person is saved through the update path rather than deleted.
          m_PersonKey.CreateDefault(editPersons[identificationValue].Keys, "", KEY_CALCULATION_TYPE);
          editPersons[identificationValue].Person.PINKode = 0;
          editPersons[identificationValue].Person.PINKodeAktiv = false;
          deletedPersons.Remove(deletedPerson.Key);
        }
      }
    }

    private void UpdateCreatePerson(ImportEditPerson editPerson, long operatorCreator)
    {
      try
      {

        // When the person changes ownership to this import, the stored pre-edit hash is replaced
        // with HashCode(0) so it no longer matches the hash taken before editing.
        if (editPerson.Person.OperatorCreator != operatorCreator || editPerson.Person.ProgramCreator != ProgramCreator.ActiveDirectory)
        {
          editPerson.Person.OperatorCreator = operatorCreator;
          editPerson.Person.ProgramCreator = ProgramCreator.ActiveDirectory;
          editPerson.HashCode = new HashCode(0);
        }

        //Create a hash of existing values
        var hashCodeAfterEditing = new HashCode();
        // The post-edit hash covers the person, access rights, master data, keys and validity
        // periods; group access rights enter by object name, and a failure here is only traced.
        try
        {
          hashCodeAfterEditing.Add(editPerson.Person);
          hashCodeAfterEditing.Add(editPerson.DirectAccessRights);
          hashCodeAfterEditing.Add(editPerson.MasterData);
          hashCodeAfterEditing.Add(editPerson.Keys);
          hashCodeAfterEditing.Add(editPerson.ValidityPeriods);
          hashCodeAfterEditing.Add(GetObjectNames(editPerson.GroupAccessRights));
          hashCodeAfterEditing.Add(editPerson.GroupAccessRightsValidityPeriods);
        }
        catch (Exception ex)
        {
          SyvotoTrace.Tracer.TraceError("ActiveDirectoryImport::UpdateCreatePerson  Exception  {0}  Post-edit hash-code", ex.ToString());
        }

        //Update user content
        if (editPerson.HashCode != hashCodeAfterEditing)
        {
          // Throws ArgumentException on a duplicate group, which the outer catch turns into an
          // error count, so the person is not saved.
          LegacyOverlapPersonGroupCheck(editPerson);
          m_StoredObjectsCounter++;
          // The saved object bundles the person with keys, master data, validity periods and both
          // kinds of access rights.
          LDPerson ldPerson = new LDPerson(
            editPerson.Person, editPerson.Keys, editPerson.MasterData, true, editPerson.ValidityPeriods,
            editPerson.GroupAccessRights, editPerson.GroupAccessRightsValidityPeriods, editPerson.DirectAccessRights);
          SaveToDbPerson(ldPerson);
        }
        else //Log no change
        {
          // Equal hashes mean nothing changed; the person is still counted and logged as a
          // successful edit with the unchanged message.
          m_StoredObjectsCounter++;
          var logItem = new LogFileItemData(m_StoredObjectsCounter, DateTime.Now, UniLockObjectType.DOMPerson, editPerson.Person.Navn, LogFileItemFunction.Edit, LogFileItemResult.Success)
          {
            FunctionArgs = new object[] { m_ImportTargetDescription },
            ResultArgs = new object[] { UnilockResources.IMPORT_MESSAGE_UNCHANGED_OBJECT }
          };
          WriteToLog(logItem);
        }
      }
      catch
      {
        // Any failure for this person only raises m_Errors, so the remaining persons are still
        // processed.
        m_Errors++;
      }

    }

    private void LegacyOverlapPersonGroupCheck(ImportEditPerson editPerson)
    {
      //Postcondition check
      foreach (var groupOid in editPerson.GroupAccessRights.Select(x => x.OID))
      {
        // Example: group rights with OIDs 5, 7, 5 give a count of 2 for OID 5, so the check traces
        // and throws.
        var countOfOid = editPerson.GroupAccessRights.FindAll(x => x.OID == groupOid).Count;
        if (countOfOid > 1)
        {
          var message = "ActiveDirectoryImport::UpdateCreatePerson Fejl med import af " +
                        string.Format("person(Navn: {0}, OID: {1}, Id: {2}) ", editPerson.Person.Navn, editPerson.Person.OID,editPerson.MasterData[StamdataFieldNumber.UsernameActiveDirectory]) +
                        string.Format("ved tilføjelse af gruppen med Oid: {0}, optræder flere gange. tjek import setup af Active Directory for overlap af persongroup <-> activedirectorygroup relationer. ",groupOid) +
                        "fejl ved import er rettet så det ikke længere er muligt.";
          SyvotoTrace.Tracer.TraceError(message);
          throw new ArgumentException(message);
        }
      }
    }

    private IActiveDirectorySynchronization GetActiveDirectorySynchronization(IActiveDirectoryWebserviceConnection adWebserviceConnection, Dictionary<long, dbLitePerson> importedPersons)
    {
      Dictionary<long, string> userNames;
      m_DataManipulationHandler.Person.LoadMasterDataField(out userNames, StamdataFieldNumber.UsernameActiveDirectory);

      // Every strategy receives the connection, the properties to load, the access-rights groups
      // and the run setup; the mode decides the search source.
      switch (m_ImportDriverSetup.SynchronizationMode)
      {
        case ActiveDirectorySynchronizationMode.FromDomainRoot:

          return new ActiveDirectorySynchronizationFromDomainRoot(adWebserviceConnection
                                                                      , GetPropertiesToLoad()
                                                                      , importedPersons
                                                                      , m_ImportDriverSetup.SynchronizationFromDomainRootSpecificPath
                                                                      , m_ImportDriverSetup.SynchronizationFromDomainRootSearchPath
                                                                      , m_ImportDriverSetup.AccessRightsAdGroups
                  , ImportSetupActiveDirectory);

        case ActiveDirectorySynchronizationMode.ByDataField:
          Dictionary<long, dbLitePerson> targetPersons;
          // Target persons are loaded with creator Unknown and no creator filter; outside full
          // synchronization only those changed since LastImport are loaded.
          m_DataManipulationHandler.Person.LoadLitePersons(out targetPersons, m_ImportDriverSetup.SynchronizationByDataFieldTarget,
                                                           ProgramCreator.Unknown, null, (ImportSetupActiveDirectory.FullSynchronization ? new DateTime?() : ImportSetupActiveDirectory.LastImport));
          return new ActiveDirectorySynchronizationByDataField(adWebserviceConnection
                                                                      , GetPropertiesToLoad()
                                                                      , m_ImportDriverSetup.SynchronizationByDataFieldSource
                                                                      , importedPersons
                                                                      , targetPersons
                                                                      , m_ImportDriverSetup.AccessRightsAdGroups
                  , ImportSetupActiveDirectory);

        case ActiveDirectorySynchronizationMode.MemberOfAdGroup:
          return new ActiveDirectorySynchronizationMemberOfAdGroup(adWebserviceConnection
                                                                      , GetPropertiesToLoad()
                                                                      , importedPersons
                                                                      , m_ImportDriverSetup.SynchronizationMemberOfAdGroups
                                                                      , m_ImportDriverSetup.AccessRightsAdGroups
                  , ImportSetupActiveDirectory);

        case ActiveDirectorySynchronizationMode.MinualFiltering:
          return new ActiveDirectorySynchronizationManuelFiltering(adWebserviceConnection
                                                                      , GetPropertiesToLoad()
                                                                      , m_ImportDriverSetup.SynchronizationManuelFilteringSearchPath
                                                                      , m_ImportDriverSetup.SynchronizationManuelFilteringPersonFilter
                                                                      , importedPersons
                                                                      , m_ImportDriverSetup.AccessRightsAdGroups
                  , ImportSetupActiveDirectory);
        default:
          // An unknown mode throws ArgumentOutOfRangeException, an ArgumentException, so Execute's
          // first handler reports it.
          throw new ArgumentOutOfRangeException(string.Format("ActiveDirectoryImport::GetActiveDirectorySynchronization  m_ImportDriverSetup.SynchronizationMode = {0}", m_ImportDriverSetup.SynchronizationMode));
      }
    }

    #endregion

    #endregion
  }
}
