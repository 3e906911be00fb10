using System;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// A window that cannot be made smaller than the size it is designed with.
    /// </summary>
    public class _UIBaseWithMinimumSize : UIBase
    {
        protected override void OnLoad(EventArgs e)
        {
            if (MinimumSize.IsEmpty)
            {
                MinimumSize = Size;
            }
            base.OnLoad(e);
        }
    }
}
