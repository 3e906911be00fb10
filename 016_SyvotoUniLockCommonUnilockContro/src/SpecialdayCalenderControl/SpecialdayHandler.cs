namespace Syvoto.UniLock.Common.UnilockControls.SpecialdayCalenderControl
{
    #region SpecialdayCalenderControl Delegates

    /// <summary>
    /// Specialday data changed handler.
    /// </summary>
    public delegate void SpecialDayDataChangedHandler(object sender, SpecialDayDataChangedEventArgs se);

    #endregion
}
