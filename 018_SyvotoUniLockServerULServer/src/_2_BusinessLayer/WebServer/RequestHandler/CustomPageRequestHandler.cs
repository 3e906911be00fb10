/*
 * Serves a named file from the configured pages folder; the content type taken from the file name
 * decides both the access check and caching. The name is URL-decoded, joined to the folder, and
 * accepted only if it resolves inside that folder and exists; otherwise, or on any exception, the
 * unknown-page reply is returned.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    using System;
    using System.IO;

    using Syvoto.UniLock.Common.Types;

    using SharedLibrary.Web;

    using static SharedLibrary.Web.HtmlReplyHandler;

    internal class CustomPageRequestHandler : BasePageRequestHandler, ICustomPageRequestHandler
    {
        public IWebServerReply CustomPage(string pageName)
        {

            ContentTypeEnum contentType = GetContentTypeFromFilename(pageName);

            // TTF and JPEG skip the access check; other types must pass CheckWebPageAccessGranted,
            // whose refusal reply is returned unchanged.
            switch (contentType)
            {
                case ContentTypeEnum.TTF:
                case ContentTypeEnum.JPEG:
                    break;
                default:
                    if (!CheckWebPageAccessGranted(contentType, out IWebServerReply accessReply)) return accessReply;
                    break;

            }

            IWebServerReply reply = null;

            try
            {
                if (pageName != null)
                {
                    string pagesFolder = UnilockFolders.GetFolder(FolderType.XmlDirPages);
                    // Decoding happens before the containment check, so "%2e%2e" is judged as the
                    // ".." it becomes.
                    string path = Path.Combine(pagesFolder, System.Web.HttpUtility.UrlDecode(pageName));

                    if (IsInsideFolder(pagesFolder, path) && File.Exists(path))
                    {
                        reply = GetReplyFileFromType(path);

                        // XML gets a zero expiry; every other type uses m_PageExpireTime.
                        if (CachePage(contentType))
                            AddCacheInfo(m_PageExpireTime);
                        else
                            AddCacheInfo(TimeSpan.FromMilliseconds(0));
                    }
                }

                if (reply == null)
                    reply = UnknownPage();

            }
            catch (Exception)
            {
                reply = UnknownPage();
            }

            Console.WriteLine("Custompage: " + pageName + " - Reply: " + reply.GetHashCode());

            return reply;
        }

        /// <summary>
        /// The appended separator keeps a sibling such as "pages2" from matching "pages";
        /// "pages/../x" resolves outside and fails.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFull += Path.DirectorySeparatorChar;

            return Path.GetFullPath(path).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        private bool CachePage(ContentTypeEnum contentType)
        {
            return contentType != ContentTypeEnum.XML;
        }
    }
}
