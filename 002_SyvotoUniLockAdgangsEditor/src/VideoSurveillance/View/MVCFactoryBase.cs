/*
 * Holds one video manufacturer's display details and the shared view container and surveillance
 * factory, and hands out a single lazily built video server view model. The constructor sets every
 * property and both readonly fields once; the view and controller fields are not assigned in this
 * class.
 */
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.Model;
using Syvoto.UniLock.Common.Interfaces.VideoSurveillance;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Drawing;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    class MVCFactoryBase
    {
        #region Public variables

        #region Common
        /// <summary>
        /// The four manufacturer properties have private setters, so only the constructor assigns
        /// them.
        /// </summary>
        public VideoManufacturer Manufacturer { get; private set; }
        public bool VideoServerSearch { get; private set; }
        public Image ManufacturerImage { get; private set; }
        public string ManufacturerDescription { get; private set; }
        #endregion
        #endregion
        #region Protected variables
        
        protected readonly VideoServerViewContainer m_ViewContainer;
        /// <summary>
        /// Passed to each view model that GetViewModel creates.
        /// </summary>
        protected readonly IVideoSurveillanceFactory m_Factory;

        #region MVC
        protected IVideoServerView  m_View;
        protected IVideoServerController m_Controller;
        protected IVideoServerViewModel m_ViewModel;
        #endregion
        #endregion
        #region Public methods

        public MVCFactoryBase(VideoManufacturer manufacturer, bool videoServerSearch, Image manufacturerImage, string manufacturerDescription, VideoServerViewContainer viewContainer, IVideoSurveillanceFactory factory)
        {
            Manufacturer            = manufacturer;
            VideoServerSearch       = videoServerSearch;
            ManufacturerImage       = manufacturerImage;
            ManufacturerDescription = manufacturerDescription;
            m_ViewContainer         = viewContainer;
            m_Factory               = factory;
        }
        #endregion
        public IVideoServerViewModel GetViewModel()
        {
            // The first call builds the view model from m_Factory and caches it, so later calls
            // return that same instance.
            return m_ViewModel ?? (m_ViewModel = new VideoServerViewModel(m_Factory));
        }
    }
}
