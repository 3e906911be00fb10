/*
 * Export output formed as a tree: each item is a folder, task, property folder or property, with a
 * name, values and string layout settings. An item writes itself through an IOutputWriter under a
 * parent folder and reports how many tasks it wrote. A data creater builds these items from a task
 * queue, or for validation.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat
{
    public enum Alignment
    {
        Left,
        Right
    }

    public enum DriverSpecificFormatType
    {
        Folder,
        Task,
        PropertyFolder,
        Property
    }

    public interface IDriverSpecificFormat
    {
        event System.Action<string, WriteReturnCodesEnum, uint> ActionInfo;
        int CountTasks { get; }
        int CountItems { get; }
        string Name { get; }
        DriverSpecificFormatType FormatType { get; }
        bool EqualsTask { get; }
        List<KeyValuePair<string, string>> Values {get;}
        bool LeadingZeros { get; }
        Alignment StringAlignment { get; }
        /// <summary>
        /// StringLength is unsigned, so a negative length cannot be set.
        /// </summary>
        uint StringLength { get; }

        WriteReturnCodesEnum Write(IOutputWriter writer, object parentFolder, out int writtenTasks);
    }

    public interface IExportDataCreater
    {
        IEnumerable<IDriverSpecificFormat> GenerateData(ITaskQueue tasks);

        IEnumerable<IDriverSpecificFormat> GenerateValidateData();
    }
}
