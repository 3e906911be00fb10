/*
 * Turns a log query into a filter for the Web API log loader and maps the loaded entries to LogDto
 * objects. LoadLogsPaged fills a WebAPILogFilterParams with skip and take, time-of-day and date
 * limits, log types, GUID object references and text patterns. It then awaits the loader and maps
 * each entry. LoadSpecificLog fetches one entry by id. Both read includeDescription from the query
 * to decide whether descriptions are mapped.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNet.Identity.Owin;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.LogEntryDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using System.Linq;



namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging.Log
{
    public class LogDataAccessor : DataAccessorBase, ILogDataAccessor
    {
        #region Constructor
        
        public LogDataAccessor(ILogEntryLoaderWebAPI logEntryLoaderWebApi, ILogDtoMapper mapper, IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility) : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.LogEntry)
        {
            LogEntryLoader = logEntryLoaderWebApi;
            Mapper = mapper;
            // The value 10000 is passed both as the take limit when the query is parsed and to the
            // loader call.
            MaxFullObject = 10000;
        }

        #endregion




        #region Properties

        public ILogDtoMapper Mapper { get; set; }
        public ILogEntryLoaderWebAPI LogEntryLoader { get; set; }

        #endregion




        #region Methods

        public async Task<List<LogDto>> LoadLogsPaged(IEnumerable<KeyValuePair<string, string>> query, CancellationToken cancellationToken = new CancellationToken())
        {
            // The query is materialised once so that each extraction helper can scan it; a null
            // query stays null.
            var queryList = query?.ToList();
            var webApILogFilterParams = new WebAPILogFilterParams();

            Utility.ExtractSkipTakeFromQuery(queryList, webApILogFilterParams, null, MaxFullObject);
            Utility.ExtractTimeOfDayLimitsFromQuery(queryList, webApILogFilterParams);
            Utility.ExtractDateLimitsFromQuery(queryList, webApILogFilterParams);


            // A date earlier than WebAPIConstants.MIN_DATETIME is raised to it. A missing date
            // compares as false under the lifted comparison and stays null.
            if (webApILogFilterParams.FromDate?.Ticks < WebAPIConstants.MIN_DATETIME.Ticks)
                webApILogFilterParams.FromDate = WebAPIConstants.MIN_DATETIME;

            if (webApILogFilterParams.ToDate?.Ticks < WebAPIConstants.MIN_DATETIME.Ticks)
                webApILogFilterParams.ToDate = WebAPIConstants.MIN_DATETIME;

            // LogTypes receives a lazy iterator, so the LogType parameter is parsed when the
            // loader enumerates it, not here.
            webApILogFilterParams.LogTypes = ExtractLogTypesFromQuery(queryList);
            webApILogFilterParams.ObjectReferences = ExtractObjectReferencesFromQuery(queryList).ToList();
            webApILogFilterParams.TextReferences = ExtractTextQueryParams(queryList).ToList();

            var logEntries = await LogEntryLoader.LoadFilteredLogEntries(webApILogFilterParams, MaxFullObject, cancellationToken);

            var includeDescription = ShouldIncludeDescription(queryList);
            // A null result from the loader is passed on as null.
            return logEntries?.Select(x => Mapper.MapToDto(x, includeDescription)).ToList();
        }


        public async Task<LogDto> LoadSpecificLog(long logId, IEnumerable<KeyValuePair<string, string>> query, CancellationToken cancellationToken = new CancellationToken())
        {
            var log = await LogEntryLoader.LoadSpecificLog(logId, cancellationToken);
            // An id the loader cannot find (null) gives null.
            return log != null ? Mapper.MapToDto(log, ShouldIncludeDescription(query)) : null;
        }




        /// <summary>
        /// Builds text filters from the ControlPointName and PersonName parameters, keyed by their
        /// domain string type. Blank values are skipped, each * becomes % and trailing whitespace
        /// is removed; for example, "Jo* " becomes "Jo%".
        /// </summary>
        private Dictionary<ElementStringValues, string> ExtractTextQueryParams(List<KeyValuePair<string, string>> query)
        {
            var result = new Dictionary<ElementStringValues, string>();
            WebAPILogStringType[] textQueryParams = {WebAPILogStringType.ControlPointName, WebAPILogStringType.PersonName};

            foreach(var webApILogStringType in textQueryParams)
            {
                if (Utility.TryGetQueryParam(query, webApILogStringType.ToString(), out var val) && !string.IsNullOrWhiteSpace(val))
                {
                    result.Add(WebAPILogStringTypesMapper.MapToDomain(webApILogStringType), val.Replace("*","%").TrimEnd());
                }
            }

            return result;
        }


        /// <summary>
        /// Collects GUID filters from the ControlPoint and Person parameters, each GUID mapped to
        /// its domain object type. Values that are blank or not valid GUIDs are ignored.
        /// </summary>
        private Dictionary<System.Guid, UniLockObjectType> ExtractObjectReferencesFromQuery(List<KeyValuePair<string, string>> query)
        {
            var result = new Dictionary<System.Guid, UniLockObjectType>();
            WebAPIUniLockObjectType[] objectTypes = {WebAPIUniLockObjectType.ControlPoint, WebAPIUniLockObjectType.Person};

            foreach(var webApIUniLockObjectType in objectTypes)
            {
                if (Utility.TryGetQueryParam(query, webApIUniLockObjectType.ToString(), out var val) && !string.IsNullOrWhiteSpace(val) && System.Guid.TryParse(val, out System.Guid guid))
                {
                    result.Add(guid, WebAPIUniLockObjectTypeMapper.MapToDomain(webApIUniLockObjectType));
                }
            }

            return result;
        }


        /// <summary>
        /// Reads LogType as a comma-separated list and parses each name case-insensitively against
        /// WebAPILogType. Names that do not parse are skipped, so one valid and one invalid name
        /// yield a single type, and a missing parameter yields none.
        /// </summary>
        private IEnumerable<PollingLogNumber> ExtractLogTypesFromQuery(IEnumerable<KeyValuePair<string, string>> query)
        {
            if (!Utility.TryGetQueryParam(query, "LogType", out var val))
                yield break;

            foreach (var logNumber in val.Split(','))
            {
                if (System.Enum.TryParse(logNumber, true, out WebAPILogType webAPILogType))
                    yield return WebAPILogTypeMapper.MapToDomain(webAPILogType);
            }
        }

        /// <summary>
        /// Only a value that bool.TryParse accepts, such as "True" or "false", sets the flag;
        /// anything else means false.
        /// </summary>
        private bool ShouldIncludeDescription(IEnumerable<KeyValuePair<string, string>> query)
        {
            var descriptionQuery = Utility.GetQueryParam(query, "includeDescription");
            if (string.IsNullOrWhiteSpace(descriptionQuery) || !bool.TryParse(descriptionQuery, out var result))
                return false;

            return result;
        }

        #endregion
    }
}
