/*
 * Carries one person record as a data contract: PIN code and its active flag, validity rule, card
 * design OID, creating program and operator, and a Guid. Each property setter also writes its new
 * value into m_ColumnNameObjects under a column name, so values assigned by Init or a constructor
 * land there too. Instances come from defaults, from a live LDPerson, or from Clone. Clone uses
 * the protected copy constructor, so its result is always of type dbPerson.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbPerson : dbBaseTypeDOMNote, ICloneable
    {
        private int m_PINKode;
        private bool m_PINKodeAktiv;
        private ValidityValues m_GyldighedsStyring;
        private long m_Kortdesign_OID;
        private ProgramCreator m_ProgramCreator;
        private long m_OperatorCreator;
        private Guid m_Guid;

        public dbPerson() { Init(); }
        public dbPerson(LDPerson orig) : this()
        {
            if (orig != null)
            {
                OID = orig.OID;
                Guid = orig.Guid;
                ObjectName = orig.Name;
                // PINKodeAktiv is assigned before PINKode, and the PINKode setter clears the flag
                // on zero. A live person with PINCodeLong 0 therefore ends inactive even when
                // PinCodeActive is true.
                PINKodeAktiv = orig.PinCodeActive;
                PINKode = orig.PINCodeLong;
                Note = orig.Note;
                GyldighedsStyring = orig.GyldighedsStyring;
                ProgramCreator = orig.ProgramCreator;
                OperatorCreator = orig.OperatorCreator;
                Kortdesign_OID = orig.IdCardOid;
                CreatedTime = orig.Created;
                UpdatedTime = orig.Changed;
            }
        }

        protected dbPerson(dbPerson other) : base(other)
        {
            Init();
            if (other != null)
            {
                OID = other.OID;
                Guid = other.Guid;
                ObjectName = other.ObjectName;
                // PINKode is copied before PINKodeAktiv, so the source's flag wins. A source with
                // PIN 0 and the flag later set true stays true in the copy.
                PINKode = other.PINKode;
                PINKodeAktiv = other.PINKodeAktiv;
                GyldighedsStyring = other.GyldighedsStyring;
                Kortdesign_OID = other.Kortdesign_OID;
                ProgramCreator = other.ProgramCreator;
                OperatorCreator = other.OperatorCreator;
            }
        }

        /// <summary>
        /// A PIN of 0 also switches PINKodeAktiv off. Assigning a non-zero value such as 1234
        /// leaves the flag as it was.
        /// </summary>
        [DataMember]
        public int PINKode { get => m_PINKode; set { m_ColumnNameObjects["PINKode"] = m_PINKode = value; if (m_PINKode == 0) PINKodeAktiv = false; } }

        [DataMember]
        public bool PINKodeAktiv { get => m_PINKodeAktiv; set { m_ColumnNameObjects["PINKodeAktiv"] = m_PINKodeAktiv = value; } }

        [DataMember]
        public ValidityValues GyldighedsStyring { get => m_GyldighedsStyring; set { m_ColumnNameObjects["GyldighedsStyring"] = m_GyldighedsStyring = value; } }

        [DataMember]
        public long Kortdesign_OID { get => m_Kortdesign_OID; set { m_ColumnNameObjects["Kortdesign_OID"] = m_Kortdesign_OID = value; } }

        [DataMember]
        public ProgramCreator ProgramCreator { get => m_ProgramCreator; set { m_ColumnNameObjects["ProgramCreator"] = m_ProgramCreator = value; } }

        [DataMember]
        public long OperatorCreator { get => m_OperatorCreator; set { m_ColumnNameObjects["OperatorCreator"] = m_OperatorCreator = value; } }

        /// <summary>
        /// Unlike the other setters, this one stores the Guid in the column map as text in its
        /// default hyphenated form, not as the Guid value.
        /// </summary>
        [DataMember]
        public Guid Guid { get => m_Guid; set { m_Guid = value; m_ColumnNameObjects["Guid"] = $"{m_Guid}"; ; } }

        public override string ToString()
        {
            return $"Name: {ObjectName}, OID: {OID}, GyldighedsStyring: {GyldighedsStyring}";
        }

        public object Clone()
        {
            return new dbPerson(this);
        }

        private void Init()
        {
            TypeName = "Person";
            MaxNavnLength = 50;

            // Set default values
            PINKode = 0;
            // This must follow PINKode = 0, because that assignment has just turned the flag off.
            // A new person therefore starts with PIN 0 but with the flag true.
            PINKodeAktiv = true;
            GyldighedsStyring = ValidityValues.AlwaysValid;
            Kortdesign_OID = 0L;
            ProgramCreator = ProgramCreator.Manual;
            OperatorCreator = 0L;

            ObjectType = UniLockObjectType.Person;
        }
    }
}
