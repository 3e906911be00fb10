/*
 * Describes one program setup, identified by program number, operator, PC name and primary-screen
 * resolution, and builds SQL SELECT statements that look it up in a table named by the caller. The
 * nested ColumnType enum and GetColumnName translate each property into its database column name.
 * Every setter uses that name to store the value in the inherited m_ColumnNameObjects map as well
 * as in its field. Equality and hashing combine the base object's result with OID, program number,
 * operator OID and PC name.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbProgramSetup
                    : dbBaseType,
                      IEquatable<dbProgramSetup>
    {
        /// <summary>
        /// Each alias shares the value of the member it renames, so
        /// GetColumnName(ColumnType.Operator_OID) returns the same "Operatoer_OID" as
        /// ColumnType.OperatorOid.
        /// </summary>
        public enum ColumnType
        {
            Oid = 0,
            ProgramNumber,
            OperatorOid,
            PcName,
            ScreenResolutionX,
            ScreenResolutionY,
            // Other spellings that callers use for the members above.
            OID = Oid,
            ProgramNummer = ProgramNumber,
            Operator_OID = OperatorOid,
            PCNavn = PcName,
        };

        # region field declarations
        private Int64 m_OID; 
        private UInt16 m_ProgramNumber; 
        private Int64 m_OperatorOid; 
        private string m_PCNavn;
        private int m_ScreenResolutionX;
        private int m_ScreenResolutionY;
        # endregion


        # region property declarations
        
        [DataMember]
        public Int64 OID
        {
            get { return m_OID; }
            // Sets the field, then stores the same value in the column map under the name from
            // GetColumnName. All six setters share this pattern.
            set { m_ColumnNameObjects[GetColumnName( ColumnType.Oid)] = m_OID = value; }
        }

        [DataMember]
        public UInt16 ProgramNumber
        {
            get { return m_ProgramNumber; }
            set { m_ColumnNameObjects[GetColumnName( ColumnType.ProgramNumber)] = m_ProgramNumber = value; }
        }

        [DataMember]
        public Int64 OperatorOid
        {
            get { return m_OperatorOid; }
            set { m_ColumnNameObjects[GetColumnName( ColumnType.OperatorOid)] = m_OperatorOid = value; }
        }

        [DataMember]
        public string PCNavn
        {
            get { return m_PCNavn; }
            set { m_ColumnNameObjects[GetColumnName( ColumnType.PcName)] = m_PCNavn = value; }
        }

        [DataMember]
        public int ScreenResolutionX
        {
            get { return m_ScreenResolutionX; }
            set { m_ColumnNameObjects[GetColumnName( ColumnType.ScreenResolutionX)] = m_ScreenResolutionX = value; }
        }

        [DataMember]
        public int ScreenResolutionY
        {
            get { return m_ScreenResolutionY; }
            set { m_ColumnNameObjects[GetColumnName( ColumnType.ScreenResolutionY)] = m_ScreenResolutionY = value; }
        }

        # endregion


        # region constructors
        /// <summary>
        /// Resolution is read from Screen.PrimaryScreen when the object is constructed, so it
        /// reflects whichever primary screen is active at that moment. Every other column starts at
        /// zero or empty.
        /// </summary>
        public dbProgramSetup()
        {
            TypeName = "Programopsætning";
            OID = 0;
            ProgramNumber = 0;
            OperatorOid = 0;
            PCNavn = String.Empty;
            ObjectType = UniLockObjectType.ProgramSetup;
            ScreenResolutionX = Screen.PrimaryScreen.Bounds.Width;
            ScreenResolutionY = Screen.PrimaryScreen.Bounds.Height;
        }
 
        /// <summary>
        /// The UInt32 operator OID widens into the Int64 property. Screen resolution still comes
        /// from the parameterless constructor.
        /// </summary>
        public dbProgramSetup( UInt16 programNumber, UInt32 operatorOid) : this()
        {
            ProgramNumber = programNumber;
            OperatorOid = operatorOid;
        }
        #endregion


        # region public methods

        public bool Equals( dbProgramSetup other)
        {
            if( other == null)
                return false;

            if( ReferenceEquals(this, other))
                return true;

            // Screen resolution is not part of this comparison, and base.Equals must also hold.
            return base.Equals(other) && Object.Equals( OID, other.OID) && Object.Equals( ProgramNumber, other.ProgramNumber) && Object.Equals( OperatorOid, other.OperatorOid) && String.Equals( PCNavn, other.PCNavn);
        }

        # endregion

        public override bool Equals( object obj)
        {
            return Equals( obj as dbProgramSetup);
        }

        public override int GetHashCode()
        {
            // Seeds the hash with the base hash, then adds the same four fields that Equals
            // compares.
            HashCode hash = new HashCode( base.GetHashCode());

            hash.Add( OID, ProgramNumber, OperatorOid, PCNavn);

            return hash.Value;
        }


        /// <summary>
        /// A value that matches no case, such as an integer cast outside the six distinct members,
        /// yields String.Empty.
        /// </summary>
        public static String GetColumnName( ColumnType column)
        {
            String s = String.Empty;

            switch( column)
            {
                case ColumnType.Oid:
                    s = "OID";
                    break;
                case ColumnType.ProgramNumber:
                    s = "ProgramNummer";
                    break;
                case ColumnType.OperatorOid:
                    s = "Operatoer_OID";
                    break;
                case ColumnType.PcName:
                    s = "PCNavn";
                    break;
                case ColumnType.ScreenResolutionX:
                    s = "ScreenResolutionX";
                    break;
                case ColumnType.ScreenResolutionY:
                    s = "ScreenResolutionY";
                    break;
            }
            return s;
        }

        /// <summary>
        /// Filters on all five identifying columns. With ProgramNumber 3, OperatorOid 7, PCNavn
        /// "WS1" and a 1920x1080 screen, table T gives SELECT * FROM T WHERE ProgramNummer=3 AND
        /// Operatoer_OID=7 AND PCNavn='WS1' AND ScreenResolutionX=1920 AND ScreenResolutionY=1080.
        /// Single quotes in the name are doubled, so "PC'1" becomes 'PC''1', and a null name
        /// formats as empty, giving PCNavn=''.
        /// </summary>
        public string GetSelectSqlString( string tableName)
        {
            return String.Format("SELECT * FROM {0} WHERE {1}={2} AND {3}={4} AND {5}='{6}' AND {7}={8} AND {9}={10}",
                                         tableName,
                                         GetColumnName(ColumnType.ProgramNumber), ProgramNumber,
                                         GetColumnName(ColumnType.OperatorOid), OperatorOid,
                                         GetColumnName(ColumnType.PcName), PCNavn == null ? null : PCNavn.Replace("'", "''"),
                                         GetColumnName(ColumnType.ScreenResolutionX), ScreenResolutionX,
                                         GetColumnName(ColumnType.ScreenResolutionY), ScreenResolutionY);
        }

        /// <summary>
        /// Uses the same program, operator and PC-name filter, but requires both resolution columns
        /// to be NULL instead of matching this instance's resolution.
        /// </summary>
        public string GetSelectSqlStringIgnoreResolution(string tableName)
        {
            return String.Format("SELECT * FROM {0} WHERE {1}={2} AND {3}={4} AND {5}='{6}' AND {7} IS NULL AND {8} IS NULL",
                                         tableName,
                                         GetColumnName(ColumnType.ProgramNumber), ProgramNumber,
                                         GetColumnName(ColumnType.OperatorOid), OperatorOid,
                                         GetColumnName(ColumnType.PcName), PCNavn == null ? null : PCNavn.Replace("'", "''"),
                                         GetColumnName(ColumnType.ScreenResolutionX),
                                         GetColumnName(ColumnType.ScreenResolutionY));
        }
    }
}
