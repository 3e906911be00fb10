/*
 * Creates default data-contract records and fills lists of indexed settings up to a required size;
 * the constructor builds one input, one output and one forced-security-level setup factory and
 * keeps them for the object's lifetime.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataContracts.Factories
{
    public partial class DataContractsFactory
    {
        private readonly InputSetupFactory m_InputSetupFactory;
        private readonly OutputSetupFactory m_OutputSetupFactory;
        private readonly ForcedSecurityLevelSetupFactory m_ForcedSecurityLevelSetupFactory;

        public DataContractsFactory()
        {
            m_InputSetupFactory = new InputSetupFactory();
            m_OutputSetupFactory = new OutputSetupFactory();
            m_ForcedSecurityLevelSetupFactory = new ForcedSecurityLevelSetupFactory();
        }

        /// <summary>
        /// Appends GetDefault&lt;T&gt; entries, in ascending index order from startIndex, for each
        /// index not already in the list, until the list holds count items; e.g. indices {0,2},
        /// count 4, startIndex 0 adds 1 and then 3. Indices below startIndex are never filled, and
        /// a list already at or above count is left unchanged.
        /// </summary>
        public void CreateMissingSettings<T>(ref List<T> settings, long oid, int count, int startIndex) where T : dbBaseType, IObjectIndex
        {
            if (settings.Count >= count) return;

            Dictionary<int, int> indexList = new Dictionary<int, int>();
            foreach (var setting in settings)
            {
                // The indexer is used rather than Add, so a list that already holds the same index
                // twice does not throw.
                indexList[setting.Index] = setting.Index;
            }

            for (int index = startIndex; settings.Count < count; index++)
            {
                if (indexList.ContainsKey(index)) continue;

                indexList.Add(index, index);
                T settingNew = GetDefault<T>(oid, index);
                settings.Add(settingNew);
            }
        }
        
        public int GetDefaultLogHaendelser()
        {
            return 0xFFF;
        }
    }

}
