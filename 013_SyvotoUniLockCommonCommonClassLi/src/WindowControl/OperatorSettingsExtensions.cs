/*
 * Saves a window's bounds as four long values under the "Form" settings object and reads them back
 * as a Rectangle; LoadFormBounds reads the same four keys SaveFormBounds writes.
 */
using System.Drawing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.WindowControl
{
    /// <summary>
    /// Stores a window's position and size in its operator settings, under the "Form" object.
    /// </summary>
    public static class OperatorSettingsExtensions
    {
        private const string FormObjectName = "Form";

        /// <summary>
        /// Stores width and height, not right and bottom, so a rectangle at (10, 20) of size
        /// 800×600 is kept as 10, 20, 800, 600.
        /// </summary>
        public static void SaveFormBounds(this OperatorSettings operatorSettings, Rectangle bounds)
        {
            operatorSettings.SetLongValue(FormObjectName, "Left", bounds.Left);
            operatorSettings.SetLongValue(FormObjectName, "Top", bounds.Top);
            operatorSettings.SetLongValue(FormObjectName, "Width", bounds.Width);
            operatorSettings.SetLongValue(FormObjectName, "Height", bounds.Height);
        }

        /// <summary>
        /// The stored bounds, or null when the settings hold none.
        /// </summary>
        public static Rectangle? LoadFormBounds(this OperatorSettings operatorSettings)
        {
            // The && stops at the first missing key, so a partial set of values gives null, not a
            // half-filled rectangle.
            if (operatorSettings.TryGetLongValue(FormObjectName, "Left", out long left) &&
                operatorSettings.TryGetLongValue(FormObjectName, "Top", out long top) &&
                operatorSettings.TryGetLongValue(FormObjectName, "Width", out long width) &&
                operatorSettings.TryGetLongValue(FormObjectName, "Height", out long height))
            {
                // Values written by SaveFormBounds came from int fields, so the casts return them
                // as they were.
                return new Rectangle((int)left, (int)top, (int)width, (int)height);
            }

            return null;
        }
    }
}
