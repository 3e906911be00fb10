/*
 * Collects what a data-access call produced: lists of errors, root DTOs and log DTOs, plus an HTTP
 * status code. Each list is created on first read. The singular ErrorItem, RootDto and LogDto
 * properties read the first entry of their list and write slot zero of it. StatusCode is derived
 * from the first error when one exists; otherwise the stored value is returned, which is OK unless
 * it was set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult
{
    public class DataAccessorResult : IDataAccessorResult
    {
        private List<ErrorItem> m_Errors;
        private List<IRootDto> m_RootDtos;
        private List<ILogDto> m_LogDtos;
        private HttpStatusCode m_StatusCode = HttpStatusCode.OK;

        public DataAccessorResult()
        {

        }

        public DataAccessorResult(IRootDto rootDto, ErrorItem errorItem)
        {
            RootDto = rootDto;
            ErrorItem = errorItem;
        }

        public DataAccessorResult(List<IRootDto> rootDtos, ErrorItem errorItem)
        {
            RootDtos = rootDtos;
            ErrorItem = errorItem;
        }

        /// <summary>
        /// Never returns null: a null backing field, even after null was assigned, is replaced by a
        /// new empty list on the next read.
        /// </summary>
        public List<ErrorItem> Errors { get => m_Errors = m_Errors ?? new List<ErrorItem>(); set => m_Errors = value; }
        public ErrorItem ErrorItem
        {
            get => Errors.FirstOrDefault();
            set => Errors.AddOrUpdateExisting(0, value);
        }
        public IRootDto RootDto
        {
            get => RootDtos.FirstOrDefault();
            set => RootDtos.AddOrUpdateExisting(0, value);
        }
        public List<IRootDto> RootDtos { get => m_RootDtos = m_RootDtos ?? new List<IRootDto>(); set => m_RootDtos = value; }
        public ILogDto LogDto
        {
            get => LogDtos.FirstOrDefault();
            set => LogDtos.AddOrUpdateExisting(0, value);
        }
        public List<ILogDto> LogDtos { get => m_LogDtos = m_LogDtos ?? new List<ILogDto>(); set => m_LogDtos = value; }
        public HttpStatusCode StatusCode
        {
            get
            {
                // Once an error exists, the stored code is ignored unless it is
                // ServiceUnavailable, which GetStatusCode keeps.
                if (ErrorItem != null)
                    return GetStatusCode(ErrorItem.ErrorType);

                return m_StatusCode;
            }
            set => m_StatusCode = value;
        }

        /// <summary>
        /// The checks run in order: NotFound gives 404, a stored ServiceUnavailable gives 503, an
        /// UnknownError anywhere in Errors gives 500, and anything else gives 400. For example, a
        /// first error ValidationError followed by UnknownError yields 500.
        /// </summary>
        private HttpStatusCode GetStatusCode(ErrorCodes? code)
        {
            if (code == ErrorCodes.NotFound)
                return HttpStatusCode.NotFound;

            if (m_StatusCode == HttpStatusCode.ServiceUnavailable)
                return HttpStatusCode.ServiceUnavailable;

            if (Errors.Any(x => x.ErrorType == ErrorCodes.UnknownError))
                return HttpStatusCode.InternalServerError;

            return HttpStatusCode.BadRequest;
        }
    }
}
