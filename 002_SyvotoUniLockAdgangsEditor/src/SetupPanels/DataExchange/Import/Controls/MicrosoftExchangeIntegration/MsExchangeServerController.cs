/*
 * Supports editing of a Microsoft Exchange server import setup: a controller writes server
 * settings and per-resource values into a model, and the model keeps them alongside a hierarchic
 * selector of booking resources. Each controller setter assigns one model property and then calls
 * the model's IsUpdated, which refreshes the resource model before the base notification runs.
 * Populate loads a driver setup by copying the scalar settings and then building each booking
 * resource with its shared exception period sub-objects and pre/post minute values. Each built
 * resource is moved into the selected list and removed from the available list. The controller's
 * selector and the model share one Resources instance, and resource edits through the controller
 * are accepted only for Import setups.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Standard;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Validation;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MicrosoftExchangeIntegration
{
    // Class MsExchangeServerController  ---------------------------------------
    // --------------------------------------------------- Class Implementation --
    public class MsExchangeServerController : BasicController<IMsExchangeServerModel>, IMsExchangeServerController
    {                
        // Construct controller
        public MsExchangeServerController(IMsExchangeServerModel model)
            : base(model)
        {
            // The selector controller wraps m_Model.Resources itself, so selections made through
            // it act on the same resource model that Populate fills and that UpdateCurrentResource
            // reads the current object from.
            Resources = new ObjectSelectorControllerGeneral<string,string,IMsExchangeServerResourceModel>(m_Model.Resources);            
        }

        public IObjectSelectorController<string> Resources { get; private set; }

        public void SetServerConfig(MsExchangeServerConfig serverConfig)
        {
            m_Model.ServerConfig = serverConfig;
            // The model is notified only after the assignment, so anything reacting to IsUpdated
            // sees the new value; the same assign-then-notify order holds in every setter below.
            m_Model.IsUpdated();
        }

        public void SetServerUri(string serverUri)
        {
            m_Model.ServerUri = serverUri;
            m_Model.IsUpdated();
        }

        public void SetUsername(string username)
        {
            m_Model.Username = username;
            m_Model.IsUpdated();
        }

        public void SetPassword(string password)
        {
            m_Model.Password = password;
            m_Model.IsUpdated();
        }

        /// <summary>
        /// Writes a set of shared exception period ids onto the currently selected resource,
        /// passing the available sub-objects so the updater can build entries from those ids, just
        /// as PopulateResources does at load time.
        /// </summary>
        public void UpdateCurrentResource(DataExchangeSetupType setupType, IEnumerable<long> sharedExceptionPeriodIds)
        {
            if (setupType == DataExchangeSetupType.Import)
            {
                var bookingResourceSelected = m_Model.Resources.ObjectsSelected.GetCurrentObject<ObjectInfoHierarchic<string>>();
                m_Model.ResourceUpdater.UpdateSubObjects(bookingResourceSelected, m_Model.SharedExceptionPeriodsList, m_Model.Resources.SubObjectsAvailable, sharedExceptionPeriodIds);
            }
            else
            {
                // Any setup type other than Import is rejected, and the message carries the
                // offending value for diagnosis.
                throw new ArgumentOutOfRangeException($@"MsExchangeServerController::UpdateCurrentResource  Type = {setupType}");
            }
        }

        /// <summary>
        /// Sets one keyed value in the sub-item list of the selected resource, for example itemId
        /// MsExchangeServerPreMinutes with a new minutes value, the same call shape
        /// PopulateResources uses for loaded minutes.
        /// </summary>
        public void UpdateCurrentResource<TSubValue>(DataExchangeSetupType setupType, DataExchangeItemIdEnum itemId, TSubValue itemValue)
        {
            if (setupType == DataExchangeSetupType.Import)
            {
                var bookingResourceSelected = m_Model.Resources.ObjectsSelected.GetCurrentObject<ObjectInfoHierarchic<string>>();
                m_Model.ResourceUpdater.UpdateSubObjectValue(bookingResourceSelected, m_Model.SubItemsList, itemId, itemValue);
            }
            else
            {
                throw new ArgumentOutOfRangeException($@"MsExchangeServerController::UpdateCurrentResource  Type = {setupType}");
            }
        }
    }

    // Class MsExchangeServerModel  ----------------------------------------------
    // --------------------------------------------------- Class Implementation --
    public class MsExchangeServerModel : BasicModel, IMsExchangeServerModel, IDataExchangePopulateModel<IImportDriverSetupMsExchangeServer>
    {
        #region Class Constructors --
        /// <summary>
        /// Resources.Updated is forwarded to NotifyUpdated, so a change raised inside the resource
        /// model surfaces as an update of this whole model.
        /// </summary>
        public MsExchangeServerModel()
        {            
            ResourceUpdater = new MsExchangeServerResourceUpdater();

            Resources = new MsExchangeServerResourceModel();            
            Resources.Updated += NotifyUpdated;
        }
        #endregion --

        public MsExchangeServerConfig ServerConfig { get; set; }

        public string ServerUri { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        #region Properties -- Class properties

        public IMsExchangeServerResourceModel Resources { get; private set; }
        
        public IMsExchangeServerResourceUpdater ResourceUpdater { get; private set; }

        #endregion

        #region Class Properties --
        /// <summary>
        /// Both the controller and PopulateResources take the list through this property, so loaded
        /// and edited period entries land in the same sub-list.
        /// </summary>
        public SubObjectList SharedExceptionPeriodsList
        {
            get
            {                
                return SubObjectList.A;
            }
        }

        /// <summary>
        /// Shared in the same way by the controller and PopulateResources, so the minute values
        /// written at load and by later edits address one sub-list.
        /// </summary>
        public SubObjectList SubItemsList
        {
            get
            {                
                return SubObjectList.B;
            }
        }
        #endregion --

        #region Model Clear --
        /// <summary>
        /// Strings are set to empty rather than null; Clear and Reset match on the scalar settings
        /// and differ only in calling Resources.Clear versus Resources.Reset.
        /// </summary>
        public override void Clear()
        {
            ServerConfig = MsExchangeServerConfig.None;

            ServerUri = string.Empty;
            Username = string.Empty;
            Password = string.Empty;
            
            Resources.Clear();
        }
        #endregion --

        #region Model Reset --
        public override void Reset()
        {
            ServerConfig = MsExchangeServerConfig.None;

            ServerUri = string.Empty;
            Username = string.Empty;
            Password = string.Empty;

            Resources.Reset();
        }
        #endregion --

        #region Model ClearHighlighting --
        public override void ClearHighlighting()
        {
            Resources.ClearHighlighting();            
        }
        #endregion --

        #region Model Populate --
        /// <summary>
        /// A null setup leaves the model unchanged, and nothing is cleared first, so resources from
        /// an earlier state remain and new ones are added after them.
        /// </summary>
        public void Populate(IImportDriverSetupMsExchangeServer driverSetup, Image image)
        {
            if (driverSetup != null)
            {
                ServerConfig = driverSetup.ServerConfig;
                ServerUri = driverSetup.ServerUri;
                Username = driverSetup.Username;
                Password = driverSetup.Password;

                PopulateResources(image, driverSetup.BookingResources);                
            }
        }
        #endregion --

        #region Class IsUpdated --
        /// <summary>
        /// The resource model is refreshed before the base notification so listeners of this model
        /// see resource state that is already current.
        /// </summary>
        public override void IsUpdated()
        {
            Resources.IsUpdated();

            base.IsUpdated();
        }
        #endregion --

        #region Class Private Methods --
        /// <summary>
        /// A null list adds nothing. Every resource gets both minute values written, but period
        /// sub-objects only when its list is non-null; for two entries with ids "r1" and "r2", both
        /// end up selected and neither stays available.
        /// </summary>
        private void PopulateResources(Image image, List<ImportMsExchangeServerResource> resourcesSelected)
        {
            if (resourcesSelected != null)
            {
                foreach (var resourceSelected in resourcesSelected)
                {
                    var resource = new ObjectInfoHierarchic<string>(resourceSelected.ResourceId, image, resourceSelected.Name);
                                        
                    if (resourceSelected.SharedExceptionPeriods != null)
                    {
                        // Only the OID of each period is passed on; the updater resolves entries
                        // against the available sub-objects.
                        ResourceUpdater.UpdateSubObjects(resource, SharedExceptionPeriodsList, Resources.SubObjectsAvailable, resourceSelected.SharedExceptionPeriods.Select(p => p.OID));
                    }
                    
                    ResourceUpdater.UpdateSubObjectValue(resource, SubItemsList, DataExchangeItemIdEnum.MsExchangeServerPreMinutes, resourceSelected.PreMinutes);                    
                    ResourceUpdater.UpdateSubObjectValue(resource, SubItemsList, DataExchangeItemIdEnum.MsExchangeServerPostMinutes, resourceSelected.PostMinutes);

                    SetResource(resource);
                }
            }
        }

        private void SetResource(ObjectInfoHierarchic<string> resourceSelected)
        {
            // The resource is added to the selected list even when its id is not in the available
            // list; the removal below is then skipped.
            Resources.ObjectsSelected.Add(resourceSelected);

            if (Resources.ObjectsAvailable.Contains(resourceSelected.Id))
            {
                // The freshly built object is a different instance, so the available entry is
                // looked up by id and that stored instance is removed, keeping one id out of both
                // lists at once.
                var orgObjectInfoAvailable = Resources.ObjectsAvailable.GetObjectFromId(resourceSelected.Id);
                Resources.ObjectsAvailable.Remove(orgObjectInfoAvailable);
            }
        }
        #endregion --
    }

    // Class MsExchangeServerResourceContainer  ----------------------------------------------
    // --------------------------------------------------- Class Implementation --
    public class MsExchangeServerResourceContainer : ObjectContainer<string, string, ObjectInfoHierarchic<string>>, IMsExchangeServerResourceContainer
    {
        #region Class Constructors --
        /// <summary>
        /// Adds no behaviour to the generic object container; it exists to meet the resource
        /// container interface.
        /// </summary>
        public MsExchangeServerResourceContainer()
        {            
        }
        #endregion --
    }

    // Class MsExchangeServerResourceModel  ----------------------------------------------
    // --------------------------------------------------- Class Implementation --
    public class MsExchangeServerResourceModel : ObjectSelectorModelHierarchic<string, string, IMsExchangeServerResourceContainer>, IMsExchangeServerResourceModel
    {
        #region Class Constructors --
        /// <summary>
        /// The creator delegate ignores its sortId argument and builds a hierarchic object from id,
        /// image and name only, matching how PopulateResources constructs resources.
        /// </summary>
        public MsExchangeServerResourceModel() : base(new ExternalResourceInfoValidator(50),
                                                      new ObjectInfoCreator<string,string>((id, image, name, sortId) => { return new ObjectInfoHierarchic<string>(id, image, name); }),
                                                      new MsExchangeServerResourceContainer(), 
                                                      false)
        {
        }
        #endregion --
    }

    // Class MsExchangeServerResourceUpdater  ----------------------------------------------
    // --------------------------------------------------- Class Implementation --
    public class MsExchangeServerResourceUpdater : ObjectInfoHierarchicUpdater<string, string>, IMsExchangeServerResourceUpdater
    {
        #region Class Constructors --
        /// <summary>
        /// Uses the generic hierarchic updater unchanged, typed for string ids and values.
        /// </summary>
        public MsExchangeServerResourceUpdater()
        {
        }
        #endregion --
    }
}
