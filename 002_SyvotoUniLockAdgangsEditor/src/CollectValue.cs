using System.Windows.Forms;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Result of collecting an object window's input into the object being edited; Ok (0) lets the
    /// next collector run, any other value names the input that failed.
    /// </summary>
    public static class CollectValue
    {
        public enum CollectResult
        {
            Ok = 0,
            Error,
            KPunktId,
            KPunktDas,
            KPunktInput,
            KPunktOutput,
            KPunktLog,
            KPunktSecurity,
            KPunktSupervision,
            ControlPointScreenAlarms,
            AreaMaxiMaximumStayTimeZero,
            PersonPinOutsideBounds
        }

        public static bool IsOk(CollectResult result)
        {
            return result == CollectResult.Ok;
        }

        /// <summary>
        /// Tells the operator which input could not be collected.
        /// </summary>
        public static void ShowCollectMessage(CollectResult result)
        {
            string message;
            switch (result)
            {
                case CollectResult.Ok:
                    return;
                case CollectResult.KPunktId:
                    message = AdgangsEditorResources.ObjectControlpoints_IDError;
                    break;
                case CollectResult.AreaMaxiMaximumStayTimeZero:
                    message = AdgangsEditorResources.ObjectArea_AreaMaxiMaximumStayTimeZero;
                    break;
                case CollectResult.PersonPinOutsideBounds:
                    message = AdgangsEditorResources.ObjectPerson_PinToHigh;
                    break;
                default:
                    message = string.Format("{0} ({1})", AdgangsEditorResources.Global_CollectError, result);
                    break;
            }
            UMessageBox.Show(message, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
