/*
 * Contract with a single check: whether a key is valid, given a ValidityValues setting and a list
 * of dbGyldighedsPeriode periods.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
  public interface IValidityPeriodManipulator
  {
    bool CheckKeyValid(ValidityValues validityManagement, List<dbGyldighedsPeriode> validityPeriods);
  }
}
