using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.Model;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    /// <summary>
    /// Saves the edited video server of a maker's view model.
    /// </summary>
    interface IVideoServerSaveHandler
    {
        UniLockDBResult Save(string serverName);
    }

    /// <summary>
    /// Saves the selected video server under the given name through the view model, which keeps
    /// the saved state for undo; the view model is told it is no longer dirty.
    /// </summary>
    abstract class VideoServerSaveHandlerBase : IVideoServerSaveHandler
    {
        protected readonly IVideoServerViewModel m_ViewModel;

        protected VideoServerSaveHandlerBase(IVideoServerViewModel viewModel)
        {
            m_ViewModel = viewModel;
        }

        public virtual UniLockDBResult Save(string serverName)
        {
            var result = m_ViewModel.SaveVideoServer(serverName);
            if (result.IsOk)
            {
                m_ViewModel.Dirty = false;
                m_ViewModel.NotifyDirtyChanged();
            }
            return result;
        }
    }

    /// <summary>
    /// Saves a Milestone video server (its login and the cameras taken into use).
    /// </summary>
    class VideoServerSaveHandlerMilestone : VideoServerSaveHandlerBase
    {
        public VideoServerSaveHandlerMilestone(IVideoServerViewModel viewModel) : base(viewModel)
        {
        }
    }

    /// <summary>
    /// Saves an Onvif camera device as a video server.
    /// </summary>
    class VideoServerSaveHandlerOnvif : VideoServerSaveHandlerBase
    {
        public VideoServerSaveHandlerOnvif(IVideoServerViewModel viewModel) : base(viewModel)
        {
        }
    }
}
