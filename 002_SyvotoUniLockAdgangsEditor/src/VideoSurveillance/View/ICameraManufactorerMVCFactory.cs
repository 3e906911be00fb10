using System.Drawing;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.Model;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.VideoSurveillance;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    /// <summary>
    /// The view, view model and controller of one video server maker, and its video viewers.
    /// </summary>
    interface ICameraManufactorerMVCFactory
    {
        VideoManufacturer Manufacturer { get; }
        bool VideoServerSearch { get; }
        Image ManufacturerImage { get; }
        string ManufacturerDescription { get; }

        IVideoServerViewModel GetViewModel();
        IVideoServerView GetVideoServerView();
        IVideoServerController GetController();
        IVideoViewer GetVideoViewerControl(VideoPlaybackState state);
    }
}
