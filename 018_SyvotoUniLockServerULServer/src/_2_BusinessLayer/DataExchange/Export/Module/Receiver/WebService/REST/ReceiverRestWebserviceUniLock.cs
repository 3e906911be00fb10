using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST
{
    /// <summary>
    /// The import service of another UniLock server: the XML is posted to its "Import/Data".
    /// </summary>
    [DataContract(Namespace = @"http://contracts.example/datacontracts/2010/02/03")]
    public class ReceiverRestWebserviceUniLock : ReceiverRestWebservice
    {
        public ReceiverRestWebserviceUniLock(string destination, string username, string password)
            : base(destination, username, password)
        {
        }

        protected override Uri RequestUri => new Uri(Destination + "/Import/Data");

        protected override string ContentType => "text/xml";
    }
}
