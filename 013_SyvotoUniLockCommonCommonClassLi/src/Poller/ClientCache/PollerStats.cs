/*
 * Builds PLPollingStatistics by tallying the OnlineStatus of localities or controlpoints in a tree
 * node collection. Controlpoint tallies per locality go through
 * GetControlpointStatisticsForLocality into a shared counting helper. Connection-level results
 * combine one such tally per locality with the + operator. They are keyed by the first locality's
 * ConnectionOID.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
	public static class PollerStats
	{
		public static PLPollingStatistics GetStatistics(ITreeNodeInfoCollection treeNodeInfoList)
		{
			return GetControlpointStatisticsForLocality(treeNodeInfoList);
		}

		public static PLPollingStatistics GetLocalityStatistics(PLTreeNodeInfoCollection treeNodeInfoList)
		{
			// Every locality raises Total, and any status other than Online, Offline or NotPolled
			// goes to Unknown, so the four buckets sum to Total.
			PLPollingStatistics rv = new PLPollingStatistics(0);

			foreach (var locality in treeNodeInfoList.Localities)
			{
				if (locality.Value.OnlineStatus == ULNodeStatus.Online)
					rv.Online++;
				else if (locality.Value.OnlineStatus == ULNodeStatus.Offline)
					rv.Offline++;
				else if (locality.Value.OnlineStatus == ULNodeStatus.NotPolled)
					rv.NotPolled++;
				else
					rv.Unknown++;
				rv.Total++;
			}

			return rv;
		}

		/// <summary>
		/// A localityOID of 0 selects every controlpoint in the collection. A null collection
		/// leaves cpList null, so no counts are added.
		/// </summary>
		public static PLPollingStatistics GetControlpointStatisticsForLocality(ITreeNodeInfoCollection treeNodeInfoList, long localityOID = 0)
		{
			List<ITreeNodeInfoControlpoint> cpList = null;

			if (treeNodeInfoList != null)
			{
				if (localityOID == 0)
				{
					cpList = new List<ITreeNodeInfoControlpoint>(treeNodeInfoList.Controlpoints.Values);
				}
				else
				{
					cpList = new List<ITreeNodeInfoControlpoint>(treeNodeInfoList.ControlpointsForLocality(localityOID));
				}
			}

			return GetStatisticsForControlpoints(localityOID, cpList);
		}

		public static PLPollingStatistics GetControlpointStatisticsForLocalityConnection(ITreeNodeInfoCollection treeNodeInfoList,
		                                                                                 List<ITreeNodeInfoLocality> localitys)
		{
			// A null locality list returns the result keyed by connection OID 0, with no tallies
			// added.
			PLPollingStatistics rv = new PLPollingStatistics(GetConnectionOID(localitys));

			if (localitys != null)
			{
				foreach (ITreeNodeInfoLocality lock1 in localitys)
				{
					rv += GetControlpointStatisticsForLocality(treeNodeInfoList, lock1.OID);
				}
			}

			return rv;
		}

		/// <summary>
		/// The OID is taken from the first locality only. A null or empty list gives 0.
		/// </summary>
		private static long GetConnectionOID(List<ITreeNodeInfoLocality> localitys)
		{
			long rv = 0;
			if (localitys != null && localitys.Count > 0)
			{
				rv = localitys[0].ConnectionOID;
			}
			return rv;
		}


		public static PLPollingStatistics GetControlpointStatisticsForLocalityConnection(ITreeNodeInfoCollection treeNodeInfoList, long oid)
		{
			// A null treeNodeInfoList throws here, while the list-based overload tolerates a null
			// list.
			var localitys = treeNodeInfoList.LocalitiesForConnection(oid).ToList();
			return GetControlpointStatisticsForLocalityConnection(treeNodeInfoList, localitys);
		}

		public static PLPollingStatistics GetLocalityStatisticsForLocalityConnection(List<ITreeNodeInfoLocality> localitys)
		{
			var rv = new PLPollingStatistics(GetConnectionOID(localitys));

			if (localitys != null)
			{
				// Total is the list length, but a status outside the four cases is counted in no
				// bucket, so the buckets can sum to less than Total.
				rv.Total = localitys.Count;
				foreach (var cp in localitys)
				{
					var status = cp.OnlineStatus;
					switch (status)
					{
						case ULNodeStatus.Online:
							rv.Online++;
							break;
						case ULNodeStatus.Offline:
							rv.Offline++;
							break;
						case ULNodeStatus.Unknown:
							rv.Unknown++;
							break;
						case ULNodeStatus.NotPolled:
							rv.NotPolled++;
							break;
					}
				}
			}

			return rv;
		}


		public static PLPollingStatistics GetLocalityStatisticsForLocalityConnection(ITreeNodeInfoCollection treeNodeInfoList, long oid)
		{
			var localitys = treeNodeInfoList.LocalitiesForConnection(oid).ToList();
			return GetLocalityStatisticsForLocalityConnection(localitys);
		}

		private static PLPollingStatistics GetStatisticsForControlpoints(long localityOID, List<ITreeNodeInfoControlpoint> cpList)
		{
			var rv = new PLPollingStatistics(localityOID);

			if (cpList != null)
			{
				// Example: controlpoints that are Online, Online and NotPolled give Total 3,
				// Online 2 and NotPolled 1.
				rv.Total = cpList.Count;
				foreach (var cp in cpList)
				{
					var status = cp.OnlineStatus;
					switch (status)
					{
						case ULNodeStatus.Online:
							rv.Online++;
							break;
						case ULNodeStatus.Offline:
							rv.Offline++;
							break;
						case ULNodeStatus.Unknown:
							rv.Unknown++;
							break;
						case ULNodeStatus.NotPolled:
							rv.NotPolled++;
							break;
					}
				}
			}

			return rv;
		}
	}
}
