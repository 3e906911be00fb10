/*
 * Builds the byte replies a web server sends, along with the helpers that choose their content
 * type. WebServerReply keeps bytes and a content type. Its text constructor encodes the text as
 * UTF-8 and adds a charset to the type, and HtmlReply, JavaScriptReply and StyleSheetReply fix
 * that type. HtmlReplyHandler maps file extensions and the "type" query value to ContentTypeEnum
 * through one case-insensitive table, then maps that value to a MIME type through a second table.
 * GetReplyFileFromType joins both steps: the file name picks the type, and the type decides
 * whether the file is read as text or as bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;


namespace Syvoto.SharedLibrary.Web
{
    public enum HttpRequestEnum
    {
        NONE,
        GET,
        PUT,
        POST,
        DELETE,
        OPTIONS
    }

    /// <summary>
    /// A web server answer sent as it is (not serialized): its bytes with their content type.
    /// </summary>
    public interface IWebServerReply
    {
        string ContentType { get; }

        byte[] Content { get; }
    }

    public class WebServerReply : IWebServerReply
    {
        public WebServerReply(byte[] content, string contentType)
        {
            // A null content becomes an empty array, so Content is never null.
            Content = content ?? new byte[0];
            ContentType = contentType;
        }

        /// <summary>
        /// Example: ("hi", "text/html") gives two bytes and the type "text/html; charset=utf-8";
        /// null text gives no bytes but still gets the charset.
        /// </summary>
        public WebServerReply(string text, string contentType)
            : this(Encoding.UTF8.GetBytes(text ?? string.Empty), contentType + "; charset=utf-8")
        {
        }

        public string ContentType { get; }

        public byte[] Content { get; }
    }

    public class HtmlReply : WebServerReply
    {
        public HtmlReply(string html)
            : base(html, "text/html")
        {
        }
    }

    public class JavaScriptReply : WebServerReply
    {
        public JavaScriptReply(string javaScript)
            : base(javaScript, "application/javascript")
        {
        }
    }

    public class StyleSheetReply : WebServerReply
    {
        public StyleSheetReply(string styleSheet)
            : base(styleSheet, "text/css")
        {
        }
    }

    /// <summary>
    /// Helpers for building replies: query parameters, content types, images as streams.
    /// </summary>
    public static class HtmlReplyHandler
    {
        /// <summary>
        /// The query parameter that asks for one form of a page (html, js, css, xml).
        /// </summary>
        public const string ContentTypeParameter = "type";

        public enum ContentTypeEnum
        {
            Unknown,
            HTML,
            JavaScript,
            Style,
            XML,
            JPEG,
            PNG,
            TTF
        }

        /// <summary>
        /// Several names map to one type (htm and html, jpg and jpeg), and lookups ignore case, so
        /// "PNG" and "png" match alike; the same table serves "type" parameter values such as
        /// "style" or "javascript".
        /// </summary>
        private static readonly Dictionary<string, ContentTypeEnum> s_Extensions = new Dictionary<string, ContentTypeEnum>(StringComparer.OrdinalIgnoreCase)
        {
            { "html", ContentTypeEnum.HTML },
            { "htm", ContentTypeEnum.HTML },
            { "js", ContentTypeEnum.JavaScript },
            { "javascript", ContentTypeEnum.JavaScript },
            { "css", ContentTypeEnum.Style },
            { "style", ContentTypeEnum.Style },
            { "xml", ContentTypeEnum.XML },
            { "jpg", ContentTypeEnum.JPEG },
            { "jpeg", ContentTypeEnum.JPEG },
            { "png", ContentTypeEnum.PNG },
            { "ttf", ContentTypeEnum.TTF }
        };

        /// <summary>
        /// Holds a MIME type for every ContentTypeEnum value, Unknown included, so the indexer
        /// lookups in GetReplyFileFromType find a key for any type.
        /// </summary>
        private static readonly Dictionary<ContentTypeEnum, string> s_MimeTypes = new Dictionary<ContentTypeEnum, string>
        {
            { ContentTypeEnum.HTML, "text/html" },
            { ContentTypeEnum.JavaScript, "application/javascript" },
            { ContentTypeEnum.Style, "text/css" },
            { ContentTypeEnum.XML, "text/xml" },
            { ContentTypeEnum.JPEG, "image/jpeg" },
            { ContentTypeEnum.PNG, "image/png" },
            { ContentTypeEnum.TTF, "font/ttf" },
            { ContentTypeEnum.Unknown, "application/octet-stream" }
        };

        /// <summary>
        /// The name/value pairs of a query string ("?a=1&amp;b=2"), URL-decoded, in order.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetParameters(string query)
        {
            var result = new List<KeyValuePair<string, string>>();
            if (string.IsNullOrEmpty(query))
            {
                return result;
            }

            // Leading '?' characters are dropped, and empty pieces from "&&" or a trailing '&' are
            // skipped. Example: "?a=1&&b=x+y&c" gives (a,"1"), (b,"x y"), (c,"").
            foreach (string part in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Splits at the first '=' only, so "a=b=c" gives name "a" and value "b=c"; a piece
                // without '=' gets an empty value, and duplicate names are all kept.
                int index = part.IndexOf('=');
                string name = index < 0 ? part : part.Substring(0, index);
                string value = index < 0 ? string.Empty : part.Substring(index + 1);
                result.Add(new KeyValuePair<string, string>(UrlDecode(name), UrlDecode(value)));
            }

            return result;
        }

        private static string UrlDecode(string text)
        {
            // '+' is turned into a space before the %-escapes are decoded, so "%2B" still yields a
            // literal '+'.
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }

        /// <summary>
        /// The content type the "type" parameter asks for; the default when there is none.
        /// </summary>
        public static ContentTypeEnum GetContentTypeFromRequestParams(List<KeyValuePair<string, string>> parameters, ContentTypeEnum defaultType)
        {
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    // The first "type" parameter whose value is a known name wins, and unknown
                    // values are passed over. Dots are trimmed, so ".css" and "css" both give
                    // Style.
                    if (string.Equals(parameter.Key, ContentTypeParameter, StringComparison.OrdinalIgnoreCase) &&
                        parameter.Value != null && s_Extensions.TryGetValue(parameter.Value.Trim('.'), out ContentTypeEnum type))
                    {
                        return type;
                    }
                }
            }

            return defaultType;
        }

        public static ContentTypeEnum GetContentTypeFromFilename(string fileName)
        {
            // Path.GetExtension keeps the dot, which is trimmed before lookup: "site.CSS" gives
            // "CSS" and then Style, while a name with no extension gives "" and Unknown.
            string extension = Path.GetExtension(fileName ?? string.Empty).TrimStart('.');
            return s_Extensions.TryGetValue(extension, out ContentTypeEnum type) ? type : ContentTypeEnum.Unknown;
        }

        /// <summary>
        /// The file as a reply of its type (text types as text).
        /// </summary>
        public static IWebServerReply GetReplyFileFromType(string path)
        {
            ContentTypeEnum type = GetContentTypeFromFilename(path);
            switch (type)
            {
                // Text types go through File.ReadAllText and the string constructors, so they are
                // sent as UTF-8 with a charset in the type.
                case ContentTypeEnum.HTML:
                    return new HtmlReply(File.ReadAllText(path));
                case ContentTypeEnum.JavaScript:
                    return new JavaScriptReply(File.ReadAllText(path));
                case ContentTypeEnum.Style:
                    return new StyleSheetReply(File.ReadAllText(path));
                // XML has no reply class of its own, so its MIME type comes from the table; the
                // string constructor still adds the charset.
                case ContentTypeEnum.XML:
                    return new WebServerReply(File.ReadAllText(path), s_MimeTypes[type]);
                default:
                    // Images, fonts and unknown types are sent as raw bytes with no charset, and
                    // Unknown as application/octet-stream.
                    return new WebServerReply(File.ReadAllBytes(path), s_MimeTypes[type]);
            }
        }

        /// <summary>
        /// The image as a PNG stream, positioned at its start.
        /// </summary>
        public static Stream ImageToStream(Image image)
        {
            var stream = new MemoryStream();
            // Always encodes as PNG, whatever format the image came from.
            image.Save(stream, ImageFormat.Png);
            // Saving leaves the position at the end, so resetting it lets the caller read from the
            // first byte. The caller owns the returned stream and disposes it.
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// The icon as an .ico stream, positioned at its start.
        /// </summary>
        public static Stream IconToStream(Icon icon)
        {
            var stream = new MemoryStream();
            icon.Save(stream);
            // Same reset as in ImageToStream, for the same reason.
            stream.Position = 0;
            return stream;
        }
    }
}
