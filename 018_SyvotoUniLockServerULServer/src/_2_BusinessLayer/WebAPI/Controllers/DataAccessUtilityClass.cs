/*
 * Helpers the Web API data accessors share, mostly thin lookups over database manipulators. A Guid
 * or oid is resolved by loading the whole identifier list of one object type and scanning it.
 * Query parameters are found by a case-insensitive key match and parsed into a
 * WebAPILogFilterParams. Failed loads turn into empty lists, zero, Guid.Empty or null, while bad
 * query values throw ArgumentException and unknown Guids throw when asked to. The calendar helpers
 * read only the first special day calendar the database returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Microsoft.Owin;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers
{
    /// <summary>
    /// The data accessors' shared helpers: public Guids to database object ids and back (through
    /// the object identifiers the database keeps per type), the query string parameters the API
    /// takes (skip, take, fromDate, toDate, fromTimeOfDay, toTimeOfDay, IncludeFullObject), the
    /// session of the calling operator and the special days of the calendar.
    /// </summary>
    public class DataAccessUtilityClass : IDataAccessUtilityClass
    {
        private readonly IGeneralObjectManipulator m_Objects;
        private readonly IULObjectManipulator m_UniLockObjects;
        private readonly ISpecialDayCalendarManipulator m_SpecialDayCalendars;
        private readonly IEnvironmentSetupManipulator m_EnvironmentSetup;

        public DataAccessUtilityClass(IGeneralObjectManipulator objects, IULObjectManipulator uniLockObjects,
            ISpecialDayCalendarManipulator specialDayCalendars, IEnvironmentSetupManipulator environmentSetup)
        {
            m_Objects = objects;
            m_UniLockObjects = uniLockObjects;
            m_SpecialDayCalendars = specialDayCalendars;
            m_EnvironmentSetup = environmentSetup;
        }

        public IEnumerable<KeyValuePair<Guid, string>> ApplyFilter(IEnumerable<ObjectIdentifiers> collection, List<KeyValuePair<string, string>> query)
        {
            // A null collection pages as empty, and each identifier is reduced to its Guid and
            // name.
            return ApplyFilter<ObjectIdentifiers>(collection ?? Enumerable.Empty<ObjectIdentifiers>(), query)
                .Select(x => new KeyValuePair<Guid, string>(x.Guid, x.Name));
        }

        /// <summary>
        /// Pages the collection by the skip and take query parameters.
        /// </summary>
        public IEnumerable<T> ApplyFilter<T>(IEnumerable<T> collection, List<KeyValuePair<string, string>> query)
        {
            // Without skip or take in the query the whole collection comes back, since the
            // defaults are 0 and int.MaxValue. Example: skip=10&take=5 on 30 items gives items 11
            // to 15.
            var paging = new WebAPILogFilterParams { Skip = 0, Take = int.MaxValue };
            ExtractSkipTakeFromQuery(query, paging);
            return collection.Skip(paging.Skip).Take(paging.Take);
        }

        public long FromGuidToOid(Guid id, WebAPIUniLockObjectType type, bool throwNotFound = true)
        {
            ObjectIdentifiers identifier = GetObjectIdentifier(id, type);
            // With throwNotFound false an unknown Guid gives 0, which callers have to read as no
            // object.
            if (identifier == null && throwNotFound)
                throw new ObjectNotFoundException($"No {type} with id '{id}' was found.");
            return identifier?.Oid ?? 0;
        }

        public long FromGuidToOid(Guid id, WebAPIUniLockObjectType type, WebAPISpecialTimeTable defaultValue)
        {
            // An unknown Guid falls back to the oid of the given special time table instead of
            // failing.
            return GetObjectIdentifier(id, type)?.Oid ?? (long)WebAPISpecialTimeTableMapper.MapToDomain(defaultValue);
        }

        public long FromGuidToOid(Guid id, WebAPIUniLockObjectType? type, bool throwNotFound = true)
        {
            if (type.HasValue)
                return FromGuidToOid(id, type.Value, throwNotFound);

            // Without a type each object type is tried in enum order and the first hit wins, at
            // the cost of one identifier list load per type; None is passed over.
            foreach (WebAPIUniLockObjectType anyType in Enum.GetValues(typeof(WebAPIUniLockObjectType)))
            {
                long oid = anyType == WebAPIUniLockObjectType.None ? 0 : FromGuidToOid(id, anyType, false);
                if (oid != 0)
                    return oid;
            }
            if (throwNotFound)
                throw new ObjectNotFoundException($"No object with id '{id}' was found.");
            return 0;
        }

        public Guid FromOidToGuid(long id, WebAPIUniLockObjectType type)
        {
            // An unknown oid gives Guid.Empty rather than an error.
            return GetObjectIdentifier(id, type)?.Guid ?? Guid.Empty;
        }

        public Guid FromOidToGuid(long id)
        {
            // The object is loaded once to learn its type, and the identifier list of that type is
            // then searched; an oid that cannot be loaded gives type None.
            return FromOidToGuid(id, GetTypeFromId(id));
        }

        public ObjectIdentifiers GetObjectIdentifier(long id)
        {
            return GetObjectIdentifier(id, GetTypeFromId(id));
        }

        public ObjectIdentifiers GetObjectIdentifier(long id, WebAPIUniLockObjectType type)
        {
            // Linear search over the type's whole list, which each call asks the manipulator for
            // again.
            return GetObjectIdentifierList(type).FirstOrDefault(x => x.Oid == id);
        }

        public ObjectIdentifiers GetObjectIdentifier(Guid id, WebAPIUniLockObjectType type)
        {
            return GetObjectIdentifierList(type).FirstOrDefault(x => x.Guid == id);
        }

        public IEnumerable<ObjectIdentifiers> GetObjectIdentifierList(WebAPIUniLockObjectType objectType)
        {
            var result = m_Objects.GetObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifiers, WebAPIUniLockObjectTypeMapper.MapToDomain(objectType));
            // A failed or null load reads as an empty list, so lookups simply find nothing.
            return result.IsOk && identifiers != null ? identifiers : Enumerable.Empty<ObjectIdentifiers>();
        }

        public string GetQueryParam(IEnumerable<KeyValuePair<string, string>> query, string name)
        {
            if (!TryGetQueryParam(query, name, out string value))
                throw new ArgumentException($"The query parameter '{name}' is missing.", name);
            return value;
        }

        public bool TryGetQueryParam(IEnumerable<KeyValuePair<string, string>> query, string name, out string result)
        {
            // Keys match regardless of case and the first matching pair wins, so skip=1&Skip=2
            // reads 1; a null query has no parameters.
            foreach (var pair in query ?? Enumerable.Empty<KeyValuePair<string, string>>())
            {
                if (string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    result = pair.Value;
                    return true;
                }
            }
            result = null;
            return false;
        }

        public dbSessionInfo GetSessionInfo(WebAPIIdentity client, IOwinRequest request)
        {
            // The remote IP comes from the request when one is given, else it is null.
            return new dbSessionInfo(client.Operator, client.OperatorGroup, request?.RemoteIpAddress);
        }

        public WebAPISpecialDay[] GetSpecialDays()
        {
            SpecialDayCalendar calendar = LoadCalendar();
            // Each period type of the first calendar becomes a named special day; no calendar
            // gives an empty array.
            return calendar?.PeriodTypes?.Select(x => new WebAPISpecialDay { Name = x.ObjectName, Type = x.PeriodType.MapToDto() }).ToArray()
                   ?? new WebAPISpecialDay[0];
        }

        public WebAPIUniLockObjectType GetTypeFromId(long oid)
        {
            var result = m_UniLockObjects.Load(out dbBaseTypeDOM domObject, oid);
            // An oid that cannot be loaded maps to None.
            return result.IsOk && domObject != null ? WebAPIUniLockObjectTypeMapper.MapToDto(domObject.ObjectType) : WebAPIUniLockObjectType.None;
        }

        /// <summary>
        /// The special day a calendar period puts on the date, else its day of the week.
        /// </summary>
        public WebAPISpecialDayType GetWebAPISpecialDayTypeForDate(DateTime date)
        {
            // The first period that covers the date wins. Dates are compared without their time,
            // so both the begin day and the end day count: a period ending on a day still covers
            // that day at 23:00.
            SpecialDayCalendarPeriod period = LoadCalendar()?.Periods?.FirstOrDefault(x => x.PeriodBegin.Date <= date.Date && date.Date <= x.PeriodEnd.Date);
            return period != null ? period.PeriodType.MapToDto() : WebAPISpecialDayTypeMapper.MapToDto(date.DayOfWeek);
        }

        /// <summary>
        /// Full objects are asked for with IncludeFullObject=true (or field=array).
        /// </summary>
        public bool IsFullObject(IEnumerable<KeyValuePair<string, string>> keyValuePairs)
        {
            // IncludeFullObject must parse as boolean true in any case, such as True; a value that
            // does not parse is no error but counts as false.
            return (TryGetQueryParam(keyValuePairs, "IncludeFullObject", out string include) && bool.TryParse(include, out bool full) && full)
                   || (TryGetQueryParam(keyValuePairs, "field", out string field) && string.Equals(field, "array", StringComparison.OrdinalIgnoreCase));
        }

        public dbIndstillingsOmgivelse GetEnvironmentSettings()
        {
            var result = m_EnvironmentSetup.Load(out dbIndstillingsOmgivelse settings);
            return result.IsOk ? settings : null;
        }

        public bool TryGetById(WebAPIUniLockObjectType type, Guid id, out ObjectIdentifiers identifier)
        {
            identifier = GetObjectIdentifier(id, type);
            return identifier != null;
        }

        public bool TryGetById(WebAPIUniLockObjectType type, long id, out ObjectIdentifiers identifier)
        {
            identifier = GetObjectIdentifier(id, type);
            return identifier != null;
        }

        public ObjectIdentifiers GetById(WebAPIUniLockObjectType type, Guid id)
        {
            return GetObjectIdentifier(id, type);
        }

        public ObjectIdentifiers GetById(WebAPIUniLockObjectType type, long id)
        {
            return GetObjectIdentifier(id, type);
        }

        public int GetResourceListLength(WebAPIUniLockObjectType objectType)
        {
            var result = m_Objects.GetObjectCount(out int count, WebAPIUniLockObjectTypeMapper.MapToDomain(objectType));
            return result.IsOk ? count : 0;
        }

        /// <summary>
        /// fromDate and toDate, as ISO 8601 date and time; a value that is no date is refused.
        /// </summary>
        public void ExtractDateLimitsFromQuery(List<KeyValuePair<string, string>> queryList, WebAPILogFilterParams filterParams)
        {
            // A blank value leaves the filter's date as it was. The text is parsed in the
            // invariant culture and keeps its kind, so a trailing Z gives a UTC time.
            if (TryGetQueryParam(queryList, "fromDate", out string from) && !string.IsNullOrWhiteSpace(from))
                filterParams.FromDate = ParseDate("fromDate", from);
            if (TryGetQueryParam(queryList, "toDate", out string to) && !string.IsNullOrWhiteSpace(to))
                filterParams.ToDate = ParseDate("toDate", to);
        }

        /// <summary>
        /// fromTimeOfDay and toTimeOfDay as hours and minutes ("07:30" or "07-30").
        /// </summary>
        public void ExtractTimeOfDayLimitsFromQuery(List<KeyValuePair<string, string>> queryList, WebAPILogFilterParams filterParams)
        {
            // Blank values are skipped as with the dates, and the filter keeps what it had.
            if (TryGetQueryParam(queryList, "fromTimeOfDay", out string from) && !string.IsNullOrWhiteSpace(from))
                filterParams.FromTimeOfDay = ParseTimeOfDay("fromTimeOfDay", from);
            if (TryGetQueryParam(queryList, "toTimeOfDay", out string to) && !string.IsNullOrWhiteSpace(to))
                filterParams.ToTimeOfDay = ParseTimeOfDay("toTimeOfDay", to);
        }

        /// <summary>
        /// skip and take as non-negative numbers; a missing one takes its default, or stays as it
        /// is when there is none.
        /// </summary>
        public void ExtractSkipTakeFromQuery(List<KeyValuePair<string, string>> query, WebAPILogFilterParams filterParams, int? defaultSkip = null, int? defaultTake = null)
        {
            // For each value the query comes first, then the given default, then what filterParams
            // already holds. Example: no take in the query with defaultTake 50 gives Take 50.
            filterParams.Skip = ParseCount(query, "skip") ?? defaultSkip ?? filterParams.Skip;
            filterParams.Take = ParseCount(query, "take") ?? defaultTake ?? filterParams.Take;
        }

        private int? ParseCount(List<KeyValuePair<string, string>> query, string name)
        {
            if (!TryGetQueryParam(query, name, out string text) || string.IsNullOrWhiteSpace(text))
                return null;
            // NumberStyles.None allows digits only, so a sign, spaces or a decimal point are
            // refused, which keeps the value non-negative; a number beyond int range is refused
            // too.
            if (!int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out int count))
                throw new ArgumentException($"The query parameter '{name}' must be a non-negative number, not '{text}'.", name);
            return count;
        }

        private static DateTime ParseDate(string name, string text)
        {
            if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime date))
                throw new ArgumentException($"The query parameter '{name}' must be a date, not '{text}'.", name);
            return date;
        }

        private static DateTime ParseTimeOfDay(string name, string text)
        {
            // Only text the shared pattern accepts is split, and its first two parts are read as
            // hours and minutes; for example, 07-30 gives 07:30.
            if (!WebAPIUtilities.TimeSpanFormatPattern.IsMatch(text))
                throw new ArgumentException($"The query parameter '{name}' must be a time of day as hh:mm, not '{text}'.", name);
            string[] parts = text.Split(':', '-');
            // The time goes on DateTime.MinValue's date, so only its hours and minutes carry
            // meaning.
            return DateTime.MinValue.Date.Add(new TimeSpan(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture), 0));
        }

        private SpecialDayCalendar LoadCalendar()
        {
            var result = m_SpecialDayCalendars.LoadAll(out List<SpecialDayCalendar> calendars);
            // Only the first calendar the load returns is used; none, or a failed load, gives
            // null.
            return result.IsOk ? calendars?.FirstOrDefault() : null;
        }
    }
}
