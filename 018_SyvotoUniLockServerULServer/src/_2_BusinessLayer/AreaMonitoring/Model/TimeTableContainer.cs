/*
 * Bundles a time table record with its periods and exceptions. Each property starts as an empty
 * instance, and ExpirationTimeCalculator looks up a container of this type by the area's
 * maximum-stay time table OID.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model
{
    public class TimeTableContainer
    {
        #region Properties

        public dbTidstabel TimeTable { get; set; } = new dbTidstabel();

        
        public List<dbTidsPeriode> TimeTablePeriods { get; set; } = new List<dbTidsPeriode>();

        
        public List<dbTidstabelUndtagelse> TimeTableExceptions { get; set; } = new List<dbTidstabelUndtagelse>();

        #endregion Properties
    }
}
