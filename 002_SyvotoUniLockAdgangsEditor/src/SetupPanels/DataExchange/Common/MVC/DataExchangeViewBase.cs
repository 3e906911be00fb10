/*
 * Abstract base for data-exchange setup views that adds async task event handling, dirty-state
 * notification and a helper for the current selected object's name. Poller progress and completion
 * events are passed to an AsyncTaskStarter created in the constructor. The starter's boolean
 * answer is mapped to Handled or Unhandled. Dirty state is read through an externally assigned
 * ViewDirty, and DirtyUpdate subscribers are told of changes through NotifyDirtyUpdate.
 */
using System;

using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.MVC
{
    public abstract class DataExchangeViewBase<TModel, TController, TExchangeDriverSetup> : BasicView<TModel,TController>
        where TModel:IBasicModel
        where TController:IBasicController
        where TExchangeDriverSetup : IExchangeDriverSetup
    {
        protected readonly IAsyncTaskStarter m_AsyncTaskStarter;
        protected TExchangeDriverSetup m_PopulatedDriverSetup;
        protected bool m_Enabled;

        protected DataExchangeViewBase(TModel model, TController controller) : base(model, controller)
        {
            // Each view gets its own starter, and both async event handlers below route into this
            // one instance.
            m_AsyncTaskStarter = new AsyncTaskStarter();
        }

        #region DirtyNotivfy sections

        public event EventHandler<Syvoto.UniLock.Common.UnilockControls.EventArguments.DirtyEventArgs> DirtyUpdate;

        /// <summary>
        /// Nothing in this class assigns ViewDirty, so it must be set from outside before
        /// IsViewDirty is relied on.
        /// </summary>
        public IViewDirty ViewDirty { get; set; }

        #endregion


        #region Default Async event handlers

        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            // The poller data is cast with as, so data of another type reaches the starter as
            // null; a false return from the starter is reported as Unhandled.
            if (!m_AsyncTaskStarter.ProgressEventHandler(progressEvent.PollerData as IAsyncTaskProgress))
                return AsyncTaskEventResult.Unhandled;
            return AsyncTaskEventResult.Handled;
        }

        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            if (!m_AsyncTaskStarter.CompletedEventHandler(completedEvent.PollerData as IAsyncTaskCompleted))
                return AsyncTaskEventResult.Unhandled;
            return AsyncTaskEventResult.Handled;
        }

        #endregion

        #region General view property help


        protected string GetCurrentObjectSelectedName<TSortId, TId>(bool activated, IObjectSelectorModelBase<TSortId, TId, IObjectContainer<TSortId, TId>> model)
            where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
        {
            // The name is returned only when activated and a current object exists; every other
            // case yields an empty string.
            if (activated)
            {
                var currentObject = model.ObjectsSelected.GetCurrentObject();

                if (currentObject != null)
                    return currentObject.Name;
            }

            return string.Empty;
        }


        #endregion

        #region DirtyNotify help methods

        /// <summary>
        /// Return view isDirty using ViewDirty.IsDirty.
        /// </summary>
        protected bool IsViewDirty()
        {
            if (ViewDirty != null)
                return ViewDirty.IsDirty;
            else
            {
                SyvotoTrace.Tracer.TraceError("DataExchangeViewBase::IsViewDirty  ViewDirty property not initialized !!");
                // With no ViewDirty the view is treated as dirty, so callers see pending changes
                // instead of none.
                return true;
            }
        }

        protected void NotifyDirtyUpdate()
        {
            // The event carries IsDirty rather than the result of IsViewDirty; with no subscribers
            // nothing is raised.
            DirtyUpdate?.Invoke(this, new UniLock.Common.UnilockControls.EventArguments.DirtyEventArgs(IsDirty));
        }

        #endregion

    }


}
