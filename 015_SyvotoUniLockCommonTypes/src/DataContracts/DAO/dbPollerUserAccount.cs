/*
 * Holds a poller user account whose username and password exist both as plain text and in
 * UniLock-key encrypted form, and keeps the two in step. Setting a plain property encrypts it into
 * the matching Encrypted property. Setting an Encrypted property decrypts it back into the private
 * plain field, so each pair matches whichever side is written. Each data-member setter also
 * records its value in m_ColumnNameObjects under a column name, and for the credentials that value
 * is the ciphertext. Only the encrypted forms carry [DataMember], so the credentials are
 * serialized only as ciphertext.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [Serializable]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(PollerProgramFunction))]
    public class dbPollerUserAccount : dbBaseType
    {
        #region Constructor

        /// <summary>
        /// Starts from an empty, unencrypted account, but the empty username and password still go
        /// through encryption, so the Username and Password columns hold the encrypted form of an
        /// empty string.
        /// </summary>
        public dbPollerUserAccount()
            : this(0, string.Empty, string.Empty, string.Empty, false, PollerProgramFunction.None, false)
        {
            
        }

        private dbPollerUserAccount(long accountOid, string domainName, string username, string password, bool externalFolderEnabled, PollerProgramFunction programFunction, bool isUsernameAndPasswordEncrypted)
        {
            AccountOid = accountOid;
            DomainName = domainName;

            // With encrypted input, the ciphertext is stored and decrypted into the plain fields.
            // Otherwise the plain values are stored and encrypted, and through the Encrypted
            // setters this also fills the columns.
            if (isUsernameAndPasswordEncrypted)
            {
                EncryptedUsername = username;
                EncryptedPassword = password;
                DecryptUsername();
                DecryptPassword();
            }
            else
            {
                Username = username;
                Password = password;
                EncryptUsername();
                EncryptPassword();
            }

            ExternalFolderEnabled = externalFolderEnabled;
            ProgramFunction = programFunction;

            ObjectType = UniLockObjectType.PollerUserAccount;
        }

        #endregion

        private long m_AccountOid;

        [DataMember]
        public long AccountOid
        {
            get { return m_AccountOid; }
            // The account id is recorded under the column name OID, not AccountOid.
            set { m_ColumnNameObjects["OID"] = m_AccountOid = value; }
        }

        private string m_DomainName;
        [DataMember]
        public string DomainName
        {
            get { return m_DomainName; }
            set { m_ColumnNameObjects["DomainName"] = m_DomainName = value; }
        }

        private string m_EncryptedUsername;

        [DataMember]
        public string EncryptedUsername
        {
            get { return m_EncryptedUsername; }
            set
            {
                // Records the ciphertext under the Username column, then refreshes the plain field
                // so Username matches what was just set.
                m_ColumnNameObjects["Username"] = m_EncryptedUsername = value; 
                DecryptUsername();
            }
        }

        private string m_EncryptedPassword;

        [DataMember]
        public string EncryptedPassword
        {
            get { return m_EncryptedPassword; }
            set
            {
                m_ColumnNameObjects["Password"] = m_EncryptedPassword = value;
                DecryptPassword();
            }
        }

        private bool m_ExternalFolderEnabled;
        [DataMember]
        public bool ExternalFolderEnabled
        {
            get { return m_ExternalFolderEnabled; }
            set { m_ColumnNameObjects["ExternalFolderEnabled"] = m_ExternalFolderEnabled = value; }
        }

        private PollerProgramFunction m_ProgramFunction;

        [DataMember]
        public PollerProgramFunction ProgramFunction
        {
            get { return m_ProgramFunction; }
            set { m_ColumnNameObjects["ProgramFunction"] = m_ProgramFunction = value; }
        }

        private string m_Username;

        public string Username
        {
            get { return m_Username; }
            set
            {
                // The plain value is not itself a column. EncryptUsername sets EncryptedUsername,
                // whose setter fills the Username column and then rewrites m_Username with the
                // decrypted result.
                m_Username = value;
                EncryptUsername();
            }
        }

        private string m_Password;

        public string Password
        {
            get { return m_Password; }
            set
            {
                m_Password = value;
                EncryptPassword();
            }
        }

        private void EncryptUsername()
        {
            EncryptedUsername = ULEncryption.EncryptWithUniLockKey(Username, true);
        }

        private void EncryptPassword()
        {
            EncryptedPassword = ULEncryption.EncryptWithUniLockKey(Password, true);
        }

        private void DecryptUsername()
        {
            // Writes the field rather than the Username property, because the property setter
            // would encrypt again and call back into this method without end.
            m_Username = ULEncryption.DecryptWithUniLockKey(EncryptedUsername, true);
        }

        private void DecryptPassword()
        {
            m_Password = ULEncryption.DecryptWithUniLockKey(EncryptedPassword, true);
        }
    }
}
