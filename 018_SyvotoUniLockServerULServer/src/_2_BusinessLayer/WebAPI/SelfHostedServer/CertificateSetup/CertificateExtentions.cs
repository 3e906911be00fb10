#region Imports

using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using CERTENROLLLib;

#endregion

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer.CertificateSetup
{
    /// <summary>
    ///     This is a helper class for the whole Certificate process of setting up the web view environments.
    /// </summary>
    public static class CertificateExtentions
    {
        /// <summary>
        ///     Sets the hash algorithm used for a certificate.
        /// </summary>
        /// <param name="cert"></param>
        public static void SetHashAlgorithm(this CX509CertificateRequestCertificate cert)
        {
            //Use SHA512 as hash algo
            var hashobj = (CObjectId)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E2000-217D-11DA-B2A4-000E7BBB2B09")));
            // The hash algorithm is resolved by name into an OID object; the certificate request
            // cannot take the algorithm name as a plain string.
            hashobj.InitializeFromAlgorithmName(ObjectIdGroupId.XCN_CRYPT_HASH_ALG_OID_GROUP_ID,
                                                ObjectIdPublicKeyFlags.XCN_CRYPT_OID_INFO_PUBKEY_ANY,
                                                AlgorithmFlags.AlgorithmFlagsNone,
                                                "SHA512");
            // Takes effect only if set before Encode is called on the request, because Encode
            // signs the request with the hash chosen here.
            cert.HashAlgorithm = hashobj;
        }

        /// <summary>
        ///     Builds the certificate, installs it and returns the PFX key.
        /// </summary>
        /// <param name="cert"></param>
        /// <param name="friendlyname"></param>
        public static string EnrollInstall(this IX509CertificateRequest cert, string friendlyname = null)
        {
            // The request must already be encoded, since InitializeFromRequest reads the finished
            // request.
            var enrollment = (IX509Enrollment2)(CX509Enrollment)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E2046-217D-11DA-B2A4-000E7BBB2B09")));
            enrollment.InitializeFromRequest(cert);

            // A null friendly name leaves the installed certificate without a friendly name.
            enrollment.CertificateFriendlyName = friendlyname;

            // CreateRequest returns the signed certificate itself, which is then installed as its
            // own response.
            var enrolledCert = enrollment.CreateRequest(EncodingType.XCN_CRYPT_STRING_BASE64);
            // AllowUntrustedRoot is needed because a self-signed root, or a child of a root not
            // yet trusted, would otherwise be rejected at install time.
            enrollment.InstallResponse(InstallResponseRestrictionFlags.AllowUntrustedRoot, enrolledCert, EncodingType.XCN_CRYPT_STRING_BASE64, "");

            // The PFX is exported with an empty password and includes the chain up to the root, so
            // callers must decode it with "" as the password.
            var pFX = enrollment.CreatePFX("", PFXExportOptions.PFXExportChainWithRoot, EncodingType.XCN_CRYPT_STRING_BASE64);
            return pFX;
        }

        /// <summary>
        ///     Sets the certificate's signer
        /// </summary>
        /// <param name="cert"></param>
        /// <param name="issuer"></param>
        public static void SignCertificateWith(this CX509CertificateRequestCertificate cert, X509Certificate2 issuer)
        {
            var signerCertificate = (CSignerCertificate)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E203D-217D-11DA-B2A4-000E7BBB2B09")));
            // The issuer's certificate is handed over as a hex string, so the encoding flag must
            // stay XCN_CRYPT_STRING_HEX to match GetRawCertDataString.
            signerCertificate.Initialize(true,
                                         X509PrivateKeyVerify.VerifyNone,
                                         EncodingType.XCN_CRYPT_STRING_HEX,
                                         issuer.GetRawCertDataString());
            cert.SignerCertificate = signerCertificate;
        }

        /// <summary>
        ///     Sets the subject name
        /// </summary>
        /// <param name="cert"></param>
        /// <param name="subject"></param>
        public static void SetCertName(this CX509CertificateRequestCertificate cert, string subject)
        {
            var dnuserSubject = (CX500DistinguishedName)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E2003-217D-11DA-B2A4-000E7BBB2B09")));
            // The subject is written as a single common name; any commas or equals signs in it
            // would be parsed as extra name parts.
            dnuserSubject.Encode("CN=" + subject, X500NameFlags.XCN_CERT_NAME_STR_NONE);
            cert.Subject = dnuserSubject;
        }

        /// <summary>
        ///     Sets the parent/issuer name
        /// </summary>
        /// <param name="cert"></param>
        /// <param name="issuer"></param>
        public static void SetCertParent(this CX509CertificateRequestCertificate cert, X509Certificate2 issuer)
        {
            var issuerDn = (CX500DistinguishedName)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E2003-217D-11DA-B2A4-000E7BBB2B09")));
            // The issuer's full distinguished name is copied, so the child's issuer field matches
            // the root's subject exactly and chain building can link them.
            issuerDn.Encode(issuer.SubjectName.Decode(X500DistinguishedNameFlags.None), X500NameFlags.XCN_CERT_NAME_STR_NONE);
            cert.Issuer = issuerDn;
        }

        /// <summary>
        ///     Sets the parent/issuer name
        /// </summary>
        /// <param name="cert"></param>
        /// <param name="issuer"></param>
        public static void SetCertParent(this CX509CertificateRequestCertificate cert, string issuer)
        {
            var dnIssuer = (CX500DistinguishedName)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E2003-217D-11DA-B2A4-000E7BBB2B09")));
            // Used for self-signed roots, where the issuer string should equal the subject so the
            // name fields match.
            dnIssuer.Encode("CN=" + issuer, X500NameFlags.XCN_CERT_NAME_STR_NONE);
            cert.Issuer = dnIssuer;
        }
    }
}
