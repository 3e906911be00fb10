/*
 * Turns web requests into door and alarm commands by raising events with the lock id parsed from
 * hexadecimal text and the authenticated user. Each operation checks access first, storing the
 * user in m_ActiveUserInfo, then raises its event if anything is subscribed and answers Accepted;
 * a failed hex conversion or any other exception answers InternalError. The timed arming variant
 * also reads a "time" query parameter in HH:MM form and passes it on as a total number of minutes.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    using System;
    using System.Web;
    using RequestResults;
    using Poller;
    using SharedLibrary.Conversion;
    using SharedLibrary.Logging;
    using SharedLibrary.Web;

    public class OperationRequestHandler : BaseServiceRequestHandler, IOperationRequestHandler
    {
        /// <summary>
        /// Subscribers receive the lock id converted from hex and the requesting user;
        /// ArmAlarmTimed also receives the minutes before the user.
        /// </summary>
        public event Action<uint, UserInfo> UnlockDoor;
        public event Action<uint, UserInfo> ArmAlarm;
        public event Action<uint, UserInfo> UnarmAlarm;
        public event Action<uint, int, UserInfo> ArmAlarmTimed;

        public RequestResult OperationUnlock(string LID)
        {
            try
            {
                if (!CheckAccessGranted(out RequestResult accessResult, out m_ActiveUserInfo)) return accessResult;

                // The event runs synchronously, so exceptions thrown by subscribers are caught
                // below as well and reported as InternalError.
                UnlockDoor?.Invoke(ConvertUtil.HexStrToDec(LID), m_ActiveUserInfo);

                return new OperationResult(StatusIDEnum.Accepted);

            }
            catch
            {
                return new OperationResult(StatusIDEnum.InternalError);
            }
        }

        public RequestResult OperationArmAlarm(string LID)
        {
            try
            {
                if (!CheckAccessGranted(out RequestResult accessResult, out m_ActiveUserInfo)) return accessResult;
                                
                ArmAlarm?.Invoke(ConvertUtil.HexStrToDec(LID), m_ActiveUserInfo);

                return new OperationResult(StatusIDEnum.Accepted);
            }
            catch (Exception)
            {
                return new OperationResult(StatusIDEnum.InternalError);
            }
        }

        public RequestResult OperationUnarmAlarm(string LID)
        {
            try
            {
                if (!CheckAccessGranted(out RequestResult accessResult, out m_ActiveUserInfo)) return accessResult;

                UnarmAlarm?.Invoke(ConvertUtil.HexStrToDec(LID), m_ActiveUserInfo);

                return new OperationResult(StatusIDEnum.Accepted);
            }
            catch (Exception)
            {
                return new OperationResult(StatusIDEnum.InternalError);
            }
        }

        public RequestResult OperationArmAlarmTimed(string LID)
        {
            try
            {
                if (!CheckAccessGranted(out RequestResult accessResult, out m_ActiveUserInfo)) return accessResult;

                // When there is no current WCF operation context, no time is read, no event is
                // raised, and the reply is still Accepted.
                if (System.ServiceModel.Web.WebOperationContext.Current != null)
                {
                    string time = System.ServiceModel.Web.WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters["time"];

                    if (time != null)
                    {
                        if (!TimeFormatValid(time)) return new RequestResult(StatusIDEnum.BadRequest, $"Timeformat invalid (HH:MM) = '{time}'");

                        int hours;
                        int minutes;

                        // Example: "01:30" gives hours 1 and minutes 30, so 90 minutes are passed
                        // on; non-digit characters make int.Parse throw, which the catch answers
                        // with InternalError.
                        hours = int.Parse(time.Substring(0, 2));
                        minutes = int.Parse(time.Substring(3, 2));

                        ArmAlarmTimed?.Invoke(ConvertUtil.HexStrToDec(LID), hours * 60 + minutes, m_ActiveUserInfo);
                    }
                    else
                    {
                        return new RequestResult(StatusIDEnum.BadRequest, "Time parameter invalid (should be 'time=HH:MM')");
                    }
                }


                return new OperationResult(StatusIDEnum.Accepted);
            }
            catch (Exception)
            {
                return new OperationResult(StatusIDEnum.InternalError);
            }
        }

        /// <summary>
        /// Only the length of 5 and a colon at index 2 are checked here, so "12:45" passes and
        /// "1:45" fails; digits are left to the parsing in the caller.
        /// </summary>
        private bool TimeFormatValid(string time)
        {
            bool rc = false;

            if (time.Length == 5)
            {
                if (time.Substring(2, 1) == ":")
                {
                    rc = true;
                }
            }

            return rc;
        }
    }
}
