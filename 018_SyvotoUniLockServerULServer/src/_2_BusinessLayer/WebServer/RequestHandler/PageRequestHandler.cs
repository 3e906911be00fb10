/*
 * Serves the web UI's pages and images from resources embedded in the server assembly. Each page
 * method passes an HTML, script and stylesheet triple to the inherited GetSelectedResource. The
 * menu is the one page whose HTML is built at request time: GetMenu merges every .html file in the
 * custom websites folder into the embedded menu. Image and animation requests map a
 * case-insensitive name to an embedded bitmap, stream it back and attach cache information. Reads
 * of embedded resources are serialized on the inherited m_ResourceLock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.ServiceModel.Web;
using Syvoto.SharedLibrary.Web;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebSites;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    public class PageRequestHandler : BasePageRequestHandler, IPageRequestHandler
    {
        private const string PAGES_PATH = "Pages/";
        /// <summary>
        /// Combined at compile time into "Pages/General/Images/"; ICON_PATH likewise resolves to
        /// "Pages/General/Icons/".
        /// </summary>
        private const string IMAGE_PATH = PAGES_PATH + "General/Images/";
        private const string ICON_PATH = PAGES_PATH + "General/Icons/";
        /// <summary>
        /// Custom websites folder with a trailing backslash appended. It is fixed once at
        /// construction, so moving the folder later needs a new handler.
        /// </summary>
        private readonly string m_CustomWebsitePath;

        #region -=[ Properties ]=-

        /// <summary>
        /// Reads through Engine on each access, so Engine must be assigned first or this throws
        /// NullReferenceException.
        /// </summary>
        private IPollerObjects PollerObjectsContainer => Engine.PollerObjects;

        /// <summary>
        /// Set from outside after construction; the constructor leaves it null.
        /// </summary>
        public IPollerEngine Engine { get; set; }

        #endregion
        public PageRequestHandler()
        {
            m_CustomWebsitePath = UnilockFolders.GetFolder(FolderType.CUSTOM_WEBSITES) + "\\";
        }

        #region -=[ Web GET Methods ]=-

        public IWebServerReply MainPage()
        {
            return GetSelectedResource(ULServer.Properties.Resources.MainPage_html, ULServer.Properties.Resources.MainPage_js, ULServer.Properties.Resources.MainPage_css);
        }

        public IWebServerReply Menu()
        {
            // Unlike the other pages, this HTML is generated per request by GetMenu, so files
            // added to the custom websites folder show up in the menu on the next request.
            return GetSelectedResource(GetMenu(), ULServer.Properties.Resources.Menu_js, ULServer.Properties.Resources.Menu_css);
        }

        public IWebServerReply HomePage()
        {
            return GetSelectedResource(ULServer.Properties.Resources.Home_html, string.Empty, ULServer.Properties.Resources.Home_css, true);
        }

        public IWebServerReply LoginPage()
        {
            return GetSelectedResource(ULServer.Properties.Resources.Login_html, ULServer.Properties.Resources.login_js, ULServer.Properties.Resources.Login_css);
        }

        public IWebServerReply LoginForm()
        {
            // The login form is served as bare HTML, with empty strings for both script and
            // stylesheet.
            return GetSelectedResource(ULServer.Properties.Resources.LoginForm_html, "", "");
        }

        public IWebServerReply PollerOverviewPage()
        {
            return GetSelectedResource(ULServer.Properties.Resources.PollerOverview_html, ULServer.Properties.Resources.PollerOverview_js, "", true);
        }            

        public IWebServerReply AlarmPage()
        {
            return GetSelectedResource(ULServer.Properties.Resources.Alarm_html, ULServer.Properties.Resources.Alarm_js, "", true);
        }            

        public Stream Images(string imageName)
        {
            lock (m_ResourceLock)
            {
                Image image = null;
                // Lower-casing makes the lookup case-insensitive, so "LedRed" and "ledred" reach
                // the same case. A null name throws here.
                imageName = imageName.ToLower();
                // Short names map to site icons, and several share one bitmap: "alarm", "dasgroup"
                // and "daslocal" all return DAS_24x24, while "polleroverview" and "door" both
                // return Door_24x24. Names ending in .png only match when the extension is
                // included.
                switch (imageName)
                {
                    // Page Images
                    case "unitekheader":
                        image = ULServer.Properties.Resources.SyvotoHeader;
                        break;
                    case "uniteklogo":
                        image = ULServer.Properties.Resources.SyvotoLogo75x69;
                        break;
                    case "menu":
                        image = ULServer.Properties.Resources.Menu_24x24;
                        break;
                    case "login":
                        image = ULServer.Properties.Resources.Login_24x24;
                        break;
                    case "alarm":
                        image = ULServer.Properties.Resources.DAS_24x24;
                        break;
                    case "home":
                        image = ULServer.Properties.Resources.Home_24x24;
                        break;
                    case "polleroverview":
                        image = ULServer.Properties.Resources.Door_24x24;
                        break;
                    case "information":
                        image = ULServer.Properties.Resources.information;
                        break;
                    case "ic_right":
                        image = ULServer.Properties.Resources.ic_right;
                        break;
                    case "ledred":
                        image = ULServer.Properties.Resources.Led_red_16x16;
                        break;
                    case "ledgreen":
                        image = ULServer.Properties.Resources.Led_Green_16x16;
                        break;
                    case "ledyellow":
                        image = ULServer.Properties.Resources.Led_Yellow_16x16;
                        break;
                    case "ledblank":
                        image = ULServer.Properties.Resources.Led_Blank_16x16;
                        break;
                    case "dasgroup":
                        image = ULServer.Properties.Resources.DAS_24x24;
                        break;
                    case "daslocal":
                        image = ULServer.Properties.Resources.DAS_24x24;
                        break;
                    case "door":
                        image = ULServer.Properties.Resources.Door_24x24;
                        break;
                    case "refresh":
                        image = ULServer.Properties.Resources.Reload_16x16;
                        break;
                    case "ui-bg_flat_0_aaaaaa_40x100.png":
                        image = ULServer.Properties.Resources.ui_bg_flat_0_aaaaaa_40x100;
                        break;
                    case "ui-bg_flat_55_fbec88_40x100.png":
                        image = ULServer.Properties.Resources.ui_bg_flat_55_fbec88_40x100;
                        break;
                    case "ui-bg_glass_75_d0e5f5_1x400.png":
                        image = ULServer.Properties.Resources.ui_bg_glass_75_d0e5f5_1x400;
                        break;
                    case "ui-bg_glass_85_dfeffc_1x400.png":
                        image = ULServer.Properties.Resources.ui_bg_glass_85_dfeffc_1x400;
                        break;
                    case "ui-bg_glass_95_fef1ec_1x400.png":
                        image = ULServer.Properties.Resources.ui_bg_glass_95_fef1ec_1x400;
                        break;
                    case "ui-bg_gloss-wave_55_5c9ccc_500x100.png":
                        image = ULServer.Properties.Resources.ui_bg_gloss_wave_55_5c9ccc_500x100;
                        break;
                    case "ui-bg_inset-hard_100_f5f8f9_1x100.png":
                        image = ULServer.Properties.Resources.ui_bg_inset_hard_100_f5f8f9_1x100;
                        break;
                    case "ui-bg_inset-hard_100_fcfdfd_1x100.png":
                        image = ULServer.Properties.Resources.ui_bg_inset_hard_100_fcfdfd_1x100;
                        break;
                    case "ui-icons_217bc0_256x240.png":
                        image = ULServer.Properties.Resources.ui_icons_217bc0_256x240;
                        break;
                    case "ui-icons_2e83ff_256x240.png":
                        image = ULServer.Properties.Resources.ui_icons_2e83ff_256x240;
                        break;
                    case "ui-icons_469bdd_256x240.png":
                        image = ULServer.Properties.Resources.ui_icons_469bdd_256x240;
                        break;
                    case "ui-icons_6da8d5_256x240.png":
                        image = ULServer.Properties.Resources.ui_icons_6da8d5_256x240;
                        break;
                    case "ui-icons_cd0a0a_256x240.png":
                        image = ULServer.Properties.Resources.ui_icons_cd0a0a_256x240;
                        break;
                    case "ui-icons_d8e7f3_256x240.png":
                        image = ULServer.Properties.Resources.ui_icons_d8e7f3_256x240;
                        break;
                    case "ui-icons_f9bd01_256x240.png":
                        image = ULServer.Properties.Resources.ui_icons_f9bd01_256x240;
                        break;
                    default:
                        // An unrecognized name still gets an image, a 100 by 100 one from the
                        // inherited GetUnknownImage, rather than an error.
                        image = GetUnknownImage(100, 100);
                        break;
                }
                // Conversion and cache information both run inside the lock, so the reply is
                // complete before another request waiting on m_ResourceLock can proceed.
                Stream returnImage = HtmlReplyHandler.ImageToStream(image);
                AddCacheInfo(m_PageExpireTime);
                return returnImage;
            }
        }

        public Stream Animations(string animationName)
        {
            lock (m_ResourceLock)
            {
                Image image = null;
                // Only "spinningwaiticon" is known, compared case-insensitively; every other name
                // falls back to the placeholder image.
                switch (animationName.ToLower())
                {
                    case "spinningwaiticon":
                        image = ULServer.Properties.Resources.SpinningWaitIcon_16_gif;
                        break;
                    default:
                        image = GetUnknownImage(100, 100);
                        break;
                }

                Stream returnImage = HtmlReplyHandler.ImageToStream(image);
                AddCacheInfo(m_PageExpireTime);
                return returnImage;
            }
        }

        private IWebServerReply GetHtmlMenu()
        {
            // Wraps the generated menu HTML on its own, with no script or stylesheet attached.
            return new HtmlReply(GetMenu());
        }

        private string GetMenu()
        {
            CustomTabPageHandler cp;
            lock (m_ResourceLock)
            {
                // Only reading the embedded menu HTML is guarded; the directory scan below runs
                // outside the lock.
                cp = new CustomTabPageHandler(ULServer.Properties.Resources.Menu_html);
            }

            // Without the custom folder, the embedded menu is returned as is, and the handler
            // built above goes unused for this request.
            if (Directory.Exists(m_CustomWebsitePath))
            {
                Dictionary<string, string> pages = GetCustomTabPages();

                // Tabs and menu items are generated from the same page set and then merged into
                // the menu in a single call.
                return cp.AddCustomPagesToMenu(cp.GenerateCustomTabs(pages),
                    cp.GenerateCustomMenuItems(pages));

            }
            else
            {
                return ULServer.Properties.Resources.Menu_html;
            }
        }

        private Dictionary<string, string> GetCustomTabPages()
        {
            Dictionary<string, string> pages = new Dictionary<string, string>();
            // Searches the top level only. GetFiles returns full paths, which become the
            // dictionary keys, so no two keys can collide.
            string[] fileList = Directory.GetFiles(m_CustomWebsitePath, "*.html");

            foreach (string file in fileList)
            {
                // Each file's entire content is loaded. A file that is deleted or locked between
                // listing and reading makes ReadAllText throw, and the whole menu request fails.
                pages.Add(file, File.ReadAllText(file));
            }

            return pages;
        }

        private void AddSessionId()
        {
            // Adds a raw "Set-Cookie: ..." line to the outgoing response headers, where the header
            // collection splits it into name and value at the colon.
            WebOperationContext.Current.OutgoingResponse.Headers.Add(GetCookie("1234-5678-ABCDEFGHI"));
        }
        
        private string GetCookie(string sessionId)
        {
            // The cookie expires 15 minutes after the current local time. For example, a call at
            // 10:00 local time gives an Expires value of 10:15, converted to GMT.
            return string.Format("Set-Cookie: SessionId={0}; Expires={1}", sessionId, GetGMT(DateTime.Now.AddMinutes(15)));
        }

        private string GetGMT(DateTime time)
        {
            // "R" is the RFC 1123 pattern, which labels the time GMT without converting it, so the
            // value is converted to UTC first.
            return time.ToUniversalTime().ToString("R");
        }
        #endregion
    }
}
