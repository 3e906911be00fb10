using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    ///     Time DataObject class describing those variables, 
    ///     which are needed for a Time in LockingFolder
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class dbGyldighedsPeriode : dbBaseType, ICloneable, IEquatable<dbGyldighedsPeriode>
    {
        /// <summary>
        /// Each field is written only through its property setter, which also stores the value in
        /// m_ColumnNameObjects under the database column name.
        /// </summary>
        private long m_TableOid;
        private DateTime m_FromDateTime;
        private DateTime m_ToDateTime;
        private string m_Description;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public dbGyldighedsPeriode()
        {
            // Init goes through the property setters, so even a default object has all four
            // columns recorded in m_ColumnNameObjects.
            Init();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tableOid"></param>
        /// <param name="fromDateTime"></param>
        /// <param name="toDateTime"></param>
        /// <param name="description"></param>
        public dbGyldighedsPeriode(long tableOid, DateTime fromDateTime, DateTime toDateTime, string description)
            : this()
        {
            TableOid = tableOid;
            FromDateTime = fromDateTime;
            ToDateTime = toDateTime;
            Description = description;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="other"></param>
        public dbGyldighedsPeriode(dbGyldighedsPeriode other)
            : base(other)
        {
            // Init runs after base(other), so TypeName and ObjectType always end up as this type's
            // values. A null other keeps the Init defaults.
            Init();

            if (other != null)
            {
                TableOid = other.TableOid;
                FromDateTime = other.FromDateTime;
                ToDateTime = other.ToDateTime;
                Description = other.Description;
            }
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets the Table OID
        /// </summary>
        [DataMember]
        public long TableOid
        {
            get { return m_TableOid; }
            // An assignment expression yields the assigned value, so the field and the column
            // entry always hold the same value. The column key is Tabel_OID.
            set { m_ColumnNameObjects["Tabel_OID"] = m_TableOid = value; }
        }

        /// <summary>
        /// Gets or sets the FromDateTime
        /// </summary>
        [DataMember]
        public DateTime FromDateTime
        {
            get { return m_FromDateTime; }
            set { m_ColumnNameObjects["FraDatoTid"] = m_FromDateTime = value; }
        }

        /// <summary>
        /// Gets or sets the To date.
        /// </summary>
        [DataMember]
        public DateTime ToDateTime
        {
            get { return m_ToDateTime; }
            set { m_ColumnNameObjects["TilDatoTid"] = m_ToDateTime = value; }
        }

        /// <summary>
        /// Gets or sets the Description (Name)
        /// </summary>
        [DataMember]
        public string Description
        {
            get { return m_Description; }
            set { m_ColumnNameObjects["Description"] = m_Description = value; }
        }

        #endregion Public Properties Methods

        /// <summary>
        /// Is the time of the gyldighedsperiode a valid one?
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // The comparison is strict, so a period whose From equals its To is invalid. The
            // defaults, MinValue to MaxValue, are valid. DateTime comparison uses ticks only and
            // ignores DateTimeKind.
            return FromDateTime < ToDateTime;
        }

        /// <summary>
        /// Convert a single gyldighedsperiode to a start and stop time for the time list
        /// </summary>
        /// <param name="startChange"></param>
        /// <param name="stopChange"></param>
        public void Convert(out GyldighedsPeriodeChange startChange, out GyldighedsPeriodeChange stopChange)
        {
            // Both changes carry TableOid so a start and its stop can be traced to one period.
            // Description is not carried over.
            startChange = new GyldighedsPeriodeChange(FromDateTime, GyldighedsPeriodeChangeState.gpStart, TableOid);
            stopChange = new GyldighedsPeriodeChange(ToDateTime, GyldighedsPeriodeChangeState.gpStop, TableOid);
        }

        /// <summary>
        /// Returns a string representation for the <see cref="dbGyldighedsPeriode"/>
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Description is not part of this text.
            return String.Format("OID={0}, Fra={1}, Til={2}", m_TableOid, m_FromDateTime, m_ToDateTime);
        }

        #region Implementation of ICloneable

        /// <summary>
        /// Clones this <see cref="dbGyldighedsPeriode"/> object
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            return new dbGyldighedsPeriode(this);
        }

        #endregion Implementation of ICloneable

        #region Implementation of IEquatable<dbGyldighedsPeriode>

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object. </param>
        /// <returns>
        /// <c>true</c> if the specified object  is equal to the current object; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(dbGyldighedsPeriode other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // TableOid is not compared, so periods with different OIDs but equal times and
            // description are equal. The string comparison is ordinal and case-sensitive, and null
            // does not equal an empty string.
            return DateTime.Equals(FromDateTime, other.FromDateTime)
                && DateTime.Equals(ToDateTime, other.ToDateTime)
                && String.Equals(Description, other.Description);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <returns>
        /// <c>true</c> if the specified object  is equal to the current object; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as dbGyldighedsPeriode);
        }

        /// <summary>
        /// Hash function
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // This hashes the same three fields Equals compares. Keep both in step, or equal
            // objects could hash differently.
            return new HashCode(FromDateTime,
                                ToDateTime,
                                Description
                ).Value;
        }

        #endregion Implementation of IEquatable<dbGyldighedsPeriode>

        #region Methods

        private void Init()
        {
            TypeName = "Gyldighedsperiode";
            TableOid = 0;
            // These defaults span the whole DateTime range, so a new period has no effective start
            // or end.
            FromDateTime = DateTime.MinValue;
            ToDateTime = DateTime.MaxValue;
            Description = string.Empty;

            ObjectType = UniLockObjectType.GyldighedsPeriode;
        }

        #endregion
    }
}
