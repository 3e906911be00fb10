/*
 * Builds the Unauthorized result for a request, carrying the parts of an HTTP Digest challenge as
 * serialized members: scheme, realm, qop, nonce, algorithm and stale flag. All but the fixed
 * "Digest" scheme are copied from the given server digest header, along with the requested path.
 */
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Crypto;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults {
  [DataContract(Name = "UnauthorizedRequestResult", Namespace = "")]
  public class UnauthorizedRequestResult : RequestResult {
    public UnauthorizedRequestResult(string absolutePath, ServerDigestHeader serverDigestHeader, bool nonceExpired = false)
      : base(StatusIDEnum.Unauthorized) {

      // bool.ToString gives "True" or "False", so Stale serializes as "TRUE" or "FALSE". With the
      // default argument it is "FALSE".
      stale = nonceExpired.ToString().ToUpper();

      AbsolutePath = absolutePath;
      wwwAuthenticate = "Digest";
      realm = serverDigestHeader.Realm;
      qop = serverDigestHeader.Qop;
      nonce = serverDigestHeader.Nonce;
      algorithm = serverDigestHeader.AlgorithmDirective;
    }

    /// <summary>
    /// Leaves every member null.
    /// </summary>
    public UnauthorizedRequestResult() {}

    /// <summary>
    /// The serialized name is "Uri", though the value passed in is the absolute path.
    /// </summary>
    [DataMember(Name = "Uri", Order = 5)]
    public string AbsolutePath { get; set; }

    [DataMember(Name = "WWWAuthenticate", Order = 6)]
    public string wwwAuthenticate { get; set; }

    [DataMember(Name = "Realm", Order = 7)]
    public string realm { get; set; }

    [DataMember(Name = "QOP", Order = 8)]
    public string qop { get; set; }

    [DataMember(Name = "Nonce", Order = 9)]
    public string nonce { get; set; }

    [DataMember(Name = "Algorithm", Order = 10)]
    public string algorithm { get; set; }

    [DataMember(Name = "Stale", Order = 11)]
    public string stale { get; set; }
  }
}
