using System.Drawing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.WindowControl
{
    /// <summary>
    /// Keeps a window's position and size in the operator's settings for the window, under the
    /// "Form" object the window state is kept under as well.
    /// </summary>
    public static class OperatorSettingsFormBounds
    {
        private const string FormObject = "Form";

        public static void SaveFormBounds(this OperatorSettings settings, Rectangle bounds)
        {
            settings.SetLongValue(FormObject, "Left", bounds.Left);
            settings.SetLongValue(FormObject, "Top", bounds.Top);
            settings.SetLongValue(FormObject, "Width", bounds.Width);
            settings.SetLongValue(FormObject, "Height", bounds.Height);
        }

        /// <summary>
        /// Null when the settings hold no complete bounds (never saved), so the window keeps its
        /// own position.
        /// </summary>
        public static Rectangle? LoadFormBounds(this OperatorSettings settings)
        {
            long left, top, width, height;
            if (settings.TryGetLongValue(FormObject, "Left", out left) &&
                settings.TryGetLongValue(FormObject, "Top", out top) &&
                settings.TryGetLongValue(FormObject, "Width", out width) &&
                settings.TryGetLongValue(FormObject, "Height", out height))
            {
                return new Rectangle((int)left, (int)top, (int)width, (int)height);
            }
            return null;
        }
    }
}
