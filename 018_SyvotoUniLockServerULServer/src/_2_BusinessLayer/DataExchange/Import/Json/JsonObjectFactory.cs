/*
 * Turns JSON text, or the body of an HTTP response, into objects with JavaScriptSerializer,
 * applying a length limit per call.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Json
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Web.Script.Serialization;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;

    public class JsonObjectFactory
    {
        /// <summary>
        /// The default limit of 2097152 is 2 × 1024 × 1024 characters; longer input makes the
        /// serializer throw.
        /// </summary>
        public List<TJsonObject> GetList<TJsonObject>(String webResponse, Int32 maxJsonLength = 2097152) where TJsonObject : class, IJsonObject
        {
            return Deserialize<List<TJsonObject>>(webResponse, maxJsonLength);
        }

        public TJsonObject Get<TJsonObject>(String webResponse, Int32 maxJsonLength = 2097152) where TJsonObject : class, IJsonObject
        {
            return Deserialize<TJsonObject>(webResponse, maxJsonLength);
        }

        public TJsonObject Get<TJsonObject>(HttpWebResponse webResponse)
            where TJsonObject : class, IJsonObject
        {
            // The limit is set to the body's own length, so the whole body always fits.
            String parameterResonse = GetString(webResponse);
            return Deserialize<TJsonObject>(parameterResonse, parameterResonse.Length);
        }

        private String GetString(HttpWebResponse webResponse)
        {
            // A null response stream becomes an ArgumentException; the reader is disposed once the
            // whole body has been read.
            using (var streamReader = new System.IO.StreamReader(webResponse.GetResponseStream() ?? throw new ArgumentException("webResponse")))
            {
                return streamReader.ReadToEnd();
            }
        }

        #region Private

        /// <summary>
        /// Uses a new serializer on every call, configured only with the length limit.
        /// </summary>
        private TObject Deserialize<TObject>(String webResponse, Int32 maxJsonLength)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer { MaxJsonLength = maxJsonLength };
            return serializer.Deserialize<TObject>(webResponse);
        }

        #endregion

    }
}
