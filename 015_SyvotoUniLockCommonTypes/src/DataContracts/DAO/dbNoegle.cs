/*
 * Represents a key record tied to an owner oid, with text, data, code, calculation type, active
 * flag and number. Each property setter stores the value in its backing field and also writes it
 * into the inherited m_ColumnNameObjects map under a column name. Every constructor runs Init
 * first to set defaults. The parameterized and copy constructors then overwrite those defaults.
 * Clone reuses the copy constructor.
 */
#region Using

using System;

using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

#endregion

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    [KnownType(typeof(KeyCalculationType))]
    public class dbNoegle : dbBaseTypeDOM, ICloneable
    {

        #region Constructors

        public dbNoegle()
        {
            Init();
        }
        /// <summary>
        /// Chains to the parameterless constructor, so Init has already run before these
        /// assignments. NoegleType keeps its HEX default because no parameter sets it. keyNumber is
        /// cast to byte before it is stored in the int NoegleNummer.
        /// </summary>
        public dbNoegle(long keyOwnerOid, string keyText, string keyData, long keyCode, bool keyActive, 
            KeyNumber keyNumber = KeyNumber.NormalKey)
            : this()
        {
            NoegleEjer_OID = keyOwnerOid;
            NoegleTekst = keyText;
            NoegleData = keyData;
            NoegleKode = keyCode;
            Aktiv = keyActive;
            NoegleNummer = (byte)keyNumber;
        }
        /// <summary>
        /// Init runs after the base copy, so TypeName and ObjectType are reset to this class's
        /// defaults rather than taken from other. If other is null, the key fields keep the Init
        /// defaults.
        /// </summary>
        public dbNoegle(dbNoegle other) :
            base(other)
        {
            Init();
            if (other != null)
            {
                NoegleEjer_OID = other.NoegleEjer_OID;
                NoegleTekst = other.NoegleTekst;
                NoegleType = other.NoegleType;
                NoegleData = other.NoegleData;
                NoegleKode = other.NoegleKode;
                Aktiv = other.Aktiv;
                NoegleNummer = other.NoegleNummer;
            }
        }
        #endregion

        #region Fields

        private bool m_Aktiv;
        private long m_NoegleEjer_OID;
        private string m_NoegleTekst;
        private KeyCalculationType m_NoegleType;
        private string m_NoegleData;
        private long m_NoegleKode;
        private int m_NoegleNummer;

        #endregion

        #region Properties

        [DataMember]
        public bool Aktiv
        {
            get { return m_Aktiv; }
            // The chained assignment stores the value in m_Aktiv and writes the same value into
            // m_ColumnNameObjects. Because Init assigns through this setter, the map entry exists
            // from construction on.
            set { m_ColumnNameObjects["Aktiv"] = m_Aktiv = value; }
        }

        [DataMember]
        public long NoegleEjer_OID
        {
            get { return m_NoegleEjer_OID; }
            set { m_ColumnNameObjects["NoegleEjer_OID"] = m_NoegleEjer_OID = value; }
        }
        [DataMember]
        public string NoegleTekst
        {
            get { return m_NoegleTekst; }
            // The map key here is "NoegleText", not the property name. Any lookup of this column
            // in m_ColumnNameObjects must use that key.
            set { m_ColumnNameObjects["NoegleText"] = m_NoegleTekst = value; }
        }
        [DataMember]
        public KeyCalculationType NoegleType
        {
            get { return m_NoegleType; }
            set { m_ColumnNameObjects["NoegleType"] = m_NoegleType = value; }
        }
        [DataMember]
        public string NoegleData
        {
            get { return m_NoegleData; }
            set { m_ColumnNameObjects["NoegleData"] = m_NoegleData = value; }
        }
        [DataMember]
        public long NoegleKode
        {
            get { return m_NoegleKode; }
            set { m_ColumnNameObjects["NoegleKode"] = m_NoegleKode = value; }
        }
        [DataMember]
        public int NoegleNummer
        {
            get { return m_NoegleNummer; }
            set { m_ColumnNameObjects["NoegleNummer"] = m_NoegleNummer = value; }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// ICloneable.Clone - Shallow clone, all references points to the same object 
        /// </summary>
        /// <returns>A Shallow Clone instance of this instance of the dbNoegle class</returns>
        public object Clone()
        {
            // Builds the copy through the copy constructor, so the key fields are set again
            // through their setters. A clone therefore carries its own m_ColumnNameObjects entries
            // for them.
            return new dbNoegle(this);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Assigns through the properties rather than the fields, so every column entry is written
        /// into m_ColumnNameObjects.
        /// </summary>
        private void Init()
        {
            TypeName = "Nøgle";
            Aktiv = false;
            NoegleEjer_OID = 0;
            NoegleTekst = string.Empty;
            NoegleType = KeyCalculationType.HEX;
            NoegleData = string.Empty;
            NoegleKode = 0;
            NoegleNummer = 0;
            ObjectType = UniLockObjectType.Noegle;
        }

        #endregion

        /// <summary>
        /// Static and not readonly, so one value is shared by every reader, and any assignment to
        /// it changes it for all of them.
        /// </summary>
        public static string KEY_DATA_EMPTY = "0000";

    }


}
