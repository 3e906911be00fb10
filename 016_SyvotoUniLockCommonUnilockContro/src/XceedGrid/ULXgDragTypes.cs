namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    /// <summary>
    /// Values for ULXceedGrid.DragType besides the object types (UniLockObjectType) a grid drags.
    /// </summary>
    public static class ULXgDragTypes
    {
        /// <summary>Rows are not dragged from the grid.</summary>
        public const int None = 0;

        /// <summary>Cameras read from a Milestone video server (below every object type, so it is never taken for one).</summary>
        public const int MilestoneData = -1;
    }
}
