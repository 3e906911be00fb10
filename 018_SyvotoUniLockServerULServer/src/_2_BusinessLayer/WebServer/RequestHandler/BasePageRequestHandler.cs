/*
 * Serves the browser-side script libraries and page resources of the web server as cacheable
 * replies. Most endpoints return one fixed embedded script with no access check. Each adds cache
 * headers for the inherited page expiry time (one day by default), then builds the reply while
 * holding the inherited per-instance resource lock. GetSelectedResource is the shared path for
 * multi-format resources: it reads the wanted content type from the parsed query parameters, so
 * Query must be set first. When access rights are requested, it runs the digest check through
 * CheckWebPageAccessGranted before picking an HTML, script or style reply.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    using Syvoto.SharedLibrary.Tracing;

    using Syvoto.SharedLibrary.Diagnostics;
    using Syvoto.SharedLibrary.IO;
    using Syvoto.SharedLibrary.Web;

    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;


    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization;
    using Syvoto.UniLock.Server.ULServer.Properties;

    /// <summary>
    /// Extends the base handler with endpoints for static scripts and with access-checked selection
    /// of a resource by content type.
    /// </summary>
    public class BasePageRequestHandler : BaseRequestHandler, IBasePageRequestHandler
    {
        /// <summary>
        /// Gets the javascript library for utils, errors, etc.
        /// </summary>
        /// <returns>Javascript stream.</returns>
        public IWebServerReply Utils()
        {
            // Cache headers go out before the lock is taken, so the reply can be cached by the
            // client for m_PageExpireTime.
            this.AddCacheInfo(this.m_PageExpireTime);
            // The lock is per handler instance, so it only serializes resource reads made through
            // this one object.
            lock (this.m_ResourceLock)
            {
                return new JavaScriptReply(Resources.Utils_js);
            }
        }

        /// <summary>
        /// Gets the javascript library for credentials
        /// </summary>
        public IWebServerReply CredentialsHandler()
        {
            this.AddCacheInfo(this.m_PageExpireTime);
            lock (this.m_ResourceLock)
            {
                return new JavaScriptReply(Resources.CredentialsHandler_js);
            }
        }

        /// <summary>
        /// Get the javascript gile for updating user status
        /// </summary>
        public IWebServerReply UpdateStatusController()
        {
            this.AddCacheInfo(this.m_PageExpireTime);
            lock (this.m_ResourceLock)
            {
                return new JavaScriptReply(Resources.UpdateStatusController_js);
            }
        }

        public IWebServerReply StatusUpdater()
        {
            this.AddCacheInfo(this.m_PageExpireTime);
            lock (this.m_ResourceLock)
            {
                return new JavaScriptReply(Resources.StatusUpdater_js);
            }
        }

        /// <summary>
        /// Gets the JQuery-1.11.0 javascript library
        /// </summary>
        /// <returns>Javascript stream.</returns>
        public IWebServerReply JQuery()
        {
            this.AddCacheInfo(this.m_PageExpireTime);
            lock (this.m_ResourceLock)
            {
                return new JavaScriptReply(Resources.jquery_1_11_0);
            }
        }

        /// <summary>
        /// Gets the JQueryUI-1.10.4 javascript library
        /// </summary>
        /// <returns>Javascript stream.</returns>
        public IWebServerReply JQuery_UI()
        {
            // Passes an empty HTML body and false for access rights, so this resource is served
            // without authentication. A request asking for a style gets the Redmond CSS, one
            // asking for script gets the jQuery UI code, and the default HTML type yields an empty
            // page.
            return this.GetSelectedResource(string.Empty, Resources.jquery_ui_1_10_4_js, Resources.jquery_ui_Redmond_css, false);
        }

        /// <summary>
        /// Gets the MD5 javascript library
        /// </summary>
        /// <returns>Javascript stream.</returns>
        public IWebServerReply MD5()
        {
            this.AddCacheInfo(this.m_PageExpireTime);
            lock (this.m_ResourceLock)
            {
                return new JavaScriptReply(Resources.MD5_js);
            }
        }

        /// <summary>
        /// Gets the TripleDES javascript library
        /// </summary>
        /// <returns>Javascript stream.</returns>
        public IWebServerReply TripleDES()
        {
            this.AddCacheInfo(this.m_PageExpireTime);
            lock (this.m_ResourceLock)
            {
                return new JavaScriptReply(Resources.tripledes_js);
            }
        }

        /// <summary>
        /// Gets the AES javascript library
        /// </summary>
        /// <returns>Javascript stream.</returns>
        public IWebServerReply AES()
        {
            this.AddCacheInfo(this.m_PageExpireTime);
            lock (this.m_ResourceLock)
            {
                return new JavaScriptReply(Resources.aes_js);
            }
        }

        /// <summary>
        /// Gets the Digest Authentication javascript library
        /// </summary>
        /// <returns>Javascript data as a stream</returns>
        public IWebServerReply Digest()
        {
            this.AddCacheInfo(this.m_PageExpireTime);
            lock (this.m_ResourceLock)
            {
                return new JavaScriptReply(Resources.Digest_js);
            }
        }

        public IWebServerReply WebPageRequest()
        {
            this.AddCacheInfo(this.m_PageExpireTime);
            lock (this.m_ResourceLock)
            {
                return new JavaScriptReply(Resources.WebPageRequest_js);
            }
        }

        public IWebServerReply RequestBase()
        {
            this.AddCacheInfo(this.m_PageExpireTime);
            lock (this.m_ResourceLock)
            {
                return new JavaScriptReply(Resources.RequestBase_js);
            }
        }

        public IWebServerReply LoginRequest()
        {
            this.AddCacheInfo(this.m_PageExpireTime);
            lock (this.m_ResourceLock)
            {
                return new JavaScriptReply(Resources.LoginRequest_js);
            }
        }

        public IWebServerReply WebserviceRequest()
        {
            this.AddCacheInfo(this.m_PageExpireTime);
            lock (this.m_ResourceLock)
            {
                return new JavaScriptReply(Resources.WebServiceRequest_js);
            }
        }

        public IWebServerReply WebRequestPool()
        {
            this.AddCacheInfo(this.m_PageExpireTime);
            lock (this.m_ResourceLock)
            {
                return new JavaScriptReply(Resources.WebRequestPool_js);
            }
        }

        public IWebServerReply LoginHandler()
        {
            this.AddCacheInfo(this.m_PageExpireTime);
            lock (this.m_ResourceLock)
            {
                return new JavaScriptReply(Resources.LoginHandler_js);
            }
        }

        /// <summary>
        /// Runs the digest check and stores the resulting user in m_ActiveUserInfo as a side
        /// effect. On any outcome other than Authorized it returns false and fills replyFile:
        /// script requests get the unauthorized script so the page's script loading does not fail
        /// on HTML, and every other content type gets the redirect-to-login page. Both fallbacks
        /// carry zero-time cache headers, so a denied answer is not reused after login.
        /// </summary>
        protected bool CheckWebPageAccessGranted(HtmlReplyHandler.ContentTypeEnum contentType, out IWebServerReply replyFile)
        {
            bool result = true;
            replyFile = null;

            // Only the AuthenticationResult form of the check is used here, so no digest challenge
            // result is built for page requests.
            if (this.CheckAccessGranted(out this.m_ActiveUserInfo) != AuthenticationResult.Authorized)
            {
                DebugInfo.AddMethodInfo("CheckWebPageAccessGranted:: Access Denied");

                if (contentType == HtmlReplyHandler.ContentTypeEnum.JavaScript)
                {
                    replyFile = this.EmptyJavascriptFile();
                }
                else
                {
                    replyFile = this.RedirectToLoginPage();
                }
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Defaults to HTML when the query has no content type parameter, so a plain page request
        /// with ("&lt;html&gt;", "js", "css") returns the first argument. The access check runs
        /// before the lock, so a denied request never waits on the resource lock.
        /// </summary>
        protected IWebServerReply GetSelectedResource(string html, string javaScript, string styleSheet = "", bool checkAccessRights = true)
        {
            HtmlReplyHandler.ContentTypeEnum contentType = HtmlReplyHandler.GetContentTypeFromRequestParams(
                this.m_Parameters,
                HtmlReplyHandler.ContentTypeEnum.HTML);

            IWebServerReply replyFile;
            if (checkAccessRights && !this.CheckWebPageAccessGranted(contentType, out replyFile))
            {
                return replyFile;
            }

            lock (this.m_ResourceLock)
            {
                // Here cache headers are added inside the lock and only after access passed, so
                // denied replies keep only the zero-time headers set by the fallback.
                this.AddCacheInfo(this.m_PageExpireTime);
                switch (contentType)
                {
                    case HtmlReplyHandler.ContentTypeEnum.HTML:
                        return new HtmlReply(html);
                    case HtmlReplyHandler.ContentTypeEnum.JavaScript:
                        return new JavaScriptReply(javaScript);
                    case HtmlReplyHandler.ContentTypeEnum.Style:
                        return new StyleSheetReply(styleSheet);
                    // Any content type not matched above gets an empty HTML reply rather than an
                    // error.
                    default:
                        return new HtmlReply(string.Empty);
                }
            }
        }
    }
}
