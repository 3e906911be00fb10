/*
 * Intermediate base for SOAP receivers that adds a WCF Binding to the web service receiver. It
 * redeclares Data and every operation as abstract overrides. This forces each concrete SOAP
 * receiver to supply its own implementation instead of inheriting one.
 */
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.SOAP
{
    [DataContract(Namespace = @"http://contracts.example/datacontracts/2010/02/03")]
    public abstract class ReceiverSoapWebservice : ReceiverWebservice, IReceiverSoapWebService
    {
        /// <summary>
        /// Supplied by the constructor and stored as given. It is part of the data contract, so it
        /// is serialized with the receiver.
        /// </summary>
        [DataMember]
        public Binding WsBinding { get; private set; }

        public abstract override System.IO.Stream Data { get; }

        public abstract override WriteReturnCodesEnum Open();

        public abstract override WriteReturnCodesEnum Load();

        public abstract override WriteReturnCodesEnum Fill(System.IO.MemoryStream memoryStream);

        public abstract override WriteReturnCodesEnum Save();

        public abstract override WriteReturnCodesEnum ClearData();

        public abstract override WriteReturnCodesEnum Delete();

        public abstract override WriteReturnCodesEnum Close();

        protected ReceiverSoapWebservice(string destination, Binding wsBinding, string username, string password) : base(destination, username, password)
        {
            WsBinding = wsBinding;
        }
    }
}
