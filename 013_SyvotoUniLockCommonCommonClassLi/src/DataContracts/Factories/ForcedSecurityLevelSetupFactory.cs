/*
 * Builds a new dbForcedSecurityLevelSetup for one control point and setup id, setting only those
 * two properties; every call returns a separate object.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataContracts.Factories
{
    public class ForcedSecurityLevelSetupFactory
    {
        public dbForcedSecurityLevelSetup GetDefault(long controlpointOid, int setupId)
        {
            return new dbForcedSecurityLevelSetup
            {
                ControlpointOid = controlpointOid,
                SetupId = setupId
            };
        }
    }
}
