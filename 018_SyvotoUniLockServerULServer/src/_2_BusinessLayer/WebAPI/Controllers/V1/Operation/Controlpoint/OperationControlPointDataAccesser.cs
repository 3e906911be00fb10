/*
 * Serves live control-point state and forwards operator commands to poller threads. GetById turns
 * the Guid into an oid, fetches the live data and the poller control-point object through the
 * finder, and maps both to a DTO. ExecuteCommand resolves the Guid, finds the poller thread that
 * owns the oid, and hands it the mapped message with the session info and an optional time shift.
 * The controller calls ParseMsgType first to turn the route segment into the message type that
 * ExecuteCommand receives. Create, Update and Delete throw NotSupportedException, so only reads
 * and commands are served.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperationControlpointDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation.Controlpoint
{
    public class OperationControlPointDataAccesser :
        DataAccesserBase<OperationControlPointDto>, IDataController<OperationControlPointDto>
    {
        private static NLog.Logger m_logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds the poller threads that ExecuteCommand searches for the one owning a control
        /// point.
        /// </summary>
        private readonly IPollerObjects m_PollerObjects;
        /// <summary>
        /// Looks up live data and poller control-point objects for GetById.
        /// </summary>
        private readonly IPollerObjectsFinder m_PollerObjectsFinder;

        /// <summary>
        ///     Initializes a new instance of the OperationControlPointDataAccesser
        /// </summary>
        /// <param name="ulObjectManipulator">Object to manipulate general UniLockObjects</param>
        /// <param name="pollerObjects"></param>
        /// <param name="pollerObjectsFinder"></param>
        /// <param name="utility"></param>
        /// <param name="mapper"></param>
        public OperationControlPointDataAccesser(IULObjectManipulator ulObjectManipulator, IPollerObjects pollerObjects,
            IPollerObjectsFinder pollerObjectsFinder, IDataAccessUtilityClass utility, IOperationControlpointDtoMapper mapper)
            : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.ControlPoint)
        {
            m_PollerObjects = pollerObjects;
            m_PollerObjectsFinder = pollerObjectsFinder;
            Mapper = mapper;
        }

        public IOperationControlpointDtoMapper Mapper { get; set; }

        public override IDataAccessorResult Create(OperationControlPointDto ressourceDto, out Guid id)
            => throw new NotSupportedException();

        /// <summary>
        /// Overrides the base Delete so control points cannot be removed through this resource.
        /// </summary>
        public override IDataAccessorResult Delete(Guid id) => throw new NotSupportedException();

        public IDataAccessorResult ExecuteCommand(IEnumerable<KeyValuePair<string, string>> query, Guid id,
            WebAPIClientToServerMessageType msg)
        {
            var result = new DataAccessorResult();

            ObjectIdentifiers objIdentifier;
            // An unknown Guid returns NotFound before any session or thread lookup is done.
            if (!Utility.TryGetById(WebAPIUniLockObjectType.ControlPoint, id, out objIdentifier))
            {
                result.ErrorItem = new ErrorItem(ErrorCodes.NotFound);
                return result;
            }

            var oid = objIdentifier.Oid;

            // Get what we need
            var sessionInfo = Utility.GetSessionInfo(Client, OwinRequest);
            // SingleOrDefault gives null when no thread owns the oid and throws
            // InvalidOperationException if more than one does.
            var thread = m_PollerObjects.ThreadList.SingleOrDefault(t => t.ThreadHasKPunkt(oid));
            var queryList = query.ToList();

            // Default values for command arguments
            var timeToShift = 0;

            // Query extraction
            var timeString = Utility.GetQueryParam("time", queryList);

            // The time parameter only counts for ArmDASTimeShifted; for every other command it is
            // ignored and the shift stays 0.
            if (!string.IsNullOrWhiteSpace(timeString) &&
                msg == WebAPIClientToServerMessageType.ArmDASTimeShifted)
                timeToShift = Utility.ParseTimeShiftQueryParameter(timeString);

            if (thread != null)
            {
                // The WebAPI message type is mapped to the domain type before dispatch, and
                // nothing is read back, so a found thread always leaves the result without an
                // error.
                thread.HandleMessageFromClientToPollerThread(sessionInfo,
                    WebAPIClientToServerMessageTypeMapper.MapToDomain(msg), oid, timeToShift);
            }
            else
            {
                // A control point that has an identifier but no owning poller thread also reports
                // NotFound.
                result.ErrorItem = new ErrorItem(ErrorCodes.NotFound);
            }

            return result;
        }

        public override IDataAccessorResult GetById(Guid id)
        {
            var res = new DataAccessorResult();
            LDKPunkt ldKpunkt;
            ILocalityLiveData localityLiveData;

            var oid = Utility.FromGuidToOid(id, WebAPIUniLockObjectType.ControlPoint, true);

            // If either lookup fails, the result has no RootDto and no error.
            if (!m_PollerObjectsFinder.GetControlUnitAndLiveData(oid, out ldKpunkt, out localityLiveData))
                return res;

            PLControlpoint plControlpoint;
            if (!m_PollerObjectsFinder.GetPLControlUnit(oid, out plControlpoint))
            {
                return res;
            }
            res.RootDto = Mapper.MapToDto(ldKpunkt, plControlpoint, localityLiveData);

            return res;
        }

        /// <summary>
        /// Matching is case-insensitive; "unarm" variants map to DisarmDAS, so several names share
        /// one command. "lock" is no command and is rejected.
        /// </summary>
        public WebAPIClientToServerMessageType ParseMsgType(string msgtype, string argument)
        {
            // Matching uses ToLower, so "ARM" and "arm" give the same command; a null msgtype
            // would throw NullReferenceException here.
            switch (msgtype.ToLower())
            {
                case "disarmdas":
                case "unarmdas":
                case "disarm":
                case "unarm":
                    return WebAPIClientToServerMessageType.DisarmDAS;
                case "armdas":
                case "arm":
                    // For example, "arm" with time "30" gives ArmDASTimeShifted, while "arm" with
                    // an empty or whitespace time gives plain ArmDAS.
                    if (!string.IsNullOrWhiteSpace(argument))
                        return WebAPIClientToServerMessageType.ArmDASTimeShifted;
                    return WebAPIClientToServerMessageType.ArmDAS;
                case "unlock":
                    return WebAPIClientToServerMessageType.Unlock;
                default:
                    // The controller catches this ArgumentException and returns it as a 400
                    // response.
                    throw new ArgumentException($"'{msgtype}' is not a valid command");
            }
        }

        public override IDataAccessorResult Update(OperationControlPointDto ressourceDto, Guid id)
            => throw new NotSupportedException();
    }
}
