/*
 * Groups resources per ExchangeDriverId in a dictionary of lists. Add creates a driver's list on
 * first use, Contains and FirstOrDefault treat an unknown id as no match instead of throwing, and
 * Get flattens every list into one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
	public class ExchangeResourceContainer<TResource>
    {
        public ExchangeResourceContainer() : this(new Dictionary<ExchangeDriverId, List<TResource>>()) { }


        /// <summary>
        /// The dictionary is stored as given, so later changes through Elements also show in the
        /// caller's dictionary.
        /// </summary>
        public ExchangeResourceContainer(Dictionary<ExchangeDriverId, List<TResource>> elements)
        {
            Elements = elements;
        }


        public Dictionary<ExchangeDriverId, List<TResource>> Elements { get; private set; }


        public bool Contains(ExchangeDriverId id, Predicate<TResource> predicate)
        {
            return Elements.ContainsKey(id) && Elements[id].Exists(predicate);
        }


        public void Add(ExchangeDriverId id, TResource element)
        {
            if (!Elements.ContainsKey(id))
            {
                Elements.Add(id, new List<TResource>());
            }
            Elements[id].Add(element);
        }


        public TResource FirstOrDefault(ExchangeDriverId id, Func<TResource, bool> predicate)
        {
            if (!Elements.ContainsKey(id))
            {
                return default(TResource);
            }

            return Elements[id].FirstOrDefault(predicate);
        }


        /// <summary>
        /// Lists are appended in the dictionary's enumeration order, and an empty container gives
        /// an empty list.
        /// </summary>
        public List<TResource> Get()
        {
            var ret = new List<TResource>();

            foreach (var list in Elements.Values)
            {
                ret.AddRange(list);
            }
            return ret;
        }
    }
}
