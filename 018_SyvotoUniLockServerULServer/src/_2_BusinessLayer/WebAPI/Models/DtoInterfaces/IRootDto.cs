/*
 * Base contract for top-level objects: a Guid, a name, and a Validate method that returns a
 * FluentValidation ValidationResult.
 */
using FluentValidation.Results;
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces
{
    public interface IRootDto
    {
        Guid Guid { get; set; }
        string Name { get; set; }
        ValidationResult Validate();
    }
}
