/*
 * Declares one event that passes a value typed as object.
 */
using System;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    public interface INotifyValueChanged
    {
        event Action<object> ValueChanged;
    }
}
