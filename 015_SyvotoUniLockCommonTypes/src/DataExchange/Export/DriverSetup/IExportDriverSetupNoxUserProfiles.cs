/*
 * A filter holding user profiles that each pair an OID with a profile id. Its queries return the
 * person group OIDs and an id lookup by person group OID. They also return long values for missing
 * profile ids, repeated ids, and profiles whose ids are in a given invalid set.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public interface IExportDriverSetupNoxUserProfiles : IFilterData
    {
        List<ExportDriverSetupNoxUserProfile> UserProfiles { get; set; }

        List<long> GetPersonGroupOids();

        NoxProfileIdByPersonGroupOidList GetProfileIdByPersonGroupOids();

        List<long> FindMissingProfileIds();

        List<DuplicatedValue<uint>> FindDuplicatedProfileIds();

        List<ExportDriverSetupNoxUserProfile> FindIllegalProfileIds(IEnumerable<uint> invalidProfileIds);
    }
}
