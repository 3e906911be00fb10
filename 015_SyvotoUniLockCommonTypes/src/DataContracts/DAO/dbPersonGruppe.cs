/*
 * Carries a person group record with a department number, a group type byte and a Guid, under the
 * type name Persongruppe. The GruppeType and Guid setters record their values in
 * m_ColumnNameObjects. Clone goes through the copy constructor, which resets the defaults in Init
 * before copying those three values.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbPersonGruppe : dbBaseTypeDOMNote, ICloneable
    {
        /// <summary>
        /// Department is a plain field, so unlike the properties, changing it writes nothing to
        /// m_ColumnNameObjects.
        /// </summary>
        [DataMember]
        public long Department;
        private byte m_GruppeType;
        private Guid m_Guid;

        public dbPersonGruppe() { Init(); }
        public dbPersonGruppe(dbPersonGruppe other) : base(other)
        {
            Init();
            if (other != null)
            {
                Guid = other.Guid;
                Department = other.Department;
                GruppeType = other.GruppeType;
            }
        }

        [DataMember]
        public byte GruppeType { get => m_GruppeType; set { m_ColumnNameObjects["GruppeType"] = m_GruppeType = value; } }

        [DataMember]
        public Guid Guid { get => m_Guid; set { m_Guid = value; m_ColumnNameObjects["Guid"] = $"{m_Guid}"; ; } }

        public object Clone()
        {
            return new dbPersonGruppe(this);
        }

        private void Init()
        {
            TypeName = "Persongruppe";

            // Set default values
            Department = 0L;
            GruppeType = 0;

            ObjectType = UniLockObjectType.PersonGruppe;
        }
    }
}
