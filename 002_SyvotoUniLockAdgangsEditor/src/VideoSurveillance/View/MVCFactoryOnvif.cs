/*
 * Supplies the ONVIF-specific view, controller and viewer for video server setup, passing the
 * ONVIF manufacturer, icon and description to the base class. The view and controller are built on
 * first request and then reused from base fields.
 */
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing;
using Syvoto.UniLock.Common.Interfaces.VideoSurveillance;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    class MVCFactoryOnvif : MVCFactoryBase, ICameraManufactorerMVCFactory
    {
        public MVCFactoryOnvif(VideoServerViewContainer viewContainer, IVideoSurveillanceFactory factory) :
            base(Common.Types.DataContracts.Enums.VideoManufacturer.Onvif, true, Properties.Resources.Onvif48x48, Common.UnilockCommonResources.UnilockResources.VIDEO_SURVILLANCE_DESCRIPTION_ONVIF, viewContainer, factory)
        {
        }

        /// <summary>
        /// The first call also creates the controller through GetController, since the view is
        /// built around it.
        /// </summary>
        public IVideoServerView GetVideoServerView()
            => m_View ?? (m_View = m_ViewContainer.GetVideoServerView(Manufacturer, GetController()));

        public IVideoServerController GetController()
            => m_Controller ?? (m_Controller = new VideoServerController(GetViewModel(), new VideoServerSaveHandlerOnvif(GetViewModel())));

        /// <summary>
        /// Returns a new viewer on every call and ignores the playback state.
        /// </summary>
        public IVideoViewer GetVideoViewerControl(VideoPlaybackState state)
            => new VideoViewer();
    }
}
