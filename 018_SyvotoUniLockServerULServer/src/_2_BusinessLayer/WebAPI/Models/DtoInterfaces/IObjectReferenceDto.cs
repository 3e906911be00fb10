/*
 * Points at another object by a nullable Guid and WebAPIUniLockObjectType, with its name
 * alongside. Any of the three may be absent.
 */
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces
{
    public interface IObjectReferenceDto
    {
        Guid? Guid { get; set; }
        WebAPIUniLockObjectType? ObjectType { get; set; }
        string Name { get; set; }
    }
}
