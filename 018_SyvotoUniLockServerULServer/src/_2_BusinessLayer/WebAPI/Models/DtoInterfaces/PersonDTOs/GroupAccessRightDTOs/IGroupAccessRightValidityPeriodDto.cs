/*
 * One validity period of a group access right: a description, and a start and an end that may each
 * be null.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs.GroupAccessRightDTOs
{
    public interface IGroupAccessRightValidityPeriodDto
    {
        string Description { get; set; }
        DateTime? End { get; set; }
        DateTime? Start { get; set; }
    }
}
