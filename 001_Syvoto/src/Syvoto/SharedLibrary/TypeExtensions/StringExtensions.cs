using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;

namespace Syvoto.SharedLibrary.TypeExtensions
{
    /// <summary>
    /// Class: string type extensions
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Path separator character
        /// </summary>
        private const string PATH_SEPARATOR = @"\";

        /// <summary>
        /// Uri separator character
        /// </summary>
        private const string URI_SEPERATOR = "/";

        /// <summary>
        /// Converts a path to that used by windows UNC pathing.
        /// </summary>
        /// <param name="path">The path to convert.</param>
        /// <returns>The UNC flavored path.</returns>
        public static string ToUNCPath(this string path)
        {
            // Null or empty input is returned unchanged, with no WMI query made.
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }

            DirectoryInfo info = new DirectoryInfo(path);
            // The root "X:\" is trimmed to "X:", which is the form Win32_LogicalDisk uses in its
            // Name field.
            string root = info.Root.Name.Replace(PATH_SEPARATOR, string.Empty);

            // Single quotes are escaped so a root containing one cannot end the WQL string literal
            // early.
            string select = string.Format("SELECT * FROM Win32_LogicalDisk WHERE NAME = '{0}'", root.Replace("'", "\\'"));

            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(new ObjectQuery(select));
                foreach (ManagementObject share in searcher.Get())
                {
                    try
                    {
                        // ProviderName is set only for network drives, so local disks fall through
                        // and keep their drive-letter path.
                        if (string.Equals(share["Name"].ToString(), root, StringComparison.OrdinalIgnoreCase) && share["ProviderName"] != null)
                        {
                            // For example, "X:\data" with provider "\\server\share" becomes
                            // "\\server\share\data".
                            info = new DirectoryInfo(info.FullName.Replace(info.Root.Name, share["ProviderName"] + PATH_SEPARATOR));
                            break;
                        }
                    }
                    catch 
                    {
                        // skip this item.
                    }
                }
            }
            catch  
            {
                // swallow exception.
            }

            // On any WMI failure, or when no mapped drive matches, the original full path is
            // returned.
            return info.FullName;
        }
        /// <summary>
        /// The path as another machine reaches it on machineName: a UNC path stays as it is, a
        /// bare share name becomes \\machineName\share, a path on a mapped network drive its
        /// network path, and a local drive path its administrative share (\\machineName\C$\...)
        /// when useAdministrativeShare is set, else its full local path.
        /// </summary>
        public static string ToUNCPath(this string path, string machineName, bool useAdministrativeShare)
        {
            if (string.IsNullOrEmpty(path) || path.IsUNCPath())
            {
                return path;
            }

            if (!Path.IsPathRooted(path))
            {
                return PATH_SEPARATOR + PATH_SEPARATOR + machineName + PATH_SEPARATOR + path;
            }

            string networkPath = path.ToUNCPath();
            if (networkPath.IsUNCPath() || !useAdministrativeShare)
            {
                return networkPath;
            }

            string root = Path.GetPathRoot(networkPath);
            return PATH_SEPARATOR + PATH_SEPARATOR + machineName + PATH_SEPARATOR + root.Replace(":", "$").EnsurePathEnding() + networkPath.Substring(root.Length);
        }

            /// <summary>
        /// The path with one path separator at its end.
        /// </summary>
        public static string EnsurePathEnding(this string path)
        {
            return EnsureEnding(path, PATH_SEPARATOR);
        }

        /// <summary>
        /// The path without path separators at its end.
        /// </summary>
        public static string RemovePathEnding(this string path)
        {
            return path?.TrimEnd(PATH_SEPARATOR[0]);
        }

        public static string EnsureUriEnding(this string uri)
        {
            return EnsureEnding(uri, URI_SEPERATOR);
        }

        public static string RemoveUriEnding(this string uri)
        {
            return uri?.TrimEnd(URI_SEPERATOR[0]);
        }

        /// <summary>
        /// Joins the strings.
        /// </summary>
        public static string ConcatPerf(this string text, params string[] others)
        {
            return string.Concat(text, string.Concat(others));
        }

        /// <summary>
        /// Splits the text at each occurrence of the separator.
        /// </summary>
        public static string[] Split(this string text, string separator, StringSplitOptions options)
        {
            return text.Split(new[] { separator }, options);
        }

        /// <summary>
        /// Trims every string of the list, in place.
        /// </summary>
        public static void TrimAll(this List<string> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i] = list[i]?.Trim();
            }
        }

        /// <summary>
        /// True when both name the same file or folder (full paths compared without case and
        /// without a closing separator).
        /// </summary>
        public static bool IsSamePath(this string path, string otherPath)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(otherPath))
            {
                return string.IsNullOrEmpty(path) && string.IsNullOrEmpty(otherPath);
            }

            return string.Equals(Path.GetFullPath(path).RemovePathEnding(), Path.GetFullPath(otherPath).RemovePathEnding(),
                                 StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsUNCPath(this string path)
        {
            return !string.IsNullOrEmpty(path) && path.StartsWith(PATH_SEPARATOR + PATH_SEPARATOR, StringComparison.Ordinal);
        }

        /// <summary>
        /// At most maxLength characters of the text.
        /// </summary>
        public static string Truncate(this string text, int maxLength)
        {
            return text == null || text.Length <= maxLength ? text : text.Substring(0, maxLength);
        }

        /// <summary>
        /// A text that fits a database column of maxLength characters (null becomes empty).
        /// </summary>
        public static string MakeStringDbCompliant(this string text, int maxLength)
        {
            return (text ?? string.Empty).Truncate(maxLength);
        }

        /// <summary>
        /// The text without control characters (line breaks, tabs and the like).
        /// </summary>
        public static string RemoveIllegalCharacters(this string text)
        {
            return text == null ? null : new string(text.Where(c => !char.IsControl(c)).ToArray());
        }

        /// <summary>
        /// Turns the escape sequences written as text in resource strings (\n, \r, \t, \v) into
        /// the characters they stand for.
        /// </summary>
        public static string DefaultEscapeSequences(this string text)
        {
            return text?.Replace("\\r", "\r").Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\v", "\v");
        }

        /// <summary>
        /// The text on one line: line breaks, tabs and vertical tabs become single spaces.
        /// </summary>
        public static string RemoveEscapeSequences(this string text)
        {
            return text?.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ').Replace('\t', ' ').Replace('\v', ' ');
        }

        /// <summary>
        /// True when the text holds any of the characters; contained lists the ones found.
        /// </summary>
        public static bool ContainsInvalidChars(this string text, IEnumerable<char> invalidChars, out string contained)
        {
            contained = new string((text ?? string.Empty).Where(c => invalidChars != null && invalidChars.Contains(c)).Distinct().ToArray());
            return contained.Length > 0;
        }

        /// <summary>
        /// The text with upper and lower case swapped (as typed with Caps Lock on).
        /// </summary>
        public static string InvertCase(this string text)
        {
            return text == null ? null : new string(text.Select(c => char.IsUpper(c) ? char.ToLower(c) : char.ToUpper(c)).ToArray());
        }

        /// <summary>
        /// True for a non-empty name of letters, spaces, hyphens, apostrophes and periods.
        /// </summary>
        public static bool IsValidPersonName(this string name)
        {
            return !string.IsNullOrWhiteSpace(name) && name.All(c => char.IsLetter(c) || c == ' ' || c == '-' || c == '\'' || c == '.');
        }

        /// <summary>
        /// Reads "true"/"false" (any case, or 1/0) after trimming the given characters; anything
        /// else is false.
        /// </summary>
        public static bool ToBool(this string text, char[] trimChars = null)
        {
            string value = (trimChars == null ? text : text?.Trim(trimChars))?.Trim();
            if (bool.TryParse(value, out bool result))
            {
                return result;
            }

            return value == "1";
        }

        private static string EnsureEnding(string text, string ending)
        {
            if (text == null)
            {
                return null;
            }

            return text.EndsWith(ending, StringComparison.Ordinal) ? text : text + ending;
        }
}
}
