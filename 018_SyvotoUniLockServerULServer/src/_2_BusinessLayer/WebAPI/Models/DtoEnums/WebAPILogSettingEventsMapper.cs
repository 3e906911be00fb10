/*
 * Translates alarm triggers between the domain enum and the web API log-setting enum, and also
 * turns a raw integer event index into the API enum. The two enum-based methods mirror each other
 * over six alarm triggers. Neither throws: anything they don't match becomes Unknown or None.
 * MapToDomain is written as an extension method on the API enum, while both MapToDto overloads are
 * plain static calls. The integer overload covers more events than the trigger enum has, such as
 * the exit-button, security-level and DAS events.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public static class WebAPILogSettingEventsMapper
    {
        /// <summary>
        /// ScreenAlarmTrigger.None and any value without a case both give Unknown, so this method
        /// never throws; passing the result to MapToDomain gives back None.
        /// </summary>
        public static WebAPILogSettingEvents MapToDto(ScreenAlarmTrigger ev)
        {
            switch (ev)
            {
                case ScreenAlarmTrigger.WrongPIN:
                    return WebAPILogSettingEvents.WrongPinCode;
                case ScreenAlarmTrigger.MultipleWrongPIN:
                    return WebAPILogSettingEvents.WrongPinCodeMultiple;
                case ScreenAlarmTrigger.RejectedPDKey:
                    return WebAPILogSettingEvents.KeyRejected;
                case ScreenAlarmTrigger.DoorNotClosed:
                    return WebAPILogSettingEvents.DoorNotclosed;
                case ScreenAlarmTrigger.DoorForcedOpen:
                    return WebAPILogSettingEvents.DoorForcedOpen;
                case ScreenAlarmTrigger.ChangeAcDc:
                    return WebAPILogSettingEvents.ChangeAcDc;
                case ScreenAlarmTrigger.None:
                    return WebAPILogSettingEvents.Unknown;
                default:
                    return WebAPILogSettingEvents.Unknown;
            }
        }

        /// <summary>
        /// API values that have no trigger counterpart fall through to default and become None, for
        /// example door_unlocked_by_exitbutton or the security-level events.
        /// </summary>
        public static ScreenAlarmTrigger MapToDomain(this WebAPILogSettingEvents ev)
        {
            switch (ev)
            {
                case WebAPILogSettingEvents.WrongPinCode:
                    return ScreenAlarmTrigger.WrongPIN;
                case WebAPILogSettingEvents.WrongPinCodeMultiple:
                    return ScreenAlarmTrigger.MultipleWrongPIN;
                case WebAPILogSettingEvents.KeyRejected:
                    return ScreenAlarmTrigger.RejectedPDKey;
                case WebAPILogSettingEvents.DoorNotclosed:
                    return ScreenAlarmTrigger.DoorNotClosed;
                case WebAPILogSettingEvents.DoorForcedOpen:
                    return ScreenAlarmTrigger.DoorForcedOpen;
                case WebAPILogSettingEvents.ChangeAcDc:
                    return ScreenAlarmTrigger.ChangeAcDc;
                case WebAPILogSettingEvents.Unknown:
                    return ScreenAlarmTrigger.None;
                default:
                    return ScreenAlarmTrigger.None;
            }
        }

        public static WebAPILogSettingEvents MapToDto(int ev)
        {
            // The input is shifted up by one before matching, so -1 maps to Unknown and 0 is the
            // first real event. For example, ev = 6 gives case 7, which is WrongPinCode. Any input
            // below -1 or above 11 lands in default and returns Unknown.
            switch (ev + 1)
            {
                case 0:
                    return WebAPILogSettingEvents.Unknown;
                case 1:
                    return WebAPILogSettingEvents.door_unlocked_by_exitbutton;
                case 2:
                    return WebAPILogSettingEvents.change_of_securitylevel;
                case 3:
                    return WebAPILogSettingEvents.locked_by_securitylevel_0;
                case 4:
                    return WebAPILogSettingEvents.locked_by_securitylevel_2;
                case 5:
                    return WebAPILogSettingEvents.locked_by_securitylevel_3;
                case 6:
                    return WebAPILogSettingEvents.DasFunction;
                case 7:
                    return WebAPILogSettingEvents.WrongPinCode;
                case 8:
                    return WebAPILogSettingEvents.WrongPinCodeMultiple;
                case 9:
                    return WebAPILogSettingEvents.KeyRejected;
                case 10:
                    return WebAPILogSettingEvents.DoorNotclosed;
                case 11:
                    return WebAPILogSettingEvents.DoorForcedOpen;
                case 12:
                    return WebAPILogSettingEvents.ChangeAcDc;
                default:
                    return WebAPILogSettingEvents.Unknown;
            }
        }
    }
}
