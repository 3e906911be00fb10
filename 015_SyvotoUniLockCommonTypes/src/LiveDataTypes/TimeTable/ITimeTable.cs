using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.TimeTable
{
    /// <summary>
    /// Bundles a time table definition with its periods and exposes the definition oid for lookups.
    /// </summary>
    public interface ITimeTable
    {
        /// <summary>
        /// gets the time peroids of this time table
        /// </summary>
        System.Collections.Generic.List<Syvoto.UniLock.Common.Types.DataContracts.DAO.dbTidsPeriode> Periods { get; }

        /// <summary>
        /// gets the time table definition
        /// </summary>
        Syvoto.UniLock.Common.Types.DataContracts.DAO.dbTidstabel Tidstabel { get; }

        /// <summary>
        /// gets the oid of the time table definition
        /// </summary>
        long OID { get; }
    }
}
