/*
 * Decides whether a person is within a valid period right now. The result is true if the license
 * lacks the validity right or the person is always allowed. When periods are set, it is true only
 * while the current time falls inside one of the person's periods. Any other control value gives
 * false.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;

namespace Syvoto.UniLock.Common.CommonClassLib.ValidityPeriods
{
    public static class ValidityPeriodCalculator
    {
        public static bool CheckValid(LDPerson person)
        {
            return CheckValid(person.GyldighedsStyring, person.ValidityPeriods);
        }

        public static bool CheckValid(ValidityValues validityControl, List<dbGyldighedsPeriode> validityPeriods)
        {
            bool validityEnabled = ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.Validity, false);
            bool retVal = false;

            if(!validityEnabled)
            {
                retVal = true;
            }
            else if(validityControl == ValidityValues.AlwaysAllowed)
            {
                retVal = true;
            }
            else if(validityControl == ValidityValues.ValidityPeriodSet)
            {
                retVal = CheckCurrentGyldighed(validityPeriods);
            }
            return retVal;
        }

        private static bool CheckCurrentGyldighed(List<dbGyldighedsPeriode> validityPeriods)
        {
            DateTime now = DateTime.Now;
            bool periodAllowed = false;

            // A null or empty list means no valid period, so the result is false.
            if(validityPeriods != null)
            {
                foreach(dbGyldighedsPeriode period in validityPeriods)
                {
                    // Both ends are inclusive and local time is used, so a period from 08:00 to
                    // 16:00 still accepts exactly 16:00.
                    if(period.FromDateTime <= now && now <= period.ToDateTime)
                    {
                        periodAllowed = true;
                        break;
                    }
                }
            }
            return periodAllowed;
        }
    }
}
