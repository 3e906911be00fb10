/*
 * Builds a web menu page by inserting user-defined pages into a fixed template. The constructor
 * splits the template at two HTML comment markers. GenerateCustomTabs and GenerateCustomMenuItems
 * turn a map of file name to HTML source into list-item fragments, keeping only pages whose root
 * element has an id. AddCustomPagesToMenu then splices those fragments back in front of the
 * markers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Xml.Linq;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebSites
{
    public class CustomTabPageHandler
    {
        private const string IDENTIFIER_TABS = "<!-- Insert extra tabs here -->";
        private const string IDENTIFIER_MENUITEMS = "<!-- Insert extra menuitems here -->";
        private readonly string m_Menu;
        private readonly string m_FirstPart;
        private readonly string m_MiddlePart;
        private readonly string m_LastPart;

        public CustomTabPageHandler(string menu)
        {
            // A null menu throws from IndexOf before the marker checks run.
            m_Menu = menu;
            var indexOfTabSign = m_Menu.IndexOf(IDENTIFIER_TABS, StringComparison.Ordinal);
            var indexOfMenuItemsSign = m_Menu.IndexOf(IDENTIFIER_MENUITEMS, StringComparison.Ordinal);
            if (indexOfTabSign < 0)
            {
                throw new ArgumentException("The menu must contain she text " + IDENTIFIER_TABS);
            }

            if (indexOfMenuItemsSign < 0)
            {
                throw new ArgumentException("The menu must contain she text " + IDENTIFIER_MENUITEMS);
            }

            // The menu-items marker must come before the tabs marker; otherwise the middle length
            // is negative and Substring throws. Each marker stays at the start of the following
            // part, so insertions land just before it and the output still holds both markers. For
            // example, "A[items]B[tabs]C" splits into "A", "[items]B" and "[tabs]C".
            m_FirstPart = m_Menu.Substring(0, indexOfMenuItemsSign);
            m_MiddlePart = m_Menu.Substring(indexOfMenuItemsSign, indexOfTabSign - indexOfMenuItemsSign);
            m_LastPart = m_Menu.Substring(indexOfTabSign, m_Menu.Length - indexOfTabSign);
        }

        public IEnumerable<string> GenerateCustomTabs(Dictionary<string, string> htmlFiles)
        {
            var customTabs = new List<string>();
            var customTabNo = 1;
            // Files without a page name are skipped, and tabs appear in the dictionary's
            // enumeration order.
            foreach (var htmlFile in htmlFiles)
            {
                var customPageInfo = LoadCustomPageInfo(htmlFile);
                if (customPageInfo.Valid)
                {
                    var tab = GetCustomTab(customPageInfo, customTabNo);
                    customTabs.Add(tab);
                    customTabNo++;
                }
            }

            return customTabs;
        }

        public IEnumerable<string> GenerateCustomMenuItems(Dictionary<string, string> htmlFiles)
        {
            var customMenuItems = new List<string>();
            var customMenuItemsNo = 1;
            foreach (var htmlFile in htmlFiles)
            {
                // Each source is parsed again here rather than reused from GenerateCustomTabs; the
                // two lists match only because both apply the same validity test.
                var customPageInfo = LoadCustomPageInfo(htmlFile);
                if (customPageInfo.Valid)
                {
                    var menuItem = GetCustomMenuItem(customPageInfo, customMenuItemsNo);
                    customMenuItems.Add(menuItem);
                    customMenuItemsNo++;
                }
            }

            return customMenuItems;
        }

        /// <summary>
        /// The template parts are read-only, so this can be called repeatedly; menu items go before
        /// the menu-items marker and tabs go before the tabs marker.
        /// </summary>
        public string AddCustomPagesToMenu(IEnumerable<string> customTabs, IEnumerable<string> customMenuItems)
        {
            var sb = new StringBuilder();
            sb.Append(m_FirstPart);
            foreach (var customMenuItem in customMenuItems)
            {
                sb.Append(customMenuItem);
            }

            sb.Append(m_MiddlePart);
            foreach (var customTab in customTabs)
            {
                sb.Append(customTab);
            }

            sb.Append(m_LastPart);

            return sb.ToString();
        }

        private CustomPageInfo LoadCustomPageInfo(KeyValuePair<string, string> htmlFile)
        {
            var customPageInfo = new CustomPageInfo();
            try
            {
                customPageInfo.FullFilename = htmlFile.Key;
                customPageInfo.Source = htmlFile.Value;
                customPageInfo.PageName = GetTabName(customPageInfo.Source);
            }
            catch (Exception e)
            {
                // Any failure, such as malformed XML or a null source, makes the page invalid by
                // clearing PageName; the file name and source are still set.
                SyvotoTrace.Tracer.TraceWarning(@"CustomTabPageHandler::LoadCustomPageInfo - Unabel to CustomPageInfo from {0}, error: {1}", htmlFile.Key, e.Message);
                customPageInfo.PageName = null;
            }

            return customPageInfo;
        }

        private string GetCustomTab(CustomPageInfo customPageInfo, int tabNo)
        {
            var stringWriter = new StringWriter();
            // HtmlTextWriter applies attributes added before RenderBeginTag to the tag opened
            // next, so each AddAttribute group belongs to the tag that follows it. The result is
            // li > a > div > (img, p). For a key ending in Report.html, the href is
            // #UserDefinedReport.html, the div id is UserDefinedTabReport and the image is
            // Custom/Report.png.
            var writer = new HtmlTextWriter(stringWriter);

            writer.RenderBeginTag(HtmlTextWriterTag.Li);
            writer.AddAttribute(HtmlTextWriterAttribute.Href, GetHref(customPageInfo));
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, "UserDefinedTab" + Path.GetFileNameWithoutExtension(customPageInfo.Filename));
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "MenuItem");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, $"Custom/{customPageInfo.ImageName}.png");
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, customPageInfo.PageName);
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderBeginTag(HtmlTextWriterTag.P);
            writer.Write(customPageInfo.PageName);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();

            return stringWriter.ToString();
        }

        private static string GetHref(CustomPageInfo customPageInfo)
        {
            return "#UserDefined" + customPageInfo.Filename;
        }

        private string GetCustomMenuItem(CustomPageInfo customPageInfo, int tabNo)
        {
            var stringWriter = new StringWriter();
            var writer = new HtmlTextWriter(stringWriter);

            // Unlike the tab, the id and class sit on the li itself and there is no div, so only
            // four end tags follow.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, "UserDefinedMenuItem" + Path.GetFileNameWithoutExtension(customPageInfo.Filename));
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "MenuItem DropDownMenuItem");
            writer.RenderBeginTag(HtmlTextWriterTag.Li);
            writer.AddAttribute(HtmlTextWriterAttribute.Href, GetHref(customPageInfo));
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, $"Custom/{customPageInfo.ImageName}.png");
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, customPageInfo.PageName);
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderBeginTag(HtmlTextWriterTag.P);
            writer.Write(customPageInfo.PageName);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();

            return stringWriter.ToString();
        }

        private string GetTabName(string source)
        {
            var pageName = string.Empty;
            // This test is case-sensitive: a full HTML document with a doctype yields an empty
            // name and is skipped. Otherwise the whole source must parse as one XML element; a
            // missing id attribute converts to null, which also makes the page invalid.
            if (!source.Contains("DOCTYPE"))
            {
                pageName = (string)XElement.Parse(source).Attribute("id");
            }

            return pageName;
        }
    }

    internal struct CustomPageInfo
    {
        public string FullFilename { get; set; }
        public string Source { get; set; }
        public string PageName { get; set; }

        /// <summary>
        /// A page is used only when GetTabName found a non-empty id.
        /// </summary>
        public bool Valid => !string.IsNullOrEmpty(PageName);
        public string Filename => Path.GetFileName(FullFilename);
        /// <summary>
        /// This is the file name without its extension, so each page needs a png image named after
        /// its own file.
        /// </summary>
        public string ImageName => Path.GetFileNameWithoutExtension(Filename);
    }
}
