/*
 * Holds version-2 security settings for a locality: an encryption key, an access code and a
 * network ID, kept in an ISecurityV2Data object that the members read or write. Fill(ISecurity)
 * and Clone replace that object with a new one built from another setup's values.
 * Fill(DomainSecurityV2), Fill(key, code, id) and Clear change the held object in place, so an
 * object passed to the ISecurityV2Data constructor sees those changes. Equality compares the three
 * values and accepts only another LDSecuritySetupV2.
 */
using System;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality
{
    public class LDSecuritySetupV2 : ISecurityV2
    {
        #region Variables

        protected ISecurityV2Data m_SetupData;

        #endregion

        #region Constructors

        public LDSecuritySetupV2()
        {
            m_SetupData = new SecurityV2Data();
            Clear();
        }

        /// <summary>
        /// Keeps a reference to the given object rather than a copy. A null argument leaves
        /// m_SetupData null until Fill(DomainSecurityV2) creates one.
        /// </summary>
        public LDSecuritySetupV2(ISecurityV2Data setupData)
        {
            m_SetupData = setupData;
        }

        public LDSecuritySetupV2(DomainSecurityV2 securityV2)
        {
            // m_SetupData starts as an empty object here, so Fill either fills it or, for a null
            // argument, leaves it cleared.
            m_SetupData = new SecurityV2Data();
            Fill(securityV2);
        }

        /// <summary>
        /// m_SetupData is still null here; Fill(ISecurity) assigns a new data object built from the
        /// source's key, access code and NetID.
        /// </summary>
        LDSecuritySetupV2(LDSecuritySetupV2 source)
        {
            Fill(source);
        }

        #endregion

        #region Interface overrides

        public byte[] AccessKey { get; private set; }

        public string AccessCodeString
        {
            get { return m_SetupData.AccessCode.ToString(); }
        }

        public string EncryptionString
        {
            get { return m_SetupData.EncryptionKey.ToHexString(); }
        }

        public IEncryptionKey EncryptionKey
        {
            get { return m_SetupData.EncryptionKey; }
        }

        public IAccessCode AccessCode
        {
            get { return m_SetupData.AccessCode; }
        }

        public ushort NetID
        {
            get { return m_SetupData.NetID; }
        }

        /// <summary>
        /// False for null or any other ISecurity type; otherwise key, access code and NetID must
        /// all match.
        /// </summary>
        public bool Equals(ISecurity other)
        {
            bool retVal = false;

            LDSecuritySetupV2 otherAsSetupV2 = other as LDSecuritySetupV2;

            if (otherAsSetupV2 != null)
            {
                retVal = true;
                retVal &= EncryptionKey.Equals(otherAsSetupV2.EncryptionKey);
                retVal &= AccessCode.Equals(otherAsSetupV2.AccessCode);
                retVal &= NetID == otherAsSetupV2.NetID;
            }

            return retVal;
        }

        public ISecurity Clone()
        {
            return new LDSecuritySetupV2(this);
        }

        /// <summary>
        /// Fills from the given security, if it is a LDSecuritySetupV2.
        /// </summary>
        /// <param name="security">The security.</param>
        public void Fill(ISecurity security)
        {
            LDSecuritySetupV2 setupAsV2 = security as LDSecuritySetupV2;

            // Any other type, including null, leaves the current data untouched.
            if (setupAsV2 == null)
                return;

            m_SetupData = new SecurityV2Data(setupAsV2.EncryptionKey,
                                               setupAsV2.AccessCode,
                                               setupAsV2.NetID);
        }

        public bool HasEncryptionCode()
        {
            return m_SetupData.EncryptionKey.HasValue();
        }

        public bool HasAccessCode()
        {
            return m_SetupData.AccessCode.HasValue();
        }

        /// <summary>
        /// A null argument clears the current values rather than keeping them. Otherwise the held
        /// object is updated in place, or created when none is held.
        /// </summary>
        public void Fill(DomainSecurityV2 securityV2)
        {
            if (securityV2 == null)
            {
                Clear();
                return;
            }
            if (m_SetupData == null)
            {
                m_SetupData = new SecurityV2Data(securityV2.EncryptionKey,
                           securityV2.AccessCode,
                           securityV2.NetID);

            }
            else
            {
                m_SetupData.Fill(securityV2.EncryptionKey,
                           securityV2.AccessCode,
                           securityV2.NetID);
            }

            
        }

        public void Clear()
        {
            // Guards the case where no data object has been set.
            if (m_SetupData != null)
            {
                m_SetupData.Clear();
            }
        }

        /// <summary>
        /// Writes into the held object in place, so m_SetupData must already be set, unlike in
        /// Fill(DomainSecurityV2).
        /// </summary>
        public void Fill(IEncryptionKey encryptionKey, string accessCode, ushort netID)
        {
            m_SetupData.Fill(encryptionKey, accessCode, netID);
        }

        #endregion
    }
}
