using System.Drawing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.ObjectImages
{
    /// <summary>
    /// Holds one image per object type.
    /// </summary>
    public interface IObjectImageList
    {
        void Add(UniLockObjectType objectType, Image image);
        /// <summary>
        /// Removes an image.
        /// </summary>
        /// <param name="objectType">Type of object</param>
        /// <returns>True if image was removed</returns>
        bool Remove(UniLockObjectType objectType);
        /// <summary>
        /// For a type with no image, use GetImageUnknown, which itself returns null if no unknown
        /// image exists.
        /// </summary>
        Image GetImage(UniLockObjectType objectType);
        /// <summary>
        /// Gets special unknown image
        /// If no unknown image exists return null 
        /// </summary>
        Image GetImageUnknown();
    }
}
