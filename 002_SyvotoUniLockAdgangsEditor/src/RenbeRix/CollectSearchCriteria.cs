using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    /// <summary>
    /// Reads a search dialog's criteria as the search parameters that are stored with the log
    /// setup.
    /// </summary>
    public delegate List<LogSearchSetupParameter> CollectSearchCriteria();
}
