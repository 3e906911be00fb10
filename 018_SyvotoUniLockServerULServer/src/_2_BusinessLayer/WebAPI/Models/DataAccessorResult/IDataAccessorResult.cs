/*
 * Holds the outcome of a data-access call: one RootDto or a list of them, one ErrorItem or a list,
 * an HttpStatusCode, and one or many ILogDto. Every member is settable, so either shape can be
 * carried.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using System.Net;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult
{
    public interface IDataAccessorResult
    {
        IRootDto RootDto { get; set; }
        ErrorItem ErrorItem { get; set; }
        List<IRootDto> RootDtos { get; set; }
        List<ErrorItem> Errors { get; set; }
        HttpStatusCode StatusCode { get; set; }

        ILogDto LogDto { get; set; }
        List<ILogDto> LogDtos { get; set; }
    }
}
