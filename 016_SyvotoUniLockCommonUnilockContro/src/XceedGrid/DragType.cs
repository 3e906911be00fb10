namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    /// <summary>
    /// Drag types a grid can set besides the object types (UniLockObjectType as int) it drags.
    /// </summary>
    public static class DragType
    {
        /// <summary>Nothing is dragged; no grid accepts it.</summary>
        public const int None = 0;

        /// <summary>Rows are dragged as copies; a grid accepts them when it lists Copy.</summary>
        public const int Copy = -1;
    }
}
