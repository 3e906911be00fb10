/*
 * Builds a default input setup record for one input of a control point, filling in the high and
 * low descriptions from localized resources. Inputs 1 and 2 get fixed door-related texts. Any
 * other input number is put into generic high and low templates.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.DataContracts.Factories
{
    public class InputSetupFactory
    {
        public dbInputOpsaetning GetDefault(long controlpointOid, byte input)
        {
            var defaultInputSetup = new dbInputOpsaetning
            {
                ObjectName = string.Empty,
                KPunkt_OID = controlpointOid,
                Indgang = input,
            };

            switch (input)
            {
                case 1:
                    defaultInputSetup.GaarHoejBeskrivelse = UnilockResources.ObjectControlpoints_OutPassEnabled;
                    defaultInputSetup.GaarLavBeskrivelse = UnilockResources.ObjectControlpoints_OutPassDisabled;
                    break;
                case 2:
                    defaultInputSetup.GaarHoejBeskrivelse = UnilockResources.ObjectControlpoints_DoorClosed;
                    defaultInputSetup.GaarLavBeskrivelse = UnilockResources.ObjectControlpoints_DoorOpen;
                    break;
                // Example: input 5 formats both the high and the low template with 5. Input 0 also
                // lands here, since input is a byte.
                default:
                    defaultInputSetup.GaarHoejBeskrivelse =
                            string.Format(UnilockResources.ObjectControlpoints_InputHigh, input);
                    defaultInputSetup.GaarLavBeskrivelse =
                            string.Format(UnilockResources.ObjectControlpoints_InputLow, input);
                    break;
            }
            return defaultInputSetup;
        }
    }
}
