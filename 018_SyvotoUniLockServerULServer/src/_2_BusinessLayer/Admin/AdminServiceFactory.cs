/*
 * Lazily creates one instance of each admin handler on the first request and keeps it, so later
 * calls on the same factory return that same object. Only the database server handler is given the
 * factory itself when it is built; the other handlers are constructed without arguments.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Admin
{
    public class AdminServiceFactory : IAdminServiceFactory
    {
        private IRegistryAccessHandler m_RegistryAccessHandler;
        private IDatabaseServerHandler m_DatabaseServerHandler;
        private IWindowsServiceHandler m_WindowsServiceHandler;
        private IFolderSharingHandler m_FolderSharingHandler;

        public IRegistryAccessHandler GetRegistryAccessHandler()
        {
            // The null check and the assignment are not locked, and a handler is created only when
            // its getter is first called.
            if (m_RegistryAccessHandler == null)
                m_RegistryAccessHandler = new RegistryAccessHandler();
            return m_RegistryAccessHandler;
        }

        public IDatabaseServerHandler GetDatabaseServerHandler()
        {
            if (m_DatabaseServerHandler == null)
                m_DatabaseServerHandler = new DatabaseServerHandler(this);
            return m_DatabaseServerHandler;
        }

        public IWindowsServiceHandler GetWindowsServiceHandler()
        {
            if (m_WindowsServiceHandler == null)
                m_WindowsServiceHandler = new WindowsServiceHandler();
            return m_WindowsServiceHandler;
        }

        public IFolderSharingHandler GetFolderSharingHandler()
        {
            if (m_FolderSharingHandler == null)
                m_FolderSharingHandler = new FolderSharingHandler();
            return m_FolderSharingHandler;
        }
    }
}
