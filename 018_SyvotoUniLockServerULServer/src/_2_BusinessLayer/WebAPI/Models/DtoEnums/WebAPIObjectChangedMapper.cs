/*
 * Converts an object changed event to its Web API counterpart, turning the verbs Create, Update
 * and Delete into the past-tense Created, Updated and Deleted.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIObjectChangedMapper
    {
        public static WebAPIObjectChangedType MapToDto(ObjectChangedEvent obj)
        {
            switch (obj)
            {
                case ObjectChangedEvent.Create:
                    return WebAPIObjectChangedType.Created;
                case ObjectChangedEvent.Update:
                    return WebAPIObjectChangedType.Updated;
                case ObjectChangedEvent.Delete:
                    return WebAPIObjectChangedType.Deleted;
                default:
                    // Any other event value throws, so only these three kinds of change can be
                    // reported.
                    throw new ArgumentOutOfRangeException(nameof(obj), obj, null);
            }
        }
    }
}
