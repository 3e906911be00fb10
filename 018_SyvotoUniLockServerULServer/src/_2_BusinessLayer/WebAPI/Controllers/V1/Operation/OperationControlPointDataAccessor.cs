using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperationControlpointDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation
{
    /// <summary>
    /// The live control points held by the poller threads, and the commands sent to them through
    /// the thread that polls the control point; there is no create, update or delete.
    /// </summary>
    public class OperationControlPointDataAccessor : DataControllerBase<OperationControlPointDto>, IDataCommands<OperationControlPointDto>
    {
        private readonly IPollerObjects m_PollerObjects;
        private readonly IPollerObjectsFinder m_PollerObjectsFinder;
        private readonly IOperationControlpointDtoMapper m_Mapper;

        public OperationControlPointDataAccessor(IULObjectManipulator ulObjectManipulator, IPollerObjects pollerObjects,
            IPollerObjectsFinder pollerObjectsFinder, IDataAccessUtilityClass utility, IOperationControlpointDtoMapper mapper,
            IDomObjectManipulator domObjectManipulator)
            : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.ControlPoint, domObjectManipulator)
        {
            m_PollerObjects = pollerObjects;
            m_PollerObjectsFinder = pollerObjectsFinder;
            m_Mapper = mapper;
        }

        /// <summary>
        /// Built from the poller's live data; a control point the poller does not hold gives no dto.
        /// </summary>
        public override IDataAccessorResult GetById(Guid id)
        {
            var result = new DataAccessorResult();
            long oid = Utility.FromGuidToOid(id, WebAPIUniLockObjectType.ControlPoint, false);

            if (!m_PollerObjectsFinder.GetControlUnitAndLiveData(oid, out LDControlPoint ldControlPoint, out ILocalityLiveData localityLiveData))
                return result;
            if (!m_PollerObjectsFinder.GetPLControlUnit(oid, out PLControlPoint plControlPoint))
                return result;

            result.RootDto = m_Mapper.MapToDto(ldControlPoint, plControlPoint, localityLiveData);
            return result;
        }

        /// <summary>
        /// Control points are not removed through the operation interface.
        /// </summary>
        public override IDataAccessorResult Delete(Guid id) => NotImplemented(nameof(Delete));

        /// <summary>
        /// The command names are the message type names, in any case (dasarm, dasdisarm,
        /// dasarmingtimeoverride, unlockthenlock).
        /// </summary>
        public WebAPIClientToServerMessageType ParseMsgType(string msgType)
        {
            string name = Enum.GetNames(typeof(WebAPIClientToServerMessageType))
                .FirstOrDefault(x => string.Equals(x, msgType, StringComparison.OrdinalIgnoreCase));
            if (name != null)
                return (WebAPIClientToServerMessageType)Enum.Parse(typeof(WebAPIClientToServerMessageType), name);
            throw new ArgumentException($"'{msgType}' is not a valid command");
        }

        /// <summary>
        /// Hands the command to the poller thread that polls the control point. The arming time
        /// override takes its delay from the query's time (HH:MM), passed on in minutes.
        /// </summary>
        public IDataAccessorResult ExecuteCommand(IEnumerable<KeyValuePair<string, string>> query, Guid id, WebAPIClientToServerMessageType msg)
        {
            var result = new DataAccessorResult();
            if (!Utility.TryGetById(WebAPIUniLockObjectType.ControlPoint, id, out var identifier))
            {
                result.ErrorItem = new ErrorItem(ErrorCodes.NotFound, id);
                return result;
            }

            int minutes = 0;
            if (msg == WebAPIClientToServerMessageType.DASArmingTimeOverride)
            {
                string time = Utility.GetQueryParam(query, "time");
                if (!TryParseTime(time, out minutes))
                {
                    result.ErrorItem = new ErrorItem(ErrorCodes.InvalidArgument, $"Time parameter invalid (should be 'time=HH:MM'): '{time}'", "time");
                    return result;
                }
            }

            long oid = identifier.Oid;
            var thread = m_PollerObjects.ThreadList.SingleOrDefault(t => t.ThreadHasKPunkt(oid));
            if (thread == null)
            {
                result.ErrorItem = new ErrorItem(ErrorCodes.NotFound, id);
                return result;
            }

            thread.HandleMessageFromClientToPollerThread(Utility.GetSessionInfo(Client, OwinRequest),
                WebAPIClientToServerMessageTypeMapper.MapToDomain(msg), oid, minutes);
            return result;
        }

        private static bool TryParseTime(string time, out int minutes)
        {
            minutes = 0;
            if (time == null || time.Length != 5 || time[2] != ':'
                || !int.TryParse(time.Substring(0, 2), out int hours) || !int.TryParse(time.Substring(3, 2), out int mins))
                return false;
            minutes = hours * 60 + mins;
            return true;
        }
    }
}
