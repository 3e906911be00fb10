using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Text;
using Unity;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.SharedLibrary.Tracing;
using static Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering.DEProperties;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.ActiveDirectoryIntegration
{
    public abstract class ActiveDirectorySynchronization : IActiveDirectorySynchronization, IPersonIdentificationInfo
    {
      /// <summary>
      /// This is the generalized-time layout used for WhenChanged comparisons. The literal ".0Z"
      /// fixes the fraction to zero and marks the value as UTC.
      /// </summary>
      protected const string GENERALIZED_DATE_TIME_FORMAT = "yyyyMMddHHmmss.0Z";
      protected readonly SortedList<uint, ImportActiveDirectoryGroupAccessRights> m_AccessRightsAdGroups;
      protected readonly Dictionary<string, string> m_GroupGuidAndDistinguishedNames;
      protected readonly Dictionary<long, dbLitePerson> m_ImportedPersons;
      protected readonly List<string> m_PropertiesToLoad;
      private readonly IPriorityListManipulator m_PriorityListManipulator;

      protected ActiveDirectorySynchronization(IActiveDirectoryWebserviceConnection connection,
        List<string> propertiesToLoad,
        Dictionary<long, dbLitePerson> importedPersons,
        SortedList<uint, ImportActiveDirectoryGroupAccessRights> accessRightsAdGroups, ImportSetupActiveDirectory importSetup)
      {
        Connection = connection;
        m_PropertiesToLoad = propertiesToLoad;
        m_ImportedPersons = importedPersons;
        m_AccessRightsAdGroups = accessRightsAdGroups;
        // The priority list manipulator is resolved once here from the Unity container.
        // GetSupposedGroupMembers skips its lookup when this is null.
        m_PriorityListManipulator = UnityConfiguration.Container.Resolve<IBusinessLayerFactory>().GetBusinessLayerManager().DataManipulation.PriorityList;
        // Loaded once per instance, so groups created in the directory after construction are not
        // included.
        m_GroupGuidAndDistinguishedNames = Connection.LoadGroupGuidAndDistinguishedNames();
        ImportSetup = importSetup;
      }

      ///<summary>
      ///  FullSynchronization
      ///</summary>
      public bool FullSynchronization => ImportSetup.FullSynchronization;

      /// <summary>
      /// Directory entry for handling LDAP requests
      /// </summary>

      public IActiveDirectoryWebserviceConnection Connection { get; private set; }

      ///<summary>
      /// Import Setup for DataExchange Setup Active Directory
      ///</summary>
      public ImportSetupActiveDirectory ImportSetup { get; set; }

      /// <summary>
      ///   Gets/sets the LastImport property, if this is a "Full Synchronization" LastImport is null
      /// </summary>
      public DateTime? LastImport
      {
        // A full synchronization reports no last import time. GetImportedPersonsChanged then
        // treats every imported person as changed.
        get => ImportSetup.FullSynchronization ? null : ImportSetup.LastImport;
        set => ImportSetup.LastImport = value;
      }

      public DateTime? LastRessourceChanged
      {
        get => ImportSetup.LastRessourceChangedTime;
        set => ImportSetup.LastRessourceChangedTime = value;
      }

      /// <summary>
      ///   Implements the import
      /// </summary>
      public abstract bool LoadPersons(out List<SearchResult> adPersons);

      /// <summary>
      ///   Gets all needed properties to load a person from AD
      /// </summary>
      /// <param name="adPerson">Person to retrieve all needed information</param>
      /// <returns>All necessary information to load that person</returns>
      public abstract PersonIdentificationInfo GetPersonIdentificationInfo(DirectoryEntry adPerson);

      /// <summary>
      /// This returns null on a full synchronization, when no group change time is stored, or when
      /// no access group changed. Otherwise it returns a filter for enabled persons in the changed
      /// groups, combined with their recorded database memberships. As a side effect, it advances
      /// LastRessourceChanged.
      /// </summary>
      protected IAdFilter CheckForAccessGroupMembershipChanged()
      {
        IAdFilter filterIdsChangedPersons = null;
        if (!FullSynchronization)
        {
          if (LastRessourceChanged.HasValue)
          {
            //get all groups which are changed since last import by using LastRessourceChanged.
            IAdFilter filterRessourceGroupChanged = GetFilterActiveDirectoryMembershipGroupsChanged((DateTime)LastRessourceChanged);
            string[] propertiesToLoad = {"distinguishedName", "objectGUID", "WhenChanged"};

            List<SearchResult> queryResultUpdatedRessourceGroups = Connection.LoadSearchResults(filterRessourceGroupChanged.ToString(), propertiesToLoad,false);
            //checkIf group membership have changed 
            if (queryResultUpdatedRessourceGroups.Any())
            {
              List<string> changedGroups = queryResultUpdatedRessourceGroups.Select(x => x.GetPropertyValue("distinguishedName")).ToList();
              List<string> changeGroupsGuids = queryResultUpdatedRessourceGroups.Select(x => x.GetPropertyValue("objectGUID")).ToList();
              // These members come from the priority list in the database, not from the directory.
              // This lets the filter also reach people whose recorded membership refers to one of
              // the changed groups.
              IAdFilter supposedMemberFilter = GetSupposedGroupMembers(changeGroupsGuids);
              if (supposedMemberFilter != null)
                filterIdsChangedPersons = LogicFilter.Or(
                  GetFilterActiveDirectoryGroupMembers(changedGroups),
                  supposedMemberFilter);
              else
                filterIdsChangedPersons = GetFilterActiveDirectoryGroupMembers(changedGroups);
              //set LastRessourceChanged to the latest changed Time of any group
              queryResultUpdatedRessourceGroups
                .Sort(ByLastChanged());
              // The list was just sorted newest-first and is known to be non-empty, so the first
              // element holds the latest WhenChanged of all returned groups.
              DateTime lastChanged = queryResultUpdatedRessourceGroups.FirstOrDefault().GetDate("WhenChanged");
              //increment changed time with one seconds because we don't need to check the time again.
              LastRessourceChanged = lastChanged.AddSeconds(1);
            }
          }
        }
        return filterIdsChangedPersons;
      }

      protected Comparison<SearchResult> ByLastChanged()
      {
        //sort newest at first

        return
          (entry1, entry2) => DateTime.Compare(entry2.GetDate("WhenChanged"),
            entry1.GetDate("WhenChanged"));
      }

      protected string ConvertGuidToOctectString(string objectGuid)
      {
        Guid guid = new Guid(objectGuid);
        // ToByteArray puts the first three GUID fields in little-endian order, so the bytes differ
        // from the order in the GUID's text form. The filter has to use this byte order to match
        // the stored objectGUID.
        byte[] byteArray = guid.ToByteArray();
        return ConvertByteArrayToString(byteArray);
      }

      protected string ConvertSidToHexString(string objectSid)
      {
        var sid = new SecurityIdentifier(objectSid);
        var byteArray = new byte[sid.BinaryLength];
        sid.GetBinaryForm(byteArray, 0);

        return ConvertByteArrayToString(byteArray);
      }

      private string ConvertByteArrayToString(byte[] byteArray)
      {
        StringBuilder builder = new StringBuilder();
        foreach (var t in byteArray)
        {
          // Each byte becomes a backslash plus two lowercase hex digits, so 0x1F becomes "\1f".
          // This is the escaped form an LDAP filter needs in order to match a binary attribute
          // such as objectGUID or objectSid.
          builder.AppendFormat("\\{0:x2}", t);
        }
        return builder.ToString();
      }

      /// <summary>
      /// Search filter for the access right groups that have changed since the given time
      /// </summary>
      /// <param name="lastRessourceChanged">Time of the last known group change</param>
      /// <returns>Search Filter for changed Groups</returns>
      protected IAdFilter GetFilterActiveDirectoryMembershipGroupsChanged(DateTime lastRessourceChanged)
      {
        return LogicFilter.And(
          new List<IAdFilter>
          {
            CompareFilter.Equals(Property.ObjectClass, "group"),
            LogicFilter.Or(m_AccessRightsAdGroups.Select(g => CompareFilter.Equals(Property.ObjectGuid, ConvertGuidToOctectString(g.Value.ResourceId)))),
            CompareFilter.GreaterOrEquals(Property.WhenChanged, lastRessourceChanged.ToUniversalTime().ToString(GENERALIZED_DATE_TIME_FORMAT, DateTimeFormatInfo.InvariantInfo))
          });
      }

      /// <summary>
      /// Check if all needed parameters of underlying organizational unit
      /// are configured. Request only users which are member of this organizational unit
      /// </summary>
      /// <param name="adGroups">ActiveDirectory GroupDistinguishedNames to check as="distinguishedName=complete_path of Ressource Group"</param>
      /// <returns>Search Filter for Groups Memberships</returns>
      private IAdFilter GetFilterActiveDirectoryGroupMembers(List<string> adGroups)
      {
        //Add all activeGroups to the filter
        List<IAdFilter> memberIdentificationFilter = new List<IAdFilter>();
        // The OID in this matching rule makes memberOf follow nested groups. A person counts as a
        // member when they belong to a subgroup of a changed group, and not only when they are a
        // direct member.
        memberIdentificationFilter.AddRange(adGroups.Select(x => CompareFilter.Equals("memberOf:1.2.840.113556.1.4.1941:",x)));

        return LogicFilter.And(LogicFilter.Or(memberIdentificationFilter),
          LogicFilter.And(GetFilterActiveDirectoryPersonType()),
          GetFilterActiveDirectoryPersonIsNotDisabled());
      }

      /// <summary>
      /// Restrict filter to all Person that are disabled
      /// </summary>
      /// <returns>Search Filter</returns>
      protected IAdFilter GetFilterActiveDirectoryPersonIsDisabled()
      {
        // The bitwise AND rule tests bit 2 of userAccountControl, the account-disabled flag. Other
        // bits in the value do not affect the match.
        return CompareFilter.HasFlag("userAccountControl", "1.2.840.113556.1.4.803:=2");
      }

      /// <summary>
      /// Restrict filter to all Person that are not disabled
      /// </summary>
      /// <returns>Search Filter</returns>
      protected IAdFilter GetFilterActiveDirectoryPersonIsNotDisabled()
      {
        // This is the same bit test as the disabled filter, but negated, so only accounts without
        // the disabled bit match.
        return CompareFilter.DoesNotHaveFlag("userAccountControl", "1.2.840.113556.1.4.803:=2");
      }

      /// <summary>
      /// Restrict filter to objectclass Person and user
      /// For exch user mailboxes the objectclass is only User and not Person + User
      /// </summary>
      /// <returns>SearchFilter</returns>
      protected List<IAdFilter> GetFilterActiveDirectoryPersonType()
      {
        List<IAdFilter> personTypeFilter = new List<IAdFilter>
        {
          CompareFilter.Equals(Property.ObjectCategory,"person"),
          CompareFilter.Equals(Property.ObjectClass,"user"),
        };

        return personTypeFilter;
      }

      /// <summary>
      /// Create dynamic objecy guid filter for all imported persons
      /// </summary>
      protected IEnumerable<IAdFilter> GetFilterUniLockPersonsChanged()
      {
        var addedElements = GetImportedPersonsChanged(LastImport).Select(up => CompareFilter.Equals(Property.ObjectGuid, ConvertGuidToOctectString(up.FieldText)));
        return addedElements;
      }

      protected IEnumerable<dbLitePerson> GetImportedPersonsChanged(DateTime? lastImport)
      {
        var changedElements =
          m_ImportedPersons.Values.Where(i =>
          {
            // When lastImport is null, every imported person is returned. Otherwise only persons
            // whose Aendret is strictly later than lastImport are returned.
            if (lastImport.HasValue)
              return i.Aendret > lastImport;
            else
              return true;
          });
        return changedElements;
      }

      /// <summary>
      /// This returns true when the object's isDeleted attribute is "TRUE", ignoring case, or when
      /// the lookup fails with 0x80072030. Any other exception is traced and the result is false.
      /// </summary>
      protected bool IsPersonDeleted(string objectGuid)
      {
        bool isDeleted = false;
        try
        {
          if (string.Equals(Connection.LoadDirectoryEntry(IdType.GUID, objectGuid).GetPropertyValue("isDeleted"), "TRUE", StringComparison.InvariantCultureIgnoreCase))
          {
            isDeleted = true;
          }
        }
        catch (Exception e)
        {
          //0x80072030: the object no longer exists in the directory
          if (e.HResult != unchecked((int)0x80072030))
          {
            SyvotoTrace.Tracer.TraceError("ActiveDirectorySynchronization::IsPersonDeleted  Exception  {0}", e);
          }
          else
          {
            SyvotoTrace.Tracer.TraceInformation("ActiveDirectorySynchronization::IsPersonDeleted  Exception  {0}  This is expected", e);
            // A missing object is treated as deleted, so it is reported just like a tombstoned
            // one.
            isDeleted = true;
          }
        }
        return isDeleted;
      }

      /// <summary>
      /// comparing the input and the active directory states to determine the user that have been deleted or disabled
      /// from the active directory since the last synchronization and were not yet removed from in the database.
      /// </summary>
      /// <param name="deletedPersons">key: Oid of the person, value: the imported person</param>
      public virtual void FindDeletedPersons(ref Dictionary<long, dbLitePerson> deletedPersons)
      {
        //Get the persons imported in the previous import
        if (m_ImportedPersons.Any())
        {
          foreach (var importedPerson in m_ImportedPersons.Values)
          {
            try
            {
              // Oids already collected, possibly by an earlier caller, are not looked up again.
              if (!deletedPersons.ContainsKey(importedPerson.Oid))
              {
                var adObjects = Connection.LoadDirectoryEntry(IdType.GUID, importedPerson.FieldText);
                if (adObjects.IsDeleted() || adObjects.IsDisabled())
                {
                  deletedPersons[importedPerson.Oid] = importedPerson;
                }
              }
            }
            catch (System.DirectoryServices.ActiveDirectory.ActiveDirectoryServerDownException e)
            {
              SyvotoTrace.Tracer.TraceError($"ActiveDirectorySynchronization::FindDeletedPersons ActiveDirectoryServerDownException {e}" + $"\n Extended Info: Name={e.Name}, Errorcode={e.ErrorCode}, ErrorMessage={e.Message}" + $"\nObjectInfo={importedPerson.Name}");
            }
            catch (System.DirectoryServices.ActiveDirectory.ActiveDirectoryOperationException e)
            {
              SyvotoTrace.Tracer.TraceError($"ActiveDirectorySynchronization::FindDeletedPersons ActiveDirectoryOperationException {e}" + $"\n Extended Info: Errorcode={e.ErrorCode}" + $"\nObjectInfo={importedPerson.Name}");
            }
            catch (System.DirectoryServices.ActiveDirectory.ActiveDirectoryObjectNotFoundException e)
            {
              SyvotoTrace.Tracer.TraceError($"ActiveDirectorySynchronization::FindDeletedPersons ActiveDirectoryObjectNotFoundException {e}" + $"\n Extended Info: Type={e.Type}, Name={e.Name}" + $"\nObjectInfo={importedPerson.Name}");
            }
            catch (System.DirectoryServices.ActiveDirectory.ActiveDirectoryObjectExistsException e)
            {
              SyvotoTrace.Tracer.TraceError($"ActiveDirectorySynchronization::FindDeletedPersons ActiveDirectoryObjectExistsException {e}" + $"\nObjectInfo={importedPerson.Name}");

            }
            catch (System.DirectoryServices.DirectoryServicesCOMException e)
            {
              //The value 8007203a in the directory services exception message is the well-known hexadecimal value that indicates that the LDAP server is down.
              //Hex error code: 8007203a
              SyvotoTrace.Tracer.TraceError($"ActiveDirectorySynchronization::FindDeletedPersons DirectoryServicesCOMException {e}" + $"\n Extended Info: Errorcode={e.ExtendedError}, ErrorMessage={e.ExtendedErrorMessage}" + $"\nObjectInfo={importedPerson.Name}");

            }
            catch (Exception e)
            {
              SyvotoTrace.Tracer.TraceError($"ActiveDirectorySynchronization::FindDeletedPersons Exception {e}" + $"\nObjectInfo={importedPerson.Name}");
            }
          }
        }
      }

      /// <summary>
      /// adGroups holds objectGUID strings and is matched against ResourceId. The method returns
      /// null when nothing is collected, so the caller can drop the Or branch.
      /// </summary>
      private IAdFilter GetSupposedGroupMembers(List<string> adGroups)
      {
        var filterInternalMemberShips = new List<IAdFilter>();
        if (m_AccessRightsAdGroups.Count > 0 && adGroups.Any() &&
          null != m_PriorityListManipulator)
        {
          List<dbPrioritet> supposedMembershipDBCollection;
          // The list is loaded only once, before the loop, and every changed group is matched
          // against this single copy.
          m_PriorityListManipulator.Load(out supposedMembershipDBCollection, 0L);
          {
            foreach (
              var group in
                m_AccessRightsAdGroups.Where(x => adGroups.Contains(x.Value.ResourceId)).Select(x => x.Value.PersonGroups))
            {
              // Only the first person group of each access group is taken into account.
              // Access groups with an empty PersonGroups are skipped.
              if (!group.Any())
                continue;
              var personGroupRelations = supposedMembershipDBCollection.Where(x => x.ElementOid == group.FirstOrDefault().Value.OID);
              var filters = m_ImportedPersons.Where(x => personGroupRelations.Any(y => y.ListeID == x.Value.Oid)).Select(x=>CompareFilter.Equals("objectGUID", ConvertGuidToOctectString(x.Value.FieldText)));
              filterInternalMemberShips.Add(LogicFilter.Or(filters));
            }
          }
        }

        // The per-group Or filters are joined by Or, then limited to the person and user object
        // types. Unlike the nested-membership filter, this one does not exclude disabled accounts.
        return filterInternalMemberShips.Count > 0 ? LogicFilter.And(LogicFilter.Or(filterInternalMemberShips), LogicFilter.And(GetFilterActiveDirectoryPersonType())) : null;
      }
    }
}
