/*
 * Grid control subclass whose only addition is switching on double buffering when it is
 * constructed.
 */
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;


using Xceed.Grid;


namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    public class XceedGridControl : GridControl
    {
        #region Constructors

        public XceedGridControl()
        {
            Init();
        }

        #endregion

        #region Methods

        private void Init()
        {
            DoubleBuffered = true;
        }

        #endregion
    }
}
