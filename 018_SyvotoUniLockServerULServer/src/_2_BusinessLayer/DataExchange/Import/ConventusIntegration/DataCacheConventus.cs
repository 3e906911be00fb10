/*
 * Caches the Conventus computer JSON fetched through a web service handler. A fetch happens on
 * demand, when nothing is cached, or when the copy is more than an hour old, and each fetch raises
 * Refreshed with the raw response. Webhook events are resolved to units in two ways. Accessor
 * events give their own Unit, and booking events match the computer's units whose resources
 * include the booking's resource id. When no unit matches, the computer is fetched once more and
 * the match is repeated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Json;
using Syvoto.SharedLibrary.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration
{
    public class DataCacheConventus : IDataCacheConventus
    {
        private readonly IWebServiceHandlerConventus m_WebServiceHandler;
        private readonly JsonObjectFactory m_JsonObjectFactory;
        /// <summary>
        /// Null until the first GetComputer call. GetUnits sets it back to null to force a new
        /// fetch.
        /// </summary>
        private ConventusJsonComputer m_JsonComputer;

        public DataCacheConventus(IWebServiceHandlerConventus webServiceHandler)
        {
            m_WebServiceHandler = webServiceHandler;
            m_JsonObjectFactory = new JsonObjectFactory();
        }

        public event Action<string> Refreshed;

        /// <summary>
        /// Set by callers to make the next GetComputer call fetch, and cleared after each
        /// successful fetch.
        /// </summary>
        public bool ForceRefresh { get; set; }

        public DateTime LastRefresh { get; private set; }

        public ConventusJsonComputer GetComputer()
        {
            // Example: with the last refresh at 10:00 UTC, a call at 11:01 is past one hour and
            // fetches again, while a call at 10:59 returns the cached object.
            if (ForceRefresh || m_JsonComputer == null || DateTime.UtcNow.Subtract(LastRefresh).TotalHours > 1d)
            {
                var responseJsonComputer = m_WebServiceHandler.GetComputer();

                m_JsonComputer = m_JsonObjectFactory.Get<ConventusJsonComputer>(responseJsonComputer, maxJsonLength: 2097152);

                // The time and the flag change only after the fetch and the parse succeed. If
                // either throws, the old object and ForceRefresh stay as they were.
                LastRefresh = DateTime.UtcNow;
                ForceRefresh = false;

                // Listeners receive the raw response text, not the parsed object.
                NotifyRefreshed(responseJsonComputer);
            }

            return m_JsonComputer;
        }

        public List<ConventusJsonUnit> GetUnits(ConventusJsonEventBase jsonEvent)
        {
            var units = GetUnits(GetComputer(), jsonEvent).ToList();

            // When nothing matches, clearing m_JsonComputer makes GetComputer fetch a fresh copy,
            // and the match runs once more. A second empty result is returned as is.
            if (!units.Any() && m_JsonComputer != null)
            {
                // retry once
                m_JsonComputer = null;
                
                units = GetUnits(GetComputer(), jsonEvent).ToList();
            }

            return units;
        }

        public int GetComputerId()
        {
            return ObjectUtils.GetProperty<ConventusJsonComputer, int>(GetComputer(), "Id");
        }

        private IEnumerable<ConventusJsonUnit> GetUnits(ConventusJsonComputer jsonComputer, ConventusJsonEventBase jsonEvent)
        {
            // Any event type other than accessor or booking yields no units.
            switch (jsonEvent)
            {
                case ConventusJsonAccessor jsonAccessor: return GetAccessorUnits(jsonAccessor);
                case ConventusJsonBookingBase jsonBooking: return GetBookingUnits(jsonComputer, jsonBooking);
            }

            return Enumerable.Empty<ConventusJsonUnit>();
        }

        private IEnumerable<ConventusJsonUnit> GetAccessorUnits(ConventusJsonAccessor jsonAccessor)
        {
            return new List<ConventusJsonUnit> { ObjectUtils.GetProperty<ConventusJsonAccessor, ConventusJsonUnit>(jsonAccessor, "Unit") };
        }

        private IEnumerable<ConventusJsonUnit> GetBookingUnits(ConventusJsonComputer jsonComputer, ConventusJsonBookingBase jsonBooking)
        {
            // When an out-form GetProperty returns false, this step and the next ones return an
            // empty sequence instead of going further.
            if (ObjectUtils.GetProperty(out ConventusJsonResource jsonResource, jsonBooking, "Resource"))
                return GetResourceUnits(jsonComputer, jsonResource);

            return Enumerable.Empty<ConventusJsonUnit>();
        }

        private IEnumerable<ConventusJsonUnit> GetResourceUnits(ConventusJsonComputer jsonComputer, ConventusJsonResource jsonResource)
        {
            if (ObjectUtils.GetProperty(out int resourceId, jsonResource, "Id") == false)
                return Enumerable.Empty<ConventusJsonUnit>();

            return GetResourceUnits(jsonComputer, resourceId);
        }

        private IEnumerable<ConventusJsonUnit> GetResourceUnits(ConventusJsonComputer jsonComputer, int resourceId)
        {
            if (ObjectUtils.GetProperty(out IEnumerable<ConventusJsonUnit> jsonUnits, jsonComputer, "Units") == false)
                return Enumerable.Empty<ConventusJsonUnit>();

            return GetResourceUnits(jsonUnits, resourceId);
        }

        private IEnumerable<ConventusJsonUnit> GetResourceUnits(IEnumerable<ConventusJsonUnit> jsonUnits, int resourceId)
        {
            if (jsonUnits == null)
                return Enumerable.Empty<ConventusJsonUnit>();

            // Units with null Resources are skipped. For example, resourceId 5 matches a unit with
            // resources {3, 5} but not one with {3}. Where is lazy, and GetUnits materializes it
            // with ToList.
            return jsonUnits.Where(u => u.Resources != null && u.Resources.Any(r => r.Id == resourceId));
        }

        private void NotifyRefreshed(string responseJsonComputer)
        {
            Refreshed?.Invoke(responseJsonComputer);
        }

    }
}
