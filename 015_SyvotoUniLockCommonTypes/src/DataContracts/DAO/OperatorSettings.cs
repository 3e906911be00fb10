/*
 * Keeps operator settings as named objects, each an OperatorSettingsObject of typed name/value
 * dictionaries. Every setter calls EnsureObject before writing. The try-getters only read, so a
 * lookup never adds entries. The ID card printer helpers wrap the string store under fixed object
 * and value names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class OperatorSettings
    {
        [DataMember]
        public long WindowNumber { get; set; }

        [DataMember]
        public long? InstanceId { get; set; }

        /// <summary>
        /// Starts empty on a new instance. Keys use the default string comparison, so names that
        /// differ only by case are separate entries.
        /// </summary>
        [DataMember]
        public Dictionary<string, OperatorSettingsObject> Objects { get; set; } = new Dictionary<string, OperatorSettingsObject>();

        public void SetBoolValue(string objectName, string valueName, bool value)
        {
            EnsureObject(objectName);
            // Indexer assignment adds or overwrites, so the last write for a name wins.
            Objects[objectName].BoolElements[valueName] = value;
        }

        /// <summary>
        /// Returns false with value false when either the object or the value name is missing. A
        /// stored false also returns true, so only the return value tells whether the entry exists.
        /// </summary>
        public bool TryGetBoolValue(string objectName, string valueName, out bool value)
        {
            var ret = false;
            value = false;
            if (Objects.TryGetValue(objectName, out var obj))
            {
                ret = obj.BoolElements.TryGetValue(valueName, out value);
            }

            return ret;
        }

        public void SetLongValue(string objectName, string valueName, long value)
        {
            EnsureObject(objectName);
            Objects[objectName].LongElements[valueName] = value;
        }

        /// <summary>
        /// Uses the same lookup as the bool version. A missing entry gives 0, which only the return
        /// value tells apart from a stored 0.
        /// </summary>
        public bool TryGetLongValue(string objectName, string valueName, out long value)
        {
            var ret = false;
            value = 0;
            if (Objects.TryGetValue(objectName, out var obj))
            {
                ret = obj.LongElements.TryGetValue(valueName, out value);
            }

            return ret;
        }

        /// <summary>
        /// Oid, datetime and double values have setters only; reading them means going through
        /// Objects directly.
        /// </summary>
        public void SetOidValue(string objectName, string valueName, long value)
        {
            EnsureObject(objectName);
            Objects[objectName].OidElements[valueName] = value;
        }

        public void SetStringValue(string objectName, string valueName, string value)
        {
            EnsureObject(objectName);
            Objects[objectName].StringElements[valueName] = value;
        }

        /// <summary>
        /// A stored null returns true with value null, so it differs from a miss only by the return
        /// value.
        /// </summary>
        public bool TryGetStringValue(string objectName, string valueName, out string value)
        {
            var ret = false;
            value = null;
            if (Objects.TryGetValue(objectName, out var obj))
            {
                ret = obj.StringElements.TryGetValue(valueName, out value);
            }

            return ret;
        }

        /// <summary>
        /// The printer that ID cards were last printed on.
        /// </summary>
        public void SaveIdCardPrinter(string printerName)
        {
            SetStringValue("IdCardPrint", "Printer", printerName);
        }

        /// <summary>
        /// The printer that ID cards were last printed on, or null when none is stored.
        /// </summary>
        public string LoadIdCardPrinter()
        {
            // A printer stored as null and a missing entry both give null here.
            return TryGetStringValue("IdCardPrint", "Printer", out var printerName) ? printerName : null;
        }

        public void SetDatetimeValue(string objectName, string valueName, DateTime value)
        {
            EnsureObject(objectName);
            Objects[objectName].DatetimeElements[valueName] = value;
        }

        public void SetDoubleValue(string objectName, string valueName, double value)
        {
            EnsureObject(objectName);
            Objects[objectName].DoubleElements[valueName] = value;
        }

        /// <summary>
        /// Creates the object only when it is absent, so values already in it survive. A null
        /// objectName makes the dictionary throw ArgumentNullException.
        /// </summary>
        private void EnsureObject(string objectName)
        {
            if (!Objects.ContainsKey(objectName))
            {
                Objects[objectName] = new OperatorSettingsObject();
            }
        }
    }
}
