namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine
{
    /// <summary>
    /// Day types of the special day calendar sent to a control unit, four bits a day. A day
    /// marked Workday runs its weekday's normal time schedule (the period type NormalDay).
    /// </summary>
    public enum SpecialDayCalendarDayTypes : byte
    {
        Workday = 0,
    }
}
