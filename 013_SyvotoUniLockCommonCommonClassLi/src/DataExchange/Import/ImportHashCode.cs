/*
 * Computes hash values over imported person and person-group data so a caller can tell whether
 * anything changed. Each item overload hashes only selected fields. Collection overloads combine
 * the item values; keys are first ordered by key number and exception containers are sorted in
 * place, while other collections keep their given order. The two composite overloads catch any
 * exception, trace it and return null. AreEqual treats null as unequal, so a failed hash always
 * counts as different.
 */
using System.Collections.Generic;
using System.Linq;

using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    public static class ImportHashCode
    {
        public static HashCode Get(dbPerson person, LDPersonMasterData personMasterData, IEnumerable<dbNoegle> personKeys, IEnumerable<dbGyldighedsPeriode> personValidityPeriods, IEnumerable<dbPersonDirectAccessRight> personDirectAccessRights, IEnumerable<PersonGroupMembership> personGroupMemberships)
        {
            try
            {
                var hashCode = new HashCode();
                hashCode.Add(Get(person));
                hashCode.Add(Get(personMasterData));
                hashCode.Add(Get(personKeys));
                hashCode.Add(Get(personValidityPeriods));
                hashCode.Add(Get(personDirectAccessRights));
                hashCode.Add(Get(personGroupMemberships));
                return hashCode;
            }
            catch (System.Exception e)
            {
                // The exception is only traced, and null is returned in place of a hash.
                SyvotoTrace.Tracer.TraceError("ImportHashCode::Get  person  Exception  {0}", e.ToString());
            }
            return null;
        }

        /// <summary>
        /// Only these six fields feed the value, so changes to any other person field are not
        /// detected.
        /// </summary>
        public static int Get(dbPerson person)
        {
            return new HashCode(
                person.ObjectName,
                person.Note,
                person.PINKode,
                person.PINKodeAktiv,
                person.GyldighedsStyring,
                person.Kortdesign_OID
            ).Value;
        }

        public static int Get(LDPersonMasterData personMasterData)
        {
            var hashCode = new HashCode();
            // Each entry adds its field number and text as a pair, in the order the master data
            // enumerates them.
            foreach (KeyValuePair<MasterDataFieldNumber, string> data in personMasterData)
                hashCode.Add(new object[] { data.Key, data.Value });
            return hashCode.Value;
        }

        public static int Get(IEnumerable<dbNoegle> personKeys)
        {
            // Ordering by key number makes the value independent of the order in which keys are
            // supplied.
            return new HashCode(personKeys.OrderBy(x => x.NoegleNummer).Select(Get)).Value;
        }

        public static int Get(dbNoegle personKey)
        {
            // Null and empty key data both map to KEY_DATA_EMPTY, so they hash alike.
            return new HashCode(
                personKey.NoegleNummer,
                personKey.NoegleType,
                string.IsNullOrEmpty(personKey.NoegleData) ? dbNoegle.KEY_DATA_EMPTY : personKey.NoegleData,
                personKey.NoegleTekst,
                personKey.Aktiv
            ).Value;
        }

        public static int Get(IEnumerable<dbGyldighedsPeriode> personValidityPeriods)
        {
            return new HashCode(personValidityPeriods.Select(Get)).Value;
        }

        public static int Get(dbGyldighedsPeriode personValidityPeriod)
        {
            return new HashCode(
                personValidityPeriod.FromDateTime,
                personValidityPeriod.ToDateTime,
                personValidityPeriod.Description
            ).Value;
        }

        public static int Get(IEnumerable<dbPersonDirectAccessRight> personDirectAccessRights)
        {
            return new HashCode(personDirectAccessRights.Select(Get)).Value;
        }

        public static int Get(dbPersonDirectAccessRight personDirectAccessRight)
        {
            return new HashCode(
                personDirectAccessRight.ControlPointOid,
                personDirectAccessRight.TimeTableOid
            ).Value;
        }

        public static int Get(IEnumerable<PersonGroupMembership> personGroupMemberships)
        {
            return new HashCode(personGroupMemberships.Select(Get)).Value;
        }

        public static int Get(PersonGroupMembership personGroupMembership)
        {
            // A missing shared exception period id is hashed as 0 through GetValueOrDefault, the
            // same as an explicit 0.
            var hashCode = new HashCode(
                personGroupMembership.Priority,
                personGroupMembership.GroupOid,
                personGroupMembership.ValidityPeriodType,
                personGroupMembership.SharedExceptionPeriodId.GetValueOrDefault()
            );
            hashCode.Add(Get(personGroupMembership.ExceptionContainer));
            return hashCode.Value;
        }

        public static int Get(dbSharedExceptionPeriod sharedExceptionPeriod)
        {
            var hashCode = new HashCode(sharedExceptionPeriod.Note);
            hashCode.Add(Get(sharedExceptionPeriod.ExceptionContainer));
            return hashCode.Value;
        }

        public static int Get(Types.DataContracts.ExceptionPeriods.ExceptionPeriodsContainer exceptionPeriodsContainer)
        {
            var hashCode = new HashCode();
            // A null or empty container adds nothing and yields the value of an empty HashCode.
            // Otherwise the caller's container is sorted in place before hashing.
            if (exceptionPeriodsContainer != null && exceptionPeriodsContainer.Elements.Any())
            {
                exceptionPeriodsContainer.Sort();
                hashCode.Add(exceptionPeriodsContainer.Elements.Select(Get));
            }
            return hashCode.Value;
        }

        /// <summary>
        /// Identification is not part of the value; only begin, end and name are.
        /// </summary>
        public static int Get(dbException exception)
        {
            return new HashCode(
                exception.PeriodBegin,
                exception.PeriodEnd,
                exception.PeriodName
            ).Value;
        }

        /// <summary>
        /// This is the group counterpart of the person overload, covering group fields and
        /// control-point access rights.
        /// </summary>
        public static HashCode Get(dbPersonGruppe personGroup, IEnumerable<dbGroupControlPointAccessRight> groupControlPointAccessRights)
        {
            try
            {
                var hashCode = new HashCode();
                hashCode.Add(Get(personGroup));
                hashCode.Add(Get(groupControlPointAccessRights));
                return hashCode;
            }
            catch (System.Exception e)
            {
                SyvotoTrace.Tracer.TraceError("ImportHashCode::Get  personGroup  Exception  {0}", e.ToString());
            }
            return null;
        }

        public static int Get(dbPersonGruppe personGroup)
        {
            return new HashCode(
                personGroup.ObjectName,
                personGroup.Note,
                personGroup.GruppeType
            ).Value;
        }

        public static int Get(IEnumerable<dbGroupControlPointAccessRight> groupControlPointAccessRights)
        {
            return new HashCode(groupControlPointAccessRights.Select(Get)).Value;
        }

        public static int Get(dbGroupControlPointAccessRight groupControlPointAccessRight)
        {
            return new HashCode(
                groupControlPointAccessRight.ControlPointOid,
                groupControlPointAccessRight.TimeTableOid
            ).Value;
        }

        public static bool AreEqual(HashCode hashCodeA, HashCode hashCodeB)
        {
            try
            {
                // A null on either side, including both, yields false. Otherwise the result comes
                // from the HashCode type's == operator.
                return hashCodeA != null && hashCodeB != null && hashCodeA == hashCodeB;
            }
            catch (System.Exception e)
            {
                SyvotoTrace.Tracer.TraceError("ImportHashCode::AreNotEqual  Exception  {0}", e.ToString());
            }
            return false;
        }
    }
}
