/*
 * Handles create, read and update for person groups, each made of a dbPersonGruppe record, a list
 * of control-point access rights, and a Dictionary<long, long> of group members. Load returns the
 * group and its control points by Guid. Members come from a second call, LoadPersonsInGroup, keyed
 * by the group's OID, so reads and updates make two datasource calls. Save always takes all three
 * parts together with session info, and the mapper fills or changes all three through ref
 * parameters.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.PersonGroupDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.PersonGroup
{
    public class PersonGroupDataAccesser : DataAccesserBase<PersonGroupDto>
    {

        private IGroupManipulator m_Datasource;
        private IPersonGroupDtoMapper m_Mapper;

        /// <summary>
        /// The base class gets ulObjectManipulator, utility and the PersonGroup object type, and
        /// the checks below reject a null for any argument.
        /// </summary>
        public PersonGroupDataAccesser(IGroupManipulator datasource, IPersonGroupDtoMapper mapper, IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility)
            : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.PersonGroup)
        {

            if (datasource == null)
            {
                throw new ArgumentNullException("datasource");
            }
            if (mapper == null)
            {
                throw new ArgumentNullException("mapper");
            }
            if (ulObjectManipulator == null)
            {
                throw new ArgumentNullException("ulObjectManipulator");
            }
            if (utility == null)
            {
                throw new ArgumentNullException("utility");
            }
            this.m_Mapper = mapper;
            this.m_Datasource = datasource;
        }

        /// <summary>
        /// Gets or sets the mapper.
        /// </summary>
        /// <value>The mapper.</value>
        public IPersonGroupDtoMapper Mapper
        {
            get { return this.m_Mapper; }
            // Every method below reads the mapper through this property, so a value set here is
            // used from then on.
            set { this.m_Mapper = value; }
        }

        public override IDataAccessorResult Create(PersonGroupDto ressourceDto, out Guid id)
        {
            // Create starts from a new group, an empty member dictionary and an empty
            // control-point list, and the mapper fills all three from the DTO.
            IDataAccessorResult Result = new DataAccessorResult();
            Common.Types.DataContracts.DAO.dbPersonGruppe Group = new Common.Types.DataContracts.DAO.dbPersonGruppe();
            Dictionary<long, long> PersonsInGroup = new Dictionary<long, long>();
            List<Common.Types.DataContracts.DAO.dbGroupControlPointAccessRight> GroupControlPoints = new List<Common.Types.DataContracts.DAO.dbGroupControlPointAccessRight>();
            Mapper.MapToDomain(ressourceDto, ref Group, ref GroupControlPoints, ref PersonsInGroup, true);
            // The flags are true, true and false here, the same as in Update.
            Common.Types.UniLockDBResult saveResult = m_Datasource.Save(Group, PersonsInGroup, GroupControlPoints, Utility.GetSessionInfo(Client, OwinRequest), true, true, false);
            // The caller gets the group's Guid only when the save succeeded, and Guid.Empty
            // otherwise.
            id = saveResult.IsOk ? Group.Guid : Guid.Empty;
            if (!saveResult.IsOk)
            {
                Result.ParseDbResult(saveResult);
            }
            return Result;
        }

        public override IDataAccessorResult GetById(Guid id)
        {
            IDataAccessorResult Result = new DataAccessorResult();

            Common.Types.DataContracts.DAO.dbPersonGruppe Group;
            // This empty dictionary is overwritten by the out parameter of LoadPersonsInGroup,
            // which is only called after the group loads.
            Dictionary<long, long> PersonsInGroup = new Dictionary<long, long>();
            List<Common.Types.DataContracts.DAO.dbGroupControlPointAccessRight> GroupControlPoints;

            // Unlike the person datasource, this Load takes the id before the field selector.
            Common.Types.UniLockDBResult dbResult = m_Datasource.Load(out Group, out GroupControlPoints, id, DaoUniqueField.Guid);

            if (!dbResult.IsOk)
            {
                Result.ParseDbResult(dbResult);
                return Result;
            }
            if (dbResult.IsOk)
            {
                // Members are looked up by the internal OID of the loaded group, not by the Guid
                // the caller passed.
                dbResult = m_Datasource.LoadPersonsInGroup(Group.OID, out PersonsInGroup);
            }
            if (dbResult.IsOk)
            {
                // The DTO is built from all three parts, so a failed member load leaves RootDto
                // unset.
                Result.RootDto = Mapper.MapToDto(Group, GroupControlPoints, PersonsInGroup);

            }
            if (!dbResult.IsOk)
            {
                Result.ParseDbResult(dbResult);
            }
            return Result;
        }

        public override IDataAccessorResult Update(PersonGroupDto ressourceDto, Guid id)
        {
            IDataAccessorResult Result = new DataAccessorResult();

            Common.Types.DataContracts.DAO.dbPersonGruppe Group;
            // If the group load fails, this empty dictionary is never used, because the check
            // below returns first.
            Dictionary<long, long> PersonsInGroup = new Dictionary<long, long>();
            List<Common.Types.DataContracts.DAO.dbGroupControlPointAccessRight> GroupControlPoints;
            // A failed load stops the update and its result is returned.
            Common.Types.UniLockDBResult dbResult = m_Datasource.Load(out Group, out GroupControlPoints, id, DaoUniqueField.Guid);

            if (dbResult.IsOk)
            {
                // A failed member load also stops the update and its result is returned.
                dbResult = m_Datasource.LoadPersonsInGroup(Group.OID, out PersonsInGroup);
            }
            // One check covers both loads: a failure in either one returns before anything is
            // mapped or saved.
            if (!dbResult.IsOk)
            {
                Result.ParseDbResult(dbResult);
                return Result;
            }
            // The false flag marks this as an update onto the loaded group, members and control
            // points.
            Mapper.MapToDomain(ressourceDto, ref Group, ref GroupControlPoints, ref PersonsInGroup, false);
            dbResult = m_Datasource.Save(Group, PersonsInGroup, GroupControlPoints, Utility.GetSessionInfo(Client, OwinRequest), true, true, false);

            if (!dbResult.IsOk)
            {
                Result.ParseDbResult(dbResult);
            }
            // A successful update returns an empty result.
            return Result;
        }
    }

}
