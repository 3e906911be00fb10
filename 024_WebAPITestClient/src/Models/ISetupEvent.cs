/*
 * Describes a setup event by its time of day, id, event type and object type.
 */
using System;

namespace WebAPITestClient.Models
{
    public interface ISetupEvent
    {
        string TimeOfDay { get; set; }

        Guid Id { get; set; }

        string EventType { get; set; }

        string ObjectType { get; set; }
    }
}
