/*
 * Converts person group DTOs to stored groups and back for the web API's create, read-by-id and
 * update operations. A group is handled as three parts: the dbPersonGruppe record, its list of
 * control point access rights, and the list of member person OIDs. The mapper reads or fills all
 * three through ref parameters. The group manipulator loads and saves them together, with session
 * info from the current Client and OwinRequest. Data source failures are parsed into the returned
 * IDataAccessorResult rather than thrown.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.PersonGroupDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.PersonGroup
{
    public class PersonGroupDataAccessor : DataControllerBase<PersonGroupDto>
    {
        private readonly IGroupManipulator m_Datasource;

        /// <summary>
        /// ulObjectManipulator and utility are null-checked only after the base constructor has
        /// already taken them.
        /// </summary>
        public PersonGroupDataAccessor(IGroupManipulator datasource, IPersonGroupDtoMapper mapper, IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility, IDomObjectManipulator domObjectManipulator) : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.PersonGroup, domObjectManipulator)
        {

            if (ulObjectManipulator == null)
            {
                throw new ArgumentNullException(nameof(ulObjectManipulator));
            }

            if (utility == null)
            {
                throw new ArgumentNullException(nameof(utility));
            }

            this.Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            m_Datasource = datasource ?? throw new ArgumentNullException(nameof(datasource));
        }

        /// <summary>
        /// Hides the inherited member of this name with the group-specific mapper type.
        /// </summary>
        public new IPersonGroupDtoMapper Mapper { get; set; }

        public override IDataAccessorResult Create(PersonGroupDto resourceDto, out Guid id)
        {
            IDataAccessorResult result = new DataAccessorResult();

            // The empty containers go to the mapper by ref, so it may fill or replace them; the
            // save uses whatever the variables hold afterwards.
            dbPersonGruppe persistentResource = new dbPersonGruppe();
            List<long> personOids = new List<long>();
            List<dbGroupControlPointAccessRight> controlPointAccessLevelSettings = new List<dbGroupControlPointAccessRight>();

            Mapper.MapToDomain(resourceDto, ref persistentResource, ref controlPointAccessLevelSettings, ref personOids, true);

            UniLockDBResult daoResult = m_Datasource.Save(persistentResource, personOids, controlPointAccessLevelSettings, Utility.GetSessionInfo(Client, OwinRequest));
            // Callers get Guid.Empty when the save fails.
            id = daoResult.IsOk ? persistentResource.Guid : Guid.Empty;

            if (!daoResult.IsOk)

                result.ParseDbResult(daoResult);

            return result;

        }

        public override IDataAccessorResult GetById(Guid id)
        {
            IDataAccessorResult result = new DataAccessorResult();
            List<long> personOidList = new List<long>();

            // Loads the group and its access rights by Guid; members are looked up separately by
            // the group's OID, which is known only after this load.
            UniLockDBResult dbResult = m_Datasource.Load(out var persistentResource, out var controlPointAccessLevelSettings, id, DaoUniqueField.Guid);

            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
                return result;
            }

            // HENT de tilknyttede personer
            if (dbResult.IsOk)

                dbResult = m_Datasource.LoadPersonsInGroup(persistentResource.OID, out personOidList);

            // The DTO is built only when both loads succeed; a failed member load leaves RootDto
            // unset and puts its error in the result.
            if (dbResult.IsOk)
                result.RootDto = Mapper.MapToDto(persistentResource, controlPointAccessLevelSettings, personOidList);

            if (!dbResult.IsOk)
                result.ParseDbResult(dbResult);

            return result;


        }

        public override IDataAccessorResult Update(PersonGroupDto resourceDto, Guid id)
        {


            IDataAccessorResult result = new DataAccessorResult();
            List<long> personOids = new List<long>();

            // The current access rights and members are loaded first, so the mapper receives them
            // by ref and works from the stored state instead of empty lists.
            UniLockDBResult dbResult = m_Datasource.Load(out var persistentResource, out var currentControlPointAccessLevelSettings, id, DaoUniqueField.Guid);


            // A failed group or member load stops the update and its result is returned.
            if (dbResult.IsOk)
                dbResult = m_Datasource.LoadPersonsInGroup(persistentResource.OID, out personOids);

            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
                return result;
            }

            // The last argument is false here and true in Create.
            Mapper.MapToDomain(resourceDto, ref persistentResource, ref currentControlPointAccessLevelSettings, ref personOids, false);

            // Saves the record, members and access rights as the mapper left them.
            dbResult = m_Datasource.Save(persistentResource, personOids, currentControlPointAccessLevelSettings, Utility.GetSessionInfo(Client, OwinRequest));

            if (!dbResult.IsOk)
                result.ParseDbResult(dbResult);

            return result;
        }
    }
}
