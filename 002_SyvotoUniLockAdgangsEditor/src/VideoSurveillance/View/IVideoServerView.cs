#region Using Directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.Model;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
#endregion
namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    interface IVideoServerView : IVideoServerViewModelObserver
    {
        /// <summary>
        /// The view is a control the video server window places on its video tab.
        /// </summary>
        bool Visible { get; set; }
        Control Parent { get; set; }
        Point Location { get; set; }

        /// <summary>
        /// Raised with the view model's dirty flag when the operator's edits change it.
        /// </summary>
        event Action<bool> DirtyChanged;

        /// <summary>
        /// Raised when the operator double-clicks a control point, to open it in its own window.
        /// </summary>
        event Action<Control, UniLockObjectType> JumpToControlPoint;

        /// <summary>
        /// Detaches the view's parts from its controller.
        /// </summary>
        void Unsubscribe();

        VideoServerViewContainer ViewContainer { get; set; }
        string ServerAddress { get; set; }
        int ServerPort { get; set; }

        /// <summary>
        /// Lets the view reach the maker-specific factory and, through it, the shared view model.
        /// </summary>
        MVCFactoryBase VideoServerSpecificFactory { get; }
        void FillFormWithServerInformation();
        /// <summary>
        /// Fills the view with the given boards, the ones not yet assigned.
        /// </summary>
        void SetView(List<TreeViewDTO> unassignedBoards);
    }
}
