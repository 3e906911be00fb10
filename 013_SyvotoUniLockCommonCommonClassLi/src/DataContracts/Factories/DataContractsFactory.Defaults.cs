/*
 * Picks the default-setting factory by comparing T against three setup types and delegates to it.
 * The result is held as object and cast back to T.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataContracts.Factories
{
    public partial class DataContractsFactory
    {
        /// <summary>
        /// The default setting of a control point's input, output or forced security level with
        /// the given index.
        /// </summary>
        public T GetDefault<T>(long oid, int index) where T : dbBaseType
        {
            object setting;
            if (typeof(T) == typeof(dbInputOpsaetning))
            {
                // The index is narrowed to byte for the input and output factories, while the
                // forced security level factory below takes the int as given.
                setting = m_InputSetupFactory.GetDefault(oid, (byte)index);
            }
            else if (typeof(T) == typeof(dbOutputOpsaetning))
            {
                setting = m_OutputSetupFactory.GetDefault(oid, (byte)index);
            }
            else if (typeof(T) == typeof(dbForcedSecurityLevelSetup))
            {
                setting = m_ForcedSecurityLevelSetupFactory.GetDefault(oid, index);
            }
            else
            {
                // Any other T fails here instead of yielding a default.
                throw new NotSupportedException($"No default setting of type {typeof(T).Name}");
            }
            // Throws InvalidCastException if the chosen factory returned something that is not a
            // T.
            return (T)setting;
        }
    }
}
