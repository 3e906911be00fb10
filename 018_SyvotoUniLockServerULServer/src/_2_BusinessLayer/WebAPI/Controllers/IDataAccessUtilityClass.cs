using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes;
using Microsoft.Owin;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers
{
    /// <summary>
    /// Contract for the shared helpers every data accessor uses to turn public GUIDs into internal
    /// numeric object ids and back, and to read query string parameters.
    /// </summary>
    public interface IDataAccessUtilityClass
    {
        /// <summary>
        /// Wrapper for the four Last Controllers Filter functions
        /// Removes objects whose IDs are in the exception list and respecting the object
        /// type filtering param in the Query parameters.
        /// </summary>
        IEnumerable<KeyValuePair<Guid, string>> ApplyFilter(IEnumerable<ObjectIdentifiers> collection,
            List<KeyValuePair<string, string>> query);
        /// <summary>
        /// With throwNotFound false, an unknown GUID does not throw; the value returned in that
        /// case is set by the implementation.
        /// </summary>
        long FromGuidToOid(Guid id, WebAPIUniLockObjectType type, bool throwNotFound = true);
        /// <summary>
        /// This overload takes a special timetable value to use in place of a lookup result, so
        /// callers can map a missing timetable reference without an exception.
        /// </summary>
        long FromGuidToOid(Guid id, WebAPIUniLockObjectType type, WebAPISpecialTimeTable defaultValue);
        /// <summary>
        /// Nullable type form, for callers that do not know or restrict the object type of the
        /// GUID.
        /// </summary>
        long FromGuidToOid(Guid id, WebAPIUniLockObjectType? type, bool throwNotFound = true);
        Guid FromOidToGuid(long id, WebAPIUniLockObjectType type);
        /// <summary>
        /// Without a type argument the type has to come from the id itself, as GetTypeFromId does.
        /// </summary>
        Guid FromOidToGuid(long id);
        ObjectIdentifiers GetObjectIdentifier(long id);
        ObjectIdentifiers GetObjectIdentifier(long id, WebAPIUniLockObjectType type);
        ObjectIdentifiers GetObjectIdentifier(Guid id, WebAPIUniLockObjectType type);
        IEnumerable<ObjectIdentifiers> GetObjectIdentifierList(WebAPIUniLockObjectType objectType);

        /// <summary>
        /// Returns the query string parameter with the name specified.
        /// If the query parameter isn't found an exception is thrown.
        /// </summary>
        /// <param name="query">comes from a custom Http Action Context extension</param>
        /// <param name="name">name of the query parameter to retrieve</param>
        string GetQueryParam(IEnumerable<KeyValuePair<string, string>> query, string name);

        /// <summary>
        /// a Session info object contains information from the API client to the database
        /// </summary>
        dbSessionInfo GetSessionInfo(WebAPIIdentity client, IOwinRequest request);

        WebAPISpecialDay[] GetSpecialDays();
        WebAPIUniLockObjectType GetTypeFromId(long oid);
        WebAPISpecialDayType GetWebAPISpecialDayTypeForDate(DateTime date);

        /// <summary>
        /// Used to determine if a full object should be returned or just a id/name reference
        /// requires a field query param  ?field=array
        /// </summary>
        bool IsFullObject(IEnumerable<KeyValuePair<string, string>> keyValuePairs);
        dbIndstillingsOmgivelse GetEnvironmentSettings();
        /// <summary>
        /// The TryGetById forms report a missing object through the return value, while the GetById
        /// forms below have no such result and are for callers that expect the object to exist.
        /// </summary>
        bool TryGetById(WebAPIUniLockObjectType type, Guid id, out ObjectIdentifiers identifier);
        bool TryGetById(WebAPIUniLockObjectType type, long id, out ObjectIdentifiers identifier);
        int GetResourceListLength(WebAPIUniLockObjectType objectType);

        /// <summary>
        /// extracts the time-stamp values needed for filtering the log entries from the query string parameters
        /// </summary>
        void ExtractDateLimitsFromQuery(List<KeyValuePair<string, string>> queryList,
            WebAPILogFilterParams filterParams);

        /// <summary>
        /// wrapper for the more general function
        /// </summary>
        bool TryGetQueryParam(IEnumerable<KeyValuePair<string, string>> query, string name, out string result);

        /// <summary>
        /// extracts window of time-of-day values for filtering either the access log or alarm log based on the query
        /// parameters
        /// </summary>
        void ExtractTimeOfDayLimitsFromQuery(List<KeyValuePair<string, string>> queryList,
            WebAPILogFilterParams filterParams);

        /// <summary>
        /// extracts the pagination parameters (Skip and Take) 
        /// </summary>
        void ExtractSkipTakeFromQuery(List<KeyValuePair<string, string>> query, WebAPILogFilterParams filterParams,
            int? defaultSkip = null, int? defaultTake = null);

        ObjectIdentifiers GetById(WebAPIUniLockObjectType type, Guid id);
        ObjectIdentifiers GetById(WebAPIUniLockObjectType type, long id);

        /// <summary>
        /// Generic form of the filter above, for collections that are not ObjectIdentifiers.
        /// </summary>
        IEnumerable<T> ApplyFilter<T>(IEnumerable<T> collection, List<KeyValuePair<string, string>> query);
    }
}
