/*
 * Abstract base for creators that turn a task queue into driver-format nodes; subclasses must
 * supply GenerateData, and validation data is an empty list unless overridden.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat
{
    public abstract class ExportDataCreater : IExportDataCreater
    {
        public abstract IEnumerable<IDriverSpecificFormat> GenerateData(ITaskQueue tasks);

        public virtual IEnumerable<IDriverSpecificFormat> GenerateValidateData()
        {
            return new List<IDriverSpecificFormat>();
        }
    }
}
