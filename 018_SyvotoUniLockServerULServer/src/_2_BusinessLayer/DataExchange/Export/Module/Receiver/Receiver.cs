/*
 * Base type for export receivers. It holds the destination string and declares the operations
 * subclasses implement to open, fill, save, clear, delete and close the exported data, each
 * reporting a WriteReturnCodesEnum. The KnownType list lets the data contract serializer read and
 * write the listed subclasses wherever a Receiver is declared.
 */
using System;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.File;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.TCP;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.SOAP;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver
{
    [KnownType(typeof(ReceiverFile))]
    [KnownType(typeof(ReceiverWebservice))]
    [KnownType(typeof(ReceiverSoapWebservice))]
    [KnownType(typeof(ReceiverSoapWebserviceZenviria))]
    [KnownType(typeof(ReceiverRestWebservice))]
    [KnownType(typeof(ReceiverRestWebserviceUniLock))]
    [KnownType(typeof(ReceiverTcpClient))]
    [DataContract(Namespace = @"http://contracts.example/datacontracts/2010/02/03")]
    public abstract class Receiver : IReceiver
    {
        /// <summary>
        /// Serialized with the contract. The constructor ensures it is not null, though it may be
        /// empty.
        /// </summary>
        [DataMember]
        public string Destination { get; set; }

        public abstract System.IO.Stream Data { get; }

        public abstract WriteReturnCodesEnum Open();

        public abstract WriteReturnCodesEnum Load();

        public abstract WriteReturnCodesEnum Fill(System.IO.MemoryStream memoryStream);

        public abstract WriteReturnCodesEnum Save();

        public abstract WriteReturnCodesEnum ClearData();

        public abstract WriteReturnCodesEnum Delete();

        public abstract WriteReturnCodesEnum Close();

        /// <summary>
        /// A null destination throws ArgumentNullException, while an empty string is accepted.
        /// </summary>
        protected Receiver(string destination)
        {
            Destination = destination ?? throw new ArgumentNullException("Destination is null");
        }

        /// <summary>
        /// Returns the destination itself, so traces of a receiver show its target path or address.
        /// </summary>
        public override string ToString()
        {
            return Destination;
        }
    }
}
