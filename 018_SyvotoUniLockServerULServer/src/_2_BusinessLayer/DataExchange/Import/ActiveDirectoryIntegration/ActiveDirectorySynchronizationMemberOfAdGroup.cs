/*
 * Synchronizes people from Active Directory whose membership, direct or nested, is in a configured
 * set of AD groups. It reports members that are no longer eligible as deleted. LoadPersons
 * combines two searches. The first finds members of sync groups that changed since the stored
 * LastRessourceChanged watermark. The second finds persons changed in AD since that watermark, or
 * changed on the UniLock side. Both searches build LDAP filters from CompareFilter and
 * LogicFilter, and both share LastRessourceChanged and FullSynchronization with the base class.
 * The private Get*Filter helpers feed those searches, and GroupGuidAndDistinguishedNames maps
 * group GUIDs to DNs.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using Syvoto.SharedLibrary.Objects;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering;
using static Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering.DEProperties;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    public class ActiveDirectorySynchronizationMemberOfAdGroup : ActiveDirectorySynchronization
    {
        /// <summary>
        /// Groups whose members are synchronized; each entry's ResourceId is used both as a GUID
        /// for objectGUID filters and as a key into GroupGuidAndDistinguishedNames.
        /// </summary>
        private readonly IList<ImportActiveDirectoryGroup> m_SynchronizationMemberOfAdGroups;

        public ActiveDirectorySynchronizationMemberOfAdGroup(IActiveDirectoryWebserviceConnection connection,
                List<string> propertiesToLoad,
                Dictionary<long, dbLitePerson> importedPersons, IList<ImportActiveDirectoryGroup> synchronizationMemberOfAdGroups,
                SortedList<uint, ImportActiveDirectoryGroupAccessRights> accessRightsAdGroups, ImportSetupActiveDirectory importSetup)
            : base(connection, propertiesToLoad, importedPersons, accessRightsAdGroups, importSetup)
        {
            m_SynchronizationMemberOfAdGroups = synchronizationMemberOfAdGroups;
        }

        /// <summary>
        /// Returns false when no sync groups are configured or both searches come back empty.
        /// </summary>
        public override bool LoadPersons(out List<SearchResult> adPersons)
        {
            adPersons = new List<SearchResult>();

            if (m_SynchronizationMemberOfAdGroups.Any())
            {
                // LoadPersonsMemberOfGroups advances LastRessourceChanged, but GetFilter must
                // still see the old watermark, so the old value is restored around GetFilter and
                // the new one is applied afterwards.
                var previousRessourceChanged = LastRessourceChanged;
                adPersons = LoadPersonsMemberOfGroups();
                var newRessourceChanged = LastRessourceChanged;
                LastRessourceChanged = previousRessourceChanged;

                // GUIDs already found through group membership are passed in so GetFilter does not
                // ask again for UniLock-changed persons already loaded.
                var filter = GetFilter(adPersons.Select(x => x.GetPropertyValue("objectGUID")).ToList());
                LastRessourceChanged = newRessourceChanged;
                if (filter != null)
                {
                    var personsByKeyWords = Connection.LoadSearchResults(filter.ToString(), PropertiesToLoad, false);
                    foreach (var person in personsByKeyWords)
                    {
                        // Duplicates are detected by ADsPath, compared case-insensitively, so a
                        // person found by both searches is added only once.
                        bool exists = adPersons.Exists(x => x.Path.Equals(person.Path, StringComparison.InvariantCultureIgnoreCase));
                        if (!exists)
                        {
                            adPersons.Add(person);
                        }
                    }
                }
            }

            return adPersons.Any();
        }

        public override void FindDeletedPersons(ref Dictionary<long, dbLitePerson> deletedPersons)
        {
            // With nothing imported there is nothing that could be deleted.
            if (!ImportedPersons.Any())
            {
                return;
            }

            // Collects the objectGUID of every member of the sync groups, merged into one distinct
            // list; FieldText of an imported person holds the GUID compared against it.
            var permissionContainingPersons = Connection.GetAdGroupMembersDictionary(
                    m_SynchronizationMemberOfAdGroups.Select(x => x.ResourceId), GroupGuidAndDistinguishedNames, "objectGUID")
                .SelectMany(x => x.Value)
                .Distinct().ToList();

            foreach (var ulPerson in ImportedPersons.Values)
            {
                // Persons already marked deleted by another step are not checked again.
                if (deletedPersons.ContainsKey(ulPerson.Oid))
                {
                    continue;
                }

                // A person no longer in any sync group counts as deleted without loading their AD
                // entry.
                if (!permissionContainingPersons.Contains(ulPerson.FieldText))
                {
                    deletedPersons[ulPerson.Oid] = ulPerson;
                    continue;
                }

                // Still a member: the entry is loaded by GUID and counted as deleted only if it is
                // deleted or disabled in AD.
                using (var de = Connection.LoadDirectoryEntry(IdType.GUID, ulPerson.FieldText))
                if (de.IsDeleted() || de.IsDisabled())
                {
                    deletedPersons[ulPerson.Oid] = ulPerson;
                }
            }
        }

        public override PersonIdentificationInfo GetPersonIdentificationInfo(DirectoryEntry adPerson)
        {
            string guid = adPerson.GetPropertyValue("objectGUID");
            PersonUniqueField field = PersonUniqueField.NONE;

            // Looks up the imported person whose FieldText equals the AD GUID; a result of 0 is
            // treated as no match.
            long ulOid = ObjectUtils.FindKeyFromPropertyValue<long, dbLitePerson, string>(ImportedPersons, "FieldText", guid);

            // Unknown person: identify by the AD GUID. Known person: field stays NONE and the
            // UniLock Oid identifies them.
            if (ulOid == 0)
            {
                field = PersonUniqueField.DBPERSON_GUID;
                var val = guid;

                return new PersonIdentificationInfo(field, val);
            }

            return new PersonIdentificationInfo(field, ulOid);
        }

        private List<SearchResult> LoadPersonsMemberOfGroups()
        {
            var adPersons = new List<SearchResult>();
            // Always matches the sync groups; in an incremental run with a watermark, groups whose
            // memberships changed since then are added by OR.
            var filterAdGroupsChanged = GetFilterActiveDirectoryGroupsChanged();
            if (!FullSynchronization)
            {
                if (LastRessourceChanged.HasValue)
                {
                    filterAdGroupsChanged = LogicFilter.Or(filterAdGroupsChanged, GetFilterActiveDirectoryMembershipGroupsChanged(LastRessourceChanged.Value));
                }
            }
            var adGroups = Connection.LoadSearchResults(filterAdGroupsChanged.ToString(),
                new[] { "member", "objectGUID", "distinguishedName", "WhenChanged" }, false);

            if (adGroups.Any())
            {
                // Extra filter for access-group membership changes; when it is non-null, members
                // of those groups are searched too.
                var checkResourcesFilter = CheckForAccessGroupMembershipChanged();
                var adGroupDns = adGroups.Select(x => x.GetPropertyValue("distinguishedName")).ToList();

                IAdFilter filterAdPersonOfGroups;
                if (checkResourcesFilter != null)
                {
                    var checkResourceFilter = LogicFilter.Or(GetFilterActiveDirectoryGroupMembers(adGroupDns), checkResourcesFilter);
                    filterAdPersonOfGroups = checkResourceFilter;
                }
                else
                {
                    filterAdPersonOfGroups = GetFilterActiveDirectoryGroupMembers(adGroupDns);
                }

                // Final person filter: a member (nested too) of some sync group, AND a member of a
                // changed group or matched by the access check, AND not disabled.
                filterAdPersonOfGroups = LogicFilter.And(GetFilterActiveDirectoryGroupMembers(GetAdSyncGroupsDns()), filterAdPersonOfGroups, GetFilterActiveDirectoryPersonIsNotDisabled());

                Connection.LoadSearchResults(ref adPersons, filterAdPersonOfGroups.ToString(), PropertiesToLoad, false);

                // The new watermark is the WhenChanged of the first group in ByLastChanged order
                // plus one second; it feeds the >= whenChanged filters of the next incremental
                // run.
                adGroups.Sort(ByLastChanged());
                LastRessourceChanged = adGroups.FirstOrDefault().GetDate("WhenChanged").AddSeconds(1);
            }

            return adPersons;
        }

        private List<string> GetAdSyncGroupsDns()
        {
            // Group ids without a known DN are dropped silently, so an unresolved group adds no
            // memberOf clause.
            return m_SynchronizationMemberOfAdGroups.Select(x => x.ResourceId).Where(GroupGuidAndDistinguishedNames.ContainsKey).Select(x => GroupGuidAndDistinguishedNames[x]).ToList();
        }

        private IAdFilter GetFilterActiveDirectoryGroupsChanged()
        {
            // Matches objects of category group whose objectGUID equals any sync group's
            // ResourceId, converted to octet-string form.
            var filter = new List<IAdFilter>
            {
                CompareFilter.Equals(Property.objectCategory, "group"),
                LogicFilter.Or(m_SynchronizationMemberOfAdGroups.Select(g => CompareFilter.Equals(Property.objectGUID, ConvertGuidToOctectString(g.ResourceId)))),
            };
            // A full run or a missing watermark means every sync group is loaded regardless of
            // when it changed.
            if (!FullSynchronization)
            {
                if (LastRessourceChanged.HasValue)
                {
                    filter.Add(CompareFilter.GreaterOrEquals(Property.whenChanged, LastRessourceChanged.Value.ToUniversalTime().ToString(GENERALIZED_DATE_TIME_FORMAT)));
                }
            }

            return LogicFilter.And(filter);
        }

        private IAdFilter GetFilterActiveDirectoryGroupMembers(List<string> adGroupDns)
        {
            var adGroupMembership = new List<IAdFilter>();
            // The memberOf rule OID is the AD in-chain matching rule, so a person in a nested
            // subgroup of a listed group also matches.
            adGroupMembership.AddRange(adGroupDns.Select(x => CompareFilter.Equals("memberOf:1.2.840.113556.1.4.1941:", x)));
            return LogicFilter.And(LogicFilter.Or(adGroupMembership),
                LogicFilter.And(GetFilterActiveDirectoryPersonType()),
                GetFilterActiveDirectoryPersonIsNotDisabled());
        }

        private IAdFilter GetFilter(List<string> adPersonGuids)
        {
            var notSyncChangedFilter = GetFilterActiveDirectoryPersonType();
            var personChangesFilter = GetFilterActiveDirectoryPersonsChanges(adPersonGuids);

            // Null means there are no change criteria at all, and LoadPersons then skips the
            // second search.
            if (personChangesFilter == null)
            {
                return null;
            }
            notSyncChangedFilter.Add(personChangesFilter);

            return LogicFilter.And(notSyncChangedFilter);
        }

        private IAdFilter GetFilterActiveDirectoryPersonsChanges(List<string> adPersonGuids)
        {
            //changed persons by memberOf 
            IAdFilter adPersonsGroupMembership = GetFilterActiveDirectoryPersonsGroupMembership();

            //changed persons by unilock 
            IAdFilter adPersonsChangedByUnilock = GetFilterForChangedPersonsFromUnilock(adPersonGuids);

            if (adPersonsChangedByUnilock == null)
            {
                return null;
            }

            // Persons must be in a sync group, changed (in AD since the watermark or in UniLock),
            // and not disabled.
            return LogicFilter.And(adPersonsGroupMembership,
                adPersonsChangedByUnilock,
                GetFilterActiveDirectoryPersonIsNotDisabled());
        }

        private IAdFilter GetFilterActiveDirectoryPersonsGroupMembership()
        {
            var adPersonsByMemberOf = LogicFilter.Or(
                m_SynchronizationMemberOfAdGroups.Where(x => GroupGuidAndDistinguishedNames.ContainsKey(x.ResourceId))
                    .Select(x => GroupGuidAndDistinguishedNames[x.ResourceId]).ToList().Select(
                        g => CompareFilter.Equals("memberOf:1.2.840.113556.1.4.1941:", g)));

            return adPersonsByMemberOf;
        }

        /// <summary>
        /// UniLock-changed persons whose GUID is in adPersonGuids are excluded. Example:
        /// adPersonGuids {A} and UniLock changes {A, B} give a filter on B only.
        /// </summary>
        private IAdFilter GetFilterForChangedPersonsFromUnilock(List<string> adPersonGuids)
        {
            //changed persons by unilock 

            var unilockPersonsChanged = GetImportedPersonsChanged(LastImport).Select(up => up.FieldText).Where(g => !adPersonGuids.Any(ap => Equals(g, ap))).ToList();

            var adPersonsChangedByUnilock = unilockPersonsChanged.Any() ? LogicFilter.Or(unilockPersonsChanged.Select(g => CompareFilter.Equals(Property.objectGUID, ConvertGuidToOctectString(g)))) : null;

            // Without an incremental watermark only the UniLock-driven filter applies, which may
            // be null.
            if (FullSynchronization || !LastRessourceChanged.HasValue)
            {
                return adPersonsChangedByUnilock;
            }

            // Persons created or modified in AD at or after the watermark, compared in UTC
            // generalized-time format.
            var adPersonsChangedLastTime =
                LogicFilter.Or(new IAdFilter[]
                {
                            CompareFilter.GreaterOrEquals(Property.createTimeStamp, LastRessourceChanged.Value.ToUniversalTime().ToString(GENERALIZED_DATE_TIME_FORMAT)),
                        CompareFilter.GreaterOrEquals(Property.whenChanged, LastRessourceChanged.Value.ToUniversalTime().ToString(GENERALIZED_DATE_TIME_FORMAT))
                });

            // Combines both sources by OR, or uses the time filter alone when UniLock reported no
            // remaining changes.
            return adPersonsChangedByUnilock == null ? adPersonsChangedLastTime : LogicFilter.Or(adPersonsChangedLastTime, adPersonsChangedByUnilock);
        }
    }
}
