/*
 * Keeps the list of built-in operator objects and looks them up by OID, Guid or name. Each lookup
 * scans the list linearly, and a miss yields false or null rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.Operators
{
    public static class UniLockOperator
    {
        /// <summary>
        /// Building this list reads each Instance property, so all eight singletons exist once this
        /// class is initialized. The AreaMonitoring entry holds what its Clone() returned.
        /// </summary>
        public static IList<UniLockOperatorBase> BuiltInOperators { get; } = new List<UniLockOperatorBase>
        {
            InstallOperator.Instance,
            AdminOperator.Instance,
            SystemOperator.Instance,
            WebServerOperator.Instance,
            WebAPIOperator.Instance,
            ImportOperator.Instance,
            AreaMonitoringOperator.Instance,
            WebServerRequestOperator.Instance
        };

        /// <summary>
        /// The out value is null when the id is not built in. The return value repeats the same
        /// search over the same list, so the two always agree.
        /// </summary>
        public static bool TryGetUniLockOperator(long id, out DomOperator Operator)
        {
            Operator = GetUniLockOperator(id);
            return IsUniLockOperator(id);
        }

        public static bool TryGetUniLockOperator(Guid id, out DomOperator Operator)
        {
            Operator = GetUniLockOperator(id);
            return IsUniLockOperator(id);
        }

        public static bool IsUniLockOperator(long id) => BuiltInOperators.Any(x => x.OID == id);

        public static bool IsUniLockOperator(Guid id) => BuiltInOperators.Any(x => x.Guid == id);

        public static DomOperator GetUniLockOperator(long id) => BuiltInOperators.FirstOrDefault(x => x.OID == id);

        public static DomOperator GetUniLockOperator(Guid id) => BuiltInOperators.FirstOrDefault(x => x.Guid == id);

        public static string GetUniLockOperatorName(long operatorOID)
        {
            var op = BuiltInOperators.FirstOrDefault(x => x.OID == operatorOID);
            return op?.ObjectName;
        }

        /// <summary>
        /// Exact, case-sensitive string equality against the Import operator's display name.
        /// </summary>
        public static bool IsImportOperator(string operatorName)
        {
            return ImportOperator.Instance.ObjectName == operatorName;
        }
    }
}
