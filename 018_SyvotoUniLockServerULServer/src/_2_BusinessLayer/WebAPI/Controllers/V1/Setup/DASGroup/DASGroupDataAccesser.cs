/*
 * Serves create, read-by-id and update requests for DAS groups by translating between DASGroupDto
 * and a dbDASGroup paired with a dbAlarmSetup. IDASGroupDtoMapper does the mapping and
 * IDASGroupManipulator persists the pair. Create maps into new objects flagged isNew and saves
 * them, while GetById and Update first convert the Guid to an oid with the mapper and then load
 * the stored pair. Update feeds the loaded objects back through the mapper before saving. Failures
 * from Load or Save are turned into an error item on the returned result.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.DASGroupDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.DASGroup
{
    public class DASGroupDataAccesser : DataAccesserBase<DASGroupDto>
    {
        private readonly IDASGroupManipulator m_Datasource;

        private IDASGroupDtoMapper m_Mapper;
        public DASGroupDataAccesser(IDASGroupDtoMapper mapper, IDASGroupManipulator datasource, IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility)
            : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.DASGroup)
        {
            // Only datasource and ulObjectManipulator are checked; mapper is stored as given.
            if (datasource == null)
            {
                throw new ArgumentNullException("datasource");
            }

            if (ulObjectManipulator == null)
            {
                throw new ArgumentNullException("ulObjectManipulator");
            }

            m_Mapper = mapper;
            m_Datasource = datasource;
        }

        public IDASGroupDtoMapper Mapper
        {
            get { return m_Mapper; }
            set { m_Mapper = value; }
        }

        public override IDataAccessorResult Create(DASGroupDto ressourceDto, out Guid id)
        {
            var retVal = new DataAccessorResult();

            // This variable holds the new dbDASGroup record that the mapper fills and Save
            // persists.
            var dbDasGroupManipulator = new Common.Types.DataContracts.DAO.dbDASGroup();
            var dbAlert = new Common.Types.DataContracts.DAO.dbAlarmSetup();

            Mapper.MapToDomain(ressourceDto, ref dbDasGroupManipulator, ref dbAlert, isNew: true);

            var dbResult = m_Datasource.Save(dbDasGroupManipulator, dbAlert, Utility.GetSessionInfo(Client, OwinRequest), true, true);

            // The new Guid is taken from the saved object only when Save succeeds; otherwise id is
            // Guid.Empty.
            id = dbResult.IsOk ? dbDasGroupManipulator.Guid : Guid.Empty;

            if (!dbResult.IsOk)
            {
                retVal.ParseDbResult(dbResult);
            }

            return retVal;
        }

        public override IDataAccessorResult GetById(Guid id)
        {
            var retVal = new DataAccessorResult();

            // The Guid is converted to an oid by the mapper before loading; the three
            // dbBaseTypeName lists are required out values but are not used in mapping.
            var result = m_Datasource.Load(out Common.Types.DataContracts.DAO.dbDASGroup dasGroup,
                out Common.Types.DataContracts.DAO.dbAlarmSetup alarmSetup,
                out System.Collections.Generic.List<Common.Types.DataContracts.DAO.dbBaseTypeName> allowedidTypes,
                out System.Collections.Generic.List<Common.Types.DataContracts.DAO.dbBaseTypeName> customerModules,
                out System.Collections.Generic.List<Common.Types.DataContracts.DAO.dbBaseTypeName> dasGroups,
                Mapper.MapGuidToOid(id, WebAPIUniLockObjectType.DASGroup));

            if (result.IsOk)
            {
                // Only the group and its alarm setup reach the DTO.
                retVal.RootDto = Mapper.MapToDto(dasGroup, alarmSetup);
            }

            else if (!result.IsOk)
            {
                retVal.ParseDbResult(result);
            }

            return retVal;
        }

        public override IDataAccessorResult Update(DASGroupDto ressourceDto, Guid id)
        {
            var retVal = new DataAccessorResult();

            var result = m_Datasource.Load(out Common.Types.DataContracts.DAO.dbDASGroup dasGroup,
               out Common.Types.DataContracts.DAO.dbAlarmSetup alarmSetup,
               out System.Collections.Generic.List<Common.Types.DataContracts.DAO.dbBaseTypeName> allowedidTypes,
               out System.Collections.Generic.List<Common.Types.DataContracts.DAO.dbBaseTypeName> customerModules,
               out System.Collections.Generic.List<Common.Types.DataContracts.DAO.dbBaseTypeName> dasGroups,
               Mapper.MapGuidToOid(id, WebAPIUniLockObjectType.DASGroup));

            // Returning on a failed load keeps the mapper and Save away from objects that were
            // never loaded.
            if (!result.IsOk)
            {
                retVal.ParseDbResult(result);

                return retVal;
            }

            // Unlike Create, isNew is not passed, and the mapper receives the loaded dasGroup and
            // alarmSetup by ref, so the saved objects start from the stored values.
            Mapper.MapToDomain(ressourceDto, ref dasGroup, ref alarmSetup);

            // Same session info and trailing flags as Create.
            var dbResult = m_Datasource.Save(dasGroup, alarmSetup, Utility.GetSessionInfo(Client, OwinRequest), true, true);

            if (!dbResult.IsOk)
            {
                retVal.ParseDbResult(dbResult);
            }

            return retVal;
        }
    }
}
