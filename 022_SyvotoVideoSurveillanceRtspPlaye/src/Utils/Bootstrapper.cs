/*
 * Parses arguments of the form name=value into a case-insensitive table, which is then read by
 * name. Parse fills the table in one pass over the arguments, and GetParamAsString throws when a
 * name is absent rather than returning null.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.VideoSurveillance.RtspPlayer.Utils
{
    public static class Bootstrapper
    {
        /// <summary>
        /// Command line of the form  name=value name=value ...  (a leading '-', '--' or '/' on a
        /// name is allowed; names are not case sensitive).
        /// </summary>
        public class CommandLineArgs
        {
            private readonly Dictionary<string, string> m_Params = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            public static CommandLineArgs Parse(string[] args)
            {
                var cmd = new CommandLineArgs();
                foreach (string arg in args)
                {
                    int split = arg.IndexOf('=');
                    // A split of -1 (no '=') or 0 (a leading '=') is rejected, so every name is
                    // non-empty before its prefix is trimmed.
                    if (split <= 0)
                        throw new ArgumentException("Argument is not of the form name=value: " + arg);

                    // Only the first '=' splits, so "a=b=c" gives name a and value "b=c". A
                    // repeated name overwrites the earlier value.
                    cmd.m_Params[arg.Substring(0, split).TrimStart('-', '/')] = arg.Substring(split + 1);
                }
                return cmd;
            }

            public string GetParamAsString(string name)
            {
                string value;
                if (!m_Params.TryGetValue(name, out value))
                    throw new ArgumentException("Missing argument: " + name);
                return value;
            }
        }
    }
}
