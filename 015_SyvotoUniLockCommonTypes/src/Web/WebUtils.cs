#region Using statements

#endregion Using statements

namespace Syvoto.UniLock.Common.Types.Web {
    public static class WebUtils {
        /// <summary>
        /// Returns the input unchanged unless it is null, in which case it returns "-"; an empty
        /// string stays empty.
        /// </summary>
        public static string SetValidString(this string str) {
            var text = "-";
            if (str != null) {
                text = str;
            }
            return text;
        }

        /// <summary>
        /// The value's text, or "-" for null (numbers such as a door's UInt16 fields).
        /// </summary>
        public static string SetValidString(this object value) {
            return SetValidString(value?.ToString());
        }
    }
}
