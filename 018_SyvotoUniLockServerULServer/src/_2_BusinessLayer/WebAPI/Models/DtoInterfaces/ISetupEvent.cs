/*
 * Reports a change to a setup object: its Guid, the change type and its WebAPIUniLockObjectType.
 * None of the three is nullable.
 */
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces
{
    public interface ISetupEvent
    {
        Guid Id { get; set; }
        WebAPIObjectChangedType EventType { get; set; }
        WebAPIUniLockObjectType ObjectType { get; set; }
    }
}
