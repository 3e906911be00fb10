/*
 * Writes driver-format data into an XML document held by a receiver. Write opens the receiver and
 * loads its XML, lets the data walk the document through the base generator's callbacks with the
 * document as root parent, then saves and closes. Test temporarily swaps in a file receiver,
 * writes a person format built from an empty task to a test file, deletes it and reports the
 * outcome.
 */
using System;
using System.IO;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Syvoto;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.File;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter
{
    public class OutputWriterXml : OutputXmlGenerator
    {
        public OutputWriterXml(IReceiver receiver) : base(receiver)
        {
        }


        public override int DelayAfterWriteMin { get; } = 1000;
        public override int DelayAfterWriteMax { get; } = 60000;


        public override void Test()
        {
            // The configured receiver is kept so the finally block can put it back even when the
            // test write throws.
            var saveReceiver = Receiver;
            try
            {
                // Setup
                Receiver = new ReceiverFile(new ExchangeDriverSetupFilePath(false, string.Empty,
                    GetTestFolder(), GetTestFileName()), null);
                var filters = new ExportFilters(new IExportFilter[]
                {
                    new ExportFilter<IExportDriverSetupMasterData>(ExportFilterSettings.All, null)
                });
                // Send
                var personSyvoto = new DriverSpecificFormatPersonSyvoto(
                    new ExportTaskPerson(ExportTaskModeEnum.Unknown, 0, null, null,
                        new System.Collections.Generic.List<Tuple<string, string>>()), filters);
                int removedTasks;
                var result = Write(personSyvoto, out removedTasks);
                // Clean up
                Receiver.Delete();
                // Result
                ReturnTestResult(result);
            }
            finally
            {
                Receiver = saveReceiver;
            }
        }

        public override WriteReturnCodesEnum Write(IDriverSpecificFormat data, out int removedTasks)
        {
            removedTasks = 0;
            // When Open fails, neither the data write nor Close runs and Open's code is returned.
            var retCode = Open();
            if (retCode == WriteReturnCodesEnum.Ok)
            {
                // The document itself is the parent of the top-level node, so the first element
                // written becomes the root.
                retCode = data.Write(this, XmlDoc, out removedTasks);
                if (retCode == WriteReturnCodesEnum.Ok)
                {
                    retCode = Close();
                }
                else
                {
                    // Close still runs to release the receiver and reset the document, but its
                    // result is ignored so the caller sees the write error.
                    Close();
                }
            }

            OnActionInfo($"{retCode} (Skrivning til XML fil)", retCode, 0);
            return retCode;
        }

        private string GetTestFolder()
        {
            // With no destination the test folder is an empty string; otherwise it is the
            // directory part of that destination.
            if (string.IsNullOrEmpty(alm.Destination)) return string.Empty;
            return Path.GetDirectoryName(alm.Destination).EnsurePathEnding();
        }

        private string GetTestFileName()
        {
            return "XmlTest.xml";
        }
    }
}
