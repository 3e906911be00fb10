/*
 * Carries one typed value of a general element over a data contract, along with flags that record
 * which of its value slots have been assigned. Each of the four value setters stores its value and
 * ORs its own flag into ValidFields, and IsFieldValid tests those flags. Setting ElementType also
 * fills in Description when no real description is present yet.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class DomGeneralElement : DomainBase
    {
        private GeneralElementType m_ElementType;
        private string m_TextValue;
        private long m_NumberValue;
        private bool m_BoolValue;
        private DateTime m_DateTimeValue;

        /// <summary>
        /// Sets ObjectType, a member of DomainBase, so a newly constructed element is tagged as a
        /// general element.
        /// </summary>
        public DomGeneralElement()
        {
            ObjectType = UniLockObjectType.GeneralElement;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so ObjectType is set before the
        /// ElementType setter runs.
        /// </summary>
        public DomGeneralElement(GeneralElementType elementType) : this()
        {
            ElementType = elementType;
        }

        [DataMember]
        public GeneralElementType ElementType
        {
            get
            {
                return m_ElementType;
            }
            set
            {
                m_ElementType = value;

                // Overwrites only an empty, null or "None" description, so a custom text survives.
                // Setting a second type afterwards keeps the first type's name, because that name
                // is neither empty nor "None".
                if (string.IsNullOrEmpty(Description) || Description.Equals(GeneralElementType.None.ToString()))
                {
                    Description = m_ElementType.ToString();
                }
            }
        }
        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public GeneralElementValidField ValidFields { get; set; }

        [DataMember]
        public string TextValue
        {
            get
            {
                return m_TextValue;
            }
            set
            {
                m_TextValue = value;
                // Flags are only ever added and never cleared here. Assigning null or an empty
                // string still marks the text slot as valid, so "valid" means assigned, not
                // non-default.
                ValidFields |= GeneralElementValidField.TextField;
            }
        }

        [DataMember]
        public long NumberValue
        {
            get
            {
                return m_NumberValue;
            }
            set
            {
                m_NumberValue = value;
                // Zero counts as an assignment too: NumberValue = 0 sets NumberField even though
                // the stored value does not change.
                ValidFields |= GeneralElementValidField.NumberField;
            }
        }

        [DataMember]
        public bool BoolValue
        {
            get
            {
                return m_BoolValue;
            }
            set
            {
                m_BoolValue = value;
                ValidFields |= GeneralElementValidField.BoolField;
            }
        }

        [DataMember]
        public DateTime DateTimeValue
        {
            get
            {
                return m_DateTimeValue;
            }
            set
            {
                m_DateTimeValue = value;
                ValidFields |= GeneralElementValidField.DateTimeField;
            }
        }

        /// <summary>
        /// Returns true only if every bit in field is set. A combined argument needs all of its
        /// slots assigned, and an argument of zero always yields true.
        /// </summary>
        public bool IsFieldValid(GeneralElementValidField field)
        {
            return (ValidFields & field) == field;
        }
    }
}
