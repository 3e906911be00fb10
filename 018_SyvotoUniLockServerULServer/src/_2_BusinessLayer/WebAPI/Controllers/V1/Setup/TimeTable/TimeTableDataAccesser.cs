using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.TimeTableDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.TimeTable
{
    /// <summary>
    ///     Provides data services access to the TimeTables in the UniLock server
    /// </summary>
    public class TimeTableDataAccesser : DataAccesserBase<TimeTableDto>
    {
        /// <summary>
        /// Handles loading and saving time tables together with their periods and exceptions.
        /// </summary>
        private readonly ITimetableManipulator m_Datasource;
        private ITimeTableDtoMapper m_Mapper;


        /// <summary>
        ///     Initializes a new instance of the TimeTableDataAccesser
        /// </summary>
        /// <param name="ulObjectManipulator">Object to manipulate general UniLockObjects</param>
        /// <param name="datasource">Object to manipulate TimeTable objects</param>
        /// <param name="mapper"></param>
        public TimeTableDataAccesser(ITimetableManipulator datasource, ITimeTableDtoMapper mapper,
            IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility)
            : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.TimeTable)
        {
            //Data source
            //check if datasource or ulObjectManipulator is null
            if (datasource == null)
                throw new ArgumentNullException(nameof(datasource));

            // The mapper is not checked, so a null mapper only fails when Create, GetById or
            // Update run.
            if (ulObjectManipulator == null)
                throw new ArgumentNullException(nameof(ulObjectManipulator));
            
            m_Mapper = mapper;
            m_Datasource = datasource;
        }

        public ITimeTableDtoMapper Mapper
        {
            get { return m_Mapper; }
            set { m_Mapper = value; }
        }

        /// <summary>
        ///     Create new object in UniLock server based on the ressourceDto.
        /// </summary>
        /// <param name="ressourceDto">Object to be converted to UniLock server objects.</param>
        /// <param name="id">Guid to represent the object</param>
        /// <returns></returns>
        /// <exception cref="NullReferenceException">Invalid DTO to map to UniLock server to create new</exception>
        public override IDataAccessorResult Create(TimeTableDto ressourceDto, out Guid id)
        {
            var res = new DataAccessorResult();
            var tidstabelobj = new dbTidstabel();
            var periods = new List<dbTidsPeriode>();
            var undtagelse = new List<dbTidstabelUndtagelse>();

            // The final true marks the mapping as a create; Update passes false for the same call.
            Mapper.MapToDomain(ressourceDto, ref tidstabelobj, ref periods, ref undtagelse, true);

            // Saving also rewrites the binary file and sends a change notification, so a success
            // here is visible beyond the database.
            var result = m_Datasource.Save(tidstabelobj, periods, undtagelse,
                Utility.GetSessionInfo(Client, OwinRequest), updateBinaryFile: true, sendChangeNotification: true);


            // The guid is set by the mapping or save; on failure the caller gets Guid.Empty rather
            // than a half-created id.
            id = result.IsOk ? tidstabelobj.Guid : Guid.Empty;

            if (!result.IsOk)
                res.ParseDbResult(result);

            return res;
        }

        /// <summary>
        ///     Provide the IRootDto for the specified time table
        /// </summary>
        /// <param name="id">Guid of the time table</param>
        /// <returns>The DTO with information about the time table</returns>
        public override IDataAccessorResult GetById(Guid id)
        {
            var res = new DataAccessorResult();
            dbTidstabel tidstabelobj;
            List<dbTidsPeriode> periods;
            List<dbTidstabelUndtagelse> except;
            Dictionary<long, dbSharedExceptionPeriod> sharedExcepts;
            List<dbKalenderPeriode> sharedCalPeriods;

            // Shared exceptions and shared calendar periods are loaded but not used when building
            // the dto.
            var result = m_Datasource.Load(out tidstabelobj, out periods, out except, out sharedExcepts,
                out sharedCalPeriods, id, DaoUniqueField.Guid);
            if (result.IsOk)
            {
                res.RootDto = Mapper.MapToDto(tidstabelobj, periods, except);
            }
            else if (!result.IsOk)
                res.ParseDbResult(result);

            return res;
        }

        /// <summary>
        ///     Update the time table in UniLock server based on the ressourceDto
        /// </summary>
        /// <param name="ressourceDto">Object to be converted to UniLock server objects.</param>
        /// <param name="id">Guid of the time table</param>
        /// <returns></returns>
        /// <exception cref="NullReferenceException">Invalid DTO to map to UniLock server to create new</exception>
        public override IDataAccessorResult Update(TimeTableDto ressourceDto, Guid id)
        {
            var res = new DataAccessorResult();

            dbTidstabel tidstabelobj;
            List<dbTidsPeriode> periods;
            List<dbTidstabelUndtagelse> except;
            Dictionary<long, dbSharedExceptionPeriod> sharedExcepts;
            List<dbKalenderPeriode> sharedCalPeriods;

            // The existing table is loaded first so the mapping updates the stored objects instead
            // of creating new ones; a failed load stops the update.
            var getResult = m_Datasource.Load(out tidstabelobj, out periods, out except, out sharedExcepts,
                out sharedCalPeriods, id, DaoUniqueField.Guid);
            if (!getResult.IsOk)
            {
                res.ParseDbResult(getResult);
                return res;
            }

            // Periods and exceptions are passed by ref, so the mapper may replace the loaded lists
            // before they are saved.
            Mapper.MapToDomain(ressourceDto, ref tidstabelobj, ref periods, ref except, false);

            var result = m_Datasource.Save(tidstabelobj, periods, except,
                Utility.GetSessionInfo(Client, OwinRequest), updateBinaryFile: true, sendChangeNotification: true);


            if (!result.IsOk)
                res.ParseDbResult(result);

            return res;
        }
    }
}
