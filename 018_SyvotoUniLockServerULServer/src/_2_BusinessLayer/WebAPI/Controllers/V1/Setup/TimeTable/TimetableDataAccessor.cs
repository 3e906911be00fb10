/*
 * Follows the same pattern for plain time tables: a TimeTableDto is mapped onto a Timetable domain
 * object and persisted through ITimetableManipulator. Create and Update map into one instance that
 * Save then writes, GetById and Update load by Guid, and Delete first resolves the Guid to a
 * numeric object id. Every method builds a new DataAccessorResult and fills its errors through
 * ParseDbResult only when the database result fails.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.TimeTableDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.TimeTable
{
    public class TimeTableDataAccessor : DataControllerBase<TimeTableDto>
    {
        private readonly ITimetableManipulator m_Datasource;
        public ITimeTableDtoMapper Mapper { get; set; }

        /// <summary>
        /// The base receives ulObjectManipulator before this null check runs. A null mapper is not
        /// rejected and would fail at first use.
        /// </summary>
        public TimeTableDataAccessor(ITimetableManipulator datasource, ITimeTableDtoMapper mapper, IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility, IDomObjectManipulator domObjectManipulator) : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.TimeTable, domObjectManipulator)
        {
            if (ulObjectManipulator == null)
            {
                throw new ArgumentNullException(nameof(ulObjectManipulator));
            }
            Mapper = mapper;
            m_Datasource = datasource ?? throw new ArgumentNullException(nameof(datasource));
        }


        public override IDataAccessorResult Delete(Guid id)
        {
            var result = new DataAccessorResult();
            // Oid 0 covers both a Guid with no identifier and a stored Oid of 0. Either way
            // NotFound is returned without calling Delete.
            var objectId = Utility.GetObjectIdentifier(id, WebAPIType)?.Oid ?? 0;
            if (objectId == 0)
            {
                result.Errors.Add(new ErrorItem(ErrorCodes.NotFound, id));
                return result;
            }

            var dbResult = m_Datasource.Delete(objectId, Utility.GetSessionInfo(Client, OwinRequest), true, true);
            // Any failure, including ObjectIsStillInUse for a referenced object, is parsed into errors.
            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
            }
            return result;
        }

        public override IDataAccessorResult Create(TimeTableDto resourceDto, out Guid id)
        {
            var result = new DataAccessorResult();

            var domain = new Timetable();
            Mapper.MapToDomain(resourceDto, domain, true);

            // Save is given the session info of the current client and request. id takes the
            // domain Guid only when Save succeeds, so callers see Guid.Empty on failure.
            var dbResult = m_Datasource.Save(domain, Utility.GetSessionInfo(Client, OwinRequest), true, true);
            id = dbResult.IsOk ? domain.Guid : Guid.Empty;

            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
            }

            return result;
        }

        public override IDataAccessorResult GetById(Guid id)
        {
            var result = new DataAccessorResult();

            // On success the loaded Timetable is mapped to the DTO returned as RootDto. On failure
            // this method does not set RootDto and only parses the errors.
            var dbResult = m_Datasource.Load(out Timetable domain, id);
            if (dbResult.IsOk)
            {
                result.RootDto = Mapper.MapToDto(domain);
            }
            else if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
            }

            return result;
        }

        public override IDataAccessorResult Update(TimeTableDto resourceDto, Guid id)
        {
            var result = new DataAccessorResult();
            // Update stops at a failed load, so Save is not called for a record that could not be
            // loaded.
            var dbResult = m_Datasource.Load(out Timetable domain, id);
            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
                return result;
            }

            // The false flag tells the mapper this is an update of the loaded instance rather than
            // a new record.
            Mapper.MapToDomain(resourceDto, domain, false);
            var dbResult2 = m_Datasource.Save(domain, Utility.GetSessionInfo(Client, OwinRequest), true, true);
            if (!dbResult2.IsOk)
            {
                result.ParseDbResult(dbResult2);
            }
            return result;
        }
    }

}
