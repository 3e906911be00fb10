/*
 * Supplies the Milestone server type's parts to the editor: the base class gets the manufacturer,
 * flag, icon and description, while this class lazily builds and caches one view and one
 * controller, and picks a video viewer per playback state. The view is built from the controller,
 * so the first GetVideoServerView call also creates the controller.
 */
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.Model;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.Common.UnilockCommonResources;
using ServerType = Syvoto.UniLock.Common.Types.DataContracts.Enums.VideoManufacturer;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    internal class MVCFactoryMilestone : MVCFactoryBase, ICameraManufactorerMVCFactory
    {
        public MVCFactoryMilestone(VideoServerViewContainer viewContainer, Common.Interfaces.VideoSurveillance.IVideoSurveillanceFactory factory)
             : base(ServerType.Milestone, false, Resources.milestone48, UnilockResources.VIDEO_SURVILLANCE_DESCRIPTION_MILESTONE, viewContainer, factory)
        {
        }

        /// <summary>
        /// Cached in m_View, so later calls return the same view without asking the container
        /// again.
        /// </summary>
        public IVideoServerView GetVideoServerView() => m_View ?? (m_View = m_ViewContainer.GetVideoServerView(Manufacturer, GetController()));

        /// <summary>
        /// Cached like the view; the save handler receives the view model as well.
        /// </summary>
        public IVideoServerController GetController() => m_Controller ?? (m_Controller = new VideoServerController(GetViewModel(), new VideoServerSaveHandlerMilestone(GetViewModel())));

        public IVideoViewer GetVideoViewerControl(VideoPlaybackState state)
        {
            switch (state) 
            {
                case VideoPlaybackState.Live:
                    return new VideoViewer();
                // Recording and any state not listed fall through to the Milestone viewer; only
                // Live gets the generic VideoViewer.
                case VideoPlaybackState.Recording:
                default:
                    return new VideoViewerMilestone();
            }
        }
    }
}
