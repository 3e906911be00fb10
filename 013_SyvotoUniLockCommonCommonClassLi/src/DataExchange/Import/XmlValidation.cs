using System;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Reflection;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.LogFile;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    /// <summary>
    /// Validate an import source. Export source is validated by exporter
    /// </summary>
    internal class XmlValidation
    {
        private readonly LogFileObjectDescriptionDataStorage m_ImportSourceDescription;

        public XmlValidation(LogFileObjectDescriptionDataStorage importSourceDescription)
        {
            m_ImportSourceDescription = importSourceDescription;
        }

        /// <summary>
        /// Every log entry goes through this event, so nothing is logged without a subscriber.
        /// </summary>
        public event Func<LogFileItemData, bool> WriteToLogFileDelegate;

        /// <summary>
        /// Validation success
        /// </summary>
        public bool Success { get; private set; }

        /// <summary>
        /// Validate a preloaded file
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public bool Validate(XDocument document)
        {
            // Converted to XmlDocument because the schema check below works on XmlDocument.Schemas
            // and Validate.
            return Validate(document.ToXmlDocument());
        }

        /// <summary>
        /// Validate a file, assumed to be an xml import file
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool Validate(string filePath)
        {
            var document = new XmlDocument();
            // Load sits outside the try, so a missing file or malformed XML throws to the caller
            // and no start entry is logged.
            document.Load(filePath);
            return Validate(document);
        }

        protected bool NotifyWriteToLogFile(LogFileItemData logData)
        {
            // Returns false when nobody listens or the entry is null. With several subscribers,
            // the last handler's result is returned.
            return WriteToLogFileDelegate != null && logData != null && WriteToLogFileDelegate(logData);
        }

        private bool Validate(XmlDocument document)
        {
            // Reset first so that a previous call's result cannot carry over.
            Success = false;
            NotifyWriteToLogFile(LogFileItemData.DataValidationStart(DateTime.Now, m_ImportSourceDescription));
            try
            {
                var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Syvoto.UniLock.Common.CommonClassLib.Resources_XSD.UniLockDatabase.xsd");      // 5.0 support for embedded schema data in the assembly
                // If the embedded schema is not found, Success stays false and only the
                // end-with-error entry follows the start entry.
                if (stream != null)
                {
                    Success = true;
                    var schema = XmlSchema.Read(stream, OnValidationErrors);

                    document.Schemas.Add(schema);
                    // Validate the xml-structure the input file must conform to. The schema defines a certain check criteria
                    // giving an early warning if the file can be read - however - just see it as perhaps missing
                    // and not an exception. The import can still continue, based on other factors.
                    document.Validate(OnValidationErrors);
                }
            }
            catch (Exception exception)
            {
                // Any exception leaves Success false.
                Success = false;
                NotifyWriteToLogFile(LogFileItemData.DataValidationError(DateTime.Now, m_ImportSourceDescription, exception.Message));
            }
            if (Success)
            {
                NotifyWriteToLogFile(LogFileItemData.DataValidationEnd(DateTime.Now, m_ImportSourceDescription));
            }
            else
            {
                NotifyWriteToLogFile(LogFileItemData.DataValidationEndError(DateTime.Now, m_ImportSourceDescription));
            }
            return Success;

        }

        /// <summary>
        /// Receives schema parse messages and document validation messages, warnings included, and
        /// logs each one with its text.
        /// </summary>
        private void OnValidationErrors(object sender, ValidationEventArgs e)
        {
            Success = false;
            NotifyWriteToLogFile(LogFileItemData.DataValidationError(DateTime.Now, m_ImportSourceDescription, e.Message));
        }
    }
}
