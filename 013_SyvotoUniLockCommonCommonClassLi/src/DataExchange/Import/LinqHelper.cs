/*
 * Converts an XDocument to an XmlDocument by loading it through an XmlReader. It then inserts the
 * XDocument's declaration, if present, as the first node.
 */
using System;
using System.Xml;
using System.Xml.Linq;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    internal static class LinqHelper
    {
        public static XmlDocument ToXmlDocument(this XDocument xDocument)
        {
            // A null argument throws ArgumentNullException without a parameter name.
            if (xDocument == null)
                throw new ArgumentNullException();
            var xmlDocument = new XmlDocument();
            using (var xmlReader = xDocument.CreateReader())
                xmlDocument.Load(xmlReader);
            XDeclaration declaration = xDocument.Declaration;
            if (declaration != null)
            {
                XmlDeclaration xdec = xmlDocument.CreateXmlDeclaration(declaration.Version, declaration.Encoding, declaration.Standalone);
                xmlDocument.InsertBefore(xdec, xmlDocument.FirstChild);
            }
            return xmlDocument;
        }
    }
}
