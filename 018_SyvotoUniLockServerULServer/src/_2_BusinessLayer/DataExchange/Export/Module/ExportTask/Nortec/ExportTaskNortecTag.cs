/*
 * Nortec tag task carrying a name, a key-active flag and a key code alongside the base user number
 * and OID. Because it passes itself as T, the base Equals accepts only tags, subclasses included,
 * and this class adds the two key fields to both equality and hash.
 */
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.HashCodeCalculation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Nortec
{
    [DataContract(Namespace = GlobalConstants.SYVOTO_DATACONTRACT_NAMESPACE_2010_02_03)]
    public class ExportTaskNortecTag : ExportTaskNortecBase<ExportTaskNortecTag>
    {
        public ExportTaskNortecTag(string name, string userNumber, ExportTaskModeEnum mode, bool keyActive, long keyCode, long oid) : base(userNumber, mode, oid)
        {
            Name = name;
            KeyActive = keyActive;
            KeyCode = keyCode;
        }

        public bool KeyActive { get; private set; }

        public long KeyCode { get; private set; }

        public override bool Equals(object other)
        {
            // base.Equals runs first and && short-circuits, so the casts are reached only when
            // other is an ExportTaskNortecTag and cannot throw.
            return base.Equals(other) && KeyActive == ((ExportTaskNortecTag)other).KeyActive && KeyCode == ((ExportTaskNortecTag)other).KeyCode;
        }

        public override int GetHashCode()
        {
            // Seeds from the base hash of user number and name, then mixes in the key fields,
            // matching exactly the fields Equals compares.
            HashCode hashValue = new HashCode(base.GetHashCode());

            hashValue.Add(KeyActive, KeyCode);

            return hashValue.Value;
        }

        public override string ToString()
        {
            return $"Tag = KeyActive = {KeyActive} ({KeyCode} - {base.ToString()})";
        }
    }
}
