/*
 * Wraps an LDPerson whose StamData carries a user number under a caller-chosen
 * MasterDataFieldNumber, and treats two such persons as equal exactly when their user numbers
 * match. Construction fails with PersonDoesNotHaveNortecUserNumberException when that entry is
 * absent. Callers can test first with IsUserNumberIncluded, against either a dbStamdata list or an
 * LDPersonMasterData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes
{
    /// <summary>
    /// An ArgumentException, so catch blocks for ArgumentException also catch it.
    /// </summary>
    public class PersonDoesNotHaveNortecUserNumberException : ArgumentException
    {
        public PersonDoesNotHaveNortecUserNumberException(String message):base(message)
        {

        }

    }
    public class LDNortecPerson : LDPerson, IEquatable<LDNortecPerson>
    {
        private string m_UserNumber = string.Empty;
        public LDNortecPerson(LDPerson Person, MasterDataFieldNumber UserNumberField) : base(Person)
        {
            if (Person == null)
            {
                throw new ArgumentNullException();
            }
            if (Person.StamData == null)
            {
                throw new ArgumentNullException();
            }
            // Takes the value of the first entry whose key equals UserNumberField; a null result,
            // from no matching entry or from a null value, raises the exception below.
            string UserNumber = Person.StamData.Where(s => s.Key == UserNumberField).Select(s => s.Value).FirstOrDefault();
            if (UserNumber != null)
            {
                m_UserNumber = UserNumber;
            }
            else
            {
                throw new PersonDoesNotHaveNortecUserNumberException("Usernumber not included in stamdata. Can not create LDNortecPerson");
            }
        }
        public string UserNumber
        {
            get { return m_UserNumber; }
        }
        /// <summary>
        /// Hash and Equals use only UserNumber, so persons with the same number but different names
        /// collide and compare equal.
        /// </summary>
        public override int GetHashCode()
        {
            return this.UserNumber.GetHashCode();
        }

        public bool Equals(LDNortecPerson other)
        {
            // Compares user numbers; a null argument is never equal.
            return (other != null && string.Equals(this.UserNumber, other.UserNumber));
        }

        public override string ToString()
        {
            return this.UserNumber + ": " + this.Name;
        }

        public static bool IsUserNumberIncluded(List<dbStamdata> Stamdata, MasterDataFieldNumber UserNumber)
        {
            List<MasterDataFieldNumber> StamdataFieldNumbers = Stamdata.Select(s => s.FieldNumber).ToList();
            return IsUserNumberIncluded(StamdataFieldNumbers, UserNumber);
        }
        public static bool IsUserNumberIncluded(LDPersonMasterData Stamdata, MasterDataFieldNumber UserNumber)
        {
            List<MasterDataFieldNumber> StamdataFieldNumbers = Stamdata.Keys.ToList();
            return IsUserNumberIncluded(StamdataFieldNumbers, UserNumber);
        }
        /// <summary>
        /// Any() is true when at least one field number matches; an empty list gives false.
        /// </summary>
        private static bool IsUserNumberIncluded(List<MasterDataFieldNumber> StamdataFieldNumbers, MasterDataFieldNumber UserNumber)
        {
            return StamdataFieldNumbers.Where(fieldNo => fieldNo == UserNumber).Any();
        }

    }
}
