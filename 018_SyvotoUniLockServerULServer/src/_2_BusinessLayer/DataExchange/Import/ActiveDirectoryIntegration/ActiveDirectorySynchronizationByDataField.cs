/*
 * Builds an LDAP filter that selects the directory persons needing synchronization, and maps each
 * returned entry to a local person id. Imported persons are matched by the objectGUID kept in
 * their FieldText. Persons in the new-persons dictionary are matched by the directory attribute
 * named in m_SynchronizationByDataFieldSource. LoadPersons runs the query only when GetFilter
 * produced a filter. GetPersonIdentificationInfo tries the GUID first and then falls back to that
 * attribute.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
  using System;
  using System.Linq;
  using System.Collections.Generic;
  using System.DirectoryServices;
  using Syvoto.SharedLibrary.Objects;
  using Syvoto.UniLock.Common.Types;
  using Syvoto.UniLock.Common.Types.DataContracts.DAO;
  using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
  using Syvoto.UniLock.Common.Types.DataContracts.Enums;
  using static Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering.DEProperties;
  using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering;

  public class ActiveDirectorySynchronizationByDataField : ActiveDirectorySynchronization
  {
    /// <summary>
    /// Name of the directory attribute compared with the new persons' FieldText, both in the LDAP
    /// filter and in the fallback lookup.
    /// </summary>
    private readonly string m_SynchronizationByDataFieldSource;
    /// <summary>
    /// Persons matched by the attribute above instead of by objectGUID; every one of them is added
    /// to the UniLock-side change filter on each run.
    /// </summary>
    private readonly Dictionary<long, dbLitePerson> m_NewPersons;

    public ActiveDirectorySynchronizationByDataField(IActiveDirectoryWebserviceConnection connection, List<string> propertiesToLoad, string synchronizationByDataFieldSource, Dictionary<long, dbLitePerson> importedPersons, Dictionary<long, dbLitePerson> newPersons, SortedList<uint, ImportActiveDirectoryGroupAccessRights> accessRightsAdGroups, ImportSetupActiveDirectory importSetup) : base(connection, propertiesToLoad, importedPersons, accessRightsAdGroups, importSetup)
    {
      m_SynchronizationByDataFieldSource = synchronizationByDataFieldSource;
      m_NewPersons = newPersons;
    }

    public override bool LoadPersons(out List<SearchResult> adPersons)
    {
      adPersons = new List<SearchResult>();
      // When no filter could be built the query is skipped, so the method returns false with an
      // empty list.
      if (GetFilter(out IAdFilter filter) && filter != null)
      {
        adPersons = Connection.LoadSearchResults(filter.ToString(), PropertiesToLoad);
      }
      return adPersons.Any();
    }

    public override PersonIdentificationInfo GetPersonIdentificationInfo(DirectoryEntry adPerson)
    {
      var guid = adPerson.GetPropertyValue("objectGUID");
      var personUniqueField = PersonUniqueField.PerPersonalnummer;
      // FieldText of an imported person holds its objectGUID; a result of 0 leads to the fallback
      // below.
      var personId = ObjectUtils.FindKeyFromPropertyValue<long, dbLitePerson, string>(ImportedPersons, "FieldText", guid);
      if (personId == 0)
      {
        var dataFieldValue = adPerson.GetPropertyValue(m_SynchronizationByDataFieldSource);
        // Case-insensitive match, so "ABC12" in the directory finds a new person whose FieldText
        // is "abc12"; if this also fails the id stays 0.
        personId = ObjectUtils.FindKeyFromPropertyValue<long, dbLitePerson, string>(m_NewPersons, "FieldText", dataFieldValue, null, StringComparer.InvariantCultureIgnoreCase);
      }
      return new PersonIdentificationInfo(personUniqueField, personId);
    }

    private bool GetFilter(out Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering.IAdFilter filter)
    {
      filter = null;
      if (GetFilterForChanges(out Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering.IAdFilter filterSyncChanges))
      {
        var filters = GetFilterActiveDirectoryPersonType();
        filters.Add(GetFilterActiveDirectoryPersonIsNotDisabled());
        filters.Add(filterSyncChanges);
        filter = LogicFilter.And(filters);
      }
      // Reached when neither AD nor UniLock changes exist: only group-membership changes among
      // already synced persons are searched for.
      if (filter == null)
      {
        filter = LogicFilter.And(GetFilterForSyncedPersons(), CheckForAccessGroupMembershipChanged());
      }
      else  // personenfilter + gruppen
      {
        var groupFilter = CheckForAccessGroupMembershipChanged();
        if (groupFilter != null)
        {
          // Group changes are ORed in but ANDed with the synced-persons filter, so this term never
          // pulls in a directory person unknown to this import.
          filter = LogicFilter.Or(filter, LogicFilter.And(GetFilterForSyncedPersons(), groupFilter));
        }
      }
      return filter != null;
    }

    private Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering.IAdFilter GetFilterForSyncedPersons()
    {
      // One equality term per imported person on the encoded objectGUID and one per new person on
      // the attribute; 2 imported and 1 new person give an OR of three terms.
      return LogicFilter.Or(
          ImportedPersons.Values.Select(x => CompareFilter.Equals("objectGUID", ConvertGuidToOctectString(x.FieldText))).Union(
          m_NewPersons.Values.Select(n => CompareFilter.Equals(m_SynchronizationByDataFieldSource, n.FieldText)))
        );
    }

    private bool GetFilterForChanges(out Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering.IAdFilter filter)
    {
      filter = null;
      var filterAd = GetFilterActiveDirectoryPersonsChanges();
      var filterUl = GetFilterUniLockPersonsChanges();

      // If neither side yields a filter the method returns false, and GetFilter falls back to
      // group changes only.
      if (filterAd != null && filterUl != null)
      {
        filter = LogicFilter.Or(filterAd, filterUl);
      }
      else if (filterAd != null)
      {
        filter = filterAd;
      }
      else if (filterUl != null)
      {
        filter = filterUl;
      }
      return filter != null;
    }

    private Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering.IAdFilter GetFilterActiveDirectoryPersonsChanges()
    {
      if (!FullSynchronization)
      {
        var filtersChanged = GetFilterActiveDirectoryPersonsChanged().ToList();
        if (filtersChanged.Any())
        {
          if (LastRessourceChanged != null)
          {
            var filterChanged = LogicFilter.Or(
              CompareFilter.GreaterOrEquals(Property.whenCreated, LastRessourceChanged.Value.ToUniversalTime().ToString(GENERALIZED_DATE_TIME_FORMAT)),
              CompareFilter.GreaterOrEquals(Property.whenChanged, LastRessourceChanged.Value.ToUniversalTime().ToString(GENERALIZED_DATE_TIME_FORMAT))
            );
            var filterChangedOwn = LogicFilter.Or(filtersChanged);
            // Example: with imported persons A and B the result is (created or changed since t)
            // AND (GUID A OR GUID B). Without LastRessourceChanged nothing is returned, even when
            // such persons exist.
            return LogicFilter.And(filterChanged, filterChangedOwn);
          }
        }
      }
      return null;
    }

    private IEnumerable<IAdFilter> GetFilterActiveDirectoryPersonsChanged()
    {
      // With LastImport set, only persons whose Aendret is at or before it are included; without
      // it every imported person is.
      return ImportedPersons.Values.Where(i => LastImport != null ? i.Aendret <= LastImport : true).Select(i => CompareFilter.Equals(Property.objectGUID, ConvertGuidToOctectString(i.FieldText)));
    }

    private Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering.IAdFilter GetFilterUniLockPersonsChanges()
    {
      var filters = new Syvoto.SharedLibrary.Collections.ListWithEvents<Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering.IAdFilter>();
      filters.AddRange(GetFilterUniLockPersonsAdded());
      filters.AddRange(GetFilterUniLockPersonsChanged());
      if (!filters.Any())
      {
        return null;
      }

      return LogicFilter.Or(filters);
    }

    private IEnumerable<IAdFilter> GetFilterUniLockPersonsAdded()
    {
      return m_NewPersons.Values.Select(n => CompareFilter.Equals(m_SynchronizationByDataFieldSource, n.FieldText));
    }
  }
}
