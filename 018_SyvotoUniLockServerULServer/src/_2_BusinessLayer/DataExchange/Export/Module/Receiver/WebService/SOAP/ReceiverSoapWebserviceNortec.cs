/*
 * A receiver for a SOAP service that takes no part in the stream-style write cycle the other
 * receivers follow. Each of the seven write operations throws InvalidOperationException with text
 * from DebugInfo, and the only member that works is the Data stream made in the constructor.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.Types.DataExchange.Export;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.SOAP
{
    /// <summary>
    /// The Nortec DatPro2 SOAP service: its output writer calls the service through the proxy,
    /// with this receiver's address, binding and credentials.
    /// </summary>
    [DataContract(Namespace = @"http://contracts.example/datacontracts/2010/02/03")]
    public class ReceiverSoapWebserviceNortec : ReceiverSoapWebservice
    {
        public ReceiverSoapWebserviceNortec(string destination, Binding wsBinding, string username, string password) :
            base(destination, wsBinding, username, password)
        {
            // Created once and never replaced, because the property has no setter, so every read
            // of Data returns this same stream; no method of this class writes into it.
            Data = new MemoryStream();
        }

        public override Stream Data { get; }

        public override WriteReturnCodesEnum Open()
        {
            // Throws instead of returning a code, so a caller that drives this receiver through
            // Open, Fill and Save fails at its first call, not at a later one.
            throw new InvalidOperationException(DebugInfo.GetMethodInfo("", false, 2));
        }

        public override WriteReturnCodesEnum Load()
        {
            throw new InvalidOperationException(DebugInfo.GetMethodInfo("", false, 2));
        }

        public override WriteReturnCodesEnum Close()
        {
            throw new InvalidOperationException(DebugInfo.GetMethodInfo("", false, 2));
        }

        public override WriteReturnCodesEnum Fill(MemoryStream memoryStream)
        {
            throw new InvalidOperationException(DebugInfo.GetMethodInfo("", false, 2));
        }

        public override WriteReturnCodesEnum Save()
        {
            throw new InvalidOperationException(DebugInfo.GetMethodInfo("", false, 2));
        }

        public override WriteReturnCodesEnum ClearData()
        {
            throw new InvalidOperationException(DebugInfo.GetMethodInfo("", false, 2));
        }

        public override WriteReturnCodesEnum Delete()
        {
            throw new InvalidOperationException(DebugInfo.GetMethodInfo("", false, 2));
        }
    }
}
