/*
 * Base user control for editing a timetable's prioritized exceptions, with one ExceptionContainer
 * per priority slot. Derived controls supply the slot count and the slot lookup by overriding
 * MaxExceptionCount and SelectExceptionContainer; with the base values (0, and a lookup that
 * always returns false) none of the loops here do any work. Data flows from a list of
 * TimetableException into the containers through PopulateUndtagelser, and back out as a renumbered
 * snapshot through CreateUndtagelsesSnapShot. Shared periods are resolved through the
 * m_ExceptionPeriods cache, which LoadSharedPeriods and GetSharedException fill. m_Populating is
 * raised while containers are filled by code, so that image recalculation waits until the fill is
 * finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.SharedLibrary;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Win32.API;
using Syvoto.UniLock.Common.Types.DataContracts;
using System.Drawing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.UnilockControls.Exceptions;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.SharedLibrary.Winforms;

namespace Syvoto.UniLock.AdgangsEditor
{
    // UserControl til at håndtere tidstabelundtagelser
    public class TimetableExceptions : ObjectBase
    {
        protected SpecialDayCalendar m_SpecialDayCalendar;
        protected dbOIDDictionary m_UndtagelserOIDDictionary;
        protected List<TimetableException> m_TidstabelUndtagelser;
        /// <summary>
        /// Cache of shared exception periods keyed by OID; LoadSharedPeriods replaces it wholesale,
        /// GetSharedException adds entries on a miss, and the shared-period combo boxes are fed
        /// from it.
        /// </summary>
        protected Dictionary<long, dbSharedExceptionPeriod> m_ExceptionPeriods = new Dictionary<long, dbSharedExceptionPeriod>();
        protected bool m_FictiveDaysActive;

        protected UsedByObjects m_UsedByObjects = new UsedByObjects();

        /// <summary>
        /// The order of the images matters: CalculateAndSetExceptionImages reads them by index 0 to
        /// 3, matching the keys und_green, und_red, und_grey and und_yellow set in
        /// InitializeComponent.
        /// </summary>
        private ImageList m_ImageListExceptions;
        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.Timer m_ShiftContainerTimer;
        
        public TimetableExceptions()
        {
            InitializeComponent();
        }

        protected void PopulateStaticComboBoxWithSharedException(ExceptionContainer container)
        {
            // The previous flag value is saved and restored rather than set back to false, so a
            // call made during an outer population leaves the flag raised.
            bool wasPopulating = m_Populating;
            m_Populating = true;

            container.InitSharedExceptionPeriods(m_ExceptionPeriods);
            
            m_Populating = wasPopulating;
        }

        // Beregn tidstabelundtagelsesbilledet for alle tidstabelundtagelsesfelter
        protected bool CalculateAndSetExceptionImages()
        {
            // While containers are being filled the images would reflect half-written state, so
            // the method does nothing and reports success; SwapControlContainerValues calls it
            // again once the flag is restored.
            if (m_Populating) return true;

            bool undtagelseIndexFundet = false;

            Image imageActiveFound = m_ImageListExceptions.Images[0];
            Image imageActiveHole = m_ImageListExceptions.Images[1];
            Image imageInactive = m_ImageListExceptions.Images[2];
            Image imageOverlapHole = m_ImageListExceptions.Images[3];

            // Slots are walked in priority order, so "first found" below means the lowest-numbered
            // active slot with periods.
            for (int exceptionNumber = 1; exceptionNumber <= MaxExceptionCount; exceptionNumber++)
            {
                ExceptionContainer container;
                if (!SelectExceptionContainer(exceptionNumber, out container))
                {
                    // A missing container stops the pass at once; slots after it keep their old
                    // images.
                    return false;
                }

                if (container.IsActive)
                {
                    container.SetStatusImageVisible(true);
                }
                else
                {
                    container.SetStatusImageVisible(false);
                    // An inactive slot only has its status image hidden and takes no part in the
                    // first-found logic.
                    continue;
                }

                Image exceptionImage = null;
                if (container.IsActive && !container.HasValidTimes())
                {
                    exceptionImage = imageActiveHole;
                }
                else
                {
                    var periodStatus = container.GetExceptionImageStatus();
                    switch (periodStatus)
                    {
                        // Only the first slot with periods gets the found image; every later one
                        // gets the overlap image. Example: slot 1 inactive, slot 2 with periods
                        // gives found, slot 3 with periods gives overlap.
                        case PeriodStatus.HasAnyPeriods:
                            if (undtagelseIndexFundet == false)
                            {
                                exceptionImage = imageActiveFound;
                                undtagelseIndexFundet = true;
                            }
                            else
                            {
                                exceptionImage = imageOverlapHole;
                            }
                            break;
                        case PeriodStatus.NoPeriodsInSelectedView:
                        case PeriodStatus.AllPeriodsAreInactive:
                            exceptionImage = imageActiveHole;
                            break;
                        case PeriodStatus.None:
                        case PeriodStatus.NoPeriodsOrInaccessibleArea:
                            exceptionImage = imageInactive;
                            break;
                    }
                }
                // A status value not listed in the switch leaves exceptionImage null, so the
                // container keeps its previous image.
                if (exceptionImage != null) container.SetStatusImage(exceptionImage);
            }
            return true;
        }
    
        // Laver en klon af den givne undtagelsesliste
        protected List<TimetableException> CreateUndtagelsesListClone(List<TimetableException> exceptionsList)
        {
            // Each entry is rebuilt field by field into a new TimetableException, so the returned
            // list shares no TimetableException objects with the source.
            List<TimetableException> clonedList = new List<TimetableException>(exceptionsList.Count);

            foreach (TimetableException curUndtagelse in exceptionsList)
            {
                TimetableException newUndtagelse = new TimetableException();

                newUndtagelse.Active = curUndtagelse.Active;
                newUndtagelse.Function = curUndtagelse.Function;
                newUndtagelse.Name = curUndtagelse.Name;
                newUndtagelse.PeriodOid = curUndtagelse.PeriodOid;
                // The period start is rebuilt with seconds set to zero (and no milliseconds),
                // while the period end is passed on unchanged; 10:15:42 becomes 10:15:00.
                newUndtagelse.SetFirstPeriod(new DateTime(
                    curUndtagelse.PeriodBegin.Year, 
                    curUndtagelse.PeriodBegin.Month, 
                    curUndtagelse.PeriodBegin.Day, 
                    curUndtagelse.PeriodBegin.Hour,
                    curUndtagelse.PeriodBegin.Minute,
                    0), 
                    curUndtagelse.PeriodEnd);
                newUndtagelse.Priority = curUndtagelse.Priority;
                newUndtagelse.TimeTableOid = curUndtagelse.TimeTableOid;
                // The clone receives the result of CloneDeep rather than the source's container
                // reference.
                newUndtagelse.ExceptionContainer = curUndtagelse.ExceptionContainer.CloneDeep();

                clonedList.Add(newUndtagelse);
            }

            return clonedList;
        }

        // Opdaterer undtagelser der peger på delte perioder med periodernes aktuelle informationer
        protected void CompactUndtagelsesList(List<TimetableException> exceptionsList)
        {
            // Only entries that point to a shared period (PeriodOid not 0) are updated; local
            // exceptions keep their own periods.
            foreach (TimetableException newUndtagelse in exceptionsList)
            {
                if (newUndtagelse.PeriodOid != 0)
                {
                    dbSharedExceptionPeriod undtagelse = GetSharedException(newUndtagelse.PeriodOid);
                    // If the shared period cannot be found or loaded, the entry keeps its current
                    // period and container.
                    if (undtagelse == null) continue;
                    newUndtagelse.SetFirstPeriod(undtagelse.PeriodeStart, undtagelse.PeriodeSlut);
                    newUndtagelse.ExceptionContainer = undtagelse.ExceptionContainer.CloneDeep();
                }
            }
        }
        
        // Udfylder eksisterende ControlContainerElementer på baggrund af TableException information
        protected bool PopulateUndtagelse(TimetableException tableException)
        {
            bool success = true;
            if (tableException == null)
            {
                return false;
            }

            try
            {
                ExceptionContainer controlContainerElement;
                // The container is chosen by the exception's Priority, not by its position in any
                // list, so the priority decides which slot it fills.
                if (!SelectExceptionContainer(tableException.Priority, out controlContainerElement))
                {
                    return false;
                }

                controlContainerElement.Populate(tableException);

            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceError("TimetableExceptions::PopulateUndtagelse  Exception  {0}", exc);
                success = false;
            }
            return success;
        }
        
        // Udfylder eksisterende ControlContainerElementer på baggrund af liste over TimetableExceptions
        protected bool PopulateUndtagelser()
        {
            bool success = true;

            try
            {
                for (var i = 1; i <= MaxExceptionCount; i++)
                {
                    // Slot i takes list entry i - 1 when one exists; the other slots are filled
                    // with blank exceptions. Example: MaxExceptionCount 5 and three list entries
                    // gives slots 4 and 5 blank.
                    if (m_TidstabelUndtagelser.Count > i - 1)
                    {
                        // The &= keeps going after a failure, so every slot is still populated and
                        // the overall result is false if any slot failed.
                        success &= PopulateUndtagelse(m_TidstabelUndtagelser[i - 1]);
                    }
                    else
                    {
                        var tableException = new TimetableException();
                        // A blank slot gets a zero-length period at the current minute, with
                        // seconds reset.
                        DateTime now =  DatetimeExtensions.ResetSeconds(DateTime.Now);
                        tableException.Priority = i;
                        tableException.SetFirstPeriod(now, now);
                        success &= PopulateUndtagelse(tableException);
                    }
                }

            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceError("TimetableExceptions::PopulateUndtagelser  Exception  {0}", exc);
                success = false;
            }
            return success;
        }

        // Fanger alle ControlContainerElementerne og laver en liste over undtagelser
        protected bool CreateUndtagelsesSnapShot(out List<TimetableException> exceptions, out List<byte> exceptionErrors)
        {
            bool success = true;
            exceptions = new List<TimetableException>(MaxExceptionCount);
            exceptionErrors = new List<byte>();
            // Priorities are renumbered consecutively over the exceptions that succeed, so gaps
            // from failed slots close up. Example: four slots with slot 2 failing gives priorities
            // 1, 2, 3 from slots 1, 3 and 4, and exceptionErrors holds 2.
            byte priority = 1;

            for (int exceptionNumber = 1; exceptionNumber <= MaxExceptionCount; exceptionNumber++)
            {
                TimetableException exception;
                if (CreateException(exceptionNumber, out exception, true))
                {
                    exception.Priority = priority++;
                    exceptions.Add(exception);
                }
                else
                {
                    // Slot numbers are stored as bytes, so they are only faithful for slots up to
                    // 255.
                    exceptionErrors.Add((byte)exceptionNumber);
                }
            }

            if (exceptionErrors.Count > 0)
            {
                success = false;
            }

            return success;
        }
        
        // Opretter en undtagelse på baggrund af et containerelement.
        // checkValidTimes angiver om tiderne i containeren skal være gyldige.
        private bool CreateException(int exceptionNumber, out TimetableException exception, bool checkValidTimes = true)
        {
            bool retrieved = true;
            exception = new TimetableException();

            ExceptionContainer container;
            if (SelectExceptionContainer(exceptionNumber, out container))
            {
                // A container that is not savable contributes only its default function, with
                // every other field left at its default value.
                if (container.IsSavable)
                {
                    exception.Active = container.IsActive;
                    exception.Function = (ExceptionFunction)container.SelectedFunction;
                    exception.Name = container.ExceptionName;
                   
                    // A shared exception stores only the OID of the selected shared period, and it
                    // needs a selection no matter what checkValidTimes says.
                    if (container.IsShared)
                    {
                        if (container.SelectedSharedIndex >= 0)
                        {
                            exception.PeriodOid = container.SelectedSharedElement.Data;
                        }
                        else
                        {
                            retrieved = false;
                        }
                    }
                    else if (!container.HasValidTimes() & checkValidTimes)
                    {
                        retrieved = false;
                    }
                    else
                    {
                        exception.ExceptionContainer = new ExceptionPeriodsContainer(container.GetExceptionPeriods(), 4);
                    };
                }
                else
                {
                    exception.Function = (ExceptionFunction)container.DefaultFunction;
                }
            }

            return retrieved;
        }
        
        // Flyt op i prioritetslisten
        protected void ExceptionMoveUpClick(ExceptionContainer container)
        {
            Win32Window.SuspendDrawing(this);

            try
            {
                ExceptionContainer aboveContainer;
                // Both lookups must succeed or nothing is swapped; the finally still resumes
                // drawing on the early returns.
                if (!SelectExceptionContainer(container.ExceptionNumber - 1, out aboveContainer))
                {
                    return;
                }
                ExceptionContainer currentContainer;
                if (!SelectExceptionContainer(container.ExceptionNumber, out currentContainer))
                {
                    return;
                }

                // Drawing stays suspended during the swap so the two containers repaint once, with
                // their new contents, instead of flickering.
                SwapControlContainerValues(currentContainer, aboveContainer);
                // The swap changes the order of priorities, so the page is checked for unsaved
                // changes.
                OnDirtyCheck(null, EventArgs.Empty);
            }
            finally
            {
                Win32Window.ResumeDrawing(this);
            }
        }

        // Flyt ned i prioritetslisten
        protected void ExceptionMoveDownClick(ExceptionContainer container)
        {
            Win32Window.SuspendDrawing(this);

            ExceptionContainer belowContainer;
            ExceptionContainer currentContainer;

            // The two slots are the clicked one and the slot right after it, and both must exist
            // before the swap is made.
            bool result = SelectExceptionContainer(container.ExceptionNumber, out belowContainer);
            result &= SelectExceptionContainer(container.ExceptionNumber + 1, out currentContainer);

            try
            {
                if (result)
                {
                    SwapControlContainerValues(currentContainer, belowContainer);
                    OnDirtyCheck(null, EventArgs.Empty);
                }
            }
            finally
            {
                Win32Window.ResumeDrawing(this);
            }
        }

        protected void exceptionContainer_JumpButtonClicked(long sharedExceptionOid)
        {
            // Opens the shared exception period with the given OID through the window manager.
            PageChanger pageChanger = new PageChanger(WindowManager);
            pageChanger.JumpToObject(sharedExceptionOid, 0);
        }

        protected virtual int MaxExceptionCount
        {
            get { return 0; }
        }

        protected dbSharedExceptionPeriod GetSharedException(long databaseOID)
        {
            if (m_ExceptionPeriods == null)
            {
                m_ExceptionPeriods = new Dictionary<long, dbSharedExceptionPeriod>();
            }

            // On a cache miss the period is loaded from the service and cached under the loaded
            // object's OID; a failed load returns null and caches nothing.
            if (!m_ExceptionPeriods.TryGetValue(databaseOID, out dbSharedExceptionPeriod undtagelse))
            {
               ULServiceClient.UniqueInstance.Data.LoadDeltUndtagelsesPeriode(databaseOID, out undtagelse);
                if (undtagelse == null) return null;
                m_ExceptionPeriods.Add(undtagelse.OID, undtagelse);
            }
            return undtagelse;
        }

        protected UniLockDBResult LoadSharedPeriods()
        {
            // The shared periods are only loaded when the OID dictionary loads with an OK or empty
            // result; the method returns the first result that is not OK.
            UniLockDBResult result = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_UndtagelserOIDDictionary, UniLockObjectType.TimeTableExceptionPeriod);
            if (result.IsOkOrEmptyResult)
                result = ULServiceClient.UniqueInstance.Data.LoadActiveAndFutureExceptions(4, out m_ExceptionPeriods);

            return result;
        }

        // Hent en ExceptionContainer på baggrund af dens prioriterede nummer
        protected virtual bool SelectExceptionContainer(int number, out ExceptionContainer ctrlContainer)
        {
            ctrlContainer = null;
            return false;
        }

        // Skifter information imellem to ControlElementcontainere
        protected void SwapControlContainerValues(ExceptionContainer currentContainer, ExceptionContainer aboveContainer)
        {
            bool wasPopulating = m_Populating;
            m_Populating = true;
            TimetableException currentException;
            TimetableException aboveException;

            // The time check is turned off so that slots with incomplete times can still be moved;
            // the values are only exchanged when both exceptions could be built.
            if (CreateException(currentContainer.ExceptionNumber, out currentException, false)
             && CreateException(aboveContainer.ExceptionNumber, out aboveException, false))
            {
                currentContainer.Populate(aboveException);
                aboveContainer.Populate(currentException);
            }

            m_Populating = wasPopulating;
            // Images are recalculated once, after the flag is restored, because the calls made
            // while it was raised returned early.
            CalculateAndSetExceptionImages();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimetableExceptions));
            this.m_ImageListExceptions = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tpObjectListAll.SuspendLayout();
            this.tpObjectTreeAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabControl_Base1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ObjectListAll)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripPanel_Top
            // 
            this.toolStripPanel_Top.Size = new System.Drawing.Size(792, 25);
            // 
            // toolStripPanel_Buttom
            // 
            this.toolStripPanel_Buttom.Location = new System.Drawing.Point(0, 444);
            this.toolStripPanel_Buttom.Size = new System.Drawing.Size(792, 22);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(792, 419);
            // 
            // tpObjectListAll
            // 
            this.tpObjectListAll.Size = new System.Drawing.Size(132, 393);
            // 
            // ObjectTreeAll
            // 
            this.ObjectTreeAll.LineColor = System.Drawing.Color.Black;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Size = new System.Drawing.Size(647, 419);
            // 
            // tabControl_Base1
            // 
            this.tabControl_Base1.Size = new System.Drawing.Size(140, 419);
            // 
            // ObjectListAll
            // 
            this.ObjectListAll.FixedColumnSplitter.Visible = false;
            this.ObjectListAll.RowSelectorPane.AllowRowResize = false;
            this.ObjectListAll.RowSelectorPane.Visible = false;
            this.ObjectListAll.Size = new System.Drawing.Size(126, 387);
            // 
            // m_ImageListExceptions
            // 
            this.m_ImageListExceptions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageListUndtagelser.ImageStream")));
            this.m_ImageListExceptions.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ImageListExceptions.Images.SetKeyName(0, "und_green.ico");
            this.m_ImageListExceptions.Images.SetKeyName(1, "und_red.ico");
            this.m_ImageListExceptions.Images.SetKeyName(2, "und_grey.ico");
            this.m_ImageListExceptions.Images.SetKeyName(3, "und_yellow.ico");
            // 
            // TimetableExceptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(792, 466);
            this.Name = "TimetableExceptions";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tpObjectListAll.ResumeLayout(false);
            this.tpObjectTreeAll.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tabControl_Base1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ObjectListAll)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
