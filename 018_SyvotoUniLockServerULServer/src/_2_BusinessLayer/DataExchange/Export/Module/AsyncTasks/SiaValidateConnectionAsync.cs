/*
 * Runs a one-shot connection check for a SIA export channel and reports the outcome as a
 * DataExchangeValidateConnectionData result. It writes the driver's validation data through that
 * driver's output writer. Start runs the check on the caller's thread. ValidateConnection finds
 * the export driver setup for the channel number, Validate writes the validation items until one
 * fails, and GetStatus maps the last write return code to a validation status. NotifyCompleted
 * sits in the finally block, so a completion is reported whether the check succeeds, finds no
 * setup, or throws.
 */
using System;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.AsyncTasks
{
    public class SiaValidateConnectionAsync : AsyncTaskBase
    {
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly DataExchangeChannelNumber m_ChannelNumber;

        public SiaValidateConnectionAsync(IBusinessLayerFactory bizLayerFactory, DataExchangeChannelNumber channelNumber)
        {
            m_BizLayerFactory = bizLayerFactory;
            m_ChannelNumber = channelNumber;
        }

        #region AsyncTaskBase Overrides

        public override void Start()
        {
            ValidateConnection();

        }

        /// <summary>
        /// Only reports completion with the given status, Stopped by default; nothing here
        /// interrupts a check already in progress.
        /// </summary>
        public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.Stopped)
        {
            NotifyCompleted(status);
        }
        #endregion

        private void ValidateConnection()
        {
            // These defaults stay in place if anything throws before they are reassigned. The
            // completion then carries Exception and UndefinedFailure together with the caught
            // exception.
            AsyncTaskStatus status = AsyncTaskStatus.Exception;
            Exception exception = null;
            DataExchangeValidateStatus exchangeValidateStatus = DataExchangeValidateStatus.UndefinedFailure;
            try
            {
                // Takes the first export driver whose channel number matches. The as-cast gives
                // null both when no driver matches and when the match is not a SIA setup, and the
                // next statement turns both cases into InvalidParameters.
                var exportDriverSetup =
                    m_BizLayerFactory.GetIntegrationFactory()
                        .GetExportDrivers()
                        .FirstOrDefault(
                            s => s.Info.Id.ChannelNumber == m_ChannelNumber) as ExportDriverSetupSia;

                exchangeValidateStatus = exportDriverSetup == null
                    ? DataExchangeValidateStatus.InvalidParameters
                    : GetStatus(Validate(exportDriverSetup));
                // Completed is set even when the validation status is InvalidParameters or a write
                // failure. The task status only tells whether an exception escaped; the validation
                // status in the result carries the outcome.
                status = AsyncTaskStatus.Completed;
            }
            catch (Exception e)
            {
                exception = e;
                SyvotoTrace.Tracer.TraceError("SiaValidateConnectionAsync::ValidateConnection  Exception: {0}", e);
            }
            finally
            {
                NotifyCompleted(status, result: new DataExchangeValidateConnectionData(exchangeValidateStatus), exception: exception);
            }
        }

        /// <summary>
        /// Writes the generated validation items in order and returns the first return code that is
        /// not WRITE_OK, so later items are never sent. If GenerateValidateData yields no items,
        /// the initial WRITE_TIME_OUT is returned, and GetStatus maps it to InvalidParameters.
        /// Example: items A, B, C where B gives WRITE_FAILURE returns WRITE_FAILURE without writing
        /// C.
        /// </summary>
        private WriteReturnCodesEnum Validate(ExportDriverSetupSia exportDriverSetupSia)
        {
            var factory = new ExportFactorySia(exportDriverSetupSia, m_BizLayerFactory.GetPollerFactory().GetPollerObjectsFinder());
            var exportDataCreater = factory.GetDataCreater();
            var outputWriter = factory.GetOutputWriter();
            WriteReturnCodesEnum writeReturnCodesEnum = WriteReturnCodesEnum.WRITE_TIME_OUT;
            foreach (var dataValidationItem in exportDataCreater.GenerateValidateData())
            {
                int writeCount;
                writeReturnCodesEnum = outputWriter.Write(dataValidationItem, out writeCount);
                if (writeReturnCodesEnum != WriteReturnCodesEnum.WRITE_OK)
                    return writeReturnCodesEnum;
            }
            return writeReturnCodesEnum;
        }

        /// <summary>
        /// Only three write codes have their own status. Every other code, including
        /// WRITE_TIME_OUT, falls to the default and is reported as InvalidParameters.
        /// </summary>
        private DataExchangeValidateStatus GetStatus(WriteReturnCodesEnum result)
        {
            switch (result)
            {
                case WriteReturnCodesEnum.WRITE_OK:
                    return DataExchangeValidateStatus.Ok;
                case WriteReturnCodesEnum.WRITE_FAILURE:
                    return DataExchangeValidateStatus.WriteFailure;
                case WriteReturnCodesEnum.NO_SOCKET_CONNECTION:
                    return DataExchangeValidateStatus.TcpClientConnectException;
                default:
                    return DataExchangeValidateStatus.InvalidParameters;

            }
        }
    }
}
