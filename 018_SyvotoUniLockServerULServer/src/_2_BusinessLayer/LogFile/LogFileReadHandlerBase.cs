/*
 * Finds and reads log files kept in history subfolders, where each subfolder's name becomes a
 * LogFileToken. GetAvailableTokens scans every subfolder for a file whose name, without any
 * ULTEMP__ prefix, matches the setup's pattern. GetLogFile resolves a token, or the last available
 * token when none is given, to the first matching file in that folder. Read chains setup
 * validation, file lookup and a type-specific reader from the factory, and stops at the first step
 * that fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.HistoryFolder;
using Syvoto.UniLock.Common.CommonClassLib.LogFile;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.LogFile.Setup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogFile
{
    //====================================================================
    // CLASS
    //====================================================================
    public abstract class LogFileReadHandlerBase : ILogFileReadHandler
    {
        //====================================================================
        // PRIVATE MEMBERS
        //====================================================================
        protected readonly IHistoryFolderHandler HistoryFolderHandler;
        /// <summary>
        /// Supplies the reader for the log file type detected in Read(out LogFileRoot, FileInfo).
        /// </summary>
        private readonly ILogFileFactory m_LogFileFactory;

        //====================================================================
        // CTOR
        //====================================================================
        protected LogFileReadHandlerBase(
            IHistoryFolderHandler historyFolderHandler,
            ILogFileFactory logFileFactory
            )
        {
            HistoryFolderHandler = historyFolderHandler;
            m_LogFileFactory = logFileFactory;
        }

        //====================================================================
        // PUBLIC METHODS
        //====================================================================

        public bool GetAvailableTokens(out List<LogFileToken> tokens, LogFileSetupBase setup)
        {
            tokens = new List<LogFileToken>();
            DirectoryInfo[] subFolders;

            // If either check fails, tokens stays empty and the method returns false.
            if (ValidLogFileSetup(setup) && HistoryFolderHandler.GetHistorySubFolders(out subFolders, setup.MainFolderType, setup.SubFolder))
            {
                foreach (DirectoryInfo histSubDir in subFolders)
                {
                    // A folder yields a token only if it holds at least one matching file; the
                    // scan stops at the first match.
                    bool hasLogFile = false;

                    if (Directory.Exists(histSubDir.FullName))
                    {
                        foreach (FileInfo file in histSubDir.GetFiles())
                        {
                            try
                            {
                                if (File.Exists(file.FullName))
                                {
                                    if (IsLogFile(file, setup))
                                    {
                                        hasLogFile = true;
                                        break;
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // A file that throws is logged and skipped, so one bad entry does
                                // not stop the scan of its folder.
                                SyvotoTrace.Tracer.TraceError("LogFileReadHandlerBase::GetAvailableTokens 1  Exception  {0}", e.ToString());
                            }
                        }
                    }

                    try
                    {
                        if (hasLogFile)
                        {
                            // The token is parsed from the folder name, and names that give an
                            // invalid token are dropped.
                            LogFileToken token = new LogFileTokenOverlay(histSubDir.Name).Get;

                            if (token.Valid)
                            {
                                tokens.Add(token);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors for one folder are logged, and the loop moves on to the next
                        // folder.
                        SyvotoTrace.Tracer.TraceError("LogFileReadHandlerBase::GetAvailableTokens 2  Exception  {0}", e.ToString());
                    }
                }
            }

            return tokens.Count > 0;
        }

        public bool Read(out LogFileRoot root, LogFileSetupBase setup, LogFileToken token)
        {
            // This is assigned before validation, so the out parameter holds an empty root even
            // when a later step fails.
            root = LogFileRootFactory.GetForRead();
            FileInfo logFile;

            // The checks short-circuit: with a null setup or no matching file, no reader is
            // created.
            return ValidLogFileSetup(setup) && GetLogFile(out logFile, setup, token) && Read(out root, logFile);
        }

        public bool GetFolderPath(out string folderPath, LogFileSetupBase setup, LogFileToken token)
        {
            // The path is built from the setup's main folder type and subfolder plus the token Id;
            // the method returns true only if the path was built and exists on disk.
            if (HistoryFolderHandler.CreateHistoryFolderPath(out folderPath, setup.MainFolderType, token.Id, setup.SubFolder))
            {
                return Directory.Exists(folderPath);
            }

            return false;
        }

        protected bool IsLogFile(FileInfo file, LogFileSetupBase setup)
        {
            string fileName = file.Name;

            // A temporary file is matched by its final name, so ULTEMP__log__xml.xml is tested as
            // log__xml.xml.
            if (IsTemporaryLogFile(file))
            {
                fileName = fileName.Replace("ULTEMP__", string.Empty);
            }

            // The pattern is matched case-insensitively and can match anywhere in the name unless
            // it is anchored.
            if (Regex.IsMatch(fileName, setup.FileNamePattern, RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                return true;
            }

            return false;
        }

        protected bool IsTemporaryLogFile(FileInfo file)
        {
            // The prefix check is case-insensitive. For ULTEMP__log__xml.xml, stripping the prefix
            // and every ".xml" gives log__xml, and replacing __ with . gives log.xml, whose
            // extension .xml equals the file's, so the result is true.
            if (Regex.IsMatch(file.Name, "^(ULTEMP__)", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                FileInfo t = new FileInfo(
                    file.Name.Replace("ULTEMP__", string.Empty)
                             .Replace(file.Extension, string.Empty)
                             .Replace("__", ".")
                    );

                // A prefixed name whose embedded extension differs from its real one, such as
                // ULTEMP__log__txt.xml (giving log.txt), is not treated as temporary.
                if (!file.Extension.Equals(t.Extension, StringComparison.InvariantCultureIgnoreCase))
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        protected bool GetLogFile(out FileInfo logFile, LogFileSetupBase setup, LogFileToken logFileToken)
        {
            logFile = null;

            // A null token means the caller wants the last available token.
            if (logFileToken == null)
            {
                GetLatestLogFileToken(out logFileToken, setup);
            }

            string historyPath;

            // GetLatestLogFileToken gives a default-constructed token rather than null, so this
            // folder lookup is still attempted with that token's Id.
            if ((logFileToken != null) && GetFolderPath(out historyPath, setup, logFileToken))
            {
                foreach (FileInfo logFileCandidate in new DirectoryInfo(historyPath).GetFiles())
                {
                    try
                    {
                        if (File.Exists(logFileCandidate.FullName))
                        {
                            if (IsLogFile(logFileCandidate, setup))
                            {
                                logFile = logFileCandidate;
                                // The first matching file in GetFiles order is used, and any
                                // further matches are ignored.
                                break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        SyvotoTrace.Tracer.TraceError("LogFileReadHandlerBase::GetLogFile  Exception  {0}", e.ToString());
                    }
                }
            }

            // Returns true only when a match was found and still exists at this point.
            return (logFile != null) && File.Exists(logFile.FullName);
        }

        protected void GetLatestLogFileToken(out LogFileToken logFileToken, LogFileSetupBase setup)
        {
            // This stays a default token, not null, when no folder holds a log file.
            logFileToken = new LogFileToken();
            List<LogFileToken> tokens;

            if (GetAvailableTokens(out tokens, setup))
            {
                // "Latest" here means the last element, in the order GetHistorySubFolders returned
                // the folders.
                logFileToken = tokens.Last();
            }
        }

        protected bool Read(out LogFileRoot root, FileInfo sourceFile)
        {
            root = LogFileRootFactory.GetForRead();
            // The type comes from the static LogFileFactory.GetType on the file, and the reader
            // comes from the injected factory instance.
            LogFileType type = LogFileFactory.GetType(sourceFile);
            ILogFileReader reader = m_LogFileFactory.GetReader(type);

            // Read runs only after Open succeeds. If Open fails, root stays the fresh root; if
            // Read fails, root is whatever the reader set.
            return reader.Open(sourceFile) && reader.Read(out root);
        }

        protected bool ValidLogFileSetup(LogFileSetupBase setup)
        {
            // Only null is rejected; the pattern and folder values are not checked here.
            return setup != null;
        }

        //====================================================================
        // NESTED CLASSES
        //====================================================================
        protected class LogFileTokenOverlay : LogFileToken
        {
            public LogFileTokenOverlay(DateTime id)
                : base(id)
            {
            }

            /// <summary>
            /// GetAvailableTokens uses this to build a token from a history folder name.
            /// </summary>
            public LogFileTokenOverlay(string id)
                : base(id)
            {
            }
        }
    }
}
