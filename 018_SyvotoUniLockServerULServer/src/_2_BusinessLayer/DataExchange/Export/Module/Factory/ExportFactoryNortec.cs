/*
 * Builds export pipeline objects for a channel that sends data to a SOAP web service instead of a
 * file. Unlike the other factories it does not derive from ExportFactory, so it keeps its own
 * setup Oid, channel type and channel number. The same user name and password go both to the data
 * creater and to the web service receiver. Every Get method creates new objects: GetTaskConverter
 * pulls in a new data creater and a new output writer, and the writer pulls in a new receiver.
 */
using System.ServiceModel;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Nortec;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.SOAP;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskApprover;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory
{
    public class ExportFactoryNortec : IExportFactory
    {
        #region Fields

        /// <summary>
        /// Kept as plain strings for the lifetime of the factory and handed to each data creater
        /// and receiver that it creates.
        /// </summary>
        private readonly string m_UserName;
        private readonly string m_Password;

        /// <summary>
        /// Within this class, forwarded only to ExportDataCreaterNortec.
        /// </summary>
        private readonly bool m_InvertKeyCode;

        private readonly ExportChannelType m_ChannelType;
        private readonly DataExchangeChannelNumber m_ChannelNumber;

        /// <summary>
        /// Identifies the driver setup for the engine; the second constructor fills it from its
        /// driverOid argument.
        /// </summary>
        private readonly long m_SetupOid;
        #endregion
        /// <summary>Create an instance with all required parameters.</summary>
        public ExportFactoryNortec(string userName, string password, bool invertKeyCode,
                                   long setupOid,
                                   ExportChannelType channelType, DataExchangeChannelNumber channelNumber)
        {
            m_UserName = userName;
            m_Password = password;
            m_InvertKeyCode = invertKeyCode;

            m_SetupOid = setupOid;
            m_ChannelType = channelType;
            m_ChannelNumber = channelNumber;
        }


        /// <summary>Creats an instance based on the ExchangeSetupNortecLoginInfo implementation.</summary>
        public ExportFactoryNortec(IExchangeLoginInfo exportLoginInfo,
                                   bool invertKeyCode,
                                   long driverOid,
                                   ExportChannelType channelType, DataExchangeChannelNumber channelNumber)
            : this(exportLoginInfo.Username,
                   exportLoginInfo.Password,
                   invertKeyCode,
                   driverOid, channelType, channelNumber)
        {
        }


        public IDriverEngine GetDriverEngine()
        {
            // Uses the fields stored at construction, since this class has no base DriverInfo to
            // read the Oid and channel number from.
            return new ExportDriverEngine(this, m_SetupOid, m_ChannelType, m_ChannelNumber);
        }

        /// <summary>Used to validate tasks.</summary>
        public ITaskApprover GetTaskApprover()
        {
            return new TaskApproverNortec();
        }

        /// <summary>Creates the proxy object used to access the web service.</summary>
        public IExportDataCreater GetDataCreater()
        {
            return new ExportDataCreaterNortec(m_UserName, m_Password, m_InvertKeyCode);
        }

        public ITaskConverter GetTaskConverter()
        {
            return new TaskConverterNortec(GetDataCreater(), GetOutputWriter());
        }


        /// <summary>Used to process the output of the task converter.</summary>
        public IOutputWriter GetOutputWriter()
        {
            // The receiver is cast to IReceiverWebService because this writer takes the
            // web-service form of the receiver rather than a plain IReceiver.
            return new OutputWriterSoapWebServiceNortec(GetReceiver() as IReceiverWebService);
        }


        /// <summary>Used to transfer the output writer's data to somewhere.</summary>
        public IReceiver GetReceiver()
        {
            // BasicHttpBinding with BasicHttpSecurityMode.Transport means the endpoint is reached
            // over HTTPS, with security provided by the transport; the endpoint address is fixed
            // here rather than read from the setup.
            return new ReceiverSoapWebserviceNortec("https://www.datpro2.dk/datpro2api.asmx", new BasicHttpBinding(BasicHttpSecurityMode.Transport), m_UserName, m_Password);
        }
    }
}
