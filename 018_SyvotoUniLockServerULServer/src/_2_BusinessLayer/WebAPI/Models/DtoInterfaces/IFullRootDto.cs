/*
 * Adds creation and change timestamps and a free-text note to IRootDto's Guid, Name and Validate.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces
{
    public interface IFullRootDto : IRootDto
    {
        DateTime Changed { get; set; }
        DateTime Created { get; set; }
        string Note { get; set; }
    }
}
