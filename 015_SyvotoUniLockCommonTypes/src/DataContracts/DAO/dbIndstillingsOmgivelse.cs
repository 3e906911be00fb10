/*
 * Holds one settings record and mirrors every property into m_ColumnNameObjects, an inherited map
 * keyed by name strings that differ from the property names. Each setter writes its backing field
 * and then the same value into the map. The constructor assigns every default through these
 * setters, so each key has an entry from the start. GetPicturePath uses CustomPath to choose
 * between the stored picture path and a folder resolved from UnilockFolders.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.UniLock.Common;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class dbIndstillingsOmgivelse : dbBaseTypeDOMNote
    {
        private bool m_HidePinCodesFromOperator;
        private bool m_UniquePinCodes;
        private bool m_IndividualPinOnLevel0And1;
        private int m_NumberOfPinCodeDigits;

        private long m_GetKeyCodeFromControlPointOid;
        private bool m_UseAllDigitsForKeyCodeCalculation;
        private int m_KeyCodeVisualizationConversionMethod;
        private int m_AutoFillPersonName;

        private bool m_GetOperatorNameFromWindowsOnLogin;

        private string m_PersonPicturePath;
        private bool m_CustomPath;
        private bool m_UseStamdataPicture;
        private int m_StamdataPictureField;

        [DataMember]
        public bool HidePinCodeFromOperator
        {
            get { return m_HidePinCodesFromOperator; }
            // The chained assignment runs right to left: the field takes value, then the same
            // value is stored under the key. Renaming the property leaves the key alone, while
            // editing the key string changes which entry is written.
            set { m_ColumnNameObjects["SkjulPINKoderForOperatoer"] = m_HidePinCodesFromOperator = value; }
        }

        [DataMember]
        public bool UniquePinCodes
        {
            get { return m_UniquePinCodes; }
            set { m_ColumnNameObjects["EntydigePINKoder"] = m_UniquePinCodes = value; }
        }

        [DataMember]
        public bool IndividualPinOnLevel0And1
        {
            get { return m_IndividualPinOnLevel0And1; }
            set { m_ColumnNameObjects["IndividuelPINPaaNiveau0og1"] = m_IndividualPinOnLevel0And1 = value; }
        }

        [DataMember]
        public int NumberOfPinCodeDigits
        {
            get { return m_NumberOfPinCodeDigits; }
            // No range check: zero, negative or very large digit counts are stored and mirrored as
            // given. The constructor starts this at 4.
            set { m_ColumnNameObjects["AntalPINKodeCifre"] = m_NumberOfPinCodeDigits = value; }
        }

        #region Nøglekode
        [DataMember]
        public long GetKeyCodeFromControlPointOid
        {
            get { return m_GetKeyCodeFromControlPointOid; }
            set
            {
                // The key is "HentNoegleKodeFraKPunkt_OID", not the property name, and the
                // constructor's default is 0.
                m_ColumnNameObjects["HentNoegleKodeFraKPunkt_OID"] =
                m_GetKeyCodeFromControlPointOid = value;
            }
        }

        [DataMember]
        public bool BrugAlleCifreTilBeregningAfNoeglekode
        {
            get { return m_UseAllDigitsForKeyCodeCalculation; }
            set
            {
                m_ColumnNameObjects["BrugAlleCifreTilBeregningAfNoeglekode"] =
                m_UseAllDigitsForKeyCodeCalculation = value;
            }
        }

        [DataMember]
        public int NoeglekodeVisKonverteringsMetode
        {
            get { return m_KeyCodeVisualizationConversionMethod; }
            // Any int is accepted without validation. The constructor's default is 1.
            set
            {
                m_ColumnNameObjects["NoeglekodeVisKonverteringsMetode"] =
                m_KeyCodeVisualizationConversionMethod = value;
            }
        }
        #endregion

        [DataMember]
        public int AutoUdfyldPersonnavn
        {
            get { return m_AutoFillPersonName; }
            // Any int is accepted without validation. The constructor's default is 2.
            set { m_ColumnNameObjects["AutoUdfyldPersonnavn"] = m_AutoFillPersonName = value; }
        }

        [DataMember]
        public bool HentOperatoernavnFraWindowsVedLogin
        {
            get { return m_GetOperatorNameFromWindowsOnLogin; }
            set
            {
                m_ColumnNameObjects["HentOperatoernavnFraWindowsVedLogin"] =
                m_GetOperatorNameFromWindowsOnLogin = value;
            }
        }

        [DataMember]
        public string PersonPicturePath
        {
            get { return m_PersonPicturePath; }
            // Null is not rejected, and GetPicturePath returns it unchanged when CustomPath is
            // true.
            set { m_ColumnNameObjects["PersonPicturePath"] = m_PersonPicturePath = value; }
        }

        [DataMember]
        public bool CustomPath
        {
            get { return m_CustomPath; }
            set { m_ColumnNameObjects["CustomPath"] = m_CustomPath = value; }
        }

        [DataMember]
        public bool UseStamdataPicture
        {
            get { return m_UseStamdataPicture; }
            // Neither this flag nor StamdataPictureField is consulted by GetPicturePath.
            set { m_ColumnNameObjects["UseStamdataPicture"] = m_UseStamdataPicture = value; }
        }

        [DataMember]
        public int StamdataPictureField
        {
            get { return m_StamdataPictureField; }
            set { m_ColumnNameObjects["StamdataPictureField"] = m_StamdataPictureField = value; }
        }

        /// <summary>
        /// Assigns defaults through the setters rather than relying on field initial values, so
        /// even false and 0 defaults get written under their keys.
        /// </summary>
        public dbIndstillingsOmgivelse()
        {
            TypeName = "Indstillingsomgivelse";

            HidePinCodeFromOperator = false;
            UniquePinCodes = false;
            IndividualPinOnLevel0And1 = false;
            NumberOfPinCodeDigits = 4;

            GetKeyCodeFromControlPointOid = 0;
            BrugAlleCifreTilBeregningAfNoeglekode = false;
            NoeglekodeVisKonverteringsMetode = 1;
            AutoUdfyldPersonnavn = 2;
            HentOperatoernavnFraWindowsVedLogin = false;

            // Starts as an empty string rather than null.
            PersonPicturePath = string.Empty;
            CustomPath = false;

            ObjectType = UniLockObjectType.IndstillingsOmgivelse;

            UseStamdataPicture = false;
            StamdataPictureField = 0;
        }

        /// <summary>
        /// Has no DataMember attribute, so it is not part of the contract. It is resolved again on
        /// every read.
        /// </summary>
        public string DefaultPersonPicturePath
        {
            get
            {
                return UnilockFolders.GetFolder(FolderType.AppDataPictures);
            }
        }

        /// <summary>
        /// CustomPath true returns PersonPicturePath even if it is empty. CustomPath false returns
        /// the default folder and ignores any stored path. For example, a stored path with
        /// CustomPath false still yields the AppDataPictures folder.
        /// </summary>
        public string GetPicturePath()
        {
            if(CustomPath)
            {
                return PersonPicturePath;
            }
            return DefaultPersonPicturePath;
        }
    }
}
