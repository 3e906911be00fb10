/*
 * Builds Active Directory search filters and checks for the incremental import of persons, and
 * finds imported persons that Active Directory now reports as deleted or disabled. Concrete
 * subclasses supply the person search (LoadPersons) and identity mapping, and call the protected
 * filter builders here. The shared state lives in ImportSetup (last import time and last
 * group-change time) and in the dictionaries passed to the constructor.
 * CheckForAccessGroupMembershipChanged both returns a filter and advances LastRessourceChanged, so
 * each call consumes the group changes it found.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Text;
using Unity;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    public abstract class ActiveDirectorySynchronization : IActiveDirectorySynchronization, IPersonIdentificationInfo
	{
		#region Constants

		/// <summary>
		/// Used only after the value is converted to UTC, so the literal trailing Z is correct; the
		/// result is fourteen digits followed by ".0Z".
		/// </summary>
		protected const string GENERALIZED_DATE_TIME_FORMAT = "yyyyMMddHHmmss.0Z";

		#endregion



		#region Public properties

		public IActiveDirectoryWebserviceConnection Connection { get; private set; }

		public Boolean FullSynchronization => ImportSetup.FullSynchronization;

        public ImportSetupActiveDirectory ImportSetup { get; set; }

        /// <summary>
        /// Returns null during a full synchronization, which makes GetImportedPersonsChanged treat
        /// every imported person as changed; the setter still writes through in that mode.
        /// </summary>
        public DateTime? LastImport
		{
			get
			{
				return ImportSetup.FullSynchronization ? null : ImportSetup.LastImport;
			}
			set
			{
				ImportSetup.LastImport = value;
			}
		}

		/// <summary>
		/// Lower bound for the group whenChanged query; CheckForAccessGroupMembershipChanged moves
		/// it forward after each run that finds changed groups.
		/// </summary>
		public DateTime? LastRessourceChanged
		{
			get
			{
				return ImportSetup.LastRessourceChangedTime;
			}
			set
			{
				ImportSetup.LastRessourceChangedTime = value;
			}
		}


		#endregion



		#region Protected properties

		/// <summary>
		/// Each value's ResourceId is a group objectGUID string, and its PersonGroups are ordered
		/// by key.
		/// </summary>
		protected SortedList<UInt32, ImportActiveDirectoryGroupAccessRights> AccessRightsAdGroups { get; private set; }

		protected Dictionary<string, string> GroupGuidAndDistinguishedNames { get; private set; }

		/// <summary>
		/// Keyed by person Oid; FieldText holds the person's objectGUID string and Aendret is
		/// compared with LastImport.
		/// </summary>
		protected Dictionary<Int64, dbLitePerson> ImportedPersons { get; private set; }

		protected List<string> PropertiesToLoad { get; private set; }

		#endregion

		#region Private data-members

		private readonly IPersonGroupMembershipManipulator m_PersonGroupMembershipManipulator;

		#endregion

		#region Constructors

		protected ActiveDirectorySynchronization(
			IActiveDirectoryWebserviceConnection connection,
			List<String> propertiesToLoad,
			Dictionary<Int64, dbLitePerson> importedPersons,
			SortedList<uint, ImportActiveDirectoryGroupAccessRights> accessRightsAdGroups,
            ImportSetupActiveDirectory importSetup)
		{
			Connection = connection;
			PropertiesToLoad = propertiesToLoad;
			ImportedPersons = importedPersons;
			AccessRightsAdGroups = accessRightsAdGroups;
			// Resolved through the global Unity container, so the container must be configured
			// before any subclass is constructed.
			m_PersonGroupMembershipManipulator =
				UnityConfiguration.Container.Resolve<IBusinessLayerFactory>().GetBusinessLayerManager().DataManipulation.PersonGroupMembership;
			// Loaded once here through the connection and not refreshed afterwards; this runs
			// before ImportSetup is assigned.
			GroupGuidAndDistinguishedNames = Connection.LoadGroupGuidAndDistinguishedNames();
            ImportSetup = importSetup;
        }

		#endregion



		#region Public methods

		public abstract PersonIdentificationInfo GetPersonIdentificationInfo(DirectoryEntry adPerson);

		public abstract Boolean LoadPersons(out List<SearchResult> adPersons);

		/// <summary>
		/// Adds to the caller's dictionary and never removes from it; persons already in it are
		/// skipped. Any lookup failure is traced and the person is left out, so an error never
		/// marks a person as deleted.
		/// </summary>
		public virtual void FindDeletedPersons(ref Dictionary<Int64, dbLitePerson> deletedPersons)
		{
			// Determine existing persons which exist as deleted or disabled in Active Directory
			if (ImportedPersons.Any())
			{
				foreach (dbLitePerson rentaLioPerson in ImportedPersons.Values)
				{
					if (!deletedPersons.ContainsKey(rentaLioPerson.Oid))
					{
						try
						{
							// The using statement covers the following if, so the entry is
							// disposed right after the check.
							using (DirectoryEntry directoryEntry =
								Connection.LoadDirectoryEntry(IdType.GUID, rentaLioPerson.FieldText))

							if (directoryEntry.IsDeleted() || directoryEntry.IsDisabled())
							{
								// Indexer assignment rather than Add, so the key is written
								// without a duplicate-key exception.
								deletedPersons[rentaLioPerson.Oid] = rentaLioPerson;
							}
						}
						catch (ActiveDirectoryServerDownException e)
						{
							SyvotoTrace.Tracer.TraceError($"ActiveDirectorySynchronization::FindDeletedPersons ActiveDirectoryServerDownException {e}" +
								$"\n Extended Info: Name={e.Name}, Errorcode={e.ErrorCode}, ErrorMessage={e.Message}\nObjectInfo=" + rentaLioPerson.Name);
							// simply ignore this kind of exceptions!!
						}
						catch (ActiveDirectoryOperationException e)
						{
							SyvotoTrace.Tracer.TraceError($"ActiveDirectorySynchronization::FindDeletedPersons ActiveDirectoryOperationException {e}" +
								$"\n Extended Info: Errorcode={e.ErrorCode}" + "\nObjectInfo=" + rentaLioPerson.Name);
						}
						catch (ActiveDirectoryObjectNotFoundException e)
						{
							SyvotoTrace.Tracer.TraceError($"ActiveDirectorySynchronization::FindDeletedPersons ActiveDirectoryObjectNotFoundException {e}" +
								$"\n Extended Info: Type={e.Type}, Name={e.Name}" + "\nObjectInfo=" + rentaLioPerson.Name);
						}
						catch (ActiveDirectoryObjectExistsException e)
						{
							SyvotoTrace.Tracer.TraceError($"ActiveDirectorySynchronization::FindDeletedPersons ActiveDirectoryObjectExistsException {e}" +
								"\nObjectInfo=" + rentaLioPerson.Name);
						}
						catch (DirectoryServicesCOMException e)
						{
							SyvotoTrace.Tracer.TraceError($"ActiveDirectorySynchronization::FindDeletedPersons DirectoryServicesCOMException {e}" +
								$"\n Extended Info: Errorcode={e.ExtendedError}, ErrorMessage={e.ExtendedErrorMessage}" + "\nObjectInfo=" + rentaLioPerson.Name);
						}
						catch (Exception e)
						{
							SyvotoTrace.Tracer.TraceError($"ActiveDirectorySynchronization::FindDeletedPersons Exception {e}" +
								"\nObjectInfo=" + rentaLioPerson.Name);
						}
					}
				}
			}
		}

		#endregion



		#region Protected methods

		/// <summary>
		/// Returns null for a full synchronization, when no group-change time is stored, or when no
		/// access-right group changed. Otherwise it returns a filter for persons that are members
		/// of the changed groups, optionally OR'ed with persons the local database links to those
		/// groups.
		/// </summary>
		protected IAdFilter CheckForAccessGroupMembershipChanged()
		{
			IAdFilter activeDirectoryChangedFilter = null;

			if (!FullSynchronization)
			{
				if (LastRessourceChanged.HasValue)
				{
					IAdFilter activeDirectoryMembershipGroupsChangedFilter =
						GetFilterActiveDirectoryMembershipGroupsChanged(LastRessourceChanged.Value);
					string[] propertiesToLoad = { "distinguishedName", "objectGUID", "WhenChanged" };

					List<SearchResult> adChangedRessources =
						Connection.LoadSearchResults(activeDirectoryMembershipGroupsChangedFilter.ToString(), propertiesToLoad, false);

					if (adChangedRessources.Any())
					{
						// GetPropertyValue joins multiple values with ", "; distinguishedName
						// feeds the membership filter and objectGUID is matched against
						// ResourceId.
						List<string> adGroups = adChangedRessources.Select(x => x.GetPropertyValue("distinguishedName", ", ")).ToList();
						List<string> adGroupObjectGuids = adChangedRessources.Select(x => x.GetPropertyValue("objectGUID", ", ")).ToList();

						IAdFilter supposedGroupMemberFilter = GetSupposedGroupMembers(adGroupObjectGuids);

						activeDirectoryChangedFilter = supposedGroupMemberFilter != null
							? LogicFilter.Or(GetFilterActiveDirectoryGroupMembers(adGroups), supposedGroupMemberFilter)
							: GetFilterActiveDirectoryGroupMembers(adGroups);

						// ByLastChanged sorts newest first, so the first result carries the latest
						// whenChanged.
						adChangedRessources.Sort(ByLastChanged());

						DateTime lastChanged = adChangedRessources.FirstOrDefault().GetDate("WhenChanged");

						// The group query uses greater-or-equal, so without the extra second the
						// newest group would match again next run; a latest change at 10:15:30
						// gives a next lower bound of 10:15:31.
						LastRessourceChanged = lastChanged.AddSeconds(1);
					}
				}
			}

			return activeDirectoryChangedFilter;
		}

		/// <summary>
		/// Guid.ToByteArray stores the first three fields little-endian, which matches the binary
		/// objectGUID layout. For example, "00112233-4455-6677-8899-aabbccddeeff" becomes
		/// \33\22\11\00\55\44\77\66\88\99\aa\bb\cc\dd\ee\ff. A malformed string makes the Guid
		/// constructor throw.
		/// </summary>
		protected string ConvertGuidToOctectString(string objectGuid)
		{
			Guid guid = new Guid(objectGuid);
			byte[] byteGuid = guid.ToByteArray();

			return ConvertByteArrayToString(byteGuid);
		}

		/// <summary>
		/// Parses the textual SID into its binary form and escapes every byte; an invalid SID
		/// string makes the constructor throw.
		/// </summary>
		protected string ConvertSidToHexString(string objectSid)
		{
			SecurityIdentifier sid = new SecurityIdentifier(objectSid);
			byte[] data = new byte[sid.BinaryLength];

			sid.GetBinaryForm(data, 0);

			return ConvertByteArrayToString(data);
		}

        /// <summary>
        /// Three conditions must all hold: the object is a group, its GUID is one of the
        /// access-right groups, and it changed at or after the given time, converted to UTC.
        /// </summary>
        protected IAdFilter GetFilterActiveDirectoryMembershipGroupsChanged(DateTime lastRessourceChanged)
		{
			List<IAdFilter> filters = new List<IAdFilter>
			{
				CompareFilter.Equals(DEProperties.Property.ObjectClass, "group"),
				LogicFilter.Or(
#pragma warning disable CC0022 // Should dispose object
					AccessRightsAdGroups.Select(g => CompareFilter.Equals(DEProperties.Property.ObjectGuid, ConvertGuidToOctectString(g.Value.ResourceId)))),
#pragma warning restore CC0022 // Should dispose object
				CompareFilter.GreaterOrEquals(DEProperties.Property.WhenChanged, lastRessourceChanged.ToUniversalTime().ToString(GENERALIZED_DATE_TIME_FORMAT, DateTimeFormatInfo.InvariantInfo))
			};
				
			return LogicFilter.And(filters);
		}

		protected IAdFilter GetFilterActiveDirectoryPersonIsDisabled()
		{
			return CompareFilter.HasFlag("userAccountControl", "1.2.840.113556.1.4.803:=2");
		}

		/// <summary>
		/// The exact negation of GetFilterActiveDirectoryPersonIsDisabled on the same
		/// userAccountControl flag test.
		/// </summary>
		protected IAdFilter GetFilterActiveDirectoryPersonIsNotDisabled()
		{
			return CompareFilter.DoesNotHaveFlag("userAccountControl", "1.2.840.113556.1.4.803:=2");
		}

		/// <summary>
		/// Both entries must hold; callers wrap the list in LogicFilter.And.
		/// </summary>
		protected List<IAdFilter> GetFilterActiveDirectoryPersonType()
		{
			return new List<IAdFilter>
			{
				CompareFilter.Equals(DEProperties.Property.ObjectCategory, "person"),
				CompareFilter.Equals(DEProperties.Property.ObjectClass, "user"),
			};
		}

		/// <summary>
		/// Evaluated lazily; yields one GUID equality per changed person, so every imported person
		/// is included when LastImport is null.
		/// </summary>
		protected IEnumerable<IAdFilter> GetFilterUniLockPersonsChanged()
		{
			return GetImportedPersonsChanged(LastImport).Select(up => CompareFilter.Equals(DEProperties.Property.ObjectGuid, ConvertGuidToOctectString(up.FieldText))); 
		}

		protected IEnumerable<dbLitePerson> GetImportedPersonsChanged(DateTime? lastImport)
		{
			// A null lastImport selects all persons; otherwise only those whose Aendret is
			// strictly after it.
			return ImportedPersons.Values.Where(i => lastImport != null ? i.Aendret > lastImport.Value : true);
		}

		/// <summary>
		/// Treats the object as deleted if its isDeleted attribute reads TRUE in any case, or if
		/// the lookup fails with the object-not-found HResult. Any other exception is traced and
		/// yields false.
		/// </summary>
		protected Boolean IsPersonDeleted(string objectGuid)
		{
			Boolean isDeleted = false;

			try
			{
				DirectoryEntry adPerson = Connection.LoadDirectoryEntry(IdType.GUID, objectGuid);

				string propertyValue = adPerson.GetPropertyValue("isDeleted", ", ");

				if (String.Equals(propertyValue, "TRUE", StringComparison.InvariantCultureIgnoreCase))
				{
					isDeleted = true;
				}
			}
			catch (Exception e)
			{
				const int ERRCODE_OBJECT_NOT_FOUND = unchecked((int)0x80072030);

				if (e.HResult != ERRCODE_OBJECT_NOT_FOUND)
				{
					SyvotoTrace.Tracer.TraceError("ActiveDirectorySynchronization::IsPersonDeleted  Exception  {0}", e);
				}
				else
				{
					// not found is no error here - it simply means that the person(object guid) isn't part of the active directory anymore
					SyvotoTrace.Tracer.TraceInformation("ActiveDirectorySynchronization::IsPersonDeleted  Exception  {0}  This is expected", e);
					isDeleted = true;
				}
			}

			return isDeleted;
		}
		#endregion


        protected Comparison<SearchResult> ByLastChanged()
        {
            // The arguments are swapped relative to the usual order, which makes the sort
            // descending by WhenChanged.
            return (entry1, entry2) => DateTime.Compare(entry2.GetDate("WhenChanged"), entry1.GetDate("WhenChanged"));
        }
		#region Private methods

		/// <summary>
		/// Writes each byte as a backslash and two lowercase hex digits, for example byte 10
		/// becomes \0a, the escaped form binary values take inside a filter string.
		/// </summary>
		private string ConvertByteArrayToString(byte[] byteArray)
		{
			StringBuilder stringBuilder = new StringBuilder();
			foreach (var item in byteArray)
			{
				stringBuilder.AppendFormat(@"\{0:x2}", item);
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// ORs one memberOf comparison per group distinguished name, using the matching rule given
		/// in the attribute name. It then ANDs that with the person-type filter and the
		/// not-disabled filter.
		/// </summary>
		private IAdFilter GetFilterActiveDirectoryGroupMembers(List<string> adGroups)
		{
			List<IAdFilter> included = new List<IAdFilter>();

#pragma warning disable CC0022 // Should dispose object
			included.AddRange(adGroups.Select(x => CompareFilter.Equals("memberOf:1.2.840.113556.1.4.1941:",x)));
#pragma warning restore CC0022 // Should dispose object

            return LogicFilter.And(LogicFilter.Or(included),
									LogicFilter.And(GetFilterActiveDirectoryPersonType()),
									GetFilterActiveDirectoryPersonIsNotDisabled());
		}

		/// <summary>
		/// Here adGroups holds objectGUID strings, matched against ResourceId by exact string
		/// comparison. It loads every person-group relation on each call and returns null when no
		/// access-right group matched. Unlike GetFilterActiveDirectoryGroupMembers, it applies no
		/// disabled check.
		/// </summary>
		private IAdFilter GetSupposedGroupMembers(List<string> adGroups)
		{
			List<IAdFilter> included = new List<IAdFilter>();

            if (AccessRightsAdGroups.Count > 0 && adGroups.Any() && m_PersonGroupMembershipManipulator != null)
			{
                m_PersonGroupMembershipManipulator.LoadAll(out var personGroupRelations);
#pragma warning disable CC0022 // Should dispose object
				foreach (SortedList<uint, ImportSubObjectPrioritized> group in AccessRightsAdGroups
					.Where(x => adGroups.Contains(x.Value.ResourceId)).Select(x => x.Value.PersonGroups))
				{
                    // Only the first person group of each access-right group is used to find
                    // related persons; access-right groups with no person group are skipped.
                    if (!group.Any())
                        continue;
                    // A SortedList enumerates in ascending key order, so the person group used is
                    // the one with the smallest key.
                    var persons = personGroupRelations.Where(x => x.GroupOid == group.FirstOrDefault().Value.OID);

					// Collects imported persons whose Oid appears in that group's relations and
					// matches them by escaped objectGUID.
					included.Add(LogicFilter.Or(ImportedPersons.Where(x => persons.Any(y => y.PersonOid == x.Value.Oid)).Select(
						x => CompareFilter.Equals(DEProperties.OBJECT_GUID, ConvertGuidToOctectString(x.Value.FieldText)))));
				}
#pragma warning restore CC0022 // Should dispose object
			}

			return included.Count > 0 ?
				LogicFilter.And(LogicFilter.Or(included),LogicFilter.And(GetFilterActiveDirectoryPersonType())) : null;

		}

		#endregion
	}
}
