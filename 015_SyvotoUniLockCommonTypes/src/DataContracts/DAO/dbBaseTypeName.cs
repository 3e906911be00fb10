using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    using System.Runtime.Serialization;

    using Syvoto.SharedLibrary.TypeExtensions;

    /// <summary>
    /// The ObjectName setter applies MaxNavnLength on every write, including the write made when
    /// the limit itself changes.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContractNamespace)]
    public class dbBaseTypeName : dbBaseTypeID, IDomainObject, IdbBaseTypeName
    {
        public dbBaseTypeName()
        {
            this.Init();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other"></param>
        protected dbBaseTypeName(dbBaseTypeName other)
            : base(other)
        {
            this.Init();

            if (other == null)
                return;
            // MaxNavnLength is not copied and is still 0 here (a derived constructor sets its own
            // afterwards), so the setter stores the name untruncated.
            this.ObjectName = other.ObjectName;
        }

        string m_Navn;

        /// <summary>
        /// Objektets navn. Kaldet bestemmer navnets maksimalle størrelse. Sættes normalt til max. tilladte felt-længde. Fx 255 for lange navne
        /// </summary>
        [DataMember]
        public string ObjectName
        {
            get
            {
                return this.m_Navn;
            }

            set
            {
                // The truncated value, not the raw argument, is what goes into both the field and
                // the "Navn" column.
                this.m_ColumnNameObjects["Navn"] = this.m_Navn =
                    this.TruncateNameIfMaxNameLengthIsSpecified(value);
            }
        }

        /// <summary>
        /// The name under its column name; the same value as ObjectName.
        /// </summary>
        public string Navn
        {
            get { return ObjectName; }
            set { ObjectName = value; }
        }

        uint m_MaxNavnLength;

        /// <summary>
        /// Maximale længde af navnet for dette objekt. Kan være 0 for ingen begrænsninger.
        /// </summary>
        /// <remarks>Bør kun bruges direkte i generel opsætning og på grund af begrænsninger i Client Enterprise Library (VS2005), duplikeres i denne klasse. </remarks>
        [DataMember]
        public uint MaxNavnLength
        {
            get
            {
                return this.m_MaxNavnLength;
            }

            set
            {
                // Only a real change reapplies the limit; assigning the current value does
                // nothing.
                if (value != this.m_MaxNavnLength)
                {
                    this.m_MaxNavnLength = value;
                    // Passes the current name back through the setter, so the field and the "Navn"
                    // column obey the new limit at once. Raising the limit or setting it to 0
                    // afterwards does not restore a name that was already truncated.
                    this.ObjectName = this.m_Navn;
                }
            }
        }

        private void Init()
        {
            TypeName = "dbBaseTypeId";
            // MaxNavnLength is still 0 at this point, so the empty name is stored unchanged and
            // the "Navn" column exists from construction.
            this.ObjectName = string.Empty;
        }

        private string TruncateNameIfMaxNameLengthIsSpecified(string name)
        {
            if (this.IsMaxNavnLengthSpecified())
            {
                return name.Truncate((int)this.MaxNavnLength);
            }

            return name;
        }

        private bool IsMaxNavnLengthSpecified()
        {
            // 0 means no limit on the name length.
            return this.MaxNavnLength != 0;
        }
    }


    /// <summary>
    /// Klasse wtih NOTE property
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContractNamespace)]
    public class dbBaseTypeDOMNote : dbBaseTypeDOM
    {
        public dbBaseTypeDOMNote()
        {
            this.Init();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other"></param>
        protected dbBaseTypeDOMNote(dbBaseTypeDOMNote other)
            : base(other)
        {
            this.Init();

            if (other == null)
                return;
            this.m_Note = other.Note;
        }

        string m_Note;

        /// <summary>
        /// Kommentar til den operation der loggen forbindes med.
        /// </summary>
        [DataMember]
        public string Note
        {
            get
            {
                return this.m_Note;
            }

            set
            {
                this.m_ColumnNameObjects["Note"] = this.m_Note = value;
            }
        }

        private void Init()
        {
            TypeName = "dbBaseTypeDOMNote";

            // Assigned through the property, so a new record has an empty Note rather than null
            // and the "Note" column exists from construction.
            this.Note = string.Empty;
        }
    }
}
