/*
 * Holds one area's live monitoring data: its database configuration, its boundaries, a person
 * count and the last relation event. The area type defaults to an ordinary area, and the boundary
 * map starts empty.
 */
using System.Collections.Generic;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model
{
	public class AreaConfigurationModel
	{
		private LDAreaRelationEvent m_LastEvent;

		public LDAreaTypeEnum LdAreaTypeEnum { get; set; } = LDAreaTypeEnum.Area;

		public dbArea AreaConfiguration { get; set; }

		public int TotalPersonsInArea { get; set; }

		public LDAreaRelationEvent LastEvent
		{
			get => m_LastEvent;
			// A non-null event is replaced by what Clone returns, and that result's EventGroup is
			// stamped as PersonEvent_Area, so any event read back carries that group. Null clears
			// the field without cloning.
			set
			{
				if (value != null)
				{
					m_LastEvent = DeepCopyByExpressionTree.Clone(value);
					m_LastEvent.EventGroup = LDAreaRelationEventGroupEnum.PersonEvent_Area;
				}
				else
				{
					m_LastEvent = null;
				}
			}
		}

		public Dictionary<long, dbAreaBoundary> AreaBoundaries { get; set; } = new Dictionary<long, dbAreaBoundary>();
	}
}
