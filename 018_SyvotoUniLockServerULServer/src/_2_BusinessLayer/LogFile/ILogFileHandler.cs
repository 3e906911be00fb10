using System;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogFile
{
    /// <summary> A handler to help the creation of text logs </summary>
    public interface ILogFileReadHandler
    {
        /// <summary> Get the tokens for all the log files which are either currently started or finished </summary>
        bool GetAvailableTokens(out List<LogFileToken> tokens, LogFileSetupBase setup);

        /// <summary> Read the contents of an existing log file </summary>
        bool Read(out LogFileRoot root, LogFileSetupBase setup, LogFileToken token);

        /// <summary> Read path of the log file folder subject to setup and token </summary>
        bool GetFolderPath(out string folderPath, LogFileSetupBase setup, LogFileToken token);
    }

    /// <summary>
    /// A handler to help the creation of text logs
    /// <para> Concerning item locks: </para>
    /// <para> You will need to call one of the StartNew methods first. This will return a token </para>
    /// <para> You can now make calls to Write to your heart's content, as long as you pass the token used for the StartNew call </para>
    /// <para> When you are done you will need Finish. Until you Finish this you won't be able to do a StartNew with a new token </para>
    /// </summary>
    public interface ILogFileWriteHandler : ILogFileReadHandler, IDisposable
    {
        /// <summary> Get a name for the log file and start writing </summary>
        bool StartNew(out LogFileToken token, LogFileSetupBase setup, LogFileType fileType = LogFileType.Log);

        /// <summary> Get a name for the log file and start writing and populates the logFolder out parameter </summary>
        bool StartNew(out LogFileToken token, out string logFolder, LogFileSetupBase setup);

        /// <summary> Check with the log handler if the log file with the given token has already started </summary>
        bool IsStarted(LogFileSetupBase setup, LogFileToken token);

        /// <summary> Write a log item to the log file </summary>
        bool Write(LogFileSetupBase setup, LogFileToken token, LogFileItemData logData);

        /// <summary> Write a log item to the log file </summary>
        bool Write(LogFileSetupBase setup, LogFileToken token, LogFileItem log);

        /// <summary> Finished writing a log file </summary>
        bool Finish(LogFileSetupBase setup, LogFileToken token);

        /// <summary> Check if the log file with the given token has the same name as the given log file name </summary>
        bool NameEqualsLogFileName(LogFileSetupBase setup, LogFileToken token, string filePath);
    }
}
