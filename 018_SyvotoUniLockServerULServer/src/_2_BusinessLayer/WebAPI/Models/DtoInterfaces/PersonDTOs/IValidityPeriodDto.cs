/*
 * One validity period of a person: a description, and a start and an end that may each be null.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs
{
    public interface IValidityPeriodDto
    {
        DateTime? End { get; set; }
        string Description { get; set; }
        DateTime? Start { get; set; }
    }
}
