using System.Collections.Generic;
using System.Linq;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    /// <summary>
    /// A Dictionary based wrapper class for the NoxProfileIdByPersonGroupOid list, 
    /// that returns the NOX profie id depending on persongroup priority etc.
    /// </summary>
    public class NoxProfileIdByPersonGroupOidList
    {
        public NoxProfileIdByPersonGroupOidList(IDictionary<long, uint> source) 
        {             
            // Copies the source, so later changes to it do not affect lookups. The Dictionary
            // constructor throws on a null source.
            ProfileIds = new Dictionary<long, uint>(source);
        }

        public NoxProfileIdByPersonGroupOidList(IEnumerable<IExportDriverSetupNoxUserProfile> source)
            : this(source.ToDictionary(s => s.OID, s => s.ProfileId)) 
        {
        }

        public NoxProfileIdByPersonGroupOidList(IExportDriverSetupNoxUserProfiles source)
            : this(source.UserProfiles)
        {
        }

        /// <summary>
        /// Dictionary with PersonGroupOid as key.
        /// </summary>
        public Dictionary<long, uint> ProfileIds { get; private set; }


        /// <summary>
        /// Searches dict, using provided, prioritised, list of person group oids.
        /// </summary>
        public bool GetProfileIdForHighestPriorityPersonGroupOid(out uint profileId, IEnumerable<long> prioritisedPersonGroupOids)
        {
            bool retVal = false;
            profileId = 0;

            // The loop stops at the first match, so earlier oids take precedence. With
            // oids [5, 9] both present, the profile of 5 is returned. An empty sequence or no
            // match returns false with profileId 0.
            foreach (var personGroupOid in prioritisedPersonGroupOids)
            {
                if (ProfileIds.ContainsKey(personGroupOid))
                {
                    profileId = ProfileIds[personGroupOid];
                    retVal = true;
                    break;
                }
            }

            return retVal;
        }
    }
}
