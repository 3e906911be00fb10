/*
 * Answers requests for the site root by wrapping the embedded RedirectToMainPage HTML resource in
 * an HtmlReply.
 */
using Syvoto.SharedLibrary.Web;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    class RootRequestHandler : BasePageRequestHandler, IRootRequestHandler 
    {
        public IWebServerReply DefaultPage()
        {
            return new HtmlReply(ULServer.Properties.Resources.RedirectToMainPage_html);
        }
    }
}
