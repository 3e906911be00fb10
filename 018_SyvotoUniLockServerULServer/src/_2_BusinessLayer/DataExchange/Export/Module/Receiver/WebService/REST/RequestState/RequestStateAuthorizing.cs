/*
 * Handles the response to a request sent while the REST communicator is in its authorizing state.
 * A null response yields Failed with no state change; otherwise ResponseResultConverter maps the
 * status. Success returns the communicator to StateReady. AccessDenied also clears the shared
 * nonce and returns to StateReady. Any other result leaves CurrentState as it is, and the mapped
 * result is returned in every non-null case.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.RequestState
{
    /// <summary>
    /// Klasse der repräsentiert den Autorisierungsstatus beim Empfänger WebService.REST.
    /// </summary>
    public class RequestStateAuthorizing : IRequestState
    {
        #region Fields

        /// <summary>
        /// The communicator owns CurrentState, the ready state and the credentials handler that
        /// this state changes.
        /// </summary>
        private readonly IRestCommunicator m_Communicator;
        private readonly ResponseResultConverter m_ResponseResultConverter;


        #endregion


        #region Constructors + Destructor

        /// <summary>
        /// Konstruktor der Klasse. 
        /// </summary>
        /// <param name="communicator"></param>
        public RequestStateAuthorizing( IRestCommunicator communicator )
        {
            m_Communicator = communicator;
            m_ResponseResultConverter = new ResponseResultConverter();
        }

        #endregion


        #region Methods

        /// <summary>
        /// Ergebnis des Authorisierung verarbeiten. 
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
            switch ( result )
            {
                case WriteReturnCodesEnum.Success:
                    HandleResponseOk();
                    break;
                case WriteReturnCodesEnum.AccessDenied:
                    HandleResponseAccessDenied();
                    break;
            }
            return result;
        }


        private void HandleResponseAccessDenied()
        {
            // The nonce belongs to the rejected attempt, so it is emptied in the shared
            // credentials handler before switching back to Ready.
            ClearNonce();
            m_Communicator.CurrentState = m_Communicator.StateReady;
        }


        private void HandleResponseOk()
        {
            // Verbindung im Status 'Ready'. 
            m_Communicator.CurrentState = m_Communicator.StateReady;
        }


        private void ClearNonce()
        {
            m_Communicator.CredentialsHandler.Nonce = string.Empty;
        }

        #endregion
    }
}
