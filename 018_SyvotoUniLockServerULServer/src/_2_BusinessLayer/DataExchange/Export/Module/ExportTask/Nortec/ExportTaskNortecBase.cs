/*
 * Base for Nortec export tasks, holding a user number and OID fixed at construction plus a
 * settable name. Equality and hashing use the user number and name only, so tasks that differ just
 * in OID count as equal, and T names the type that Equals accepts. Only Name is a DataMember, so
 * data-contract serialization does not write UserNumber or OID.
 */
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.HashCodeCalculation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Nortec
{
    [DataContract(Namespace = GlobalConstants.SYVOTO_DATACONTRACT_NAMESPACE_2010_02_03)]
    public class ExportTaskNortecBase<T> : ExportTask
    {
        public ExportTaskNortecBase(string userNumber, ExportTaskModeEnum mode, long oid)
            : base(mode)
        {
            Clear();

            UserNumber = userNumber;
            OID = oid;
        }

        [DataMember]
        public string Name { get; set; }

        public string UserNumber { get; private set; }

        public long OID { get; private set; }

        public override bool Equals(object other)
        {
            bool isEqual = false;

            // Objects not of type T are never equal; a match then needs the user number and name
            // that the hash reads.
            if (other is T)
            {
                var otherTask = other as ExportTaskNortecBase<T>;

                isEqual = UserNumber == otherTask.UserNumber && Name == otherTask.Name;
            }

            return isEqual;
        }

        public override int GetHashCode()
        {
            // Reads the same two values that Equals compares, so equal tasks always get equal
            // hashes.
            return new HashCode(UserNumber, Name).Value;
        }

        public override string ToString()
        {
            // With user number "U1" and OID 7 this gives "U1: (7 - …)", with ExportTask's own text
            // in place of the dots.
            return $"{UserNumber}: ({OID} - {base.ToString()})";
        }

        protected override void Init()
        {
            base.Init();
            Clear();
        }

        private void Clear()
        {
        }
    }
}
