/*
 * Event-handler signature taking the sender and a TimeTableDataChangedEventArgs.
 */
namespace Syvoto.UniLock.Common.UnilockControls.TimetableControl
{
	public delegate void TimeTableDataChangedHandler(object sender, TimeTableDataChangedEventArgs se);
}
