/*
 * Handles responses to export requests sent in the ready state of the REST communicator. Null
 * yields Failed. Other responses are mapped by ResponseResultConverter and, apart from
 * AccessDenied, are returned unchanged with no state change. On AccessDenied with a username
 * configured, the nonce and realm are copied from the response into the shared credentials
 * handler. The communicator is then switched to StateAuthorizing, a new request is run through
 * HandleRequestAndResponse, and its result replaces AccessDenied.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.RequestState
{
    /// <summary>
    /// Klasse der repräsentiert den Ready-Status beim Empfänger WebService.REST.
    /// </summary>
    public class RequestStateReady : IRequestState
    {
        #region Fields

        private readonly IRestCommunicator m_Communicator;
        private readonly ResponseResultConverter m_ResponseResultConverter;

        #endregion


        #region Constructors + Destructor

        /// <summary>
        /// Konstruktor der Klasse. 
        /// </summary>
        /// <param name="communicator"></param>
        public RequestStateReady( IRestCommunicator communicator )
        {
            m_Communicator = communicator;
            m_ResponseResultConverter = new ResponseResultConverter();
        }

        #endregion


        #region Methods

        /// <summary>
        /// Ergebnis des Daten-Export verarbeiten. 
        /// </summary>
        /// <param name="requestResult">Response des Request.</param>
        /// <returns>Ergebnis des Daten-Export.</returns>
        public WriteReturnCodesEnum HandleResponse( RequestResult requestResult )
        {
            if ( requestResult == null )
            {
                return WriteReturnCodesEnum.Failed;
            }

            var result = m_ResponseResultConverter.Convert( requestResult );

            // Daten-Export klappt nicht, da nicht autorisiert. 
            if ( result == WriteReturnCodesEnum.AccessDenied )
            {
                // The returned value can differ from AccessDenied when a retry with credentials
                // was made.
                result = HandleResponseAccessDenied( requestResult );
            }
            return result;
        }


        private void SetNonce( RequestResult requestResult )
        {
            m_Communicator.CredentialsHandler.Nonce = GetNonce( requestResult );
        }


        /// <summary>
        /// Only an UnauthorizedRequestResult carries a nonce; any other result type gives an empty
        /// string, so the handler's nonce is overwritten with empty text rather than kept.
        /// </summary>
        private string GetNonce( RequestResult requestResult )
        {
            var response = requestResult as UnauthorizedRequestResult;
            if ( response == null )
            {
                return string.Empty;
            }

            return response.nonce;
        }


        private string GetRealm( RequestResult requestResult )
        {
            var response = requestResult as UnauthorizedRequestResult;
            if ( response == null )
            {
                return string.Empty;
            }

            return response.realm;
        }


        private void SetRealm( RequestResult requestResult )
        {
            m_Communicator.CredentialsHandler.Realm = GetRealm( requestResult );
        }


        private WriteReturnCodesEnum HandleResponseAccessDenied( RequestResult requestResult )
        {
            var result = WriteReturnCodesEnum.AccessDenied;
            // Without a username there is nothing to authenticate with, so AccessDenied is
            // returned and no further request is sent.
            if ( !string.IsNullOrEmpty( m_Communicator.CredentialsHandler.Username ) )
            {
                // Nonce setzen, da ein Username vorhanden ist.
                SetNonce( requestResult );
                // Nonce and realm are set before the state change and the new request, so they are
                // in place when that request is handled in the authorizing state.
                SetRealm( requestResult );

                m_Communicator.CurrentState = m_Communicator.StateAuthorizing;
                result = m_Communicator.HandleRequestAndResponse();
            }

            return result;
        }

        #endregion
    }
}
