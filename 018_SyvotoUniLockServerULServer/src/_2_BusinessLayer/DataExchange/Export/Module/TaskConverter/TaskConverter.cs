/*
 * Base for turning a queue of export tasks into driver-specific output and handing it to an output
 * writer. Subclasses supply GenerateOutput, and Write passes its result to the injected
 * IOutputWriter. On success Write clears the queue and resets the failure counter; otherwise it
 * raises WriteFailed with the number of consecutive failures. The writer's ActionPerformed events
 * are forwarded unchanged, and Destination and the delay bounds are read straight from the writer.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public abstract class TaskConverter : ITaskConverter
    {
        public event Action<int> WriteFailed;
        public event Action<string, WriteReturnCodesEnum, long> ActionPerformed;
        public int WrittenTasks { get; private set; }
        public int FailedWrites { get; private set; }
        protected readonly IExportDataCreater m_DataCreater;
        protected readonly IOutputWriter m_OutputWriter;
        public string Destination => m_OutputWriter.Destination;
        public int DelayAfterWriteMax => m_OutputWriter.DelayAfterWriteMax;
        public int DelayAfterWriteMin => m_OutputWriter.DelayAfterWriteMin;
        public abstract IDriverSpecificFormat GenerateOutput(ITaskQueue tasks);


        protected TaskConverter(IExportDataCreater dataCreater, IOutputWriter outputWriter)
        {
            m_DataCreater = dataCreater;
            m_OutputWriter = outputWriter;
            // Subscribing here means every action the writer reports, from the first write on,
            // reaches this converter's subscribers.
            m_OutputWriter.ActionPerformed += OnActionPerformed;
            Init();
        }

        public bool Write(ref ITaskQueue tasks, out int removedCount)
        {
            bool success = false;

            IDriverSpecificFormat output = GenerateOutput(tasks);
            var returnCode = m_OutputWriter.Write(output, out removedCount);
            if (WriteReturnCodes.WriteSuccess(returnCode) )
            {
                // WrittenTasks grows by the count the writer reported, and the caller's
                // removedCount is then replaced by the number of tasks in the generated output.
                WrittenTasks += removedCount;
                removedCount = output.CountTasks;
                tasks.Clear();
                FailedWrites = 0;
                success = true;
            }
            else
            {
                // Consecutive failures count up: three failed writes in a row raise WriteFailed
                // with 1, 2 and 3, and the queue is left intact for a later attempt.
                FailedWrites++;
                WriteFailed?.Invoke(FailedWrites);
            }

            return success;
        }

        public void Test()
        {
            m_OutputWriter.Test();
        }

        private void OnActionPerformed(string actionDescription, WriteReturnCodesEnum returnCode, long oid)
        {
            ActionPerformed?.Invoke(actionDescription, returnCode, oid);
        }

        private void Init()
        {
            WrittenTasks = 0;
        }
    }
}
