// Stand-in for the rest of the CertEnroll (certenroll.dll) interop types that CertificateHandler and
// CertificateExtentions use, beside the embedded ones in CERTENROLLLib.cs: only the interfaces,
// members and values they call. The interfaces are not bound to COM, so no CertEnroll object can be
// reached through them: the callers' activation of the CertEnroll classes fails as on a machine
// without them, and their own error path runs.
using System;

namespace CERTENROLLLib
{
    /// <summary>
    /// Only the groupId argument of CObjectId.InitializeFromAlgorithmName uses this type, so an
    /// algorithm name given there is looked up in the hash algorithm group.
    /// </summary>
    public enum ObjectIdGroupId
    {
        XCN_CRYPT_HASH_ALG_OID_GROUP_ID = 1
    }

    public enum ObjectIdPublicKeyFlags
    {
        XCN_CRYPT_OID_INFO_PUBKEY_ANY = 0
    }

    public enum AlgorithmFlags
    {
        AlgorithmFlagsNone = 0
    }

    /// <summary>
    /// The one encoding argument shared by CSignerCertificate.Initialize, CreateRequest,
    /// InstallResponse and CreatePFX, so the strings these take or return are in the format chosen
    /// here.
    /// </summary>
    public enum EncodingType
    {
        XCN_CRYPT_STRING_BASE64 = 1,
        XCN_CRYPT_STRING_HEX = 4
    }

    /// <summary>
    /// Taken only as the restrictions argument of IX509Enrollment2.InstallResponse.
    /// </summary>
    public enum InstallResponseRestrictionFlags
    {
        AllowUntrustedRoot = 4
    }

    public enum PFXExportOptions
    {
        PFXExportChainWithRoot = 2
    }

    public enum X500NameFlags
    {
        XCN_CERT_NAME_STR_NONE = 0
    }

    /// <summary>
    /// The type of CX509PrivateKey.ExportPolicy.
    /// </summary>
    public enum X509PrivateKeyExportFlags
    {
        XCN_NCRYPT_ALLOW_PLAINTEXT_EXPORT_FLAG = 2
    }

    public enum AlternativeNameType
    {
        XCN_CERT_ALT_NAME_DNS_NAME = 3
    }

    /// <summary>
    /// An object id is set either from an algorithm name or from a value string; it then goes into
    /// CObjectIds or into a request's HashAlgorithm.
    /// </summary>
    public interface CObjectId
    {
        void InitializeFromAlgorithmName(ObjectIdGroupId groupId, ObjectIdPublicKeyFlags keyFlags, AlgorithmFlags algFlags, string strAlgorithmName);
        void InitializeFromValue(string strValue);
    }

    public interface CObjectIds
    {
        void Add(CObjectId pVal);
    }

    public interface CX500DistinguishedName
    {
        void Encode(string strName, X500NameFlags nameFlags);
    }

    /// <summary>
    /// A key described by these properties and made by Create is what
    /// CX509CertificateRequestCertificate.InitializeFromPrivateKey takes.
    /// </summary>
    public interface CX509PrivateKey
    {
        string ProviderName { get; set; }
        bool MachineContext { get; set; }
        int Length { get; set; }
        X509KeySpec KeySpec { get; set; }
        X509PrivateKeyExportFlags ExportPolicy { get; set; }
        void Create();
    }

    public interface CSignerCertificate
    {
        /// <summary>
        /// Reads the signing certificate from strCertificate, which must be in the given encoding.
        /// </summary>
        void Initialize(bool machineContext, X509PrivateKeyVerify verifyType, EncodingType encoding, string strCertificate);
    }

    public interface CX509Extension
    {
    }

    public interface CX509Extensions
    {
        void Add(CX509Extension pVal);
        /// <summary>
        /// Appends every extension of another collection, such as one request's X509Extensions.
        /// </summary>
        void AddRange(CX509Extensions pValue);
    }

    public interface CX509ExtensionBasicConstraints
    {
        void InitializeEncode(bool isCA, int pathLenConstraint);
    }

    public interface CX509ExtensionEnhancedKeyUsage
    {
        void InitializeEncode(CObjectIds pValue);
    }

    public interface CAlternativeName
    {
        void InitializeFromString(AlternativeNameType type, string strValue);
    }

    /// <summary>
    /// Holds the names that CX509ExtensionAlternativeNames.InitializeEncode encodes as one
    /// extension.
    /// </summary>
    public interface CAlternativeNames
    {
        void Add(CAlternativeName pVal);
    }

    public interface CX509ExtensionAlternativeNames
    {
        void InitializeEncode(CAlternativeNames pValue);
    }

    public interface IX509CertificateRequest
    {
        void Encode();
    }

    /// <summary>
    /// X509Extensions has only a getter, so extensions are added to the collection it returns
    /// rather than replaced.
    /// </summary>
    public interface CX509CertificateRequestCertificate : IX509CertificateRequest
    {
        void InitializeFromPrivateKey(X509CertificateEnrollmentContext context, CX509PrivateKey pPrivateKey, string strTemplateName);
        CX500DistinguishedName Subject { get; set; }
        CX500DistinguishedName Issuer { get; set; }
        DateTime NotBefore { get; set; }
        DateTime NotAfter { get; set; }
        CX509Extensions X509Extensions { get; }
        CObjectId HashAlgorithm { get; set; }
        CSignerCertificate SignerCertificate { get; set; }
    }

    /// <summary>
    /// A request passed to InitializeFromRequest yields CreateRequest's string. InstallResponse
    /// takes a response string, and CreatePFX exports with a password.
    /// </summary>
    public interface IX509Enrollment2
    {
        void InitializeFromRequest(IX509CertificateRequest pRequest);
        string CertificateFriendlyName { get; set; }
        string CreateRequest(EncodingType encoding);
        void InstallResponse(InstallResponseRestrictionFlags restrictions, string strResponse, EncodingType encoding, string strPassword);
        string CreatePFX(string strPassword, PFXExportOptions exportOptions, EncodingType encoding);
    }

    /// <summary>
    /// Adds no members, so code typed to this or to IX509Enrollment2 calls the same members.
    /// </summary>
    public interface CX509Enrollment : IX509Enrollment2
    {
    }
}
