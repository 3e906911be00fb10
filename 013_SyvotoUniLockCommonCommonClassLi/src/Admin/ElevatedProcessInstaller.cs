/*
 * Runs the elevated helper executable for one task and turns its exit code into a
 * DatabaseOperation.Result. Run takes the task name and key/value pairs from a
 * ULElevatedProcessInstallerStartInfo, puts them on the command line through ElevatedProcess, and
 * blocks until the process exits. When the pairs overflow the command-line limit, it writes them
 * to an argument file and passes a UseArgumentFile flag instead. ElevatedUACProcess is static and
 * must name an existing file before Run is called, or the ElevatedProcess constructor throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.IO;
using Syvoto.SharedLibrary.TypeExtensions;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.Configuration;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.IO;
using Syvoto.UniLock.Common.Types.DbTypes;

namespace Syvoto.UniLock.Common.CommonClassLib.Admin
{
    public class ULElevatedProcessInstaller
    {
        public static string ElevatedUACProcess { get; set; }

        public ULElevatedProcessInstallerStartInfo InstallType { get; set; }

        public ULElevatedProcessInstaller(ULElevatedProcessInstallerStartInfo Type)
        {
            this.InstallType = Type;
        }

        public DatabaseOperation.Result Run()
        {
            // The task name goes first with an empty value, so it appears on the command line as a
            // bare token.
            ElevatedProcess process = new ElevatedProcess(ElevatedUACProcess);
            process.AddArgument(new KeyValuePair<string, string>(InstallType.Name, string.Empty));
            if (InstallType is IElevatedProcessArgumentInfo)
            {
                bool bTooManyArgsFound = false;
                IElevatedProcessArgumentInfo arguments = InstallType as IElevatedProcessArgumentInfo;
                foreach (KeyValuePair<string, string> kvPair in arguments.ArgumentList)
                {
                    // AddArgument appends the pair before checking the length, so the pair that
                    // fails is already on this process. That is why a new process is built below
                    // instead of reusing this one.
                    bTooManyArgsFound = !process.AddArgument(kvPair);
                    if (bTooManyArgsFound)
                    {
                        break;
                    }
                }
                if (bTooManyArgsFound)
                {
                    SyvotoTrace.Tracer.TraceInformation("UniLockAdmin::Main  Save arguments to argument file");

                    // The new command line holds only the task name and the UseArgumentFile flag.
                    // Every pair, including those already added to the old process, goes to the
                    // file written under the task name.
                    process = new ElevatedProcess(ElevatedUACProcess);
                    process.AddArgument(new KeyValuePair<string, string>(InstallType.Name, string.Empty));
                    process.AddArgument(new KeyValuePair<string, string>("UseArgumentFile", string.Empty));
                    UACArgumentFile.WriteArgumentFile(InstallType.Name, arguments.ArgumentList);
                }
            }

            int exitCode = 0;
            // A start that fails leaves exitCode at 22 (FunctionInterruptedByUser) after a
            // Win32Exception, such as a declined elevation, or at 0 after any other exception; that
            // 0 is reported as Failed, not Success.
            if (!process.StartProcessBlocking(out exitCode) && exitCode == 0)
            {
                exitCode = (int)DatabaseOperation.Result.Failed;
            }
            // The exit code is cast directly, so the helper's exit codes are read as
            // DatabaseOperation.Result values. A code with no matching member still casts without
            // error.
            return (DatabaseOperation.Result)exitCode;
        }
    } // ULElevatedProcessInstaller

    public abstract class ULElevatedProcessInstallerStartInfo
    {
        /// <summary>
        /// Subclasses may write this dictionary directly. Keys are compared case-sensitively, since
        /// it uses the default string comparer.
        /// </summary>
        protected Dictionary<string, string> m_ArgumentList;

        protected ULElevatedProcessInstallerStartInfo(string installTypeName)
        {
            this.Name = installTypeName;
            this.m_ArgumentList = new Dictionary<string, string>();
        }

        public string Name { get; set; }
        public Dictionary<string, string> ArgumentList { get { return m_ArgumentList; } }

        public void SetArgument(string argument, string value)
        {
            m_ArgumentList[argument] = value;
        }

        public void SetArguments(string argument, params string[] values)
        {
            this.SetArguments(argument, values.ToList());
        }

        /// <summary>
        /// Writes one key per value, named argument plus its index. For example, "accountname" with
        /// {"x","y"} gives accountname0 and accountname1. Indexed keys left by an earlier, longer
        /// call stay in the list.
        /// </summary>
        public void SetArguments(string argument, List<string> values)
        {
            for (int i = 0; i < values.Count; i++)
            {
                SetArgument(string.Format("{0}{1}", argument, i), values[i]);
            }
        }

        /// <summary>
        /// Returns the value trimmed, or null when the key is absent, because TryGetValue leaves it
        /// null.
        /// </summary>
        public string GetArgumentValue(string argument)
        {
            string value;
            if (m_ArgumentList.TryGetValue(argument, out value))
            {
                value = value.Trim();
            }
            return value;
        }
        /// <summary>
        /// Parses a single "key=value" token and returns the trimmed text between the first and
        /// second '=', so "a=b=c" gives "b". It returns null when there is no '='. Quotes are kept,
        /// so key="v" gives the quoted text.
        /// </summary>
        public static string GetArgumentValueStatic(string argument)
        {
            string value = null;
            if (argument.Contains('='))
            {
                value = argument.Split(new char[] { '=' })[1].Trim();
            }
            return value;
        }

        /// <summary>
        /// A null or empty value reads as false. Any other text goes to the ToBool extension with
        /// the double-quote character passed in.
        /// </summary>
        protected bool GetBoolArgument(string argument)
        {
            string argumentString = this.GetArgumentValue(argument);
            return !string.IsNullOrEmpty(argumentString) && argumentString.ToBool(new char[] { '"' });
        }
    }
}
