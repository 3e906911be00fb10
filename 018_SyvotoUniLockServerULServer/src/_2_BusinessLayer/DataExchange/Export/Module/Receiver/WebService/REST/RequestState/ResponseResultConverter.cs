/*
 * Maps a request result's StatusID to an export result by checking three fixed status lists in
 * order. OK statuses give Success, Unauthorized or Forbidden give AccessDenied, and the error
 * statuses give Failed. A status found in none of the lists also gives Failed, the starting value.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.RequestState
{
    /// <summary>
    /// Konvertierer der Response.
    /// </summary>
    public class ResponseResultConverter
    {
        #region Fields

        readonly List<StatusIDEnum> m_ResponsesOk = new List<StatusIDEnum> { StatusIDEnum.Accepted, StatusIDEnum.Created, StatusIDEnum.OK };
        readonly List<StatusIDEnum> m_ResponsesAccessDenied = new List<StatusIDEnum> { StatusIDEnum.Unauthorized, StatusIDEnum.Forbidden };
        readonly List<StatusIDEnum> m_ResponsesError = new List<StatusIDEnum> { StatusIDEnum.BadRequest, StatusIDEnum.InternalError, StatusIDEnum.NoResponse, StatusIDEnum.NotFound, StatusIDEnum.NotImplemented };

        #endregion


        #region Methods

        /// <summary>
        /// Konvertierer 
        /// </summary>
        /// <param name="requestResult">Result des Request. </param>
        /// <returns>Ergebnis des Daten-Export.</returns>
        public WriteReturnCodesEnum Convert( RequestResult requestResult )
        {
            var result = WriteReturnCodesEnum.Failed;
            // StatusID is cast to StatusIDEnum before each lookup; for example Created gives
            // Success, Forbidden gives AccessDenied and NotFound gives Failed. Both request states
            // check the result for null before calling this.
            if ( m_ResponsesOk.Contains( (StatusIDEnum)requestResult.StatusID ) )
            {
                result = WriteReturnCodesEnum.Success;
            }
            else if ( m_ResponsesAccessDenied.Contains( (StatusIDEnum)requestResult.StatusID ) )
            {
                result = WriteReturnCodesEnum.AccessDenied;
            }
            else if ( m_ResponsesError.Contains( (StatusIDEnum)requestResult.StatusID ) )
            {
                result = WriteReturnCodesEnum.Failed;
            }

            return result;
        }

        #endregion
    }
}
