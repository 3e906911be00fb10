using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup
{
    /// <summary>
    /// Live Data print setup for timetables
    /// </summary>
    [DataContract(Namespace = Namespaces.Namespace)]
    public class LDPrintSetupTimetable : LDPrintSetupBasic
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oid">OId</param>
        /// <param name="pcName">PC Name</param>
        /// <param name="operatorOid">Operator Oid</param>
        /// <param name="filterMode">Print setup filter mode</param>
        /// <param name="selectedFieldIds">Selected field ids</param>
        public LDPrintSetupTimetable(long oid,
                                     string pcName,
                                     long operatorOid,
                                     PrintSetupFilterMode filterMode,
                                     IEnumerable<long> selectedFieldIds)
            : base(oid,
                   pcName,
                   operatorOid,
                   UniLockObjectType.Tidstabel,
                   filterMode,
                   selectedFieldIds)
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public LDPrintSetupTimetable()
            : this(0L,
                   string.Empty,
                   0L,
                   PrintSetupFilterMode.Unknown,
                   new List<long>() { 1L }) // "Benylt nu" ID = 1
        {
        }
    }
}
