/*
 * Holds the display name shown for a numbered field under a culture and category, plus a
 * serializable list of such records that can be searched by field number. Every setter stores the
 * value in its backing field and, in the same assignment, in the inherited m_ColumnNameObjects
 * under a column key. The column map therefore tracks each property from its first assignment on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;


namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    #region dbFeltVisningsNavn

    [DataContract (Namespace = "http://syvoto.dk/datacontracts/2010/02/03")] 
    public class dbFeltVisningsNavn : dbBaseType
    {
        #region private members

        private FieldNameCulture m_Culture;
        private int  m_CultureCategory;
        private int m_FeltNr;
        private string  m_VisningsNavn;

        #endregion private members

        #region public Properties

        [DataMember]
        public FieldNameCulture Culture
        {
            get { return m_Culture; }
            set
            {
                m_ColumnNameObjects[ "Culture" ] = m_Culture = value;
            }
        }
        [DataMember]
        public int CultureCategory
        {
            get { return m_CultureCategory; }
            set
            {
                // The column key here is VisningsKategori, not the property's own name.
                m_ColumnNameObjects[ "VisningsKategori" ] = m_CultureCategory = value;
            }
        }
        [DataMember]
        public int FeltNr
        {
            get { return m_FeltNr; }
            set
            {
                m_ColumnNameObjects[ "FeltNr" ] = m_FeltNr = value;
            }
        }

        [DataMember]
        public string VisningsNavn
        {
            get { return m_VisningsNavn; }
            set
            {
                m_ColumnNameObjects["VisningsNavn"] = m_VisningsNavn = value;
            }
        }

        #endregion public Properties

        #region Construction

        /// <summary>
        /// Default constructor...
        /// </summary>
        public dbFeltVisningsNavn()
        {
            TypeName = "Feltvisningsnavn";

            // Assigned through the properties so each default also lands in the column map; FeltNr
            // is not set, so it stays 0 with no column entry until assigned.
            VisningsNavn 			= string.Empty;
            Culture                 = FieldNameCulture.FieldShowCultureDK;
            CultureCategory         = 0;
            ObjectType              = UniLockObjectType.FeltVisningsNavn;
        }

        /// <summary>
        /// copy constructor...
        /// </summary>
        /// <param name="other"></param>
        public dbFeltVisningsNavn( dbFeltVisningsNavn other )
            : this()
        {
            // this() has already set TypeName and ObjectType; these lines overwrite the defaults
            // and add FeltNr's column entry. A null other throws NullReferenceException.
            VisningsNavn = other.VisningsNavn;
            Culture = other.Culture;
            CultureCategory = other.CultureCategory;
            FeltNr = other.FeltNr;
        }

        #endregion Construction
    }
    #endregion dbFeltVisningsNavn

    #region dbFeltVisningsNavnCollection

    [DataContract (Namespace = "http://syvoto.dk/datacontracts/2010/02/03")] 
    public class dbFeltVisningsNavnCollection
    {
        #region Public Members

        [DataMember]
        public List<dbFeltVisningsNavn> Elements;
        #endregion Public Members

        #region Construction
        public dbFeltVisningsNavnCollection()
        {
            Elements = new List<dbFeltVisningsNavn>();
        }
        public dbFeltVisningsNavnCollection( List<dbFeltVisningsNavn> elementList )
        {
            // Copies the list, so adding or removing items in the caller's list later leaves
            // Elements unchanged, though the records themselves are shared.
            Elements = new List<dbFeltVisningsNavn>( elementList );
        }
        #endregion Construction

        #region Public Methods

        /// <summary>
        /// Returns the VisningsNavn of the first element with the given FeltNr. With duplicates the
        /// earliest wins, and with no match it returns false with fieldContent set to string.Empty.
        /// </summary>
        public bool LookupField( int fieldNumber, out string fieldContent )
        {
            bool isFound = false;
            fieldContent = string.Empty;

            dbFeltVisningsNavn theElement = Elements.FirstOrDefault(n => n.FeltNr == fieldNumber);

            if( theElement != null )
            {
                fieldContent = theElement.VisningsNavn;
                isFound = true;
            }

            return isFound;
        }

        #endregion Public Methods
    }

    #endregion dbFeltVisningsNavnCollection
}
