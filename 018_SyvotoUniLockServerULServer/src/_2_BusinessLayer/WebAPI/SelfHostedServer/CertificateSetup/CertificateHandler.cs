/*
 * Creates, looks up and binds machine certificates for the self-hosted HTTPS endpoint on Windows.
 * GenerateResetSelfSignedCertificate reuses or creates a self-signed "UniLock CA" root. That root
 * then signs a "UniLock-WebApi" child. Both are built from CertEnroll COM objects and the request
 * extension methods, exported as a PFX and reloaded as X509Certificate2. The lookup methods read
 * LocalMachine stores and report only certificates that have a private key. RegisterThumbprint
 * then runs netsh to delete and re-add the HTTP.sys SSL binding for a port on both the IPv4 and
 * IPv6 wildcard addresses.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using CERTENROLLLib;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.SharedLibrary.Tracing;

#endregion

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer.CertificateSetup
{
    public class CertificateHandler
    {
        /// <summary>
        ///     Determines if a certificate exists
        /// </summary>
        /// <param name="thumbprint"></param>
        /// <returns></returns>
        public static bool CertificateExists(string thumbprint)
        {
            // The result stays false for a blank thumbprint and for matches that lack a private
            // key. Find is called with validOnly false, so an expired or untrusted certificate
            // with a key still counts.
            var certExists = false;
            if (string.IsNullOrWhiteSpace(thumbprint))
            {
                return certExists;
            }
            var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);

            // OpenExistingOnly makes Open fail instead of creating the personal store when it is
            // missing.
            store.Open(OpenFlags.OpenExistingOnly | OpenFlags.MaxAllowed);

            foreach (var certificate in store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false))
            {
                // Each found certificate is disposed once it has been checked, so nothing from the
                // search outlives the loop.
                using (certificate)
                {
                    if (!certificate.HasPrivateKey)
                    {
                        continue;
                    }

                    certExists = true;
                    break;
                }
            }

            store.Close();

            return certExists;
        }

        /// <summary>
        ///     Generates a self sign certificate for the environment
        /// </summary>
        public static void GenerateResetSelfSignedCertificate()
        {
            // Reuses a root from the personal store when a subject-name search for "UniLock CA"
            // finds one, taking the first match; only when none is found is a new root generated.
            var rootCert = GetCertificate("UniLock CA", X509FindType.FindBySubjectName, StoreName.My);
            if (rootCert == null)
            {
                // Validity starts one day before now and runs for 100 years. Called at noon UTC,
                // NotBefore is noon UTC of the previous day and NotAfter is noon UTC of the same
                // day 100 years later.
                rootCert = GenerateRootCertificate(DateTime.UtcNow.Subtract(new TimeSpan(1, 0, 0, 0)), DateTime.UtcNow.AddYears(100));
            }
            // The root only signs the child and is disposed afterwards. A new WebApi certificate
            // is enrolled and added to the personal store on every call.
            using (rootCert) GenerateWebAPICertificate(rootCert, "UniLock-WebApi", DateTime.UtcNow.Subtract(new TimeSpan(1, 0, 0, 0)), DateTime.UtcNow.AddYears(100));
        }

        /// <summary>
        ///     Gets the information of the certificates with a private key
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, CertificateInformation> GetAvailableCertificates()
        {
            var availableCertificateinformation = new Dictionary<string, CertificateInformation>();

            var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            // IncludeArchived lets archived certificates appear in the result as well.
            store.Open(OpenFlags.ReadWrite | OpenFlags.MaxAllowed | OpenFlags.IncludeArchived);
            
            foreach (var x509 in store.Certificates)
            {
                using (x509)
                {
                    // Keys are thumbprints, and Dictionary.Add throws if the same thumbprint is
                    // met twice. ExpireDate is the local-time string from GetExpirationDateString
                    // parsed back with the current culture. The strings are copied out before the
                    // certificate is disposed.
                    if (x509.HasPrivateKey && (x509.Thumbprint != null))
                    {
                        availableCertificateinformation.Add(x509.Thumbprint, new CertificateInformation
                        {
                            Name = x509.Subject,
                            Thumbprint = x509.Thumbprint,
                            ExpireDate = DateTime.Parse(x509.GetExpirationDateString()),
                            Issuer = x509.Issuer
                        });
                    }
                }
            }
            store.Close();

            return availableCertificateinformation;
        }

        /// <summary>
        ///     Gets the existing certificate
        /// </summary>
        /// <param name="identityValue"></param>
        /// <param name="findType"></param>
        /// <returns></returns>
        public static X509Certificate2 GetCertificate(string identityValue, X509FindType findType = X509FindType.FindByThumbprint, StoreName storeName = StoreName.My)
        {
            if (string.IsNullOrWhiteSpace(identityValue))
            {
                return null;
            }

            // Returns the first match from the given LocalMachine store, or null when the value is
            // blank or nothing matches. validOnly is false, so invalid certificates are returned
            // too. The caller owns the returned instance and disposes it, as
            // GetCertificateInformation and GenerateResetSelfSignedCertificate do.
            using (var certificateStore = new X509Store(storeName, StoreLocation.LocalMachine))
            {
                certificateStore.Open(OpenFlags.MaxAllowed | OpenFlags.IncludeArchived);
                // The certificates found stay usable after the store is closed, which is why the
                // first one can be returned after Close.
                var info = certificateStore.Certificates.Find(findType, identityValue, false);
                certificateStore.Close();

                return info.Count > 0 ? info[0] : null;
            }
        }

        /// <summary>
        ///     Gets the existing certificate information
        /// </summary>
        /// <param name="identityValue"></param>
        /// <param name="findType"></param>
        /// <returns></returns>
        public static CertificateInformation GetCertificateInformation(string identityValue, X509FindType findType = X509FindType.FindByThumbprint, StoreName storeName = StoreName.My)
        {
            if (string.IsNullOrWhiteSpace(identityValue))
            {
                return null;
            }

            using (var certificate = GetCertificate(identityValue, findType, storeName))
            {
                // A match without a private key yields null, the same as no match at all.
                if ((certificate != null) && certificate.HasPrivateKey)
                {
                    return new CertificateInformation
                    {
                        Name = certificate.Subject,
                        Thumbprint = certificate.Thumbprint,
                        ExpireDate = DateTime.Parse(certificate.GetExpirationDateString()),
                        Issuer = certificate.Issuer
                    };
                }
            }

            return null;
        }

        /// <summary>
        ///     Uses NETSH to register the certificate thumbprint in the OS, so the UniLock Self hosted server can listen to
        ///     it.
        /// </summary>
        /// <param name="thumbprint"></param>
        /// <param name="port"></param>
        public void RegisterCertForSsl(string thumbprint, int port)
        {
            // The appid given to netsh is the executing assembly's GuidAttribute; indexing [0]
            // throws if the assembly has none.
            var windowsAppId = ((GuidAttribute)(Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(GuidAttribute), true)[0])).Value;
            // Only a non-empty, all-hex thumbprint is added. Otherwise the method still deletes
            // the existing bindings and leaves the port with no certificate.
            var isHexThumbprint = !string.IsNullOrEmpty(thumbprint) && thumbprint.All(Uri.IsHexDigit);

            // Each netsh run is hidden and awaited before the next starts. Its exit code is not
            // read, so a delete on a port with no binding does not stop the sequence.
            var processStartInfo = new ProcessStartInfo
            {
                FileName = "netsh",
                WindowStyle = ProcessWindowStyle.Hidden,
                Arguments = $"http delete sslcert ipport=0.0.0.0:{port}"
            };
            Process.Start(processStartInfo)
                   ?.WaitForExit();

            if (isHexThumbprint)
            {
                processStartInfo.Arguments = $"http add sslcert ipport=0.0.0.0:{port} certstorename={StoreName.My} certhash={thumbprint} appid={{{windowsAppId}}}";
                Process.Start(processStartInfo)
                       ?.WaitForExit();
            }

            // The same delete-then-add is repeated for the IPv6 wildcard [::], so both address
            // families serve the certificate.
            processStartInfo.Arguments = $"http delete sslcert ipport=[::]:{port}";
            Process.Start(processStartInfo)
                   ?.WaitForExit();
            if (isHexThumbprint)
            {
                processStartInfo.Arguments = $"http add sslcert ipport=[::]:{port} certstorename={StoreName.My} certhash={thumbprint} appid={{{windowsAppId}}}";
                Process.Start(processStartInfo)
                       ?.WaitForExit();
            }
        }

        /// <summary>
        ///     Returns the registered certificate thumbprint
        /// </summary>
        /// <param name="setupCertificateThumbprint"></param>
        /// <param name="port"></param>
        public string RegisterThumbprint(string setupCertificateThumbprint, int port)
        {
            // A blank thumbprint returns an empty string and runs no netsh command. Otherwise the
            // bindings are deleted and then re-added, and any exception is only traced. The
            // thumbprint is assigned before RegisterCertForSsl, so it is returned even if that
            // call throws.
            var registeredThumbprint = string.Empty;
            try
            {
                if (!string.IsNullOrWhiteSpace(setupCertificateThumbprint))
                {
                    UnRegisterCertForSsl(port);
                    registeredThumbprint = setupCertificateThumbprint;
                    RegisterCertForSsl(registeredThumbprint, port);
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError($"CertificateHandler Exception {e}");
            }

            return registeredThumbprint;
        }

        /// <summary>
        ///     Unregisters the certificate from the OS
        /// </summary>
        /// <param name="port"></param>
        public void UnRegisterCertForSsl(int? port)
        {
            var processStartInfo = new ProcessStartInfo
            {
                FileName = "netsh",
                WindowStyle = ProcessWindowStyle.Hidden,
                Arguments = $"http delete sslcert ipport=0.0.0.0:{port}"
            };
            Process.Start(processStartInfo)
                   ?.WaitForExit();

            processStartInfo.Arguments = $"http delete sslcert ipport=[::]:{port}";
            Process.Start(processStartInfo)
                   ?.WaitForExit();
        }

        /// <summary>
        /// The parameters come in the order toDate then fromDate, and the caller passes them in
        /// that same order.
        /// </summary>
        private static X509Certificate2 CreateChildCertificate(string subject,
                                                              X509Certificate2 rootCertificate,
                                                              DateTime toDate,
                                                              DateTime fromDate)
        {
            //Create PublicKey Request
            var cert = (CX509CertificateRequestCertificate)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E2043-217D-11DA-B2A4-000E7BBB2B09")));
            // The request is initialized from a new machine key. Encode must come after every
            // name, date, extension and hash setting, since it produces the request that
            // EnrollInstall submits.
            cert.InitializeFromPrivateKey(X509CertificateEnrollmentContext.ContextMachine, CreatePrivateKey(), "");
            cert.SetCertName(subject);
            // The issuer name and the signer both come from rootCertificate, so the child's issuer
            // matches the root's subject and the two can be chained.
            cert.SetCertParent(rootCertificate);
            cert.SignCertificateWith(rootCertificate);
            cert.NotBefore = fromDate;
            cert.NotAfter = toDate;
            cert.X509Extensions.AddRange(GetExtensions(root: false));
            cert.SetHashAlgorithm();
            cert.Encode();


            // EnrollInstall installs the certificate and returns a base64 PFX protected by an
            // empty password. That PFX is reloaded with its key persisted in the machine key set
            // and marked exportable.
            return new X509Certificate2(Convert.FromBase64String(cert.EnrollInstall(subject)),
                                        "",
                                        X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
        }

        /// <summary>
        ///     Creates certificate private key
        /// </summary>
        /// <returns></returns>
        private static CX509PrivateKey CreatePrivateKey()
        {
            // Each call creates and persists a new 2048-bit machine-wide signature key in the
            // named provider.
            var privateKey = (CX509PrivateKey)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E200C-217D-11DA-B2A4-000E7BBB2B09")));
            privateKey.ProviderName = "Microsoft Base Cryptographic Provider v1.0";
            privateKey.MachineContext = true;
            privateKey.Length = 2048;
            privateKey.KeySpec = X509KeySpec.XCN_AT_SIGNATURE;
            // Plaintext export is allowed so that CreatePFX in EnrollInstall can include the
            // private key.
            privateKey.ExportPolicy = X509PrivateKeyExportFlags.XCN_NCRYPT_ALLOW_PLAINTEXT_EXPORT_FLAG;
            privateKey.Create();
            return privateKey;
        }

        /// <summary>
        /// No signer certificate is set, so the request is signed by its own new key and the result
        /// is self-signed. The issuer is encoded as "CN=" plus the issuer argument.
        /// </summary>
        private static X509Certificate2 CreateRootCertificate(string subjectName,
                                                             string issuer,
                                                             DateTime toDate,
                                                             DateTime fromDate)
        {
            //Create PublicKey Request
            var cert = (CX509CertificateRequestCertificate)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E2043-217D-11DA-B2A4-000E7BBB2B09")));
            cert.InitializeFromPrivateKey(X509CertificateEnrollmentContext.ContextMachine, CreatePrivateKey(), "");
            cert.SetCertName(subjectName);
            cert.SetCertParent(issuer);
            cert.NotBefore = fromDate;
            cert.NotAfter = toDate;
            cert.X509Extensions.AddRange(GetExtensions(root: true));
            cert.SetHashAlgorithm();
            cert.Encode();


            return new X509Certificate2(Convert.FromBase64String(cert.EnrollInstall(subjectName)),
                                        "",
                                        X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
        }

        /// <summary>
        ///     Generates a fresh new root certificate for the envirnment
        /// </summary>
        /// <returns></returns>
        private static X509Certificate2 GenerateRootCertificate(DateTime fromDate, DateTime toDate)
        {
            // The root is added to the LocalMachine trusted Root store and then removed from the
            // intermediate CertificateAuthority store. The caller owns the returned instance.
            using (var certificateStore = new X509Store(StoreName.Root, StoreLocation.LocalMachine))
            {
                certificateStore.Open(OpenFlags.ReadWrite | OpenFlags.MaxAllowed | OpenFlags.IncludeArchived);

                // Subject and issuer are both "UniLock CA", the same name
                // GenerateResetSelfSignedCertificate searches for on later calls.
                var rootCert = CreateRootCertificate("UniLock CA", "UniLock CA", toDate, fromDate);
                certificateStore.Add(rootCert);
                certificateStore.Close();

                using (var intermediateStore = new X509Store(StoreName.CertificateAuthority, StoreLocation.LocalMachine))
                {
                    intermediateStore.Open(OpenFlags.ReadWrite | OpenFlags.MaxAllowed | OpenFlags.IncludeArchived);
                    intermediateStore.Remove(rootCert);
                    intermediateStore.Close();

                    return rootCert;
                }
            }
        }

        /// <summary>
        ///     Generates the UL's WebAPI certificate
        /// </summary>
        /// <param name="rootCert"></param>
        /// <param name="childCertName"></param>
        private static void GenerateWebAPICertificate(X509Certificate2 rootCert, string childCertName, DateTime fromDate, DateTime toDate)
        {
            // The signed child goes into the LocalMachine personal store, where CertificateExists,
            // GetCertificate and the netsh binding look for it. The local instance is disposed
            // once it has been added.
            using (var certificateStore = new X509Store(StoreName.My, StoreLocation.LocalMachine))
            {
                certificateStore.Open(OpenFlags.ReadWrite | OpenFlags.MaxAllowed | OpenFlags.IncludeArchived);

                using (var childCert = CreateChildCertificate(childCertName, rootCert, toDate, fromDate))
                {
                    certificateStore.Add(childCert);
                    certificateStore.Close();
                }
            }
        }

        /// <summary>
        ///     Gets SSL certificateextension
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        private static CX509Extensions GetExtensions(bool root = false)
        {
            // Both kinds get an enhanced key usage extension holding just the one OID created
            // below. A root also gets a basic-constraints extension, while any other certificate
            // gets a subject-alternative-name extension built from GetDefaultAltNames.
            var extensions = (CX509Extensions)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E200E-217D-11DA-B2A4-000E7BBB2B09")));
            CObjectIds objectIds;
            CX509ExtensionEnhancedKeyUsage enhancedUsageCer;

            var authenticatedSessionOid = (CObjectId)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E2000-217D-11DA-B2A4-000E7BBB2B09")));
            authenticatedSessionOid.InitializeFromValue("1.3.6.1.5.5.7.3.1");

            if (root)
            {
                var extBasicConstraints = (CX509ExtensionBasicConstraints)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E2016-217D-11DA-B2A4-000E7BBB2B09")));
                // Marks the root as a CA with a path-length value of 0.
                extBasicConstraints.InitializeEncode(true, 0);
                extensions.Add(extBasicConstraints as CX509Extension);

                var rootOids = (CObjectIds)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E2001-217D-11DA-B2A4-000E7BBB2B09"))); ;
                rootOids.Add(authenticatedSessionOid);

                objectIds = rootOids;
            }
            else
            {
                var otherOids = (CObjectIds)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E2001-217D-11DA-B2A4-000E7BBB2B09"))); ;
                otherOids.Add(authenticatedSessionOid);
                objectIds = otherOids;
            }
            enhancedUsageCer = (CX509ExtensionEnhancedKeyUsage)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E2010-217D-11DA-B2A4-000E7BBB2B09")));
            enhancedUsageCer.InitializeEncode(objectIds);
            if (!root)
            {
                // Every entry, IP addresses included, is added as a DNS-name alternative name.
                var alternateNames = (CAlternativeNames)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E2014-217D-11DA-B2A4-000E7BBB2B09")));
                foreach (var altName in GetDefaultAltNames())
                {
                    alternateNames.Add(altName);
                }
                var altExt = (CX509ExtensionAlternativeNames)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E2015-217D-11DA-B2A4-000E7BBB2B09")));
                altExt.InitializeEncode(alternateNames);
                extensions.Add(altExt as CX509Extension);
            }
            extensions.Add(enhancedUsageCer as CX509Extension);

            return extensions;
        }

        /// <summary>
        ///     Gets the alt name.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static CAlternativeName GetAltName(AlternativeNameType type, string value)
        {
            // Wraps one string as a CertEnroll alternative name of the given type.
            var altName = (CAlternativeName)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("884E2013-217D-11DA-B2A4-000E7BBB2B09")));
            altName.InitializeFromString(type, value);
            return altName;
        }

        /// <summary>
        ///     Gets the alt names.
        /// </summary>
        /// <returns></returns>
        private static List<CAlternativeName> GetDefaultAltNames()
        {
            var result = new List<CAlternativeName>();

            // Collects the names the endpoint may be reached by. These are the host name,
            // localhost, the USERDNSDOMAIN variable, the user domain and the host qualified with
            // it, both loopback addresses, the host qualified with USERDNSDOMAIN when that is set,
            // and every address the host name resolves to.
            var hostname = Dns.GetHostName();
            var hostnameOptions = new List<string>
            {
                hostname,
                "localhost",
                Environment.GetEnvironmentVariable("USERDNSDOMAIN"),
                Environment.UserDomainName,
                $"{hostname}.{Environment.UserDomainName}",
                IPAddress.IPv6Loopback.ToString(),
                IPAddress.Loopback.ToString()
            };
            if (!string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable("USERDNSDOMAIN")))
            {
                hostnameOptions.Add($"{hostname}.{Environment.GetEnvironmentVariable("USERDNSDOMAIN")}");
            }
            hostnameOptions.AddRange(Dns.GetHostAddresses(hostname)
                                        .Select(ip => ip.ToString()));
            hostnameOptions = hostnameOptions.Where(x => !string.IsNullOrWhiteSpace(x))
                                             .ToList();
            if (hostnameOptions.Any())
            {
                result.AddRange(hostnameOptions.Distinct()
                                               .Select(dnsOpt => GetAltName(AlternativeNameType.XCN_CERT_ALT_NAME_DNS_NAME, dnsOpt)));
            }

            return result;
        }
    }
}
