/*
 * Serves create, read-by-id and update requests for security level time tables. A
 * SecurityLevelTimeTableDto maps to one dbSikkerhedsniveauTidstabel plus a list of
 * dbSikkerhedsniveauSkift and a list of dbTidstabelUndtagelse. ISecurityLevelTimetableManipulator
 * saves these three together with session info from the base class. Load also returns three
 * further outputs: dbSharedExceptionPeriod values keyed by long, dbKalenderPeriode items and a
 * UsedByObjects value. Neither GetById nor Update passes those on, and the Guid goes to Load
 * unchanged, without conversion to an oid.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.SecurityLevelTimeTableDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.SecurityLevelTimeTable
{
    public class SecurityLevelTimeTableDataAccesser : DataAccesserBase<SecurityLevelTimeTableDto>
    {
        private readonly ISecurityLevelTimetableManipulator m_Datasource;

        private ISecurityLevelTimeTableDtoMapper m_Mapper;

        public SecurityLevelTimeTableDataAccesser(ISecurityLevelTimetableManipulator datasource,
            ISecurityLevelTimeTableDtoMapper mapper, IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility)
            : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.SecurityLevelTimeTable)
        {
            // Only datasource and ulObjectManipulator are checked; the mapper is stored as given
            // and can later be replaced through the Mapper property.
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

        public ISecurityLevelTimeTableDtoMapper Mapper
        {
            get { return m_Mapper; }
            set { m_Mapper = value; }
        }

        public override IDataAccessorResult Create(SecurityLevelTimeTableDto ressourceDto, out Guid id)
        {
            var retVal = new DataAccessorResult();

            // Create starts from a new time table and empty lists, so everything saved comes from
            // the DTO through the mapper with isNew set.
            var dbTimeTableManipulator = new Common.Types.DataContracts.DAO.dbSikkerhedsniveauTidstabel();
            var changes = new System.Collections.Generic.List<Common.Types.DataContracts.DAO.dbSikkerhedsniveauSkift>();
            var dbExcTimeIntervals = new System.Collections.Generic.List<Common.Types.DataContracts.DAO.dbTidstabelUndtagelse>();

            Mapper.MapToDomain(ressourceDto, ref dbTimeTableManipulator, ref changes, ref dbExcTimeIntervals, isNew: true);

            var dbResult = m_Datasource.Save(dbTimeTableManipulator, changes, dbExcTimeIntervals, Utility.GetSessionInfo(Client, OwinRequest), true, true);

            // On failure the out id is Guid.Empty and the parsed error on the result explains why.
            id = dbResult.IsOk ? dbTimeTableManipulator.Guid : Guid.Empty;

            if (!dbResult.IsOk)
            {
                retVal.ParseDbResult(dbResult);
            }

            return retVal;
        }

        public override IDataAccessorResult GetById(Guid id)
        {
            var retVal = new DataAccessorResult();

            Common.Types.DataContracts.DAO.dbSikkerhedsniveauTidstabel timeTableManipulator;
            System.Collections.Generic.List<Common.Types.DataContracts.DAO.dbSikkerhedsniveauSkift> changeOverTables;
            System.Collections.Generic.List<Common.Types.DataContracts.DAO.dbTidstabelUndtagelse> exceptions;
            System.Collections.Generic.Dictionary<long, Common.Types.DataContracts.DAO.dbSharedExceptionPeriod> datesUsedByControlPoint;
            System.Collections.Generic.List<Common.Types.DataContracts.DAO.dbKalenderPeriode> periods;
            Common.Types.DataContracts.UsedByObjects objectsUsingPeriods;

            // Only the time table and its two lists reach MapToDto; the other three outputs are
            // discarded.
            var result = m_Datasource.Load(out timeTableManipulator, out changeOverTables, out exceptions,
                out datesUsedByControlPoint, out periods, out objectsUsingPeriods, id);

            if (result.IsOk)
            {
                retVal.RootDto = Mapper.MapToDto(timeTableManipulator, changeOverTables, exceptions);
            }
            else if (!result.IsOk)
            {
                retVal.ParseDbResult(result);
            }

            return retVal;
        }

        public override IDataAccessorResult Update(SecurityLevelTimeTableDto ressourceDto, Guid id)
        {
            var retVal = new DataAccessorResult();

            Common.Types.DataContracts.DAO.dbSikkerhedsniveauTidstabel timeTableManipulator;
            System.Collections.Generic.List<Common.Types.DataContracts.DAO.dbSikkerhedsniveauSkift> changeOverTables;
            System.Collections.Generic.List<Common.Types.DataContracts.DAO.dbTidstabelUndtagelse> exceptions;
            System.Collections.Generic.Dictionary<long, Common.Types.DataContracts.DAO.dbSharedExceptionPeriod> datesUsedByControlPoint;
            System.Collections.Generic.List<Common.Types.DataContracts.DAO.dbKalenderPeriode> periods;
            Common.Types.DataContracts.UsedByObjects objectsUsingPeriods;

            var result = m_Datasource.Load(out timeTableManipulator, out changeOverTables, out exceptions,
                out datesUsedByControlPoint, out periods, out objectsUsingPeriods, id);

            // An unsuccessful load ends the update before mapping, so Save never receives unset
            // objects.
            if (!result.IsOk)
            {
                retVal.ParseDbResult(result);

                return retVal;
            }

            // The mapper works on the loaded table and lists by ref, without isNew, and those same
            // objects are then saved.
            Mapper.MapToDomain(ressourceDto, ref timeTableManipulator, ref changeOverTables, ref exceptions);
            var dbResult = m_Datasource.Save(timeTableManipulator, changeOverTables, exceptions, Utility.GetSessionInfo(Client, OwinRequest), true, true);

            // Save errors are parsed into the result; on success the returned result has neither
            // RootDto nor an error set here.
            if (!dbResult.IsOk)
            {
                retVal.ParseDbResult(dbResult);
            }

            return retVal;
        }
    }
}
