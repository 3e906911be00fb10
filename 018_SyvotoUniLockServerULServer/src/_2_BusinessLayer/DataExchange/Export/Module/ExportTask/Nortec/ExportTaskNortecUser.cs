/*
 * Export task for a Nortec user, built either from an LDNortecPerson or from separate values. Both
 * constructors pass user number, mode and OID to the generic base and build an ExportTaskNortecTag
 * from the same name, user number, mode, key state, key code and OID. Equality and hash codes
 * extend the base with the tag, and ToString wraps the tag's text as "Nortec User (…)".
 */
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.UniLock.Common.Types.LiveDataTypes;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Nortec
{
    /// <summary>
    /// DataContract class representing person as a ExportTask
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ExportTaskNortecUser : ExportTaskNortecBase<ExportTaskNortecUser>
    {
        private readonly ExportTaskNortecTag m_Tag;

        public ExportTaskNortecUser(LDNortecPerson person, ExportTaskModeEnum mode)
            : base(person.UserNumber, mode, person.OID)
        {
            Name = person.Name;
            // From a person, FirstActiveKeyCode becomes the tag's key code.
            m_Tag = new ExportTaskNortecTag(Name, person.UserNumber, mode, person.KeyActive, person.FirstActiveKeyCode, person.OID);
        }

        public ExportTaskNortecUser(string name, string userNumber, ExportTaskModeEnum mode, bool keyActive, long keyCode, uint oid)
            : base(userNumber, mode, oid)
        {
            Name = name;
            m_Tag = new ExportTaskNortecTag(name, userNumber, mode, keyActive, keyCode, oid);
        }

        public ExportTaskNortecTag Tag => m_Tag;

        public override bool Equals(object other)
        {
            return base.Equals(other) && m_Tag.Equals(((ExportTaskNortecUser)other).m_Tag);
        }

        public override int GetHashCode()
        {
            HashCode hash = new HashCode(base.GetHashCode());
            hash.Add(m_Tag);

            return hash.Value;
        }

        public override string ToString()
        {
            return $"Nortec User ({Tag})";
        }
    }
}
