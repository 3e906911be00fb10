using System.Text;

namespace Syvoto.SharedLibrary.TypeExtensions
{
    /// <summary>
    /// Class: StringBuilder type extensions
    /// </summary>
    public static class StringBuilderExtensions
    {
        /// <summary>
        /// Appends a composite format string, formatted with the arguments, followed by a line terminator.
        /// </summary>
        public static StringBuilder AppendLine(this StringBuilder builder, string format, params object[] args)
        {
            return builder.AppendFormat(format, args).AppendLine();
        }
    }
}
