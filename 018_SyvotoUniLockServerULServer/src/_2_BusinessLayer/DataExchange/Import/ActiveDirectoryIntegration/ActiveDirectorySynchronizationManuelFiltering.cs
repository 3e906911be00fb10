/*
 * Loads directory persons with a search path and an LDAP filter string taken from configuration,
 * passing both to the connection unchanged. Each returned entry is identified only by objectGUID
 * against the imported persons. No change or group filters are built, so every run returns all
 * entries that match the configured filter.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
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

  public class ActiveDirectorySynchronizationManuelFiltering : ActiveDirectorySynchronization
  {
    private readonly string m_SearchPath;
    private readonly string m_PersonFilter;

    public ActiveDirectorySynchronizationManuelFiltering(IActiveDirectoryWebserviceConnection connection, List<string> propertiesToLoad, string searchPath, string personFilet, Dictionary<long, dbLitePerson> importedPersons, SortedList<uint, ImportActiveDirectoryGroupAccessRights> accessRightsAdGroups, ImportSetupActiveDirectory importSetup) : base(connection, propertiesToLoad, importedPersons, accessRightsAdGroups, importSetup)
    {
      m_SearchPath = searchPath;
      m_PersonFilter = personFilet;
    }

    public override bool LoadPersons(out List<SearchResult> adPersons)
    {
      adPersons = new List<SearchResult>();
      // A blank or whitespace-only filter skips the query, leaving the list empty so the method
      // returns false.
      if (!string.IsNullOrWhiteSpace(m_PersonFilter))
      {
        Connection.LoadSearchResults(ref adPersons, m_SearchPath, m_PersonFilter, PropertiesToLoad);
      }
      return adPersons.Any();
    }

    public override PersonIdentificationInfo GetPersonIdentificationInfo(DirectoryEntry adPerson)
    {
      var guid = adPerson.GetPropertyValue("objectGUID");
      var personUniqueField = PersonUniqueField.PerPersonalnummer;
      // An entry whose GUID matches no imported person's FieldText gets no further lookup.
      var personId = ObjectUtils.FindKeyFromPropertyValue<long, dbLitePerson, string>(ImportedPersons, "FieldText", guid);
      return new PersonIdentificationInfo(personUniqueField, personId);
    }
  }
}
