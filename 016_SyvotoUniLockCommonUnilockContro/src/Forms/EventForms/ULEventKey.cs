using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.HashCodeCalculation;

namespace Syvoto.UniLock.Common.UnilockControls.Forms.EventForms
{
    /// <summary>
    /// Represents a single event call key for a list of allocated events assigned for each entry in the day view.
    /// </summary>
    public class ULEventKey : IComparable, IEquatable<ULEventKey>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ULEventKey"/> class. 
        /// </summary>
        public ULEventKey(CalendarPeriodType day, DateTime time)
        {
            Day = day;
            Time = time;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Day and Time are set only in the constructor, which keeps the hash stable while the key
        /// sits in a dictionary.
        /// </summary>
        public CalendarPeriodType Day { get; private set; }

        public DateTime Time { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns an integer indicating the order of the event keys.
        /// </summary>
        /// <param name="obj">The event key to compare to.</param>
        /// <returns>-1 if this event key is earlier in the week or when they are on the same day, then in the timeframe. 0 for keys that are equal.
        /// 1 if this event key is later in the week or when they are on the same day, then in the timeframe.</returns>
        public int CompareTo(object obj)
        {
            // A null argument fails this test as well, so it throws rather than sorting first or
            // last.
            if (obj is ULEventKey)
            {
                ULEventKey key = obj as ULEventKey;
                // Compare the day of the week                
                int result = this.Day.CompareTo(key.Day);
                // Day decides the order and Time only breaks ties, so day order follows the
                // underlying enum values of CalendarPeriodType.
                if (result == 0)
                {
                    // If they are the same day we compare the time of day
                    return this.Time.CompareTo(key.Time);
                }
                else
                {
                    // Otherwise we return the day of the week comparison which helps the list to be ordered
                    return result;
                }
            }
            else
            {
                throw new ArgumentException("Argumenttype is not supported!");
            }
        }

        #region IEquatable<ULEventKey> Members

        public bool Equals(ULEventKey other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Two keys count as equal exactly when their hash codes over Day and Time match, so
            // Equals and GetHashCode must change together.
            return this.GetHashCode() == other.GetHashCode();
        }

        #endregion IEquatable<ULEventKey> Members

        #endregion Methods

        #region System.Object overrides
        
        /// <summary>
        /// Calculates the equality of two ULEventKey objects.
        /// </summary>
        /// <param name="obj">The event key to check for equality.</param>
        /// <returns>True if the passed event key comparison object is equal to this event key.
        /// False if the passed event key comparison object is not equal to this event key.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Any object that is not a ULEventKey becomes null here and so is never equal.
            return this.Equals(obj as ULEventKey);
        }

        /// <summary>
        /// Calculates the hash code for this object, which is based on the
        /// day and time of day.
        /// Two object with the same hash code are considered the same.
        /// </summary>
        /// <returns>A hash code value representing this object.</returns>
        public override int GetHashCode()
        {
            return new HashCode(this.Day, this.Time).Value;
        }
        #endregion System.Object overrides       
    }
}
