using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    /// <summary>
    /// The video server window's maker views: one per maker, built on first request and handed
    /// out again when the window returns to that maker.
    /// </summary>
    class VideoServerViewContainer
    {
        private readonly Dictionary<VideoManufacturer, IVideoServerView> m_Views = new Dictionary<VideoManufacturer, IVideoServerView>();

        public IVideoServerView GetVideoServerView(VideoManufacturer manufacturer, IVideoServerController controller)
        {
            IVideoServerView view;
            if (!m_Views.TryGetValue(manufacturer, out view))
            {
                view = new VideoServerView(manufacturer, controller) { ViewContainer = this };
                m_Views.Add(manufacturer, view);
            }
            return view;
        }
    }
}
