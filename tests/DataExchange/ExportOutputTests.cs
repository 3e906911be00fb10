/*
 * Checks three export outputs. The SIA timestamp must not depend on the thread's culture. The CSV
 * file writer must leave an existing file untouched when a value cannot be encoded. A REST
 * receiver must treat a plain-text answer as a failed save. The culture and the temporary folder
 * are restored or removed in finally blocks. The web receiver is a subclass whose client returns a
 * fixed body, so no network is involved.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Sia;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.File;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.REST.WebClient;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    /// <summary>
    /// What the exports write: the SIA (DC-09) message's timestamp, the comma separated file
    /// when a value cannot be encoded, and what a web service receiver's answer makes of the export.
    /// </summary>
    public class ExportOutputTests
    {
        [Fact]
        public void TheSiaTimestampKeepsItsColonsUnderEveryCulture()
        {
            // A server whose regional settings separate hours and minutes with a full stop.
            var culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            // With a full stop as separator, a ':' in a custom .NET date format would print
            // 14.05.09, so the expected colons show that the formatter does not depend on the
            // culture.
            culture.DateTimeFormat.TimeSeparator = ".";
            var before = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = culture;
            try
            {
                // The expected text is an underscore, the time as HH:mm:ss, a comma, then the date
                // as day-month-year: 14:05:09 on 3 March 2021.
                Assert.Equal("_14:05:09,03-03-2021", FormatUtilSia.FormatTimestamp(new DateTime(2021, 3, 3, 14, 5, 9, DateTimeKind.Utc)));
            }
            finally
            {
                // Restoring the thread's culture keeps the change from leaking into other tests on
                // the same thread.
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void AValueTheFileCannotEncodeLeavesTheExistingFileAsItWas()
        {
            // A random folder name keeps this file apart from other runs and their files.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "persons.csv");
            byte[] existing = Encoding.UTF8.GetBytes("Ib;1001\r\nEva;1002\r\n");
            // The existing file holds two rows, whose bytes must still be there after the failed
            // write.
            File.WriteAllBytes(file, existing);
            try
            {
                // The file receiver points at the test folder and persons.csv, and fields are
                // separated by ';'.
                var writer = new OutputWriterCsv(new ReceiverFile(new ExchangeDriverSetupFilePath(false, string.Empty, folder, "persons.csv"), null), ';');
                // A name holding half of a surrogate pair, which UTF-8 cannot encode.
                var record = new DriverSpecificFormatData("Person", new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("Name", "Anna\uD800"),
                    new KeyValuePair<string, string>("Number", "1003")
                }, DriverSpecificFormatType.Task);

                var result = writer.Write(record, out _);

                // The write must report a failure, and the file must keep the same bytes: nothing
                // is appended and nothing is truncated.
                Assert.NotEqual(WriteReturnCodesEnum.OK, result);
                Assert.Equal(existing, File.ReadAllBytes(file));
            }
            finally
            {
                // The recursive delete removes the folder together with persons.csv.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AWebServiceThatAnswersWithPlainTextFailsTheExport()
        {
            // The body is a plain-text message rather than an answer the receiver can read as
            // success.
            var receiver = new UniLockServerAnswering("Import failed: disk full");
            receiver.Open();
            // The payload is a small XML document, written into the receiver before Save sends it.
            receiver.Fill(new MemoryStream(Encoding.UTF8.GetBytes("<Persons />")));

            // Save must turn the plain-text answer into Failed.
            Assert.Equal(WriteReturnCodesEnum.Failed, receiver.Save());
        }

        /// <summary>Another UniLock server's import service whose answer is the given body.</summary>
        private class UniLockServerAnswering : ReceiverRestWebserviceUniLock
        {
            private readonly string m_Body;

            /// <summary>
            /// The base class gets an address and credentials, but nothing is contacted because
            /// CreateWebClient is overridden.
            /// </summary>
            public UniLockServerAnswering(string body) : base("http://127.0.0.1:8000", "admin", "secret")
            {
                m_Body = body;
            }

            /// <summary>
            /// Each web client the receiver creates answers with the same fixed body.
            /// </summary>
            protected override IULWebClient CreateWebClient() => new Client(m_Body);

            private class Client : IULWebClient
            {
                private readonly string m_Body;

                public Client(string body) { m_Body = body; }

                public WebHeaderCollection Headers { get; set; }

                /// <summary>
                /// The address, method and data are ignored, and the fixed body comes back as UTF-8
                /// bytes.
                /// </summary>
                public byte[] UploadData(string address, string method, byte[] data) => Encoding.UTF8.GetBytes(m_Body);

                public void Dispose() { }
            }
        }
    }
}
