/*
 * Reads fields out of Conventus webhook event objects for import, and holds no state of its own.
 * Each entry point that takes a ConventusJsonEventBase checks the runtime type, accessor or
 * booking, and forwards to the matching typed overload. Anything else gives null, an empty list or
 * false. Many fields are read by property name through ObjectUtils.GetProperty. GetEventData is
 * the main path: it fills the caller's cancelled flag, period bounds, period name and period id,
 * and the booking branch draws on GetPeriodBegin, GetPeriodEnd and GetPeriodId.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Objects;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration
{
    public class ImportConventusJsonUtils
    {
        #region GetId()

        /// <summary>
        /// Reads the integer property named "Id" by name rather than through a typed member.
        /// </summary>
        public int GetUnitId(ConventusJsonUnit jsonUnit)
        {
            return ObjectUtils.GetProperty<ConventusJsonUnit, int>(jsonUnit, "Id");
        }


        /// <summary>
        /// Bookings carry an integer Id and sub-bookings a string Id, so both come back as a
        /// string; for example, a booking with Id 42 gives "42". Null and any other subtype give
        /// String.Empty. GetBookingData uses this value both as periodId and inside periodName.
        /// </summary>
        public string GetPeriodId(ConventusJsonBookingBase jsonBooking)
        {
            if (jsonBooking is ConventusJsonBooking)
            {
                return ObjectUtils.GetProperty<ConventusJsonBooking, int>(jsonBooking as ConventusJsonBooking, "Id").ToString();
            }
            else if (jsonBooking is ConventusJsonSubBooking)
            {
                return ObjectUtils.GetProperty<ConventusJsonSubBooking, String>(jsonBooking as ConventusJsonSubBooking, "Id");
            }
            else
                return String.Empty;
        }

        #endregion

        #region GetIds()
        /// <summary>
        /// The as casts give each call a static type, so the compiler picks the accessor or booking
        /// overload instead of recursing into this method. Null or any other event type yields
        /// null.
        /// </summary>
        public ConventusJsonMember GetMember(ConventusJsonEventBase jsonEvent)
        {
            if (jsonEvent is ConventusJsonAccessor)
            {
                return GetMember(jsonEvent as ConventusJsonAccessor);
            }
            else if (jsonEvent is ConventusJsonBookingBase)
            {
                return GetMember(jsonEvent as ConventusJsonBookingBase);
            }

            return null;
        }

        public ConventusJsonMember GetMember(ConventusJsonAccessor jsonAccessor)
        {
            return ObjectUtils.GetProperty<ConventusJsonAccessor, ConventusJsonMember>(jsonAccessor, "Member");
        }

        public ConventusJsonMember GetMember(ConventusJsonBookingBase jsonBooking)
        {
            return ObjectUtils.GetProperty<ConventusJsonBookingBase, ConventusJsonMember>(jsonBooking, "Member");
        }

        /// <summary>
        /// Uses the same dispatch as GetMember, but null or an unknown event type yields an empty
        /// list rather than null.
        /// </summary>
        public List<ConventusJsonKey> GetKeys(ConventusJsonEventBase jsonEvent)
        {
            if (jsonEvent is ConventusJsonAccessor)
            {
                return GetKeys(jsonEvent as ConventusJsonAccessor);
            }
            else if (jsonEvent is ConventusJsonBookingBase)
            {
                return GetKeys(jsonEvent as ConventusJsonBookingBase);
            }

            return new List<ConventusJsonKey>();
        }

        /// <summary>
        /// An accessor carries at most one key, so the result holds zero or one element. The key is
        /// added only when the out overload of GetProperty reports success.
        /// </summary>
        public List<ConventusJsonKey> GetKeys(ConventusJsonAccessor jsonAccessor)
        {
            List<ConventusJsonKey> varKeys = new List<ConventusJsonKey>();
            ConventusJsonKey jsonKey;
            if (ObjectUtils.GetProperty<ConventusJsonAccessor, ConventusJsonKey>(out jsonKey, jsonAccessor, "Key"))
            {
                varKeys.Add(jsonKey);
            }

            return varKeys;
        }

        /// <summary>
        /// A booking may carry both a Keys list and a single Key. Entries from Keys come first and
        /// the single Key is appended last, so Keys [A, B] plus Key C gives [A, B, C]. The result
        /// is a new list, so changing it leaves the booking's own Keys list as it was.
        /// </summary>
        public List<ConventusJsonKey> GetKeys(ConventusJsonBookingBase jsonBooking)
        {
            List<ConventusJsonKey> varKeys = new List<ConventusJsonKey>();
            List<ConventusJsonKey> jsonKeys;
            if (ObjectUtils.GetProperty<ConventusJsonBookingBase, List<ConventusJsonKey>>(out jsonKeys, jsonBooking, "Keys"))
            {
                varKeys.AddRange(jsonKeys);
            }

            ConventusJsonKey jsonKey;
            if (ObjectUtils.GetProperty<ConventusJsonBookingBase, ConventusJsonKey>(out jsonKey, jsonBooking, "Key"))
            {
                varKeys.Add(jsonKey);
            }

            return varKeys;
        }

        /// <summary>
        /// Reads the key's "Pin" property by name.
        /// </summary>
        public string GetPinCode(ConventusJsonKey jsonKey)
        {
            return ObjectUtils.GetProperty<ConventusJsonKey, string>(jsonKey, "Pin");
        }
        #endregion

        #region GetPeriods()
        /// <summary>
        /// Open takes precedence over Start; Start is tried only when Open is null or fails
        /// DateTime.TryParse under the current culture. The parsed value goes through ResetSeconds.
        /// A null booking, or two unparseable fields, gives null.
        /// </summary>
        public DateTime? GetPeriodBegin(ConventusJsonBookingBase jsonBooking)
        {
            if (jsonBooking != null)
            {
                DateTime start;
                if (DateTime.TryParse(jsonBooking.Open, out start))
                {
                    return start.ResetSeconds();
                }
                if (DateTime.TryParse(jsonBooking.Start, out start))
                {
                    return start.ResetSeconds();
                }
            }

            return null;
        }

        /// <summary>
        /// Mirrors GetPeriodBegin, with Close preferred over End.
        /// </summary>
        public DateTime? GetPeriodEnd(ConventusJsonBookingBase jsonBooking)
        {
            if (jsonBooking != null)
            {
                DateTime end;
                if (DateTime.TryParse(jsonBooking.Close, out end))
                {
                    return end.ResetSeconds();
                }
                if (DateTime.TryParse(jsonBooking.End, out end))
                {
                    return end.ResetSeconds();
                }
            }

            return null;
        }

        #endregion

        #region GetEvent
        /// <summary>
        /// Fills the five ref values from an accessor or a booking and returns true. For null or
        /// any other event type it returns false and leaves every ref value as the caller passed
        /// it.
        /// </summary>
        public bool GetEventData(ConventusJsonEventBase jsonEvent, ref bool cancelled, ref DateTime? periodBegin, ref DateTime? periodEnd, ref string periodName, ref string periodId)
        {
            if (jsonEvent is ConventusJsonAccessor)
            {
                return GetAccessorData(jsonEvent as ConventusJsonAccessor, ref cancelled, ref periodBegin, ref periodEnd, ref periodName, ref periodId);
            }
            else if (jsonEvent is ConventusJsonBookingBase)
            {
                return GetBookingData(jsonEvent as ConventusJsonBookingBase, ref cancelled, ref periodBegin, ref periodEnd, ref periodName, ref periodId);
            }

            return false;
        }

        public bool GetAccessorData(ConventusJsonAccessor jsonAccessor, ref bool cancelled, ref DateTime? periodBegin, ref DateTime? periodEnd, ref string periodName, ref string periodId)
        {
            if (jsonAccessor == null) return false;

            string varUnitName;
            // If the unit name can't be read, "-" is used so the formatted description still has a
            // value.
            if (!ObjectUtils.GetProperty<ConventusJsonUnit, string>(out varUnitName, jsonAccessor.Unit, "Name"))
            {
                varUnitName = "-";
            }

            // An accessor has no time window or period id, so those outputs are cleared, and an
            // access value of false is reported as cancelled.
            cancelled = !jsonAccessor.Access;
            periodBegin = null;
            periodEnd = null;
            periodId = null;
            periodName = String.Format(UnilockResources.CONVENTUS_ACCESSOR_DESCRIPTION, varUnitName);

            return true;
        }

        public bool GetBookingData(ConventusJsonBookingBase jsonBooking, ref bool cancelled, ref DateTime? periodBegin, ref DateTime? periodEnd, ref string periodName, ref string  periodId)
        {
            if (jsonBooking == null) return false;

            // periodId is worked out before periodName because the description format takes it as
            // its first argument, followed by the booking text.
            cancelled = jsonBooking.Cancelled;
            periodBegin = GetPeriodBegin(jsonBooking);
            periodEnd = GetPeriodEnd(jsonBooking);
            periodId = GetPeriodId(jsonBooking);
            periodName = String.Format(UnilockResources.CONVENTUS_BOOKING_DESCRIPTION, periodId, jsonBooking.BookingText);

            return true;
        }

        #endregion

        /// <summary>
        /// True for any subtype of ConventusJsonBookingBase, sub-bookings included; false for
        /// accessors and for null.
        /// </summary>
        public bool IsBooking(ConventusJsonEventBase jsonEvent)
        {
            return jsonEvent is ConventusJsonBookingBase;
        }
    }

}
