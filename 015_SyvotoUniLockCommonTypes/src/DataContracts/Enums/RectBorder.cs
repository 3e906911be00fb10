using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    ///     An enum describing a rectangle border
    /// </summary>
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public enum RectBorder
    {
        /// <summary>No border</summary>
        [EnumMember] None = 0,

        /// <summary>The area around</summary>
        [EnumMember] Move,

        /// <summary>Top left corner</summary>
        [EnumMember] TopLeft,

        /// <summary>Top center corner</summary>
        [EnumMember] TopCenter,

        /// <summary>Top right corner</summary>
        [EnumMember] TopRight,

        /// <summary>Center left corner</summary>
        [EnumMember] CenterLeft,

        /// <summary>Center right corner</summary>
        [EnumMember] CenterRight,

        /// <summary>Bottom left corner</summary>
        [EnumMember] BottomLeft,

        /// <summary>Bottom center corner</summary>
        [EnumMember] BottomCenter,

        /// <summary>Bottom right corner</summary>
        [EnumMember] BottomRight,
        // Values that callers use and the list above lacks.
        Bottom = BottomCenter,
        Center = Move,
        Left = CenterLeft,
        LeftBottom = BottomLeft,
        LeftTop = TopLeft,
        MiddleCenter = Move,
        MiddleLeft = CenterLeft,
        MiddleRight = CenterRight,
        Right = CenterRight,
        RightBottom = BottomRight,
        RightTop = TopRight,
        Top = TopCenter,
    }
}
