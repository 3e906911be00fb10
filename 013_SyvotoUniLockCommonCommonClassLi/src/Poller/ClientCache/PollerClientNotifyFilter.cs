/*
 * Decides which poller items reach a client by keeping a list of locality OIDs. The ApplyFilter
 * overloads replace that list, and PassThrough checks an item's locality OID against it. An empty
 * list lets every item through. Implicit conversions build a filter holding one locality.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
	public class PollerClientNotifyFilter
	{
		/// <summary>
		/// These are the OIDs an item must match; an empty list means no filtering.
		/// </summary>
		private readonly List<long> m_LocalityOIDList = new List<long>();

		public PollerClientNotifyFilter()
		{
		}

		public PollerClientNotifyFilter(long localityOid)
		{
			ApplyFilter(localityOid);
		}

		/// <summary>
		/// Each ApplyFilter overload clears the list first, so it replaces the selection rather
		/// than adding to it.
		/// </summary>
		public void ApplyFilter(Gateway locality)
		{
			Clear();
			m_LocalityOIDList.Add(locality.OID);
		}

		public void ApplyFilter(long localityOid)
		{
			Clear();
			m_LocalityOIDList.Add(localityOid);
		}

		/// <summary>
		/// The connection ID is stored with the locality OIDs, so an item whose OID equals it also
		/// passes. Every entry must be a PLTreeNodeInfoLocality or the cast throws.
		/// </summary>
		public void ApplyFilter(long localityConnectionID, List<ITreeNodeInfoLocality> localityList)
		{
			Clear();
			m_LocalityOIDList.Add(localityConnectionID);
			if (localityList != null)
			{
				foreach (var locality in localityList)
				{
					var plLocality = (PLTreeNodeInfoLocality) locality;
					m_LocalityOIDList.Add((plLocality).OID);
				}
			}
		}

		public void Clear()
		{
			m_LocalityOIDList.Clear();
		}

		public bool Empty
		{
			get { return m_LocalityOIDList.Count == 0; }
		}

		/// <summary>
		/// Once the filter is non-empty, items that are neither a PollingEvent nor a
		/// PollingTimeStatus are rejected.
		/// </summary>
		public bool PassThrough(IPollerEventDataContainer pollerItem)
		{
			bool rv = false;
			if (Empty) return true;

			if (pollerItem is PollingEvent)
			{
				var pe = (PollingEvent) pollerItem;
				rv = CheckLocalityList(pe.ObjectOID);
			}
			else if (pollerItem is PollingTimeStatus)
			{
				var pts = (PollingTimeStatus) pollerItem;
				rv = m_LocalityOIDList.Contains(pts.OID);
			}

			return rv;
		}

		public bool PassThrough(object pollerItem)
		{
			bool rv = false;
			if (Empty) return true;

			if (pollerItem is PLPollingEvent)
			{
				var pe = pollerItem as PLPollingEvent;
				rv = CheckLocalityList(pe.OIDLocality);
			}
			else if (pollerItem is PLTimingUpdate)
			{
				var pts = pollerItem as PLTimingUpdate;
				rv = m_LocalityOIDList.Contains(pts.LocalityOID);
			}

			return rv;
		}

		private bool CheckLocalityList(long oid)
		{
			return m_LocalityOIDList.Contains(oid);
		}

		public static implicit operator PollerClientNotifyFilter(Gateway locality)
		{
			return new PollerClientNotifyFilter(locality.OID);
		}

		/// <summary>
		/// The uint widens to long, so 5u gives a filter holding only OID 5.
		/// </summary>
		public static implicit operator PollerClientNotifyFilter(uint localityOid)
		{
			return new PollerClientNotifyFilter(localityOid);
		}
	}
}
