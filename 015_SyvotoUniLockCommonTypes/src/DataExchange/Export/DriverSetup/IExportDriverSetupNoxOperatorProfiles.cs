/*
 * Holds an operator name and its profiles, returns the ids of profiles of the given types, and
 * reports user codes used more than once.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public interface IExportDriverSetupNoxOperatorProfiles
    {
        string OperatorName { get; set; }

        List<ExportDriverSetupNoxOperatorProfile> OperatorProfiles { get; set; }

        IEnumerable<uint> GetOperatorProfileIds(params NoxOperatorProfileType[] profileTypes);

        List<DuplicatedValue<string>> FindDuplicatedUserCodes();
    }
}
