/*
 * Event-handler signature taking the sender and a SecurityLevelDataChangedEventArgs.
 */
namespace Syvoto.UniLock.Common.UnilockControls.SecurityLevelTimeTableControl
{
	public delegate void SecurityLevelDataChangedHandler(object sender, SecurityLevelDataChangedEventArgs se);
}
