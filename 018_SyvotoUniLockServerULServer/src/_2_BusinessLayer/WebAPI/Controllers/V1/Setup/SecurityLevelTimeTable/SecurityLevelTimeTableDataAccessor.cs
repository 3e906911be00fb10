/*
 * Maps security level time table DTOs onto SecurityTimetable domain objects and runs them through
 * the timetable manipulator for create, load, update and delete. Unlike a gateway, a time table is
 * a single object that the mapper fills in place. Load takes the Guid directly, while Delete first
 * resolves it to a numeric object id. Each method returns a fresh DataAccessorResult, which
 * carries errors from ParseDbResult only when the database reports a failure.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.SecurityLevelTimeTableDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.SecurityLevelTimeTable
{
    public class SecurityLevelTimeTableDataAccessor : DataControllerBase<SecurityLevelTimeTableDto>
    {
        private readonly ISecurityLevelTimetableManipulator m_Datasource;
        public ISecurityLevelTimeTableDtoMapper Mapper { get; set; }

        /// <summary>
        /// ulObjectManipulator is handed to the base before it is checked here, and mapper is
        /// stored without any check.
        /// </summary>
        public SecurityLevelTimeTableDataAccessor(ISecurityLevelTimetableManipulator datasource, ISecurityLevelTimeTableDtoMapper mapper, IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility, IDomObjectManipulator domObjectManipulator) : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.SecurityLevelTimeTable, domObjectManipulator)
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
            // An unresolvable Guid falls back to Oid 0 and is reported as NotFound before the data
            // source is touched.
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

        public override IDataAccessorResult Create(SecurityLevelTimeTableDto resourceDto, out Guid id)
        {
            var result = new DataAccessorResult();

            var domain = new SecurityTimetable();
            // The mapper writes into the instance created above, with true flagging a create. The
            // Guid is read from that same instance once Save succeeds; otherwise id is Guid.Empty.
            Mapper.MapToDomain(resourceDto, domain, true);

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

            // Load looks the record up by Guid directly, without the Oid resolution that Delete
            // uses.
            var dbResult = m_Datasource.Load(out SecurityTimetable domain, id);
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

        public override IDataAccessorResult Update(SecurityLevelTimeTableDto resourceDto, Guid id)
        {
            var result = new DataAccessorResult();
            // A failed load returns its parsed errors at once, so Save is never reached for a
            // record that could not be loaded.
            var dbResult = m_Datasource.Load(out SecurityTimetable domain, id);
            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
                return result;
            }

            // The loaded record is updated in place with the false flag and saved back, so fields
            // the mapper does not touch keep their stored values.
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
