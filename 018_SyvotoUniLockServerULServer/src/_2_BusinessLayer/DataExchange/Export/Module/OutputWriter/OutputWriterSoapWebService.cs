/*
 * Base for writers that send exports to a SOAP web service. The constructor copies the binding
 * from the receiver and builds an endpoint address from its Destination. Subclasses create and
 * release their client through OpenProxy and CloseProxy.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter
{
	#region --- UniLock.NET NameSpace References ---
	//------------------------------------------------------------------------------------
	using Module.DriverSpecificFormat.Nortec;
	using Receiver.WebService.SOAP;
	using Syvoto.UniLock.Common.Types.DataExchange.Export;
	using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
	using ExportTask;
	using datpro2;

	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using Syvoto.SharedLibrary.Net;
	using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Common;
	using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
	using Syvoto.SharedLibrary.Crypto;

	//------------------------------------------------------------------------------------
	#endregion

	public abstract class OutputWriterSoapWebService : OutputWriter
    {
		/// <summary>
		/// No delay is set after a write for any SOAP writer.
		/// </summary>
		public override int DelayAfterWriteMin => 0;
		public override int DelayAfterWriteMax => 0;
		protected Binding WsBinding { get; private set;}
        protected EndpointAddress EndpointAddress { get; private set;}

        protected OutputWriterSoapWebService(ReceiverSoapWebservice receiver) : base(receiver)
        {
            // The receiver must not be null here, because its WsBinding is read directly.
            WsBinding = receiver.WsBinding;
            EndpointAddress = new EndpointAddress(receiver.Destination);
        }
        protected abstract bool OpenProxy(); 
        protected abstract void CloseProxy();
    }
}
