/*
 * Shared base for the UniLock log and object export factories. Subclasses supply the task
 * approver, data creator and task converter, while this class builds the driver engine, output
 * writer and receiver from the output format. Each call creates new instances: a subclass's
 * GetTaskConverter calls GetOutputWriter, which in turn calls GetReceiver. At construction the
 * setup is cast to the login-info and file-path interfaces, and each cast is null when the setup
 * lacks that interface.
 */
using System;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.File;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory
{
    public abstract class ExportFactoryUniLockExport : ExportFactory, IExportFactory
    {
        /// <summary>
        /// Null unless the setup implements IExchangeLoginInfo; only the web-service receiver reads
        /// it.
        /// </summary>
        private readonly IExchangeLoginInfo m_LoginInfo;
        /// <summary>
        /// Null unless the setup implements IExchangeDriverSetupFilePath; passed as is to the file
        /// receiver.
        /// </summary>
        private readonly IExchangeDriverSetupFilePath m_FilePath;
        private readonly PollerUserAccount m_PollerAccount;

        protected ExportFactoryUniLockExport(ExportDriverSetup setup, PollerUserAccount pollerAccount)
            : base(setup.Info, setup.ChannelType, setup.OutputFormat)
        {
            m_LoginInfo = setup as IExchangeLoginInfo;
            m_FilePath = setup as IExchangeDriverSetupFilePath;
            m_PollerAccount = pollerAccount;
        }

        public abstract ITaskApprover GetTaskApprover();

        public abstract IExportDataCreater GetDataCreater();

        public abstract ITaskConverter GetTaskConverter();

        public IDriverEngine GetDriverEngine()
        {
            // Hands the engine this factory together with the driver OID, channel type and channel
            // number.
            return new ExportDriverEngine(this, DriverInfo.Oid, ChannelType, DriverInfo.Id.ChannelNumber);
        }

        public IOutputWriter GetOutputWriter()
        {
            // Only File and Webservice get a writer. Every other format throws
            // ArgumentOutOfRangeException, including FileText and the experimental lock XML format
            // that GetReceiver accepts.
            switch (OutputFormat)
            {
                case ExportOutputFormats.File:
                    return new OutputWriterXml(GetReceiver());
                case ExportOutputFormats.Webservice:
                    return new OutputWriterUniLockWebService(GetReceiver());
                default:
                    throw new ArgumentOutOfRangeException($"ExportFactoryUniLockExport::GetOutputWriter  Format = {OutputFormat}");
            }
        }

        public IReceiver GetReceiver()
        {
            if (IsFile(OutputFormat))
            {
                return new ReceiverFile(m_FilePath, m_PollerAccount);
            }

            if (IsWebservice(OutputFormat))
            {
                // Needs a setup that implements IExchangeLoginInfo, since m_LoginInfo is
                // dereferenced without a check. The stored password is decrypted with ULEncryption
                // before use.
                return new ReceiverRestWebserviceUniLock(m_LoginInfo.ServerUri, m_LoginInfo.Username, ULEncryption.DecryptWithUniLockKey(m_LoginInfo.Password, true));
            }

            // Formats that are neither file nor web service end here.
            throw new ArgumentOutOfRangeException(DebugInfo.GetMethodInfo("Unknown receiver type"));
        }
        private bool IsFile(ExportOutputFormats outputFormat)
        {
            switch (outputFormat)
            {
                case ExportOutputFormats.File:
                case ExportOutputFormats.FileText:
                case ExportOutputFormats.File_Experimental_Lock_XML_Format:
                    return true;
            }

            return false;
        }

        private bool IsWebservice(ExportOutputFormats outputFormat)
        {
            return outputFormat == ExportOutputFormats.Webservice;
        }
    }
}
