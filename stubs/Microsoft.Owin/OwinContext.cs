// Stand-in for Microsoft.Owin's typed view of an OWIN request: the context, request, response,
// header dictionary and path over the OWIN environment dictionary, with the keys of the OWIN spec.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Owin
{
    public interface IOwinContext
    {
        IDictionary<string, object> Environment { get; }
        IOwinRequest Request { get; }
        IOwinResponse Response { get; }
        T Get<T>(string key);
        IOwinContext Set<T>(string key, T value);
    }

    public class OwinContext : IOwinContext
    {
        /// <summary>
        /// A null environment is stored as given here; Microsoft.Owin's OwinContext throws
        /// ArgumentNullException.
        /// </summary>
        public OwinContext(IDictionary<string, object> environment)
        {
            Environment = environment;
            Request = new OwinRequest(environment);
            Response = new OwinResponse(environment);
        }

        public IDictionary<string, object> Environment { get; }
        public IOwinRequest Request { get; }
        public IOwinResponse Response { get; }

        public T Get<T>(string key)
        {
            // A stored value of another type gives default(T) here; Microsoft.Owin's OwinContext
            // casts the value, so it throws InvalidCastException.
            return Environment.TryGetValue(key, out object value) && value is T typed ? typed : default(T);
        }

        public IOwinContext Set<T>(string key, T value)
        {
            Environment[key] = value;
            return this;
        }
    }

    public interface IOwinRequest
    {
        IDictionary<string, object> Environment { get; }
        string Method { get; set; }
        PathString PathBase { get; set; }
        PathString Path { get; set; }
        string QueryString { get; set; }
        IHeaderDictionary Headers { get; }
        string Accept { get; set; }
        Stream Body { get; set; }
        CancellationToken CallCancelled { get; set; }
        System.Security.Principal.IPrincipal User { get; set; }
        string RemoteIpAddress { get; set; }
    }

    public class OwinRequest : IOwinRequest
    {
        public OwinRequest(IDictionary<string, object> environment)
        {
            Environment = environment;
        }

        public IDictionary<string, object> Environment { get; }

        public string Method
        {
            get { return Get<string>("owin.RequestMethod"); }
            set { Environment["owin.RequestMethod"] = value; }
        }

        public PathString PathBase
        {
            get { return new PathString(Get<string>("owin.RequestPathBase")); }
            set { Environment["owin.RequestPathBase"] = value.Value; }
        }

        public PathString Path
        {
            get { return new PathString(Get<string>("owin.RequestPath")); }
            set { Environment["owin.RequestPath"] = value.Value; }
        }

        public string QueryString
        {
            get { return Get<string>("owin.RequestQueryString"); }
            set { Environment["owin.RequestQueryString"] = value; }
        }

        public IHeaderDictionary Headers
        {
            get { return HeaderDictionary.Of(Environment, "owin.RequestHeaders"); }
        }

        public string Accept
        {
            get { return Headers.Get("Accept"); }
            set { Headers.Set("Accept", value); }
        }

        public Stream Body
        {
            get { return Get<Stream>("owin.RequestBody"); }
            set { Environment["owin.RequestBody"] = value; }
        }

        public CancellationToken CallCancelled
        {
            get { return Get<CancellationToken>("owin.CallCancelled"); }
            set { Environment["owin.CallCancelled"] = value; }
        }

        /// <summary>The user the authentication middleware has signed in for this request.</summary>
        public System.Security.Principal.IPrincipal User
        {
            get { return Get<System.Security.Principal.IPrincipal>("server.User"); }
            set { Environment["server.User"] = value; }
        }

        public string RemoteIpAddress
        {
            get { return Get<string>("server.RemoteIpAddress"); }
            set { Environment["server.RemoteIpAddress"] = value; }
        }

        private T Get<T>(string key)
        {
            return Environment.TryGetValue(key, out object value) && value is T typed ? typed : default(T);
        }
    }

    public interface IOwinResponse
    {
        IDictionary<string, object> Environment { get; }
        int StatusCode { get; set; }
        string ReasonPhrase { get; set; }
        IHeaderDictionary Headers { get; }
        string ContentType { get; set; }
        long? ContentLength { get; set; }
        Stream Body { get; set; }
        void Write(string text);
        Task WriteAsync(string text);
    }

    public class OwinResponse : IOwinResponse
    {
        public OwinResponse(IDictionary<string, object> environment)
        {
            Environment = environment;
        }

        public IDictionary<string, object> Environment { get; }

        public int StatusCode
        {
            get { return Environment.TryGetValue("owin.ResponseStatusCode", out object value) && value is int code ? code : 200; }
            set { Environment["owin.ResponseStatusCode"] = value; }
        }

        public string ReasonPhrase
        {
            get { return Environment.TryGetValue("owin.ResponseReasonPhrase", out object value) ? value as string : null; }
            set { Environment["owin.ResponseReasonPhrase"] = value; }
        }

        public IHeaderDictionary Headers
        {
            get { return HeaderDictionary.Of(Environment, "owin.ResponseHeaders"); }
        }

        public string ContentType
        {
            get { return Headers.Get("Content-Type"); }
            set { Headers.Set("Content-Type", value); }
        }

        public long? ContentLength
        {
            get { return long.TryParse(Headers.Get("Content-Length"), out long length) ? length : (long?)null; }
            set { Headers.Set("Content-Length", value?.ToString()); }
        }

        public Stream Body
        {
            get { return Environment.TryGetValue("owin.ResponseBody", out object value) ? value as Stream : null; }
            set { Environment["owin.ResponseBody"] = value; }
        }

        public void Write(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            Body.Write(bytes, 0, bytes.Length);
        }

        public Task WriteAsync(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            return Body.WriteAsync(bytes, 0, bytes.Length);
        }
    }

    public interface IHeaderDictionary : IDictionary<string, string[]>
    {
        string Get(string key);
        void Set(string key, string value);
        void Append(string key, string value);
        void AppendValues(string key, params string[] values);
    }

    /// <summary>Header names are matched without regard to case; a header with several values
    /// reads as one comma-separated string.</summary>
    public class HeaderDictionary : IHeaderDictionary
    {
        private readonly IDictionary<string, string[]> m_Store;

        public HeaderDictionary(IDictionary<string, string[]> store)
        {
            m_Store = store;
        }

        internal static IHeaderDictionary Of(IDictionary<string, object> environment, string key)
        {
            if (!environment.TryGetValue(key, out object value) || value == null)
                environment[key] = value = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            return value as IHeaderDictionary ?? new HeaderDictionary((IDictionary<string, string[]>)value);
        }

        public string Get(string key)
        {
            return m_Store.TryGetValue(key, out string[] values) && values != null ? string.Join(",", values) : null;
        }

        public void Set(string key, string value)
        {
            if (value == null)
                m_Store.Remove(key);
            else
                m_Store[key] = new[] { value };
        }

        public void Append(string key, string value)
        {
            AppendValues(key, value);
        }

        public void AppendValues(string key, params string[] values)
        {
            m_Store[key] = m_Store.TryGetValue(key, out string[] existing) && existing != null ? existing.Concat(values).ToArray() : values;
        }

        /// <summary>
        /// This indexer reads and writes raw arrays and throws KeyNotFoundException for a missing
        /// name; in Microsoft.Owin, the string indexer of IHeaderDictionary joins the values and
        /// gives null for a missing header.
        /// </summary>
        public string[] this[string key] { get { return m_Store[key]; } set { m_Store[key] = value; } }
        public ICollection<string> Keys => m_Store.Keys;
        public ICollection<string[]> Values => m_Store.Values;
        public int Count => m_Store.Count;
        public bool IsReadOnly => m_Store.IsReadOnly;
        public void Add(string key, string[] value) => m_Store.Add(key, value);
        public void Add(KeyValuePair<string, string[]> item) => m_Store.Add(item);
        public void Clear() => m_Store.Clear();
        public bool Contains(KeyValuePair<string, string[]> item) => m_Store.Contains(item);
        public bool ContainsKey(string key) => m_Store.ContainsKey(key);
        public void CopyTo(KeyValuePair<string, string[]>[] array, int arrayIndex) => m_Store.CopyTo(array, arrayIndex);
        public IEnumerator<KeyValuePair<string, string[]>> GetEnumerator() => m_Store.GetEnumerator();
        public bool Remove(string key) => m_Store.Remove(key);
        public bool Remove(KeyValuePair<string, string[]> item) => m_Store.Remove(item);
        public bool TryGetValue(string key, out string[] value) => m_Store.TryGetValue(key, out value);
        IEnumerator IEnumerable.GetEnumerator() => m_Store.GetEnumerator();
    }

    public struct PathString
    {
        /// <summary>
        /// Any string is accepted here, including one without a leading slash; Microsoft.Owin's
        /// PathString throws ArgumentException when a non-empty value does not start with '/'.
        /// </summary>
        public PathString(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public bool HasValue => !string.IsNullOrEmpty(Value);

        /// <summary>
        /// This gives the raw value; Microsoft.Owin's PathString.ToString gives the escaped form
        /// from ToUriComponent.
        /// </summary>
        public override string ToString() => Value ?? string.Empty;
    }
}
