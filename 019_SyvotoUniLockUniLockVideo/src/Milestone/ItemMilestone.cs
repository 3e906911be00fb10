/*
 * Parses a camera's manufacturer id string as a GUID and resolves it to that camera's Milestone
 * configuration item.
 */
using System;
using VideoOS.Platform;

namespace Syvoto.UniLock.UniLockVideo.Milestone
{
    public static class ItemMilestone
    {
        public static Item GetCameraItem(string manufacturId)
        {
            Guid ManufacturGUID = new Guid( manufacturId );


            return (Configuration.Instance.GetItem(ManufacturGUID, Kind.Camera ));
        }

    }
}
