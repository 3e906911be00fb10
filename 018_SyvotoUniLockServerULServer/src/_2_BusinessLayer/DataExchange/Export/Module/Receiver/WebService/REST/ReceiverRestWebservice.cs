using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.Credentials;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.Deserializer;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.RequestState;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.WebClient;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST
{
    /// <summary>
    /// Receiver that POSTs the filled data to a REST web service. The service answers with a
    /// RequestResult; an access-denied answer carries the digest challenge, and the states
    /// (Ready, Authorizing) send the data again with the digest credentials.
    /// </summary>
    [DataContract(Namespace = @"http://contracts.example/datacontracts/2010/02/03")]
    public abstract class ReceiverRestWebservice : ReceiverWebservice, IRestCommunicator
    {
        private MemoryStream m_Data;
        private byte[] m_Request;
        private readonly IResponseDeserializer m_Deserializer = new ResponseSerializer();

        protected ReceiverRestWebservice(string destination, string username, string password)
            : base(destination, username, password)
        {
            CredentialsHandler = new CredentialsHandler { Username = username, Password = password };
            StateReady = new RequestStateReady(this);
            StateAuthorizing = new RequestStateAuthorizing(this);
            CurrentState = StateReady;
        }

        /// <summary>
        /// The address the data is posted to.
        /// </summary>
        protected abstract Uri RequestUri { get; }

        /// <summary>
        /// The content type of the posted data.
        /// </summary>
        protected abstract string ContentType { get; }

        public ICredentialsHandler CredentialsHandler { get; }
        public IRequestState CurrentState { get; set; }
        public IRequestState StateReady { get; }
        public IRequestState StateAuthorizing { get; }

        public override Stream Data => m_Data;

        public override WriteReturnCodesEnum Open()
        {
            m_Data = new MemoryStream();
            return WriteReturnCodesEnum.Success;
        }

        /// <summary>
        /// A web service has no earlier content to load.
        /// </summary>
        public override WriteReturnCodesEnum Load()
        {
            return WriteReturnCodesEnum.DoesNotExist;
        }

        public override WriteReturnCodesEnum Fill(MemoryStream memoryStream)
        {
            m_Data = new MemoryStream(memoryStream.ToArray());
            return WriteReturnCodesEnum.Ok;
        }

        public override WriteReturnCodesEnum Save()
        {
            m_Request = m_Data?.ToArray() ?? new byte[0];
            return HandleRequestAndResponse();
        }

        public override WriteReturnCodesEnum ClearData()
        {
            m_Data = new MemoryStream();
            return WriteReturnCodesEnum.Ok;
        }

        /// <summary>
        /// Nothing is kept at the receiver that could be deleted.
        /// </summary>
        public override WriteReturnCodesEnum Delete()
        {
            return WriteReturnCodesEnum.Ok;
        }

        public override WriteReturnCodesEnum Close()
        {
            m_Data = null;
            return WriteReturnCodesEnum.Ok;
        }

        /// <summary>
        /// Posts the data once and lets the current state judge the answer (the Ready state
        /// posts again through here when the service asks for credentials).
        /// </summary>
        public WriteReturnCodesEnum HandleRequestAndResponse()
        {
            byte[] response;
            try
            {
                using (IULWebClient client = CreateWebClient())
                {
                    client.Headers = new WebHeaderCollection
                    {
                        [HttpRequestHeader.ContentType] = ContentType,
                        [HttpRequestHeader.Accept] = "application/json"
                    };
                    if (CurrentState == StateAuthorizing)
                    {
                        CredentialsHandler.Uri = RequestUri.AbsolutePath;
                        client.Headers[HttpRequestHeader.Authorization] = CredentialsHandler.GetAuthorizationString();
                    }
                    response = client.UploadData(RequestUri.ToString(), CredentialsHandler.Method, m_Request ?? new byte[0]);
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // An error status still carries the service's RequestResult in its body.
                using (Stream stream = ex.Response.GetResponseStream())
                using (var buffer = new MemoryStream())
                {
                    stream?.CopyTo(buffer);
                    response = buffer.ToArray();
                }
            }
            catch (WebException ex)
            {
                SyvotoTrace.Tracer.TraceError("ReceiverRestWebservice::HandleRequestAndResponse  {0}  {1}", RequestUri, ex.Message);
                return WriteReturnCodesEnum.ConnectionFailedToStart;
            }

            return CurrentState.HandleResponse(m_Deserializer.Deserialize(response));
        }

        protected virtual IULWebClient CreateWebClient()
        {
            return new ULWebClient();
        }
    }
}
