namespace Syvoto.UniLock.Server.ULServer.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   The web server's pages, scripts, styles and images (files in WebContent).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Syvoto.UniLock.Server.ULServer.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string aes_js {
            get {
                return ResourceManager.GetString("aes_js", resourceCulture);
            }
        }
        
        internal static string Alarm_html {
            get {
                return ResourceManager.GetString("Alarm_html", resourceCulture);
            }
        }
        
        internal static string Alarm_js {
            get {
                return ResourceManager.GetString("Alarm_js", resourceCulture);
            }
        }
        
        internal static string CredentialsHandler_js {
            get {
                return ResourceManager.GetString("CredentialsHandler_js", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap DAS_24x24 {
            get {
                object obj = ResourceManager.GetObject("DAS_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Digest_js {
            get {
                return ResourceManager.GetString("Digest_js", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Door_24x24 {
            get {
                object obj = ResourceManager.GetObject("Door_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon favicon {
            get {
                object obj = ResourceManager.GetObject("favicon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Home_24x24 {
            get {
                object obj = ResourceManager.GetObject("Home_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Home_css {
            get {
                return ResourceManager.GetString("Home_css", resourceCulture);
            }
        }
        
        internal static string Home_html {
            get {
                return ResourceManager.GetString("Home_html", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ic_right {
            get {
                object obj = ResourceManager.GetObject("ic_right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap information {
            get {
                object obj = ResourceManager.GetObject("information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string jquery_1_11_0 {
            get {
                return ResourceManager.GetString("jquery_1_11_0", resourceCulture);
            }
        }
        
        internal static string jquery_ui_1_10_4_js {
            get {
                return ResourceManager.GetString("jquery_ui_1_10_4_js", resourceCulture);
            }
        }
        
        internal static string jquery_ui_Redmond_css {
            get {
                return ResourceManager.GetString("jquery_ui_Redmond_css", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Led_Blank_16x16 {
            get {
                object obj = ResourceManager.GetObject("Led_Blank_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Led_Green_16x16 {
            get {
                object obj = ResourceManager.GetObject("Led_Green_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Led_red_16x16 {
            get {
                object obj = ResourceManager.GetObject("Led_red_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Led_Yellow_16x16 {
            get {
                object obj = ResourceManager.GetObject("Led_Yellow_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Login_24x24 {
            get {
                object obj = ResourceManager.GetObject("Login_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Login_css {
            get {
                return ResourceManager.GetString("Login_css", resourceCulture);
            }
        }
        
        internal static string Login_html {
            get {
                return ResourceManager.GetString("Login_html", resourceCulture);
            }
        }
        
        internal static string login_js {
            get {
                return ResourceManager.GetString("login_js", resourceCulture);
            }
        }
        
        internal static string LoginForm_html {
            get {
                return ResourceManager.GetString("LoginForm_html", resourceCulture);
            }
        }
        
        internal static string LoginHandler_js {
            get {
                return ResourceManager.GetString("LoginHandler_js", resourceCulture);
            }
        }
        
        internal static string LoginRequest_js {
            get {
                return ResourceManager.GetString("LoginRequest_js", resourceCulture);
            }
        }
        
        internal static string MainPage_css {
            get {
                return ResourceManager.GetString("MainPage_css", resourceCulture);
            }
        }
        
        internal static string MainPage_html {
            get {
                return ResourceManager.GetString("MainPage_html", resourceCulture);
            }
        }
        
        internal static string MainPage_js {
            get {
                return ResourceManager.GetString("MainPage_js", resourceCulture);
            }
        }
        
        internal static string MD5_js {
            get {
                return ResourceManager.GetString("MD5_js", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Menu_24x24 {
            get {
                object obj = ResourceManager.GetObject("Menu_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Menu_css {
            get {
                return ResourceManager.GetString("Menu_css", resourceCulture);
            }
        }
        
        internal static string Menu_html {
            get {
                return ResourceManager.GetString("Menu_html", resourceCulture);
            }
        }
        
        internal static string Menu_js {
            get {
                return ResourceManager.GetString("Menu_js", resourceCulture);
            }
        }
        
        internal static string PollerOverview_html {
            get {
                return ResourceManager.GetString("PollerOverview_html", resourceCulture);
            }
        }
        
        internal static string PollerOverview_js {
            get {
                return ResourceManager.GetString("PollerOverview_js", resourceCulture);
            }
        }
        
        internal static string RedirectToLoginPage_html {
            get {
                return ResourceManager.GetString("RedirectToLoginPage_html", resourceCulture);
            }
        }
        
        internal static string RedirectToMainPage_html {
            get {
                return ResourceManager.GetString("RedirectToMainPage_html", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Reload_16x16 {
            get {
                object obj = ResourceManager.GetObject("Reload_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string RequestBase_js {
            get {
                return ResourceManager.GetString("RequestBase_js", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap SpinningWaitIcon_16_gif {
            get {
                object obj = ResourceManager.GetObject("SpinningWaitIcon_16_gif", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string StatusUpdater_js {
            get {
                return ResourceManager.GetString("StatusUpdater_js", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap SyvotoHeader {
            get {
                object obj = ResourceManager.GetObject("SyvotoHeader", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SyvotoLogo75x69 {
            get {
                object obj = ResourceManager.GetObject("SyvotoLogo75x69", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string tripledes_js {
            get {
                return ResourceManager.GetString("tripledes_js", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ui_bg_flat_0_aaaaaa_40x100 {
            get {
                object obj = ResourceManager.GetObject("ui_bg_flat_0_aaaaaa_40x100", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ui_bg_flat_55_fbec88_40x100 {
            get {
                object obj = ResourceManager.GetObject("ui_bg_flat_55_fbec88_40x100", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ui_bg_glass_75_d0e5f5_1x400 {
            get {
                object obj = ResourceManager.GetObject("ui_bg_glass_75_d0e5f5_1x400", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ui_bg_glass_85_dfeffc_1x400 {
            get {
                object obj = ResourceManager.GetObject("ui_bg_glass_85_dfeffc_1x400", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ui_bg_glass_95_fef1ec_1x400 {
            get {
                object obj = ResourceManager.GetObject("ui_bg_glass_95_fef1ec_1x400", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ui_bg_gloss_wave_55_5c9ccc_500x100 {
            get {
                object obj = ResourceManager.GetObject("ui_bg_gloss_wave_55_5c9ccc_500x100", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ui_bg_inset_hard_100_f5f8f9_1x100 {
            get {
                object obj = ResourceManager.GetObject("ui_bg_inset_hard_100_f5f8f9_1x100", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ui_bg_inset_hard_100_fcfdfd_1x100 {
            get {
                object obj = ResourceManager.GetObject("ui_bg_inset_hard_100_fcfdfd_1x100", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ui_icons_217bc0_256x240 {
            get {
                object obj = ResourceManager.GetObject("ui_icons_217bc0_256x240", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ui_icons_2e83ff_256x240 {
            get {
                object obj = ResourceManager.GetObject("ui_icons_2e83ff_256x240", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ui_icons_469bdd_256x240 {
            get {
                object obj = ResourceManager.GetObject("ui_icons_469bdd_256x240", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ui_icons_6da8d5_256x240 {
            get {
                object obj = ResourceManager.GetObject("ui_icons_6da8d5_256x240", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ui_icons_cd0a0a_256x240 {
            get {
                object obj = ResourceManager.GetObject("ui_icons_cd0a0a_256x240", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ui_icons_d8e7f3_256x240 {
            get {
                object obj = ResourceManager.GetObject("ui_icons_d8e7f3_256x240", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ui_icons_f9bd01_256x240 {
            get {
                object obj = ResourceManager.GetObject("ui_icons_f9bd01_256x240", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Unauthorized_js {
            get {
                return ResourceManager.GetString("Unauthorized_js", resourceCulture);
            }
        }
        
        internal static string UnknownPage {
            get {
                return ResourceManager.GetString("UnknownPage", resourceCulture);
            }
        }
        
        internal static string UpdateStatusController_js {
            get {
                return ResourceManager.GetString("UpdateStatusController_js", resourceCulture);
            }
        }
        
        internal static string Utils_js {
            get {
                return ResourceManager.GetString("Utils_js", resourceCulture);
            }
        }
        
        internal static string WebPageRequest_js {
            get {
                return ResourceManager.GetString("WebPageRequest_js", resourceCulture);
            }
        }
        
        internal static string WebRequestPool_js {
            get {
                return ResourceManager.GetString("WebRequestPool_js", resourceCulture);
            }
        }
        
        internal static string WebServiceRequest_js {
            get {
                return ResourceManager.GetString("WebServiceRequest_js", resourceCulture);
            }
        }
    }
}
