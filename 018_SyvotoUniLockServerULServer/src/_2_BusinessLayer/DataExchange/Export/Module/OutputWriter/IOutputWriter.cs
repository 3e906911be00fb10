/*
 * Declares the contract for writers that deliver driver-specific export data to a receiver's
 * destination, report each action through ActionPerformed, and count the tasks they have written.
 * Write and WriteData return a status code and report removed tasks through an out parameter.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter
{
    public interface IOutputWriter
    {
        event Action<string, WriteReturnCodesEnum, long> ActionPerformed;
        int WrittenTasks { get; }
        IReceiver Receiver { get; }
        string Destination { get; }
        int DelayAfterWriteMin { get; }
        int DelayAfterWriteMax { get; }

        void Test();
        WriteReturnCodesEnum Write(IDriverSpecificFormat data, out int removedTasks);
        WriteReturnCodesEnum WriteData(IDriverSpecificFormat data, object parentFolder, out int removedTasks);

        /// <summary>
        /// Folder handles are typed as object, so each implementation picks its own representation.
        /// A value returned by CreateFolder has the same type as the parentFolder parameter of
        /// WriteData and ItemsWrittenToFolder.
        /// </summary>
        object CreateFolder(IDriverSpecificFormat data, object parentFolder);
        void ItemsWrittenToFolder(IDriverSpecificFormat data, object thisFolder, object parentFolder);
    }
}
