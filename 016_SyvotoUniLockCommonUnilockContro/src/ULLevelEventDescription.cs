using System.Text;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// The texts a security level is shown with: its code (the level's value as two hex digits,
    /// e.g. "12"), its name, and both together.
    /// </summary>
    public static class ULLevelEventDescription
    {
        public static string GetShortText(SecurityLevelType level)
        {
            return ((int)level).ToString("X2");
        }

        /// <summary>
        /// The level's name in words: "UL_LEVEL_EVENT_PIN_VALID" gives "Pin valid" and
        /// "NoLockHomePosition" gives "No lock home position".
        /// </summary>
        public static string GetLongText(SecurityLevelType level)
        {
            string name = level.ToString();
            const string prefix = "UL_LEVEL_EVENT_";
            if (name.StartsWith(prefix))
                name = name.Substring(prefix.Length);

            var words = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (c == '_')
                {
                    words.Append(' ');
                    continue;
                }
                // A capital after a small letter or digit starts a new word.
                if (i > 0 && char.IsUpper(c) && (char.IsLower(name[i - 1]) || char.IsDigit(name[i - 1])))
                    words.Append(' ');
                words.Append(words.Length == 0 ? c : char.ToLowerInvariant(c));
            }
            return words.ToString();
        }

        public static string GetCombinedText(SecurityLevelType level)
        {
            return GetShortText(level) + " - " + GetLongText(level);
        }
    }
}
