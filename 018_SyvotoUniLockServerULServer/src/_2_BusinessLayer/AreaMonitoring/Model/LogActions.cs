/*
 * Maps the log numbers that controllers report during polling to the kind of reader action each
 * one stands for, using a single static dictionary exposed through a property. Several log numbers
 * map to the same action; for example, all the DAS armed variants become DASArmed. A log number
 * without an entry has no action, so a lookup through the indexer throws KeyNotFoundException, and
 * TryGetValue must be used where unlisted numbers can occur.
 */
using System.Collections.Generic;
using Syvoto.SharedLibrary.Collections;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model
{
    public static class LogActions
    {
        #region Properties

        /// <summary>
        /// Returns the shared dictionary instance itself, so any change made through this property
        /// is seen by every other user of LogActions.
        /// </summary>
        public static Dictionary<PollingLogNumber, ActionType> LogActionList
        {
            get { return logActionList; }
        }

        #endregion Properties

        #region Members

        /// <summary>
        /// Entries use index initializers rather than Add, so a repeated key would keep the later
        /// value instead of throwing at type initialization. For example, Card_Access_In maps to
        /// InReader and Input_Access_Out_With_Card maps to StarInputOutreader.
        /// </summary>
        private static readonly Dictionary<PollingLogNumber, ActionType> logActionList = new Dictionary<PollingLogNumber, ActionType>
        {
            [PollingLogNumber.Card_Access_In] = ActionType.InReader,
            [PollingLogNumber.Card_Access_In_Limited_First_Unlock] = ActionType.InReader,
            [PollingLogNumber.Card_Access_In_Timezone] = ActionType.InReader,
            [PollingLogNumber.Card_Access_Out] = ActionType.OutReader,
            [PollingLogNumber.Card_Access_Out_Limited_First_Unlock] = ActionType.OutReader,
            [PollingLogNumber.Card_Access_Out_Timezone] = ActionType.OutReader,
            [PollingLogNumber.AntiPassback_Accept_In] = ActionType.InReader,
            [PollingLogNumber.AntiPassback_Accept_In_Limited_First_Unlock] = ActionType.InReader,
            [PollingLogNumber.AntiPassback_Card_Allow_In_Timezone] = ActionType.InReader,
            [PollingLogNumber.AntiPassback_Timezone_Access_Out] = ActionType.OutReader,
            [PollingLogNumber.AntiPassback_Authorised_Card_Exit] = ActionType.OutReaderNoAntiPassback,
            [PollingLogNumber.AntiPassback_Authorised_Card_Entry] = ActionType.InReader,
            [PollingLogNumber.AntiPassback_Authorised_Card_Entry_NoAntiPassback] = ActionType.InReaderNoAntiPassback,
            [PollingLogNumber.AntiPassback_Authorised_Card_Exit_NoAntiPassback] = ActionType.OutReader,
            [PollingLogNumber.AntiPassback_Mandatory_Entry_NoAntiPassback] = ActionType.OutReaderNoAntiPassback,
            [PollingLogNumber.AntiPassback_Mandatory_Entry] = ActionType.InReader,
            [PollingLogNumber.AntiPassback_Mandatory_Exit_NoAntiPassback] = ActionType.InReaderNoAntiPassback,
            [PollingLogNumber.AntiPassback_Mandatory_Exit] = ActionType.OutReader,
            [PollingLogNumber.AntiPassback_Mandatory_Entry_NoAntiPassback_NoGlobalAPB] = ActionType.OutReaderNoAntiPassback,
            [PollingLogNumber.AntiPassback_Mandatory_Entry_Original] = ActionType.InReader,
            [PollingLogNumber.AntiPassback_Mandatory_Exit_NoAntiPassback_NoGlobalAPB] = ActionType.OutReaderNoAntiPassback,
            [PollingLogNumber.AntiPassback_Mandatory_Exit_Original] = ActionType.InReader,
            [PollingLogNumber.AntiPassback_Authorised_Card_Entry_NoAntiPassback_NoGlobalAPB] = ActionType.OutReaderNoAntiPassback,
            [PollingLogNumber.AntiPassback_Authorised_Card_Exit_Timezone] = ActionType.InReader,
            [PollingLogNumber.AntiPassback_Authorised_Card_Exit_NoAntiPassback_NoGlobalAPB] = ActionType.OutReaderNoAntiPassback,
            [PollingLogNumber.AntiPassback_Authorised_Card_Entry_Timezone] = ActionType.InReader,
            [PollingLogNumber.AntiPassback_Card_Access_Out_Dead_Trap] = ActionType.OutReader,
            [PollingLogNumber.AntiPassback_Card_Access_Out_Dead_Trap_NoAntiPassback] = ActionType.OutReaderNoAntiPassback,
            [PollingLogNumber.AntiPassback_Card_Access_In_Dead_Trap] = ActionType.InReader,
            [PollingLogNumber.Input_Access_In_With_Card] = ActionType.StarInputInReader,
            [PollingLogNumber.Input_Access_Out_With_Card] = ActionType.StarInputOutreader,
            [PollingLogNumber.Card_Access_In_Fanstandkontrol] = ActionType.InReader,
            [PollingLogNumber.DAS_Armed] = ActionType.DASArmed,
            [PollingLogNumber.DAS_Armed_via_software] = ActionType.DASArmed,
            [PollingLogNumber.DAS_Armed_via_reboot] = ActionType.DASArmed,
            [PollingLogNumber.DAS_Armed_via_badge] = ActionType.DASArmed,
            [PollingLogNumber.DAS_Armed_via_reboot_soft_reset_hard_reset] = ActionType.DASArmed,
            [PollingLogNumber.DAS_Armed_via_hard_reboot] = ActionType.DASArmed,
            [PollingLogNumber.DAS_Armed_via_loss_of_link] = ActionType.DASArmed,
            [PollingLogNumber.DAS_Armed_via_difference_between_pc_time_and_door_time] = ActionType.DASArmed,
            [PollingLogNumber.DAS_Armed_expired] = ActionType.DASArmed,
            [PollingLogNumber.DAS_Armed_via_xa] = ActionType.DASArmed,
            [PollingLogNumber.DAS_Armed_issue_1] = ActionType.DASArmed,
            [PollingLogNumber.DAS_Armed_issue_2] = ActionType.DASArmed,
            [PollingLogNumber.Input_Card_Access_Out] = ActionType.OutReader,
            [PollingLogNumber.Input_Card_Access_In] = ActionType.InReader,
            [PollingLogNumber.Input_Card_Access_Out_Limited_First_Unlock] = ActionType.OutReader,
            [PollingLogNumber.Input_Card_Access_In_Limited_First_Unlock] = ActionType.InReader,
            [PollingLogNumber.Input_Card_Not_Accepted_Input_Triggered] = ActionType.InReader,
            [PollingLogNumber.Input_Authorised_Card_Exit_Timezone] = ActionType.OutReader,
            [PollingLogNumber.Input_Authorised_Card_Entry] = ActionType.InReader,
            [PollingLogNumber.PIN_Access_In] = ActionType.InReader,
        };

        #endregion Members

        #region Enum

        /// <summary>
        /// Although marked Flags, the members are the consecutive values 0 to 6 rather than single
        /// bits, so they work as distinct codes and not as combinable bits. For example,
        /// InReaderNoAntiPassback | OutReader is 1 | 2 = 3, which is the same value as
        /// OutReaderNoAntiPassback.
        /// </summary>
        [System.Flags]
        public enum ActionType
        {
            /// <summary>
            /// InReader is 0, which is also the default value of the enum. HasFlag(InReader) is
            /// therefore true for every value, so an InReader check has to compare with ==.
            /// </summary>
            InReader = 0,
            InReaderNoAntiPassback = 1,
            OutReader = 2,
            OutReaderNoAntiPassback = 3,
            DASArmed = 4,
            StarInputInReader = 5,
            StarInputOutreader = 6,
        }

        #endregion Enum
    }
}
