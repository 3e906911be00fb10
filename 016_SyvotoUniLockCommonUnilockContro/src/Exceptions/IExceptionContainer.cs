/*
 * Contract for one numbered timetable exception that can be active or shared, holds a selected and
 * a default function, and reports its periods as dbException records. A caller supplies the
 * choices with InitSharedExceptionPeriods and InitFunctions, fills the entry with Populate, and
 * calls SaveInitialState to fix the baseline that HasObjectChanged compares against.
 * ExceptionperiodChanged signals edits, and the move-up, move-down and status-image setters drive
 * its buttons and icon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;


namespace Syvoto.UniLock.Common.UnilockControls.Exceptions {

    public interface IExceptionContainer {
        event Action ExceptionperiodChanged;

        /// <summary>
        /// ExceptionNumber is a byte, so it ranges from 0 to 255, while MaxNumberOfExceptions is an
        /// int.
        /// </summary>
        byte ExceptionNumber { get; set; }
        int MaxNumberOfExceptions { get; set; }

        bool IsSavable { get; }
        bool IsActive { get; }
        bool IsShared { get; }
        string ExceptionName { get; }
        int SelectedSharedIndex { get; }
        ComboBoxItemOid SelectedSharedElement { get; }
        IExceptionFunction SelectedFunction { get; }
        IExceptionFunction DefaultFunction { get; set; }

        void SetMoveUpButtonVisibility(bool visible);
        void SetMoveDownButtonVisibility(bool visible);
        void SetStatusImage(Image statusImage);
        void SetStatusImageVisible(bool visible);

        void InitSharedExceptionPeriods(Dictionary<long, dbSharedExceptionPeriod> exceptionPeriods);
        void InitFunctions(List<ComboBoxItemExceptionFunction> functions, bool persistSelection = false);
        void SaveInitialState();

        bool Populate(TimetableException fullException);
        bool HasObjectChanged();
        bool HasValidTimes();
        PeriodStatus GetExceptionImageStatus();
        IEnumerable<dbException> GetExceptionPeriods();
    }
    
}
