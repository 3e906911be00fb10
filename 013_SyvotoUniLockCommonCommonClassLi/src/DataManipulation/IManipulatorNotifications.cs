/*
 * Declares Created, Updated and Deleted events, each giving subscribers a long and a Guid.
 */
using System;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IManipulatorNotifications
    {
        event Action<long, Guid> Created;
        event Action<long, Guid> Updated;
        event Action<long, Guid> Deleted;
    }
}
