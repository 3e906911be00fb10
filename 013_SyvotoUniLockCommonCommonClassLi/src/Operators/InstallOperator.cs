/*
 * Defines eight fixed operator accounts. Each is a sealed class with a private constructor, a
 * lazily created shared instance and a fixed OID, Guid, display name and login name. Every class
 * follows the same path: Instance tests a field on a private nested holder and calls New when it
 * is null, and New assigns a fresh object under a per-class lock. OIDs sit at both ends of the UL
 * range, two counting up from the base OID and six counting down from the last OID.
 * UniLockOperator gathers all eight into its BuiltInOperators list.
 */
using System;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.Operators
{

    /// <summary>
    /// Installation account, whose OID is the first value of the UL range.
    /// </summary>
    public sealed class InstallOperator : UniLockOperatorBase
    {

        /// <summary>
        /// Guards only the assignment in New; the null test in Instance runs before this lock is
        /// taken.
        /// </summary>
        private static readonly object m_LockObject = new object();

        private static void New()
        {
            lock (m_LockObject)
                InstallOperatorSingleton.Singleton = new InstallOperator();
        }

        /// <summary>
        /// Creates the object on a read that finds the holder field null, then returns the stored
        /// object itself.
        /// </summary>
        public static InstallOperator Instance
        {
            get
            {
                if (InstallOperatorSingleton.Singleton == null)
                {
                    New();
                }
                return InstallOperatorSingleton.Singleton;
            }
        }

        /// <summary>
        /// Private, so New is the only code here that creates one. The name strings come from the
        /// resource class, and the base constructor sets password, memberships, logout settings and
        /// timestamps.
        /// </summary>
        private InstallOperator() : base(UniLockOID.GetBaseOID(UniLockObjectType.UL), Guid.Parse("5af23cce-9263-42e8-a2eb-6d4493ba466d"), UnilockResources.UniLockOperatorName_Install, UnilockResources.UniLockOperatorLogInName_Install)
        {
        }
        /// <summary>
        /// The empty static constructor keeps the compiler from marking this nested type
        /// beforefieldinit, so its type initialization runs at first access to the field.
        /// </summary>
        private class InstallOperatorSingleton
        {
            static InstallOperatorSingleton()
            {
            }

            internal static InstallOperator Singleton;
        }
    }

    /// <summary>
    /// Administrator account, built the same way as InstallOperator.
    /// </summary>
    public sealed class AdminOperator : UniLockOperatorBase
    {

        private static readonly object m_LockObject = new object();

        private static void New()
        {
            lock (m_LockObject)
                AdminOperatorSingleton.Singleton = new AdminOperator();
        }

        public static AdminOperator Instance
        {
            get
            {
                if (AdminOperatorSingleton.Singleton == null)
                {
                    New();
                }
                return AdminOperatorSingleton.Singleton;
            }
        }

        /// <summary>
        /// Base OID plus one, directly after InstallOperator at the start of the UL range.
        /// </summary>
        private AdminOperator() : base(UniLockOID.GetBaseOID(UniLockObjectType.UL) + 1, Guid.Parse("4349a2f9-2b25-4cf8-ab93-29f931cef138"), UnilockResources.UniLockOperatorName_Admin, UnilockResources.UniLockOperatorLogInName_Admin)
        {
        }
        private class AdminOperatorSingleton
        {
            static AdminOperatorSingleton()
            {
            }

            internal static AdminOperator Singleton;
        }
    }

    /// <summary>
    /// System account, holding the top of the UL range.
    /// </summary>
    public sealed class SystemOperator : UniLockOperatorBase
    {

        private static readonly object m_LockObject = new object();

        private static void New()
        {
            lock (m_LockObject)
                SystemOperatorSingleton.Singleton = new SystemOperator();
        }

        public static SystemOperator Instance
        {
            get
            {
                if (SystemOperatorSingleton.Singleton == null)
                {
                    New();
                }
                return SystemOperatorSingleton.Singleton;
            }
        }

        /// <summary>
        /// Takes the last UL OID itself, and the next five operators step down from it. With a last
        /// OID of L, WebServer gets L-1, Import L-2, AreaMonitoring L-3, WebServerRequest L-4 and
        /// WebAPI L-5.
        /// </summary>
        private SystemOperator() : base(UniLockOID.GetLastOID(UniLockObjectType.UL), Guid.Parse("208fad5e-70ea-428c-8334-cff29cf263c9"), UnilockResources.UniLockOperatorName_System, UnilockResources.UniLockOperatorLogInName_System)
        {
        }

        private class SystemOperatorSingleton
        {
            static SystemOperatorSingleton()
            {
            }

            internal static SystemOperator Singleton;
        }
    }

    public sealed class WebServerOperator : UniLockOperatorBase
    {

        private static readonly object m_LockObject = new object();

        private static void New()
        {
            lock (m_LockObject)
                WebServerOperatorSingleton.Singleton = new WebServerOperator();
        }

        public static WebServerOperator Instance
        {
            get
            {
                if (WebServerOperatorSingleton.Singleton == null)
                {
                    New();
                }
                return WebServerOperatorSingleton.Singleton;
            }
        }

        /// <summary>
        /// L-1, one below SystemOperator.
        /// </summary>
        private WebServerOperator() : base(UniLockOID.GetLastOID(UniLockObjectType.UL) - 1, Guid.Parse("0669223a-bbf5-492a-af52-9065868528d6"), UnilockResources.UniLockOperatorName_WebServer, UnilockResources.UniLockOperatorLogInName_WebServer)
        {
        }

        private class WebServerOperatorSingleton
        {
            static WebServerOperatorSingleton()
            {
            }

            internal static WebServerOperator Singleton;
        }
    }

    public sealed class ImportOperator : UniLockOperatorBase
    {

        private static readonly object m_LockObject = new object(); 

        private static void New()
        {
            lock (m_LockObject)
                ImportOperatorSingleton.Singleton = new ImportOperator();
        }

        public static ImportOperator Instance
        {
            get
            {
                if (ImportOperatorSingleton.Singleton == null)
                {
                    New();
                }
                return ImportOperatorSingleton.Singleton;
            }
        }

        /// <summary>
        /// L-2. UniLockOperator.IsImportOperator compares names against this object's ObjectName.
        /// </summary>
        private ImportOperator() : base(UniLockOID.GetLastOID(UniLockObjectType.UL) - 2, Guid.Parse("b75536c6-c317-46dd-9531-570d49aed9fc"), UnilockResources.UniLockOperatorName_Import, UnilockResources.UniLockOperatorLogInName_Import)
        {
        }
        private class ImportOperatorSingleton
        {
            static ImportOperatorSingleton()
            {
            }

            internal static ImportOperator Singleton;
        }
    }

    /// <summary>
    /// Follows the same pattern as the other operators except for what Instance returns.
    /// </summary>
    public sealed class AreaMonitoringOperator : UniLockOperatorBase
    {

        private static readonly object m_LockObject = new object();

        private static void New()
        {
            lock (m_LockObject)
                AreaMonitoringSingleton.Singleton = new AreaMonitoringOperator();
        }

        public static AreaMonitoringOperator Instance
        {
            get
            {
                if (AreaMonitoringSingleton.Singleton == null)
                {
                    New();
                }
                // Unlike the other seven, returns the result of Clone() on the stored object
                // instead of the stored object itself.
                return AreaMonitoringSingleton.Singleton.Clone();
            }
        }

        /// <summary>
        /// L-3 in the UL range.
        /// </summary>
        private AreaMonitoringOperator() : base(UniLockOID.GetLastOID(UniLockObjectType.UL) - 3, Guid.Parse("74a94155-6731-4d8e-874c-76a7b221d145"), UnilockResources.UniLockOperatorName_AreaMonitoring, UnilockResources.UniLockOperatorLogInName_AreaMonitoring)
        {
        }
        private class AreaMonitoringSingleton
        {
            static AreaMonitoringSingleton()
            {
            }

            internal static AreaMonitoringOperator Singleton;
        }
    }

    public sealed class WebServerRequestOperator : UniLockOperatorBase
    {

        private static readonly object m_LockObject = new object();

        private static void New()
        {
            lock (m_LockObject)
                WebServerRequestOperatorSingleton.Singleton = new WebServerRequestOperator();
        }

        public static WebServerRequestOperator Instance
        {
            get
            {
                if (WebServerRequestOperatorSingleton.Singleton == null)
                {
                    New();
                }
                return WebServerRequestOperatorSingleton.Singleton;
            }
        }

        /// <summary>
        /// L-4 in the UL range.
        /// </summary>
        private WebServerRequestOperator() : base(UniLockOID.GetLastOID(UniLockObjectType.UL) - 4, Guid.Parse("c00fa9f2-7069-4bd1-8e7d-fbbbce4cfb77"), UnilockResources.UniLockOperatorName_WebServerRequest, UnilockResources.UniLockOperatorLogInName_WebServerRequest)
        {
        }

        private class WebServerRequestOperatorSingleton
        {
            static WebServerRequestOperatorSingleton()
            {
            }

            internal static WebServerRequestOperator Singleton;
        }
    }

    public sealed class WebAPIOperator : UniLockOperatorBase
    {
        private static readonly object _lockObject = new object();

        private static void New()
        {
            lock (_lockObject)
                WebAPIOperatorSingleton.Singleton = new WebAPIOperator();
        }

        public static WebAPIOperator Instance
        {
            get
            {
                if (WebAPIOperatorSingleton.Singleton == null)
                {
                    New();
                }
                return WebAPIOperatorSingleton.Singleton;
            }
        }

        /// <summary>
        /// L-5, the lowest of the six OIDs taken from the end of the range.
        /// </summary>
        private WebAPIOperator() : base(UniLockOID.GetLastOID(UniLockObjectType.UL) - 5, Guid.Parse("9b96be4a-907d-4b8b-a781-a14286fabbab"), UnilockResources.UniLockOperatorName_WebAPI, UnilockResources.UniLockOperatorLoginName_WebAPI)
        {
        }

        private class WebAPIOperatorSingleton
        {
            static WebAPIOperatorSingleton()
            {
            }

            internal static WebAPIOperator Singleton;
        }
    }
}
