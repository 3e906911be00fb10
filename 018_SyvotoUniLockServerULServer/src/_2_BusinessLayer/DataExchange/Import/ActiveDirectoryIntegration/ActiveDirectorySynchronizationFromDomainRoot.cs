/*
 * Loads directory persons from the search path given by GetSearchPath and maps each entry to an
 * imported person by objectGUID only. GetFilter always applies the person-type and not-disabled
 * filters. Any change criteria are ANDed on top of them: entries created or changed since
 * LastRessourceChanged, persons the base class reports as changed in UniLock, and group-membership
 * changes. When all three are absent, every active person below the path is loaded.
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

  public class ActiveDirectorySynchronizationFromDomainRoot : ActiveDirectorySynchronization
  {
    private readonly bool m_SpecificPath;
    private readonly string m_SearchPath;

    public ActiveDirectorySynchronizationFromDomainRoot(IActiveDirectoryWebserviceConnection connection, List<string> propertiesToLoad, Dictionary<long, dbLitePerson> importedPersons, bool specificPath, string searchPath, SortedList<uint, ImportActiveDirectoryGroupAccessRights> accessRightsAdGroups, ImportSetupActiveDirectory importSetup) : base(connection, propertiesToLoad, importedPersons, accessRightsAdGroups, importSetup)
    {
      m_SpecificPath = specificPath;
      m_SearchPath = searchPath;
    }

    public override bool LoadPersons(out List<SearchResult> adPersons)
    {
      adPersons = new List<SearchResult>();

      var filter = GetFilter();
      // The list is filled through the ref parameter, starting empty.
      Connection.LoadSearchResults(ref adPersons, GetSearchPath(), filter.ToString(), PropertiesToLoad);
      return adPersons.Any();
    }

    public override PersonIdentificationInfo GetPersonIdentificationInfo(DirectoryEntry adPerson)
    {
      var guid = adPerson.GetPropertyValue("objectGUID");
      var personUniqueField = PersonUniqueField.PerPersonalnummer;
      // Only the GUID lookup is used here; unlike the data-field variant there is no second
      // attempt.
      var personId = ObjectUtils.FindKeyFromPropertyValue<long, dbLitePerson, string>(ImportedPersons, "FieldText", guid);
      return new PersonIdentificationInfo(personUniqueField, personId);
    }

    private string GetSearchPath()
    {
      if (!m_SpecificPath)
      {
        return String.Empty;
      }

      return m_SearchPath;
    }

    private IAdFilter GetFilter()
    {
      var filters = GetFilterActiveDirectoryPersonType();
      filters.Add(GetFilterActiveDirectoryPersonIsNotDisabled());
      if (GetFilterForChanges(out IAdFilter filterSyncChanges))
      {
        // Example: with change filter C, type filter T and not-disabled filter D the query is C
        // AND (T AND D); without C it is just T AND D.
        filterSyncChanges = LogicFilter.And(filterSyncChanges, LogicFilter.And(filters));
      }

      return filterSyncChanges ?? LogicFilter.And(filters);
    }

    private bool GetFilterForChanges(out Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering.IAdFilter filter)
    {
      filter = null;
      var filterAd = GetFilterActiveDirectoryPersonsChanges();
      var filterUl = GetFilterUniLockPersonsChanges();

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

      if (filter == null)
      {
        // The group filter alone then decides, and it is not narrowed to already imported persons,
        // unlike in the data-field variant.
        filter = CheckForAccessGroupMembershipChanged();
      }
      else
      {
        var groupFilter = CheckForAccessGroupMembershipChanged();
        if (groupFilter != null)
        {
          filter = LogicFilter.Or(filter, groupFilter);
        }
      }
      return filter != null;
    }

    private Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering.IAdFilter GetFilterActiveDirectoryPersonsChanges()
    {
      // On a full synchronization, or with no last-change timestamp, no time-based filter is
      // built.
      if (FullSynchronization || !LastRessourceChanged.HasValue)
      {
        return null;
      }

      var filterActivePersons = LogicFilter.Or(
        CompareFilter.GreaterOrEquals(Property.whenCreated, LastRessourceChanged.Value.ToUniversalTime().ToString(GENERALIZED_DATE_TIME_FORMAT)),
        CompareFilter.GreaterOrEquals(Property.whenChanged, LastRessourceChanged.Value.ToUniversalTime().ToString(GENERALIZED_DATE_TIME_FORMAT))
      );

      return filterActivePersons;
    }

    private Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering.IAdFilter GetFilterUniLockPersonsChanges()
    {
      // On a full synchronization both change filters are null, so only
      // CheckForAccessGroupMembershipChanged decides. If it also returns null, GetFilter loads all
      // active persons.
      if (FullSynchronization == true)
      {
        return null;
      }
      var filters = GetFilterUniLockPersonsChanged().ToList();
      if (filters.Any())
      {
        return LogicFilter.Or(filters);
      }

      return null;
    }
  }
}
