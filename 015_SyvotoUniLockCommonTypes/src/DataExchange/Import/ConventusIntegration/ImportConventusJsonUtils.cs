/*
 * Reads values out of deserialized webhook objects and turns them into keys, pin codes and period
 * data for the import. Most single values are fetched through `ObjectUtils.GetProperty` by
 * property name, and the `out` overloads return whether the read succeeded. Methods that take
 * `ConventusJsonEventBase` check the runtime type, trying accessor first and then booking, and
 * fall back to null, an empty list or false. `GetEventData` is the entry point for period data:
 * accessors only get a cancel flag and a name, while bookings get begin and end times chosen by
 * the unit's `UsingOpen` and `UsingClose` flags. The class keeps no state, so its methods can be
 * called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Objects;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration
{
    /// <summary>
    /// Has no fields; every method works only on its arguments.
    /// </summary>
    public class ImportConventusJsonUtils
    {
        //#########################################################################################
        #region Property

        public int GetUnitId(ConventusJsonUnit jsonUnit)
        {
            return ObjectUtils.GetProperty<ConventusJsonUnit, int>(jsonUnit, "Id");
        }
        
        /// <summary>
        /// Same read as the overload above, but reports through its return value whether the
        /// property could be read.
        /// </summary>
        public bool GetUnitId(out int unitId, ConventusJsonUnit jsonUnit)
        {
            return ObjectUtils.GetProperty<ConventusJsonUnit, int>(out unitId, jsonUnit, "Id");
        }
        
        public bool GetUsingOpen(ConventusJsonUnit jsonUnit)
        {
            return ObjectUtils.GetProperty<ConventusJsonUnit, bool>(jsonUnit, "UsingOpen");
        }

        public bool GetUsingClose(ConventusJsonUnit jsonUnit)
        {
            return ObjectUtils.GetProperty<ConventusJsonUnit, bool>(jsonUnit, "UsingClose");
        }

        /// <summary>
        /// Plain bookings give their int id as text (42 gives "42"), sub-bookings give their string
        /// `Id` unchanged, and any other booking type gives an empty string.
        /// </summary>
        public string GetPeriodId(ConventusJsonBookingBase jsonBookingBase)
        {
            var jsonBooking = jsonBookingBase as ConventusJsonBooking;
            if (jsonBooking != null)
            {
                return ObjectUtils.GetProperty<ConventusJsonBooking, int>(jsonBooking, "Id").ToString();
            }

            var jsonSubBooking = jsonBookingBase as ConventusJsonSubBooking;
            if (jsonSubBooking != null)
            {
                return ObjectUtils.GetProperty<ConventusJsonSubBooking, string>(jsonSubBooking, "Id");
            }

            return String.Empty;
        }

        /// <summary>
        /// Routes to the typed overload by runtime type; returns null for null or any other event
        /// type.
        /// </summary>
        public ConventusJsonMember GetMember(ConventusJsonEventBase jsonEvent)
        {
            var accessor = jsonEvent as ConventusJsonAccessor;
            if (accessor != null)
            {
                return GetMember(accessor);
            }

            var booking = jsonEvent as ConventusJsonBookingBase;
            if (booking != null)
            {
                return GetMember(booking);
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
        /// Never returns null: an event that is neither accessor nor booking gives an empty list.
        /// </summary>
        public List<ConventusJsonKey> GetKeys(ConventusJsonEventBase jsonEvent)
        {
            var accessor = jsonEvent as ConventusJsonAccessor;
            if (accessor != null)
            {
                return GetKeys(accessor);
            }
            var booking = jsonEvent as ConventusJsonBookingBase;
            if (booking != null)
            {
                return GetKeys(booking);
            }
            return new List<ConventusJsonKey>();
        }

        /// <summary>
        /// Gives a list of zero or one key, depending on whether `Key` could be read.
        /// </summary>
        public List<ConventusJsonKey> GetKeys(ConventusJsonAccessor jsonAccessor)
        {
            var jsonKeys = new List<ConventusJsonKey>();

            ConventusJsonKey jsonKey;
            if (ObjectUtils.GetProperty<ConventusJsonAccessor, ConventusJsonKey>(out jsonKey, jsonAccessor, "Key"))
            {
                jsonKeys.Add(jsonKey);
            }
            return jsonKeys;
        }

        /// <summary>
        /// Puts the `Keys` entries first and then the single `Key`; for `Keys` [A, B] and `Key` C
        /// the result is [A, B, C].
        /// </summary>
        public List<ConventusJsonKey> GetKeys(ConventusJsonBookingBase jsonBooking)
        {
            var jsonKeys = new List<ConventusJsonKey>();
            List<ConventusJsonKey> jsonKeysBook;
            if (ObjectUtils.GetProperty<ConventusJsonBookingBase, List<ConventusJsonKey>>(out jsonKeysBook, jsonBooking, "Keys"))
            {
                jsonKeys.AddRange(jsonKeysBook);
            }
            ConventusJsonKey jsonKey;
            if (ObjectUtils.GetProperty<ConventusJsonBookingBase, ConventusJsonKey>(out jsonKey, jsonBooking, "Key"))
            {
                jsonKeys.Add(jsonKey);
            }
            return jsonKeys;
        }

        public string GetPinCode(ConventusJsonKey jsonKey)
        {
            return ObjectUtils.GetProperty<ConventusJsonKey, string>(jsonKey, "Pin");
        }

        public bool TryGetBookingPin(ConventusJsonEventBase jsonEvent, out ConventusJsonKey jsonKeyBooking)
        {
            return this.TryGetBookingPin(this.GetKeys(jsonEvent), out jsonKeyBooking);
        }

        /// <summary>
        /// The booking pin is the first key whose `Key` is null or empty but whose `Pin` has text.
        /// For [{Key "x", Pin "1"}, {Key "", Pin "2"}] the second key is chosen. A null list yields
        /// null and false.
        /// </summary>
        public bool TryGetBookingPin(List<ConventusJsonKey> jsonKeys, out ConventusJsonKey jsonKeyBooking)
        {
            jsonKeyBooking = jsonKeys?.FirstOrDefault(k => String.IsNullOrEmpty(k.Key) && !string.IsNullOrEmpty(k.Pin));
            return jsonKeyBooking != null;
        }

        public bool ContainsBookingPin(ConventusJsonEventBase jsonEvent)
        {
            ConventusJsonKey jsonKeyBooking;
            return this.TryGetBookingPin(jsonEvent, out jsonKeyBooking);
        }

        /// <summary>
        /// Reads `Member` directly, so `jsonBooking` must not be null.
        /// </summary>
        public bool ContainsBookingMember(ConventusJsonBookingBase jsonBooking)
        {
            return jsonBooking.Member != null;
        }



        #region Get period
        //--------------------------

        public DateTime? GetPeriodBegin(bool usingOpen, ConventusJsonBookingBase jsonBooking)
        {
            // A null booking, or a chosen field that does not parse, gives null; there is no
            // fallback from `Open` to `Start`.
            if (jsonBooking != null)
            {
                if (usingOpen)
                {
                    DateTime dt;
                    if (DateTime.TryParse(jsonBooking.Open, out dt))
                    {
                        // Parsed values go through `ResetSeconds` before being returned, and the
                        // same is done for the end value below.
                        return dt.ResetSeconds();
                    }
                }
                else
                {
                    DateTime dt;
                    if (DateTime.TryParse(jsonBooking.Start, out dt))
                    {
                        return dt.ResetSeconds();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Mirror of `GetPeriodBegin`: `usingClose` picks `Close`, otherwise `End`, and a null
        /// booking or a field that does not parse gives null.
        /// </summary>
        public DateTime? GetPeriodEnd(bool usingClose, ConventusJsonBookingBase jsonBooking)
        {
            if (jsonBooking != null)
            {
                if (usingClose)
                {
                    DateTime dt;
                    if (DateTime.TryParse(jsonBooking.Close, out dt))
                    {
                        return dt.ResetSeconds();
                    }
                }
                else
                {
                    DateTime dt;
                    if (DateTime.TryParse(jsonBooking.End, out dt))
                    {
                        return dt.ResetSeconds();
                    }
                }
            }
            return null;
        }

        public bool GetEventData(out bool cancelled, out DateTime? periodBegin, out DateTime? periodEnd, out string periodName, out string periodId, ConventusJsonEventBase jsonEvent, ConventusJsonUnit jsonUnit)
        {
            // The out values are cleared first because C# requires every out parameter to be
            // assigned before any return, including the false return for unknown event types.
            cancelled = false;
            periodBegin = null;
            periodEnd = null;
            periodName = null;
            periodId = null;

            var jsonAccessor = jsonEvent as ConventusJsonAccessor;
            if (jsonAccessor != null)
            {
                return this.GetAccessorData(out cancelled, out periodBegin, out periodEnd, out periodName, out periodId, jsonAccessor);
            }
            var jsonBooking = jsonEvent as ConventusJsonBookingBase;
            if (jsonBooking != null)
            {
                return this.GetBookingData(out cancelled, out periodBegin, out periodEnd, out periodName, out periodId, jsonBooking, jsonUnit);
            }
            return false;
        }

        /// <summary>
        /// Accessors have no period, so begin, end and id stay null. When the unit name cannot be
        /// read it becomes "-", and that name fills the accessor description format string.
        /// </summary>
        public bool GetAccessorData(out bool cancelled, out DateTime? periodBegin, out DateTime? periodEnd, out string periodName, out string periodId, ConventusJsonAccessor jsonAccessor)
        {
            cancelled = false;
            periodBegin = null;
            periodEnd = null;
            periodName = null;
            periodId = null;

            if (jsonAccessor == null)
            {
                return false;
            }

            string unitName;
            if (!ObjectUtils.GetProperty<ConventusJsonUnit, string>(out unitName, jsonAccessor.Unit, "Name"))
            {
                unitName = "-";
            }

            cancelled = !jsonAccessor.Access;
            periodName = string.Format(UnilockResources.CONVENTUS_ACCESSOR_DESCRIPTION, unitName);

            return true;
        }

        /// <summary>
        /// Begin and end are chosen by the unit's open and close flags. The period id is worked out
        /// before the name because the description format uses it, followed by the booking text.
        /// </summary>
        public bool GetBookingData(out bool cancelled, out DateTime? periodBegin, out DateTime? periodEnd, out string periodName, out string periodId, ConventusJsonBookingBase jsonBooking, ConventusJsonUnit jsonUnit)
        {
            cancelled = false;
            periodBegin = null;
            periodEnd = null;
            periodName = null;
            periodId = null;

            if (jsonBooking == null)
            {
                return false;
            }

            cancelled = jsonBooking.Cancelled;
            periodBegin = this.GetPeriodBegin(this.GetUsingOpen(jsonUnit), jsonBooking);
            periodEnd = this.GetPeriodEnd(this.GetUsingClose(jsonUnit), jsonBooking);
            periodId = this.GetPeriodId(jsonBooking);
            periodName = string.Format(UnilockResources.CONVENTUS_BOOKING_DESCRIPTION, periodId, jsonBooking.BookingText);

            return true;
        }

        //--------------------------
        #endregion Get period



        public bool IsBooking(ConventusJsonEventBase jsonEvent)
        {
            // True for any booking subtype, sub-bookings included, and false for null.
            return jsonEvent is ConventusJsonBookingBase;
        }

        #endregion Property
        //#########################################################################################
    }
}
