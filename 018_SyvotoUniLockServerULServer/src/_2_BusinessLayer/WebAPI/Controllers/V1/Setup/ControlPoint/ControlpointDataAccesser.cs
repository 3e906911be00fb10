/*
 * Serves create, read-by-id and update requests for control points by translating between
 * ControlPointDto and a group of domain objects that IControlpointManipulator loads and saves
 * together: a dbKPunkt, a dbLogOpsaetning, a ushort-to-long dictionary, a dbAlarmSetup and a list
 * of dbForcedSecurityLevelSetup. Create builds fresh objects, while Update loads the stored ones
 * first. Both then hand the objects to the mapper and pass them to Save, along with session info
 * taken from the base class's Client and OwinRequest. Each outcome is returned in an
 * IDataAccessorResult, holding RootDto after a successful read or an error item parsed from the
 * database result otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.ControlPointDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.Controlpoint
{
    public class ControlpointDataAccesser : DataAccesserBase<ControlPointDto>
    {
        private readonly IControlpointManipulator m_Datasource;

        private IControlpointDtoMapper m_Mapper;

        public ControlpointDataAccesser(IControlpointDtoMapper mapper,
            IControlpointManipulator datasource, IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility)
            : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.ControlPoint)
        {
            // Only datasource and mapper are checked here; the other two arguments go straight to
            // the base constructor.
            if (datasource == null)
            {
                throw new ArgumentNullException("datasource");
            }

            if (mapper == null)
            {
                throw new ArgumentNullException("mapper");
            }

            MaxFullObject = 50;
            m_Mapper = mapper;
            m_Datasource = datasource;
        }

        /// <summary>
        /// The setter does not repeat the constructor's null check, so every later call uses a
        /// replacement mapper exactly as given.
        /// </summary>
        public IControlpointDtoMapper Mapper
        {
            get { return m_Mapper; }
            set { m_Mapper = value; }
        }

        public override IDataAccessorResult Create(ControlPointDto ressourceDto, out Guid id)
        {
            var retVal = new DataAccessorResult();

            var kpoint = new dbKPunkt();
            var logSetup = new dbLogOpsaetning();
            var dasGroups = new Dictionary<ushort, long>();
            var alarmSetup = new dbAlarmSetup();
            var forcedSecurityLevelSetups = new List<dbForcedSecurityLevelSetup>();

            // The null-conditional chain treats a missing Device, Identification, Polling or
            // IdNumber alike: any of them yields an InvalidArgument error and an empty id, and
            // nothing is mapped or saved.
            if (ressourceDto.Device?.Identification?.Polling?.IdNumber == null)
            {
                retVal.ErrorItem = new ErrorItem(ErrorCodes.InvalidArgument, "[IdNumber] should not be null",
                    "Controlpoint.Device.Identification.Idnumber");

                id = Guid.Empty;

                return retVal;
            }

            // A new control point is attached to a gateway: the Oid of the first gateway
            // identifier returned by the utility becomes its LocalityOID.
            var oids = Utility.GetObjectIdentifierList(WebAPIUniLockObjectType.Gateway);

            kpoint.LocalityOID = oids.FirstOrDefault().Oid;
            // Both values are set before mapping, so any value MapToDomain writes to these fields
            // takes precedence.
            kpoint.PollingAktiv = true;

            Mapper.MapToDomain(ressourceDto, ref kpoint, ref logSetup, ref dasGroups, ref alarmSetup, ref forcedSecurityLevelSetups, isNew: true);

            // The fourth argument is a new empty dictionary rather than data from the DTO; the
            // mapper only receives dasGroups.
            var dbResult = m_Datasource.Save(kpoint, logSetup, dasGroups, new Dictionary<ushort, long>(), alarmSetup, forcedSecurityLevelSetups,
                Utility.GetSessionInfo(Client, OwinRequest), true, true);

            // The Guid is read from kpoint after Save, so it reflects whatever Save or the mapper
            // put there; on failure the caller gets Guid.Empty alongside the parsed error.
            id = dbResult.IsOk ? kpoint.Guid : Guid.Empty;

            if (!dbResult.IsOk)
            {
                retVal.ParseDbResult(dbResult);
            }

            return retVal;
        }

        public override IDataAccessorResult GetById(Guid id)
        {
            IDataAccessorResult retVal = new DataAccessorResult();

            dbKPunkt kpoint;
            dbLogOpsaetning log;
            Dictionary<ushort, long> dasGroups;
            Dictionary<ushort, long> alarmSetups;
            dbAlarmSetup alarmSetup;
            List<dbForcedSecurityLevelSetup> forcedSecurityLevelSetups;

            // Control points are loaded directly by Guid, with no Guid-to-oid conversion;
            // alarmSetups is loaded but not passed to MapToDto.
            var result = m_Datasource.Load(out kpoint, out log, out dasGroups, out alarmSetups, out alarmSetup, out forcedSecurityLevelSetups, id);

            if (result.IsOk)
            {
                retVal.RootDto = Mapper.MapToDto(kpoint, log, dasGroups, alarmSetup, forcedSecurityLevelSetups);
            }

            if (!result.IsOk)
            {
                retVal.ParseDbResult(result);
            }

            return retVal;
        }

        public override IDataAccessorResult Update(ControlPointDto ressourceDto, Guid id)
        {
            var retVal = new DataAccessorResult();

            dbKPunkt kPoint;
            dbLogOpsaetning log;
            Dictionary<ushort, long> dasGroups;
            Dictionary<ushort, long> alarmSetups;
            dbAlarmSetup alarmSetup;
            List<dbForcedSecurityLevelSetup> forcedSecurityLevelSetups;

            // Update is load-modify-save: a failed load returns its parsed error at once, so the
            // mapper never works on unset out values and nothing is saved.
            var result = m_Datasource.Load(out kPoint, out log, out dasGroups, out alarmSetups, out alarmSetup, out forcedSecurityLevelSetups, id);

            if (!result.IsOk)
            {
                retVal.ParseDbResult(result);

                return retVal;
            }

            // Unlike Create, isNew is not passed here, and the mapper receives the loaded objects
            // by ref, so mapping starts from the stored values.
            Mapper.MapToDomain(ressourceDto, ref kPoint, ref log, ref dasGroups, ref alarmSetup, ref forcedSecurityLevelSetups);
            
            // As in Create, the fourth position gets a new empty dictionary, not the alarmSetups
            // just loaded.
            var dbResult = m_Datasource.Save(kPoint, log, dasGroups, new Dictionary<ushort, long>(), alarmSetup, forcedSecurityLevelSetups, Utility.GetSessionInfo(Client, OwinRequest), true, true);

            if (!dbResult.IsOk)
            {
                retVal.ParseDbResult(dbResult);
            }

            return retVal;
        }
    }
}
