/*
 * Deserializes JSON text, or the body of an HTTP response, into an object or a list of objects
 * through JavaScriptSerializer. The serializer rejects input longer than the given maximum length.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web.Script.Serialization;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Json
{
  public class JsonObjectFactory
  {
    /// <summary>
    /// The default limit is 2 * 1024 * 1024 = 2,097,152 characters.
    /// </summary>
    public List<TJsonObject> GetList<TJsonObject>(string webResponse, int maxJsonLength = 2097152)
      where TJsonObject : class, IJsonObject
    {
      return Deserialize<List<TJsonObject>>(webResponse, maxJsonLength);
    }

    public TJsonObject Get<TJsonObject>(string webResponse, int maxJsonLength = 2097152)
      where TJsonObject : class, IJsonObject
    {
      return Deserialize<TJsonObject>(webResponse, maxJsonLength);
    }

    public TJsonObject Get<TJsonObject>(HttpWebResponse webResponse)
      where TJsonObject : class, IJsonObject
    {
      string webResponseString;
      // Disposing the reader also closes the response stream.
      using(var stream = new StreamReader(webResponse.GetResponseStream()))
      {
        webResponseString = stream.ReadToEnd();
      }
      // The limit is set to the text's own length, so the whole body that was read always fits.
      return Deserialize<TJsonObject>(webResponseString, webResponseString.Length);
    }

    #region private

    // Serializer
    private TObject Deserialize<TObject>(string webResponse, int maxJsonLength)
    {
      return new JavaScriptSerializer { MaxJsonLength = maxJsonLength }.Deserialize<TObject>(webResponse);
    }

    #endregion
  }
}
