/*
 * Translates DAS status codes from the poller message types into the Web API state enum and back,
 * one switch for each direction. Any value that neither switch lists throws
 * ArgumentOutOfRangeException with the parameter name and the offending value. The outbound
 * direction also takes the number that comes with the status code, because one status is split on
 * it. The inbound direction takes only the enum, so the two methods are not exact inverses.
 */
using System;
using static Syvoto.UniLock.Common.Types.PollerClientCommunication.DASMessage;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIDASStateMapper
    {
        /// <summary>
        /// Argument is read only for the Decoupled code; every other listed code maps one-to-one
        /// whatever its value.
        /// </summary>
        public static WebAPIDASState MapToDto(DASStatusCodes statusCode, uint argument)
        {
            switch (statusCode)
            {
                case DASStatusCodes.NotAvailable:       return WebAPIDASState.NotAvailable;
                case DASStatusCodes.NewFunction:        return WebAPIDASState.NewFunction;
                // A Decoupled code with a non-zero argument is reported as TimeShiftCoupled. For
                // example, (Decoupled, 5) gives TimeShiftCoupled while (Decoupled, 0) gives
                // Decoupled.
                case DASStatusCodes.Decoupled:
                    return argument > 0 
                                        ? WebAPIDASState.TimeShiftCoupled 
                                        : WebAPIDASState.Decoupled;
                case DASStatusCodes.BuyTimeEnds:        return WebAPIDASState.BuyTimeEnds;
                case DASStatusCodes.PreAlarmEnds:       return WebAPIDASState.PreAlarmEnds;
                // This is the same API value that a Decoupled code with a non-zero argument
                // produces, so both reach an API client as TimeShiftCoupled.
                case DASStatusCodes.CoupledTimeShift:   return WebAPIDASState.TimeShiftCoupled;
                case DASStatusCodes.DelayedCoupling:    return WebAPIDASState.DelayedCoupling;
                case DASStatusCodes.Coupled:            return WebAPIDASState.Coupled;
                case DASStatusCodes.NotActive:          return WebAPIDASState.NotActive;
                default:
                    throw new ArgumentOutOfRangeException(nameof(statusCode), statusCode, null);
            }
        }
        /// <summary>
        /// There is no argument here, so TimeShiftCoupled always comes back as CoupledTimeShift. A
        /// state that came from Decoupled with a non-zero argument therefore does not return as
        /// Decoupled.
        /// </summary>
        public static DASStatusCodes MapToDomain(WebAPIDASState statusCode)
        {
            switch (statusCode)
            {
                case WebAPIDASState.NotAvailable:
                    return DASStatusCodes.NotAvailable;
                case WebAPIDASState.NewFunction: 
                    return DASStatusCodes.NewFunction;
                case WebAPIDASState.Decoupled: 
                    return DASStatusCodes.Decoupled;
                case WebAPIDASState.BuyTimeEnds: 
                    return DASStatusCodes.BuyTimeEnds;
                case WebAPIDASState.PreAlarmEnds: 
                    return DASStatusCodes.PreAlarmEnds;
                case WebAPIDASState.TimeShiftCoupled: 
                    return DASStatusCodes.CoupledTimeShift;
                case WebAPIDASState.DelayedCoupling: 
                    return DASStatusCodes.DelayedCoupling;
                case WebAPIDASState.Coupled: 
                    return DASStatusCodes.Coupled;
                case WebAPIDASState.NotActive: 
                    return DASStatusCodes.NotActive;

                default:
                    throw new ArgumentOutOfRangeException(nameof(statusCode), statusCode, null);
            }
        }
    }
}
