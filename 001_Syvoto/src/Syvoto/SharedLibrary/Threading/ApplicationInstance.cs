using System;
using System.Text;
using System.Threading;

namespace Syvoto.SharedLibrary.Threading
{
    /// <summary>
    /// Encapsulates a way of detecting a Mutex.
    /// </summary>
    public class ApplicationInstance
    {
        /// <summary>
        /// The Variable MUTEX_PREFIX.
        /// </summary>
        private const string MUTEX_PREFIX = "MTX_";

        /// <summary>
        /// Gets or sets the name of the application.
        /// </summary>
        /// <value>The name of the application.</value>
        public string ApplicationName { get; set; }

        /// <summary>
        /// Occurs when [MutexExists].
        /// </summary>
        public event System.Action MutexExists;

        /// <summary>
        /// The m_instance mutex
        /// </summary>
        private static Mutex m_instanceMutex;

        /// <summary>
        /// Creates the name of the mutex.
        /// </summary>
        /// <param name="ApplicationName">Name of the application.</param>
        /// <returns>System.String.</returns>
        private static string CreateMutexName(string ApplicationName)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(MUTEX_PREFIX);
            builder.Append(ApplicationName);
            return builder.ToString();
        } // CreateMutexName(string)

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationInstance" /> class.
        /// </summary>
        /// <param name="ApplicationName">Name of the application.</param>
        public ApplicationInstance(string ApplicationName)
        {
            this.ApplicationName = ApplicationName;
        } // ApplicationInstance()

        /// <summary>
        /// Creates the mutex.
        /// </summary>
        /// <returns><c>true</c> if the mutex was newly created, <c>false</c> otherwise</returns>
        public bool CreateMutex()
        {
            bool bRet = true;

            // The first argument, false, means the mutex is not owned. bRet is false when another
            // process already created a mutex with this name.
            m_instanceMutex = new Mutex(false, CreateMutexName(ApplicationName), out bRet);

            // MutexExists fires only when the mutex already existed.
            if (!bRet && MutexExists != null)
            {
                MutexExists.Invoke();
            }

            // The mutex is stored in a static field so it stays alive, and the name stays claimed,
            // for the life of the process.
            return bRet;
        }

        /// <summary>
        /// Determines whether [is mutex running].
        /// </summary>
        /// <returns><c>true</c> if [is mutex running]; otherwise, <c>false</c>.</returns>
        public bool IsMutexRunning()
        {
            // If the constructor throws, for example on access denied, bExists stays true and the
            // method reports that nothing is running.
            bool bExists = true;

            try
            {
                // With this constructor, bExists is true when the mutex is newly created, so
                // "running" means another holder already has the name. The new mutex is not kept
                // in a field, so nothing here holds the name after the call.
                GC.KeepAlive(new Mutex(true, CreateMutexName(ApplicationName), out bExists));

            }
            catch
            {
            }

            // reutrn that its not running if we got a new mutex.
            return !bExists;
        }
    } // ApplicationInstance
} // Syvoto.SharedLibrary.Threading
