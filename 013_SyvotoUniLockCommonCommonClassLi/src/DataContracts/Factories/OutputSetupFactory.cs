/*
 * Builds a default output setup record for one output of a control point, setting only the high
 * description from localized resources. Outputs 1 to 4 and 9 to 11 get fixed texts. Every other
 * number gets a generic template.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.DataContracts.Factories
{
    public class OutputSetupFactory
    {
        public dbOutputOpsaetning GetDefault(long controlpointOid, byte output)
        {
            var defaultOutputSetup = new dbOutputOpsaetning
            {
                ObjectName = string.Empty,
                KPunkt_OID = controlpointOid,
                Udgang = output
            };
            switch (output)
            {
                case 1:
                    defaultOutputSetup.BeskrivelseHoej = UnilockResources.ObjectControlpoints_DoorUnlocked;
                    break;
                case 2:
                    defaultOutputSetup.BeskrivelseHoej = UnilockResources.ObjectControlpoints_SoundAlarm;
                    break;
                case 3:
                    defaultOutputSetup.BeskrivelseHoej = UnilockResources.ObjectControlpoints_AlarmPassCoupling;
                    break;
                case 4:
                    defaultOutputSetup.BeskrivelseHoej = UnilockResources.ObjectControlpoints_AlarmOutput;
                    break;
                case 9:
                    defaultOutputSetup.BeskrivelseHoej = UnilockResources.ObjectControlpoints_RedLED;
                    break;
                case 10:
                    defaultOutputSetup.BeskrivelseHoej = UnilockResources.ObjectControlpoints_GeenLED;
                    break;
                case 11:
                    defaultOutputSetup.BeskrivelseHoej = UnilockResources.ObjectControlpoints_YellowLED;
                    break;
                // Example: output 6 formats the generic template with 6. Outputs 5 to 8, 0 and 12
                // to 255 all land here.
                default:
                    defaultOutputSetup.BeskrivelseHoej = string.Format(UnilockResources.ObjectControlpoints_Output, output);
                    break;
            }
            return defaultOutputSetup;
        }
    }
}
