/*
 * Holds two mappers: one for person groups and one for a person's membership in a group with that
 * membership's exception periods. The membership mapper works on a repository container that
 * carries the membership row, the group's Guid and name, and the list of exception rows. It turns
 * that container into one PersonGroupMembership whose exceptions sit in an
 * ExceptionPeriodsContainer. Writing goes the other way and builds a new container in which every
 * exception row is owned by the membership's person and priority.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonGroupMembershipRepository;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Converts an Entity-Object, to an Domain Object, to which the other App's can use.
    /// </summary>
    public class PersonGroupMapper : IEfMapper<dbPersonGruppe, efPersonGroups>
    {
        #region IMapper<dbPersonGruppe,efPersonGroups> Members

        /// <summary>
        /// Map an Entity person group object, to a 
        /// domain person group object.
        /// </summary>
        /// <param name="efObject">The Entity object with state.</param>
        /// <returns>A new person group object, populated witht state taken from 
        /// the Entity person group object.</returns>
        public dbPersonGruppe MapToDomainModel(efPersonGroups efObject)
        {
            // A null creation time, update time or group type becomes the default of its type. The
            // reverse mapper then writes those defaults back as values, not as nulls.
            var group = new dbPersonGruppe
                            {
                                OID = efObject.OID,
                                ObjectName = efObject.Navn,
                                CreatedTime = efObject.Oprettet.GetValueOrDefault(),
                                UpdatedTime = efObject.Aendret.GetValueOrDefault(),
                                GruppeType = efObject.GruppeType.GetValueOrDefault(),
                                Note = efObject.Note,
                                Guid = efObject.Guid
                            };

            return group;
        }

        /// <summary>
        /// Map a person group domain object to an Entity Person group object.
        /// </summary>
        /// <param name="domainObject">The Domain person group object
        /// to copy state from.</param>
        /// <returns>A new Entity object, that has been populated, will
        /// state taken from the Domain object.</returns>
        public efPersonGroups MapToEntityObject(dbPersonGruppe domainObject)
        {
            // Returns a new entity on each call; the domain OID is cast to int.
            return new efPersonGroups
            {
                OID = (int)domainObject.OID,
                Navn = domainObject.ObjectName,
                Oprettet = domainObject.CreatedTime,
                Aendret = domainObject.UpdatedTime,
                GruppeType = domainObject.GruppeType,
                Note = domainObject.Note,
                Guid = domainObject.Guid
            };
        }

        #endregion
    }

    /// <summary>
    /// Group Guid and name are only read from the container; MapToEntityObject does not set them.
    /// </summary>
    public class PersonGroupMembershipMapper
    : IEfMapper<PersonGroupMembership,
        PersonGroupMembershipRepository.efPersonGroupMembershipContainer>
    {
        #region IMapper<PersonGroupMembership,efPersonGroupMembershipContainer> Members

        public PersonGroupMembership MapToDomainModel(PersonGroupMembershipRepository.efPersonGroupMembershipContainer efObject)
        {
            // A null shared exception period becomes 0, the same 0 that MapToEntityObject stores
            // back as null.
            var domainObject = new PersonGroupMembership
            {
                GroupOid = efObject.PersonGroupMembership.PersonGroup_OID,
                PersonOid = efObject.PersonGroupMembership.Person_OID,
                Priority = efObject.PersonGroupMembership.Priority,
                ValidityPeriodType = (ValidityPeriodType)efObject.PersonGroupMembership.ValidityPeriodType,
                SharedExceptionPeriodId = efObject.PersonGroupMembership.SharedExceptionPeriod_OID ?? 0,
                GroupGuid = efObject.PersonGroupGuid,
                GroupName = efObject.PersonGroupName
            };

            // Read once, so every exception with a missing begin or end gets the same instant; a
            // period missing both therefore has zero length.
            var now = System.DateTime.Now;

            // Each exception row becomes a dbException that carries its owner OID and priority as
            // stored.
            var exceptionPeriods = efObject.Exceptions.Select(
                ex => new dbException
                          {
                              OwnerOid = ex.OwnerOid,
                              OwnerPriority = ex.OwnerPriority,
                              Priority = (uint)ex.Priority,
                              PeriodBegin = ex.PeriodBegin ?? now,
                              PeriodEnd = ex.PeriodEnd ?? now,
                              PeriodName = ex.PeriodName,
                              Identification = ex.Identification,
                              TaskOid = ex.Task_OID
                          }).ToList();

            domainObject.ExceptionContainer = new ExceptionPeriodsContainer(exceptionPeriods, 50);

            return domainObject;
        }

        public PersonGroupMembershipRepository.efPersonGroupMembershipContainer MapToEntityObject(PersonGroupMembership domainObject)
        {
            var container = new PersonGroupMembershipRepository.efPersonGroupMembershipContainer();
            container.PersonGroupMembership = new efPersonGroupMembership();
            container.PersonGroupMembership.PersonGroup_OID = (int)domainObject.GroupOid;
            container.PersonGroupMembership.Person_OID = (int)domainObject.PersonOid;
            container.PersonGroupMembership.Priority = domainObject.Priority;
            // The enum is stored as its int code; MapToDomainModel casts that code back without
            // validation.
            container.PersonGroupMembership.ValidityPeriodType = (int)domainObject.ValidityPeriodType;
            // A domain SharedExceptionPeriodId of 0 means no shared exception period and is
            // stored as null.
            container.PersonGroupMembership.SharedExceptionPeriod_OID = domainObject.SharedExceptionPeriodId == 0
                ? null
                : (int?)domainObject.SharedExceptionPeriodId;

            // OwnerOid and OwnerPriority come from the membership's person and priority, not from
            // each element, so every written row is tied to this membership.
            container.Exceptions = domainObject.ExceptionContainer.Elements.Select(
                ex => new efExceptionList
                          {
                              OwnerOid = (int)domainObject.PersonOid,
                              OwnerPriority = domainObject.Priority,
                              Priority = (int)ex.Priority,
                              PeriodBegin = ex.PeriodBegin,
                              PeriodEnd = ex.PeriodEnd,
                              PeriodName = ex.PeriodName,
                              Identification = ex.Identification,
                              Task_OID = ex.TaskOid
                          }
                ).ToList();

            return container;
        }

        #endregion
    }
}
