/*
 * Wraps one integer timeout duration as an IAELoaderParam that can be set only through the
 * constructor.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    internal class AEAwaitSqlServerConnectionParam : IAELoaderParam
    {
        public AEAwaitSqlServerConnectionParam( int timeOutDuration)
        {
            TimeOutDuration = timeOutDuration;
        }

        public int TimeOutDuration { get; private set; }
    }
}
