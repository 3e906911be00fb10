/*
 * Handles create, read and update for shared exception periods, each stored as one
 * dbSharedExceptionPeriod record. The mapper moves data between SharedExceptionDto and that
 * record, and the datasource loads it by Guid and saves it with session info from the base class's
 * Client and OwinRequest. Load also fills a UsedByObjects value. Failed database results are
 * copied into the returned result with ParseDbResult.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.SharedExceptionDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.SharedException
{
    public class SharedExceptionDataAccesser : DataAccesserBase<SharedExceptionDto>
    {
        private ISharedExceptionPeriodManipulator m_Datasource;
        private ISharedExceptionDtoMapper m_Mapper;

        /// <summary>
        /// Only datasource and mapper are checked here. ulObjectManipulator, utility and the
        /// SharedException object type go to the base class.
        /// </summary>
        public SharedExceptionDataAccesser(ISharedExceptionPeriodManipulator datasource, ISharedExceptionDtoMapper mapper, IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility)
            : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.SharedException)
        {
            if (datasource == null)
            {
                throw new ArgumentNullException("datasource");
            }
            if (mapper == null)
            {
                throw new ArgumentNullException("mapper");
            }
            this.m_Mapper = mapper;
            this.m_Datasource = datasource;
        }

        /// <summary>
        /// Gets or sets the mapper.
        /// </summary>
        /// <value>The mapper.</value>
        public ISharedExceptionDtoMapper Mapper
        {
            get { return this.m_Mapper; }
            set { this.m_Mapper = value; }
        }

        public override IDataAccessorResult Create(SharedExceptionDto ressourceDto, out Guid id)
        {
            DataAccessorResult result = new DataAccessorResult();
            // The new record is built with the argument 50, then filled by the mapper from the
            // DTO.
            Common.Types.DataContracts.DAO.dbSharedExceptionPeriod sharedException = new Common.Types.DataContracts.DAO.dbSharedExceptionPeriod(50);
            Mapper.MapToDomain(ressourceDto, ref sharedException, true);
            // If the mapper leaves Guid.Empty, a new random Guid is assigned before the save. A
            // Guid that came through the DTO is kept.
            if (sharedException.Guid == Guid.Empty)
            {
                sharedException.Guid = Guid.NewGuid();
            }
            Common.Types.UniLockDBResult saveResult = m_Datasource.Save(sharedException, Utility.GetSessionInfo(Client, OwinRequest), true, true);
            if (!saveResult.IsOk)
            {
                result.ParseDbResult(saveResult);
            }
            // On success, id is the Guid that was saved. On failure it is Guid.Empty.
            id = saveResult.IsOk ? sharedException.Guid : Guid.Empty;
            return result;
        }

        public override IDataAccessorResult GetById(Guid id)
        {
            DataAccessorResult result = new DataAccessorResult();
            Common.Types.DataContracts.DAO.dbSharedExceptionPeriod sharedException;
            Common.Types.DataContracts.UsedByObjects usedBy;
            // The record is found by its Guid, and the usedBy output is filled by Load but not
            // read in this method.
            Common.Types.UniLockDBResult dbResult = m_Datasource.Load(out sharedException, out usedBy, id, DaoUniqueField.Guid);
            // RootDto is set only when the load succeeds. Otherwise the result carries the parsed
            // error.
            if (dbResult.IsOk)
            {
                result.RootDto = Mapper.MapToDto(sharedException);
            }
            else if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
            }
            return result;
        }

        public override IDataAccessorResult Update(SharedExceptionDto ressourceDto, Guid id)
        {
            DataAccessorResult result = new DataAccessorResult();
            Common.Types.DataContracts.DAO.dbSharedExceptionPeriod sharedException;
            Common.Types.DataContracts.UsedByObjects usedBy;

            // The stored record is loaded first so the DTO is mapped onto existing data.
            Common.Types.UniLockDBResult dbResult = m_Datasource.Load(out sharedException, out usedBy, id, DaoUniqueField.Guid);

            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
                return result;
            }

            // The false flag marks this mapping as an update of the loaded record, unlike the true
            // flag in Create.
            Mapper.MapToDomain(ressourceDto, ref sharedException, false);
            Common.Types.UniLockDBResult saveResult =  m_Datasource.Save(sharedException, Utility.GetSessionInfo(Client, OwinRequest), true, true);
            if (!saveResult.IsOk)
            {
                result.ParseDbResult(saveResult);
            }
            // Success returns an empty result. Here id is only used to find the record.
            return result;
        }
    }
}
