/*
 * Keeps an in-memory XmlDocument on top of a receiver and serves as the writing target for
 * driver-format nodes. Open loads the receiver's stream into the document, WriteData and
 * CreateFolder add elements and attributes under a given parent node while the data walks itself,
 * and Close serializes the document back to the receiver, saves and resets. Every Close replaces
 * the document with a fresh declaration-only one, so each write cycle must start with Open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter
{
    public abstract class OutputXmlGenerator : OutputWriter
    {
        private XmlDocument m_XmlDoc;

        public abstract override void Test();

        protected OutputXmlGenerator(IReceiver receiver) : base(receiver)
        {
        }


        protected XmlDocument XmlDoc => m_XmlDoc;


        public override WriteReturnCodesEnum WriteData(IDriverSpecificFormat data, object parentFolder,
            out int removedTasks)
        {
            string debugPoint = "Start";
            removedTasks = 0;

            WriteReturnCodesEnum retCode;
            try
            {
                // A missing document is logged and replaced with an empty one so the write can
                // continue.
                if (m_XmlDoc == null)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(
                        "XmlDoc not initalized. Trying to initalize. XmlDoc should always be initalized here", false, 2));
                    ClearData();
                }

                // Only the key/value node type is written here; anything else is reported as
                // ErrorFileIo.
                if (!(data is DriverSpecificFormatData))
                {
                    return WriteReturnCodesEnum.ErrorFileIo;
                }

                var driverData = (DriverSpecificFormatData)data;

                debugPoint = "Appending child element";
                XmlNode newElement;
                // If the parent is not an XmlNode, newElement stays null and retCode is
                // ErrorFileIo; the loop below then only traces an error for each pair.
                retCode = AppendChildElement(driverData, parentFolder, out newElement);

                debugPoint = "foreaching values";
                // A null Values list throws here and is turned into ErrorFileIo by the catch.
                foreach (var item in driverData.Values)
                {
                    AppendAttribute(item, newElement);
                }

                if (data.EqualsTask)
                {
                    removedTasks = 1;
                }
            }
            catch (Exception exception)
            {
                retCode = WriteReturnCodesEnum.ErrorFileIo;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception: {0}, Location: {1}", false, 2,
                    exception.Message, debugPoint));
            }

            return retCode;
        }

        /// <summary>
        /// A node that equals a task always gets a new element; any other node reuses the first
        /// existing child of the same name, and attributes are written only when that element is
        /// newly created, so a repeat call adds nothing.
        /// </summary>
        public override object CreateFolder(IDriverSpecificFormat data, object parentFolder)
        {
            XmlNode element;
            if (data.EqualsTask)
            {
                AppendChildElement(data, parentFolder, out element);
            }
            else
            {
                if (!FindChildElement(data, parentFolder, out element))
                {
                    AppendChildElement(data, parentFolder, out element);
                    AppendAttributes(data, element);
                }
            }

            return element;
        }

        public override void ItemsWrittenToFolder(IDriverSpecificFormat data, object thisFolder, object parentFolder)
        {
        }

        /// <summary>
        /// Returns Ok whenever the receiver opens, even if loading or parsing fails; in those cases
        /// the document is left declaration-only, so unreadable or missing content is replaced by
        /// new content on Close.
        /// </summary>
        protected WriteReturnCodesEnum Open()
        {
            WriteReturnCodesEnum retCode;
            lock (Receiver)
            {
                retCode = Receiver.Open();
                if (retCode == WriteReturnCodesEnum.Ok)
                {
                    if (Receiver.Load() == WriteReturnCodesEnum.Ok)
                    {
                        if (Fill(Receiver.Data) == WriteReturnCodesEnum.Ok)
                        {
                            return retCode;
                        }

                        Receiver.ClearData();
                    }
                    else
                    {
                        ClearData();
                    }
                }
            }

            return retCode;
        }

        protected WriteReturnCodesEnum Fill(Stream xmlData)
        {
            WriteReturnCodesEnum retCode = WriteReturnCodesEnum.ErrorFileIo;
            try
            {
                // On a parse error the catch resets the document again, leaving it
                // declaration-only.
                ClearData();
                m_XmlDoc.Load(xmlData);
                retCode = WriteReturnCodesEnum.Ok;
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception: {0}", false, 2, exception.Message));
                ClearData();
            }

            return retCode;
        }

        protected WriteReturnCodesEnum Close()
        {
            WriteReturnCodesEnum retCode = WriteReturnCodesEnum.ErrorFileIo;
            lock (Receiver)
            {
                try
                {
                    // The document is saved only when the receiver accepts the serialized stream;
                    // the finally block closes the receiver and resets the document even if either
                    // step throws.
                    if (Receiver.Fill(AsMemoryStream()) == WriteReturnCodesEnum.Ok)
                    {
                        retCode = Receiver.Save();
                    }
                }
                finally
                {
                    Receiver.Close();
                    ClearData();
                }
            }

            return retCode;
        }

        protected override void Init()
        {
            base.Init();
            ClearData();
        }

        /// <summary>
        /// The new document has only the XML 1.0 utf-8 declaration and no root element, so the
        /// first element appended with the document as parent becomes the root.
        /// </summary>
        protected void ClearData()
        {
            m_XmlDoc = new XmlDocument();
            var xmlDef = m_XmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            m_XmlDoc.AppendChild(xmlDef);
        }

        protected MemoryStream AsMemoryStream()
        {
            var memoryStream = new MemoryStream();
            m_XmlDoc.Save(memoryStream);
            return memoryStream;
        }

        private void AppendAttribute(KeyValuePair<string, string> item, XmlNode element)
        {
            // If the element already holds an attribute with this name, Append replaces it, so
            // duplicate keys keep the last value.
            var attribute = m_XmlDoc.CreateAttribute(item.Key);
            attribute.Value = item.Value;

            if (element != null)
            {
                element.Attributes?.Append(attribute);
                return;
            }

            SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("element not initalized", false, 2));
        }

        private bool FindChildElement(IDriverSpecificFormat data, object parentFolder, out XmlNode node)
        {
            var found = false;
            node = null;
            // data.Name is used as an XPath expression relative to the parent, so a plain name
            // matches direct children with that name; a parent that is not an XmlNode finds
            // nothing.
            var cNodes = (parentFolder as XmlNode)?.SelectNodes(data.Name);
            if (cNodes != null && cNodes.Count > 0)
            {
                node = cNodes[0];
                found = true;
            }

            return found;
        }

        private WriteReturnCodesEnum AppendChildElement(IDriverSpecificFormat data, object parentFolder,
            out XmlNode element)
        {
            var retCode = WriteReturnCodesEnum.ErrorFileIo;
            element = null;

            // Any exception, such as CreateElement rejecting a name that is not a valid XML name,
            // is swallowed and reported as ErrorFileIo with a null element.
            try
            {
                var parentNode = parentFolder as XmlNode;
                if (parentNode != null)
                {
                    var newElement = m_XmlDoc.CreateElement(data.Name);
                    parentNode.AppendChild(newElement);
                    element = newElement;
                    retCode = WriteReturnCodesEnum.Ok;
                }
            }
            catch
            {
                // No action required
            }

            return retCode;
        }

        private void AppendAttributes(IDriverSpecificFormat data, XmlNode element)
        {
            if (data.Values != null)
            {
                foreach (var item in data.Values)
                {
                    AppendAttribute(item, element);
                }
            }
        }
    }
}
