/*
 * Sends SIA messages to a TCP host through the base class, trying the primary host first and then
 * the backup host. Write hands the data straight to data.Write, which calls back WriteData.
 * WriteData builds the message text with OutputCreatorSia and classifies the reply as an
 * acknowledgement, an unable-to-acknowledge reply, a rejection or none of these. Each class maps
 * to a result code carried on the data object itself. Messages other than events carry a sequence
 * number kept per account, which is advanced only after an Ok send. Test, CreateFolder and
 * ItemsWrittenToFolder do nothing.
 */
using System;
using System.Text;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Sia;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter.Sia;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter
{
    public class OutputWriterSia : OutputWriterTcpClient
    {
        private readonly Encoding m_Encoding;
        private readonly OutputCreatorSia m_OutputCreatorSia;
        private readonly SequenceNumberSia m_SequenceNumberSia;

        public OutputWriterSia(IReceiver receiver, TimeSpan timeout, Encoding encoding) : base(receiver, timeout)
        {
            m_Encoding = encoding;
            m_OutputCreatorSia = new OutputCreatorSia(m_Encoding);
            m_SequenceNumberSia = new SequenceNumberSia();
        }

        public override void Test()
        {
        }

        public override WriteReturnCodesEnum Write(IDriverSpecificFormat data, out int removedTasks)
        {
            return data.Write(this, null, out removedTasks);
        }

        public override WriteReturnCodesEnum WriteData(IDriverSpecificFormat data, object parentFolder, out int removedTasks)
        {
            WriteReturnCodesEnum result = WriteReturnCodesEnum.No;
            // removedTasks is 1 whether or not the send succeeds, and also when the data is not
            // SIA data.
            removedTasks = 1;
            if (!(data is DriverSpecificFormatSia datasSia))
            {
                SyvotoTrace.Tracer.TraceError($"{nameof(OutputWriterSia)}::WriteData  no data to write");
            }
            else
            {
                // Events always use 0. Other types use the account's current number, which is not
                // advanced before the send, so the backup attempt reuses the same number as the
                // primary attempt.
                uint sequenceNumber = datasSia.Type == SiaMessageType.Event ? 0 : m_SequenceNumberSia.Get(datasSia.AccountSetup.AccountNumber);
                string output = m_OutputCreatorSia.GetOutput(datasSia, sequenceNumber);
                try
                {
                    result = WriteData(datasSia, output, sequenceNumber, HostType.Primary);
                    // The backup host is tried whenever the primary attempt does not yield Ok,
                    // including a reply that maps to a non-Ok result.
                    if (result != WriteReturnCodesEnum.Ok)
                    {
                        result = WriteData(datasSia, output, sequenceNumber, HostType.Backup);
                    }
                }
                finally
                {
                    // The number is advanced only after a successful non-event send. The finally
                    // block runs even if an exception is thrown; in that case result still holds
                    // the last assigned value.
                    if (result == WriteReturnCodesEnum.Ok && datasSia.Type != SiaMessageType.Event)
                    {
                        m_SequenceNumberSia.SetNext(datasSia.AccountSetup.AccountNumber);
                    }
                }
            }
            OnActionInfo($"{result} (Send til SIA Webservice)", result);
            return result;
        }

        private WriteReturnCodesEnum WriteData(DriverSpecificFormatSia datasSia, string output, uint sequenceNumber, HostType hostType)
        {
            // A false return covers a connect that did not complete within the timeout and a
            // receiver that is not a TCP client; both map to TimeoutResult.
            if (!WriteOutput(out var input, output, hostType, m_Encoding))
            {
                // CR and LF are replaced so each trace stays on one line.
                SyvotoTrace.Tracer.TraceError($"{nameof(OutputWriterSia)}::WriteData  timeout  output= {{0}}", output.Replace("\n", "<LF>").Replace("\r", "<CR>"));
                return datasSia.TimeoutResult;
            }

            // The acknowledgement test runs first, then unable-to-acknowledge, then
            // not-acknowledge; only the first two are given the sequence number to check.
            if (m_OutputCreatorSia.IsInputAcknowledge(datasSia, sequenceNumber, input))
            {
                return datasSia.OkResult;
            }

            if (m_OutputCreatorSia.IsInputUnableAcknowledge(datasSia, sequenceNumber, input))
            {
                SyvotoTrace.Tracer.TraceError($"{nameof(OutputWriterSia)}::WriteData  unable acknowledge  output= {{0}}  input= {{1}}", output.Replace("\n", "<LF>").Replace("\r", "<CR>"), input.Replace("\n", "<LF>").Replace("\r", "<CR>"));
                return datasSia.UnableAcknowledgeResult;
            }

            if (m_OutputCreatorSia.IsInputNotAcknowledge(datasSia, input))
            {
                SyvotoTrace.Tracer.TraceError($"{nameof(OutputWriterSia)}::WriteData  not acknowledge  output= {{0}}  input= {{1}}", output.Replace("\n", "<LF>").Replace("\r", "<CR>"), input.Replace("\n", "<LF>").Replace("\r", "<CR>"));
                return datasSia.NotAcknowledgeResult;
            }

            SyvotoTrace.Tracer.TraceError($"{nameof(OutputWriterSia)}::WriteData  none  output= {{0}}  input= {{1}}", output.Replace("\n", "<LF>").Replace("\r", "<CR>"), input.Replace("\n", "<LF>").Replace("\r", "<CR>"));
            // A reply that matches none of the three checks maps to NoneResult.
            return datasSia.NoneResult;
        }

        public override object CreateFolder(IDriverSpecificFormat data, object parentFolder)
        {
            return null;
        }

        public override void ItemsWrittenToFolder(IDriverSpecificFormat data, object thisFolder, object parentFolder)
        {
        }
    }
}
