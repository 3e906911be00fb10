using System;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.Controls
{
    public interface IControlValueChanged
    {
        event EventHandler<ControlValueChangedEventArgs> ControlValueChanged;
    }
}
