#region Using Directives
using System.Collections.Generic;
#endregion
namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    interface IVideoServerView
    {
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
