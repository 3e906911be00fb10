/*
 * Creates, reads, updates and deletes shared exception periods, mapping SharedExceptionDto onto
 * dbSharedExceptionPeriod and storing it through the injected period manipulator. Each database
 * failure is parsed into the returned result. Deletion resolves the public GUID to the internal
 * numeric id first, while load and update look the record up by GUID directly. No exceptions are
 * caught here, so mapper or datasource exceptions reach the caller.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.SharedExceptionDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.SharedException
{
    public class SharedExceptionDataAccessor : DataControllerBase<SharedExceptionDto>
    {
        private readonly ISharedExceptionPeriodManipulator m_Datasource;

        /// <summary>
        /// Only mapper and datasource are checked for null and throw ArgumentNullException; the
        /// remaining arguments go to the base unchecked.
        /// </summary>
        public SharedExceptionDataAccessor(ISharedExceptionPeriodManipulator datasource, ISharedExceptionDtoMapper mapper
                                         , IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility, IDomObjectManipulator domObjectManipulator)
            : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.SharedException, domObjectManipulator)
        {
            Mapper = mapper ?? throw new ArgumentNullException("mapper");
            m_Datasource = datasource ?? throw new ArgumentNullException("datasource");
        }
        #region Properties

        public ISharedExceptionDtoMapper Mapper { get; set; }

        #endregion

        #region Methods

        public override IDataAccessorResult Create(SharedExceptionDto resourceDto, out Guid id)
        {
            DataAccessorResult dataAccessorResult = new DataAccessorResult();

            dbSharedExceptionPeriod sharedException = new dbSharedExceptionPeriod(Models.WebAPIConstants.MAX_SHAREDEXCEPTION_PERIODS);
            Mapper.MapToDomain(resourceDto, ref sharedException, true);

            // Generates a GUID when the mapped DTO carried none, so the returned id can always
            // address the new record.
            if (sharedException.Guid == Guid.Empty)
                sharedException.Guid = Guid.NewGuid();

            UniLockDBResult dbResult = m_Datasource.Save(sharedException, Utility.GetSessionInfo(Client, OwinRequest));

            if (!dbResult.IsOk)
                dataAccessorResult.ParseDbResult(dbResult);

            // The caller receives the record's GUID only after a successful save, and Guid.Empty
            // otherwise.
            id = dbResult.IsOk ? sharedException.Guid : Guid.Empty;
            return dataAccessorResult;
        }

        /// <summary>
        /// A GUID that resolves to no identifier yields NotFound before any delete is attempted.
        /// </summary>
        public override IDataAccessorResult Delete(Guid id)
        {
            DataAccessorResult dataAccessorResult = new DataAccessorResult();

            var objectId = Utility.GetObjectIdentifier(id, WebAPIType);
            long oid = objectId?.Oid ?? 0;

            if (oid == 0)
            {
                dataAccessorResult.Errors.Add(new CustomResponses.ResponseContent.ErrorItem(CustomResponses.ResponseContent.ErrorCodes.NotFound, id));
                return dataAccessorResult;
            }


            UniLockDBResult dbResult = m_Datasource.Delete(oid, Utility.GetSessionInfo(Client, OwinRequest));

            // A RecordNotFound outcome from the delete is left out of the result, so the caller
            // sees the same empty result as a successful delete.
            if (dbResult.Result != UniLockDBResultEnums.RecordNotFound)
            {
                dataAccessorResult.ParseDbResult(dbResult);
            }


            return dataAccessorResult;
        }

        /// <summary>
        /// Loads by GUID and maps to RootDto on success; otherwise the result carries only the
        /// parsed database error.
        /// </summary>
        public override IDataAccessorResult GetById(Guid id)
        {
            DataAccessorResult dataAccessorResult = new DataAccessorResult();

            UniLockDBResult dbResult = m_Datasource.Load(out dbSharedExceptionPeriod sharedException, id);

            if (dbResult.IsOk)
            {
                dataAccessorResult.RootDto = Mapper.MapToDto(sharedException);
            }
            else if (!dbResult.IsOk)
                dataAccessorResult.ParseDbResult(dbResult);

            return dataAccessorResult;
        }

        /// <summary>
        /// Maps the request onto the loaded record with the mapper's flag false and saves that same
        /// record. A load failure returns before any mapping happens.
        /// </summary>
        public override IDataAccessorResult Update(SharedExceptionDto resourceDto, Guid id)
        {
            DataAccessorResult dataAccessorResult = new DataAccessorResult();

            UniLockDBResult dbResult = m_Datasource.Load(out dbSharedExceptionPeriod sharedException, id);

            if (!dbResult.IsOk)
            {
                dataAccessorResult.ParseDbResult(dbResult);
                return dataAccessorResult;
            }

            Mapper.MapToDomain(resourceDto, ref sharedException, false);
            dbResult = m_Datasource.Save(sharedException, Utility.GetSessionInfo(Client, OwinRequest));

            if (!dbResult.IsOk)
                dataAccessorResult.ParseDbResult(dbResult);

            return dataAccessorResult;
        }
        #endregion
    }
}
