/*
 * Holds the live area-monitoring state that work items change: area configurations, monitored
 * persons, two long-to-long DAS lookups, the last processed and last saved log IDs, and the
 * load-complete flag. The constructor seeds a fixed person overview and a fixed outside area.
 * GetAreaOverview turns one area into an LDAreaSummary from this state.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model
{
	public class ModelContainer
	{
		public long LastProcessedLogId { get; set; }

		public long LastStateSaveLogId { get; set; }

		public IDictionary<long, AreaConfigurationModel> AreaConfigurations { get; set; } = new ConcurrentDictionary<long, AreaConfigurationModel>();

		public AreaConfigurationModel OutsideAreaView { get; }

		public LDAreaSummary PersonOverview { get; }

		public IDictionary<long, LDAreaMonitoringPerson> PersonDictionary { get; set; } = new ConcurrentDictionary<long, LDAreaMonitoringPerson>();

		public IDictionary<long, long> LocalDASAreaDictionary { get; set; } = new ConcurrentDictionary<long, long>();

		public IDictionary<long, long> GroupDasAreaDictionary { get; set; } = new ConcurrentDictionary<long, long>();

		public ModelContainer()
		{
			PersonOverview = new LDAreaSummary { Guid = System.Guid.Parse("0ca74b18-7581-4ded-9cb0-3f51058edf30"), OID = 0, AreaType = LDAreaTypeEnum.PersonList, Name = "<Personoversigt>" };
			OutsideAreaView = new AreaConfigurationModel
			{
				LdAreaTypeEnum = LDAreaTypeEnum.Outside,
				AreaConfiguration = new Common.Types.DataContracts.DAO.dbArea
				{
					Guid = System.Guid.Parse("8759a86b-a4f7-4c12-9eaf-05a6c9066760"),
					OID = 1795162112, //Is the same for all UniLock servers
					ObjectName = "<Ude>"
				},

			};
			// The outside area is registered under its own OID so a lookup by that OID finds it
			// like any other area. Assigning a new dictionary through the AreaConfigurations
			// setter leaves this entry out.
			AreaConfigurations.Add(OutsideAreaView.AreaConfiguration.OID, OutsideAreaView);
		}

		public bool ModelLoadComplete { get; set; }

		/// <summary>
		/// Returns null for a null area; a non-null area needs a non-null AreaConfiguration. The
		/// person count scans every person's AreaRelations for this area's OID: persons with
		/// relations {5, 7} and {7} give 2 for area 7 and 1 for area 5.
		/// </summary>
		public LDAreaSummary GetAreaOverview(AreaConfigurationModel area)
		{
			if (area != null)
			{
				// Each flag shows only when the feature and its area-view option are both set. For
				// example, AntipassbackEnabled true with AntipassbackInAreaView false gives
				// ShowAreaPassback false.
				var result = new LDAreaSummary
				{
					OID = area.AreaConfiguration.OID,
					Guid = area.AreaConfiguration.Guid,
					AreaType = area.LdAreaTypeEnum,
					Name = area.AreaConfiguration.ObjectName,
					TotalPersonsInArea = PersonDictionary.Values.Count(p => p.AreaRelations.ContainsKey(area.AreaConfiguration.OID)),
					LastAreaRelationEvent = area.LastEvent,
					ShowAreaPassback = area.AreaConfiguration.AntipassbackEnabled && area.AreaConfiguration.AntipassbackInAreaView,
					ShowMaximumStayTime = area.AreaConfiguration.MaximumStayTimeEnabled && area.AreaConfiguration.MaximumStayTimeInAreaView
				};

				// The outside area never shows stay time. It shows passback when any other area
				// with a configuration has both antipassback flags set.
				if (area == OutsideAreaView)
				{
					result.ShowMaximumStayTime = false;
					result.ShowAreaPassback = AreaConfigurations.Values.Any(ac => ac != OutsideAreaView && ac.AreaConfiguration != null && ac.AreaConfiguration.AntipassbackEnabled && ac.AreaConfiguration.AntipassbackInAreaView);
				}

				return result;
			}

			return null;
		}
	}
}
