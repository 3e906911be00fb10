/*
 * Classifies polling log numbers into area actions. A static table maps each handled
 * PollingLogNumber to an in-reader or out-reader action, either of them without anti-passback, an
 * armed DAS, or a star-input in- or out-reader action. The work item factory reads the table to
 * send armed-DAS entries to their own processor and all other entries to the general log
 * processor. A log number absent from the table must not reach the factory, whose lookup throws
 * for it.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model
{
	public static class LogAreaActions
	{
		/// <summary>
		/// Members take the values 0 to 6 in declaration order, so InReader is both 0 and the
		/// default value of an ActionType variable.
		/// </summary>
		[System.Flags]
		public enum ActionType
		{
			InReader = 0
			, InReaderNoAntiPassback
			, OutReader
			, OutReaderNoAntiPassback
			, DASArmed
			, StarInputInReader
			, StarInputOutreader
		}

		/// <summary>
		/// Returns the one shared dictionary, not a copy, so an Add or Remove made through it
		/// changes the classification for every caller. The field below is declared later but is
		/// set before the class is first used, so this getter does not return null.
		/// </summary>
		public static Dictionary<PollingLogNumber, ActionType> LogActionList => logActionList;

		/// <summary>
		/// Each key may appear only once, because a repeated log number makes the initializer's Add
		/// throw and the type fail to initialize. Twelve log numbers share ActionType.DASArmed: at
		/// area, outside area, plain, and control points 1 to 9. Every _AreaDischarged variant maps
		/// to InReaderNoAntiPassback or OutReaderNoAntiPassback, and the two star-input numbers are
		/// the only ones mapping to the StarInput action types.
		/// </summary>
		private static readonly Dictionary<PollingLogNumber, ActionType> logActionList = new Dictionary<PollingLogNumber, ActionType>
		{
			{ PollingLogNumber.BtAccessGranted, ActionType.InReader },
			{ PollingLogNumber.BtAccessOutReaderIgnoreAntiPassback, ActionType.InReader },
			{ PollingLogNumber.BtAccessDoorOpenedWithCode, ActionType.InReader },
			{ PollingLogNumber.NtAccessGranted, ActionType.OutReader },
			{ PollingLogNumber.NtAccessOutReaderIgnoreAntiPassback, ActionType.OutReader },
			{ PollingLogNumber.NtAccessDoorOpenedWithCode, ActionType.OutReader },
			{ PollingLogNumber.UhfAccessGranted, ActionType.InReader },
			{ PollingLogNumber.UhfAccessOutReaderIgnoreAntiPassback, ActionType.InReader },
			{ PollingLogNumber.UhfAccessDoorOpenedWithCode, ActionType.InReader },
			{ PollingLogNumber.UhfAccessToCity, ActionType.OutReader },
			{ PollingLogNumber.BtAccessGranted_AreaDischarged, ActionType.OutReaderNoAntiPassback },
			{ PollingLogNumber.BtAccessGranted_AreaIsAdded, ActionType.InReader },
			{ PollingLogNumber.BtAccessOutReaderIgnoreAntipassback_AreaDischarged, ActionType.InReaderNoAntiPassback },
			{ PollingLogNumber.BtAccessOutReaderIgnoreAntipassback_AreaIsAdded, ActionType.OutReader },
			{ PollingLogNumber.NtAccessGranted_AreaDischarged, ActionType.OutReaderNoAntiPassback },
			{ PollingLogNumber.NtAccessGranted_AreaIsAdded, ActionType.InReader },
			{ PollingLogNumber.NtAccessOutReaderIgnoreAntiPassback_AreaDischarged, ActionType.InReaderNoAntiPassback },
			{ PollingLogNumber.NtAccessOutReaderIgnoreAntiPassback_AreaIsAdded, ActionType.OutReader },
			{ PollingLogNumber.UhfAccessGranted_AreaDischarged, ActionType.OutReaderNoAntiPassback },
			{ PollingLogNumber.UhfAccessGranted_AreaIsAdded, ActionType.InReader },
			{ PollingLogNumber.UhfAccessDoorOpenedWithCode_AreaDischarged, ActionType.OutReaderNoAntiPassback },
			{ PollingLogNumber.UhfAccessDoorOpenedWithCode_AreaIsAdded, ActionType.InReader },
			{ PollingLogNumber.BtAccessDoorOpenedWithCode_AreaDischarged, ActionType.OutReaderNoAntiPassback },
			{ PollingLogNumber.BtAccessDoorOpenedWithCode_AreaIsAdded, ActionType.InReader },
			{ PollingLogNumber.NtAccessDoorOpenedWithCode_AreaDischarged, ActionType.OutReaderNoAntiPassback },
			{ PollingLogNumber.NtAccessDoorOpenedWithCode_AreaIsAdded, ActionType.InReader },
			{ PollingLogNumber.AccessToDefaultAreaGranted, ActionType.OutReader },
			{ PollingLogNumber.AccessToDefaultAreaGranted_AreaDischarged, ActionType.OutReaderNoAntiPassback },
			{ PollingLogNumber.AccessToDefaultAreaGranted_AreaIsAdded, ActionType.InReader },
			{ PollingLogNumber.UhfAccessGrantedWithStarInput, ActionType.StarInputInReader },
			{ PollingLogNumber.UhfAccessToCityWithStarInput, ActionType.StarInputOutreader },
			{ PollingLogNumber.AccessDeniedNotInCorrectArea, ActionType.InReader },
			{ PollingLogNumber.DASArmedAtArea, ActionType.DASArmed },
			{ PollingLogNumber.DASArmedOutsideArea, ActionType.DASArmed },
			{ PollingLogNumber.DASArmed, ActionType.DASArmed },
			{ PollingLogNumber.DASArmedAtControlPointID1, ActionType.DASArmed },
			{ PollingLogNumber.DASArmedAtControlPointID2, ActionType.DASArmed },
			{ PollingLogNumber.DASArmedAtControlPointID3, ActionType.DASArmed },
			{ PollingLogNumber.DASArmedAtControlPointID4, ActionType.DASArmed },
			{ PollingLogNumber.DASArmedAtControlPointID5, ActionType.DASArmed },
			{ PollingLogNumber.DASArmedAtControlPointID6, ActionType.DASArmed },
			{ PollingLogNumber.DASArmedAtControlPointID7, ActionType.DASArmed },
			{ PollingLogNumber.DASArmedAtControlPointID8, ActionType.DASArmed },
			{ PollingLogNumber.DASArmedAtControlPointID9, ActionType.DASArmed },
			{ PollingLogNumber.AccessDeniedNotInCorretAreaRelationExpired, ActionType.OutReader },
			{ PollingLogNumber.AccessDeniedNotInCorretAreaRelationExpired2, ActionType.InReader },
			{ PollingLogNumber.NoAntiPassbackToOutsideArea, ActionType.OutReader },
			{ PollingLogNumber.NoAntiPassbackToInsideArea, ActionType.InReader },
			{ PollingLogNumber.BtAccessGrantedIN, ActionType.InReader },
			{ PollingLogNumber.BtAccessGrantedOUT, ActionType.OutReader },
			{ PollingLogNumber.NtAccessGrantedIN, ActionType.InReader },
			{ PollingLogNumber.UhfAccessGrantedIN, ActionType.InReader }
		};
	}
}
