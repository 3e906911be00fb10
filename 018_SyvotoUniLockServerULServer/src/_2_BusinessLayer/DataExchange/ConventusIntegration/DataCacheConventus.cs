/*
 * Caches the Conventus computer data fetched from a web service handler and works out which units
 * belong to a webhook event. GetComputer fetches and parses the JSON again only when forced, not
 * yet loaded, or more than an hour old, then raises Refreshed with the raw response. Every other
 * lookup goes through it. An accessor event's units come from its own Unit; a booking's units are
 * the computer's units that list the booking's resource Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Objects;
using Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.ConventusIntegration
{
    public class DataCacheConventus : IDataCacheConventus
    {
        private readonly IWebServiceHandlerConventus m_WebServiceHandler;
        private readonly JsonObjectFactory m_JsonObjectFactory;
        private ConventusJsonComputer m_JsonComputer;
        public DataCacheConventus(IWebServiceHandlerConventus webServiceHandler)
        {
            m_WebServiceHandler = webServiceHandler;
            m_JsonObjectFactory = new JsonObjectFactory();
        }

        public event Action<string> Refreshed;
        /// <summary>
        /// One-shot flag: GetComputer clears it after the next successful fetch.
        /// </summary>
        public bool ForceRefresh { get; set; }
        public DateTime LastRefresh { get; private set; }
        public ConventusJsonComputer GetComputer()
        {
            // For example, with LastRefresh 90 minutes ago TotalHours is 1.5, so the data is
            // fetched again. At exactly 60 minutes it is 1.0, so the cached object is returned.
            if (ForceRefresh || m_JsonComputer == null || DateTime.UtcNow.Subtract(LastRefresh).TotalHours > 1)
            {
                var responseJsonComputer = m_WebServiceHandler.GetComputer();
                m_JsonComputer = m_JsonObjectFactory.Get<ConventusJsonComputer>(responseJsonComputer, 2097152);

                // LastRefresh and the flag change only after the parse returns. A fetch or parse
                // that throws leaves the previous cached object and the flag as they were.
                LastRefresh = DateTime.UtcNow;
                ForceRefresh = false;

                NotifyRefreshed(responseJsonComputer);
            }
            return m_JsonComputer;
        }
        public List<ConventusJsonUnit> GetUnits(ConventusJsonEventBase jsonEvent)
        {
            // ToList runs the lazy filter from GetResourceUnits against the computer data in use
            // at this call.
            var result = GetUnits(GetComputer(), jsonEvent).ToList();
            // An empty match may mean the cached data is older than the unit or resource. The
            // cache is dropped and the lookup retried once with freshly fetched data; a second
            // empty result is returned as is.
            if (!result.Any() && m_JsonComputer != null)
            {
                m_JsonComputer = null;
                result = GetUnits(GetComputer(), jsonEvent).ToList();
            }
            return result;
        }
        public int GetComputerId()
        {
            // Goes through GetComputer, so it may fetch the data again.
            return ObjectUtils.GetProperty<ConventusJsonComputer, int>(GetComputer(), "Id", null);
        }
        private IEnumerable<ConventusJsonUnit> GetUnits(ConventusJsonComputer jsonComputer, ConventusJsonEventBase jsonEvent)
        {
            // Other event types have no units and yield an empty sequence.
            if (jsonEvent is ConventusJsonAccessor) return GetAccessorUnits(jsonEvent as ConventusJsonAccessor);
            if (jsonEvent is ConventusJsonBookingBase) return GetBookingUnits(jsonComputer, jsonEvent as ConventusJsonBookingBase);
            return Enumerable.Empty<ConventusJsonUnit>();
        }
        private IEnumerable<ConventusJsonUnit> GetAccessorUnits(ConventusJsonAccessor jsonAccessor)
        {
            var unit = ObjectUtils.GetProperty<ConventusJsonAccessor, ConventusJsonUnit>(jsonAccessor, "Unit", null);
            var result = new List<ConventusJsonUnit>(new[] { unit });
            return result;
        }
        private IEnumerable<ConventusJsonUnit> GetBookingUnits(ConventusJsonComputer jsonComputer, ConventusJsonBookingBase jsonBooking)
        {
            ConventusJsonResource jsonResource;
            // Each step of the booking, Resource, Id, Units chain that GetProperty reports as
            // unavailable ends in an empty sequence.
            return ObjectUtils.GetProperty<ConventusJsonBookingBase, ConventusJsonResource>(out jsonResource, jsonBooking, "Resource", null)
                ? GetResourceUnits(jsonComputer, jsonResource)
                : Enumerable.Empty<ConventusJsonUnit>();
        }
        private IEnumerable<ConventusJsonUnit> GetResourceUnits(ConventusJsonComputer jsonComputer, ConventusJsonResource jsonResource)
        {
            int resourceId;
            return ObjectUtils.GetProperty<ConventusJsonResource, int>(out resourceId, jsonResource, "Id", null)
                ? GetResourceUnits(jsonComputer, resourceId)
                : Enumerable.Empty<ConventusJsonUnit>();
        }
        private IEnumerable<ConventusJsonUnit> GetResourceUnits(ConventusJsonComputer jsonComputer, int resourceId)
        {
            IEnumerable<ConventusJsonUnit> jsonUnits;
            return ObjectUtils.GetProperty<ConventusJsonComputer, IEnumerable<ConventusJsonUnit>>(out jsonUnits, jsonComputer, "Units", null)
                ? GetResourceUnits(jsonUnits, resourceId)
                : Enumerable.Empty<ConventusJsonUnit>();
        }
        private IEnumerable<ConventusJsonUnit> GetResourceUnits(IEnumerable<ConventusJsonUnit> jsonUnits, int resourceId)
        {
            // A Units property that reads as null yields an empty sequence.
            if (jsonUnits == null) return Enumerable.Empty<ConventusJsonUnit>();
            // Units with a null Resources list are skipped; a unit matches when any of its
            // resources has the booking's resource Id.
            return jsonUnits.Where(u => u.Resources != null && u.Resources.Any(r => r.Id == resourceId));
        }
        private void NotifyRefreshed(string responseJsonComputer)
        {
            if (Refreshed != null) Refreshed(responseJsonComputer);
        }
    }
}
