using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// An object id stores the object type in the bits above bit 24 and a 24-bit sequence number
    /// below it.
    /// </summary>
    public static class UniLockOID
    {
        /// <summary>
        /// The object types by the names the OID descriptions use; each value is the type number
        /// that an OID of that type holds.
        /// </summary>
        public enum Type : uint
        {
            Person = (uint)UniLockObjectType.Person,
            Group = (uint)UniLockObjectType.PersonGruppe,
            Settings = (uint)UniLockObjectType.IndstillingsOmgivelse,
            Operator = (uint)UniLockObjectType.Operator,
            OperatorGroup = (uint)UniLockObjectType.OperatorGroup,
            TimeTable = (uint)UniLockObjectType.Tidstabel,
            KPoint = (uint)UniLockObjectType.KPunkt,
            TimeTableSafetyLevel = (uint)UniLockObjectType.SikkerhedsniveauTidstabel,
            SpecialDayCalendar = (uint)UniLockObjectType.SpecialdagsKalender,
            TimePeriod = (uint)UniLockObjectType.TidsPeriode,
            NoWorkPeriod = (uint)UniLockObjectType.UndtagelsesPeriode,
            Location = (uint)UniLockObjectType.Lokalitet,
            Restrictionperiod = (uint)UniLockObjectType.GyldighedsPeriode,
            Right = (uint)UniLockObjectType.AdgangsRettighed,
            Department = (uint)UniLockObjectType.Afdeling,
            DASGroup = (uint)UniLockObjectType.DASGruppe,
        }

        /// <summary>
        /// Gets the base OID.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        public static Int64 GetBaseOID(Int64 objectType) {
            // For example, type 3 gives a base of 3 << 24, which is 50331648.
            return (objectType << 24);
        }

        /// <summary>
        /// Gets the base OID.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        public static Int64 GetBaseOID(UniLockObjectType objectType) {
            return GetBaseOID(Convert.ToInt32(objectType));
        }

        /// <summary>
        /// Gets the last OID.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        public static Int64 GetLastOID(uint objectType) {
            // 16777215 is 2^24 - 1, so for type 3 the last id is 67108863 and each type owns
            // 16777216 ids.
            return GetBaseOID(objectType) + 16777215; 
        }

        /// <summary>
        /// Gets the last OID.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        public static Int64 GetLastOID(UniLockObjectType objectType)
        {
            return GetLastOID((uint)objectType);
        }

        /// <summary>
        /// Gets the type from OID.
        /// </summary>
        /// <param name="oid">The oid.</param>
        public static UniLockObjectType GetTypeFromOID(Int64 oid)
        {
            // Drops the low 24 sequence bits to recover the type; for example, 50331700 >> 24
            // gives 3.
            return (UniLockObjectType) (oid >> 24);
        }
    }
}
