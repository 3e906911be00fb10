/*
 * A WinForms BindingSource that lets callers pause list-change notifications during bulk edits and
 * then restore them with one rebinding, raising its own events around that restore. SuspendUpdate
 * turns the base RaiseListChangedEvents flag off. ResumeUpdate raises ResumingUpdate, turns
 * notifications back on, resets bindings, optionally moves to a position, and then raises
 * ResumedUpdate. SuspendedUpdate and NotifyRowUpdated both read that same flag, so row-update
 * events are dropped while suspended. Exceptions from handlers and from the rebinding are traced
 * rather than thrown.
 */
using System;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.CommonClassLib.BindingSources
{
    public class AdvancedBindingSource<T> : BindingSource, IAdvancedBindingSource<T>
    {
        private ResumingUpdateEventHandler m_ResumingUpdate;
        private ResumedUpdateEventHandler  m_ResumedUpdate;
        private RowUpdatedEventHandler<T>  m_RowUpdated;


        /// <summary>
        /// ResumingUpdate
        /// </summary>
        public event ResumingUpdateEventHandler ResumingUpdate
        {
            add    {  m_ResumingUpdate += value; }
            remove {  m_ResumingUpdate -= value; }
        }


        /// <summary>
        /// ResumedUpdate
        /// </summary>
        public event ResumedUpdateEventHandler ResumedUpdate
        {
            add    {  m_ResumedUpdate += value; }
            remove {  m_ResumedUpdate -= value; }
        }


        /// <summary>
        /// RowUpdated
        /// </summary>
        public event RowUpdatedEventHandler<T> RowUpdated
        {
            add    {  m_RowUpdated += value; }
            remove {  m_RowUpdated -= value; }
        }


        /// <summary>
        /// True between SuspendUpdate and ResumeUpdate; it is simply the inverse of the base flag,
        /// so code that sets RaiseListChangedEvents directly changes it too.
        /// </summary>
        public bool SuspendedUpdate
        {
            get { return !RaiseListChangedEvents; }
        }

        public AdvancedBindingSource()
        {

        }


        /// <summary>
        /// SetPosition
        /// </summary>
        public void SetPosition(int position)
        {
            // Out-of-range positions, including any position on an empty list, fall back to 0
            // instead of reaching the base Position setter.
            this.Position = GetValidPosition(position); 
        }


        /// <summary>
        /// SuspendUpdate
        /// </summary>
        public void SuspendUpdate()
        {
            RaiseListChangedEvents = false;
        }


        /// <summary>
        /// ResumeUpdate
        /// </summary>
        public void ResumeUpdate(bool metadataChanged = false, int? position = null)
        {
            // An exception from the reset or the position change is caught and traced, so
            // ResumeUpdate does not throw, but the remaining steps are skipped and ResumedUpdate
            // is not raised.
            try
            {
                // Raised before notifications are re-enabled, so handlers still see
                // SuspendedUpdate as true.
                NotifyResumingUpdate();

                RaiseListChangedEvents = true;

                // Re-enabling alone sends nothing for edits made while suspended; ResetBindings
                // makes bound controls re-read the whole list, and metadataChanged true also makes
                // them re-read the item schema.
                ResetBindings(metadataChanged);

                // Position is applied after the reset, so it is checked against the refreshed
                // Count; for example position 5 on a 3-row list becomes 0.
                if (position != null)
                {
                    SetPosition(position.Value); 
                }

                NotifyResumedUpdate();
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, e.ToString()));
            }
        }


        /// <summary>
        /// NotifyRowUpdated
        /// </summary>
        public void NotifyRowUpdated(T data)
        {
            try
            {
                // Row updates arriving while suspended are dropped, not queued; the reset in
                // ResumeUpdate is what brings bound controls up to date.
                if (RaiseListChangedEvents)
                {
                    m_RowUpdated?.Invoke(this, new RowUpdatedEventArgs<T>(data));                    
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, e.ToString()));
            }
        }

        private int GetValidPosition(int position)
        {
            // With Count 3: -1 gives 0, 2 gives 2, 3 gives 0.
            if (IsPositionValid(position) == false)
            {
                return 0;
            }

            return position; 
        }


        /// <summary>
        /// IsPositionValid
        /// </summary>
        private bool IsPositionValid(int position)
        {
            return (0 <= position) && (position < Count);
        }


        /// <summary>
        /// NotifyResumingUpdate
        /// </summary>
        private void NotifyResumingUpdate()
        {
            // Handler exceptions are caught here, so ResumeUpdate still goes on to re-enable
            // notifications and reset bindings.
            try
            {
                m_ResumingUpdate?.Invoke(this, new EventArgs());
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, e.ToString()));
            }

        }


        /// <summary>
        /// NotifyResumedUpdate
        /// </summary>
        private void NotifyResumedUpdate()
        {
            try
            {
                m_ResumedUpdate?.Invoke(this, new EventArgs());
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, e.ToString()));
            }

        }
    }
}
