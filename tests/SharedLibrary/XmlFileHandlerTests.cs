/*
 * Builds an XML log through XmlFileHandler's inclusion-file scheme. CreateEmptyXmlInclusionFile
 * writes a root file, and items are appended one by one to a separate inclusion file located by
 * GetXmlInclusionFilePath. LoadItemsFromXml reads root and items back into TestLogRoot, whose data
 * contract names and empty namespace fix the element names. The test then copies the log into one
 * file, deletes the original along with its inclusion file and reads the copy back. Everything
 * lives in a fresh temporary folder that finally removes.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.XML;
using Xunit;

namespace UniLock.Tests.SharedLibrary
{
    [DataContract(Name = "Entry", Namespace = "")]
    public class TestLogEntry
    {
        [DataMember]
        public string Text { get; set; }
    }

    [CollectionDataContract(Name = "LogItems", Namespace = "")]
    public class TestLogEntries : List<TestLogEntry>
    {
    }

    [DataContract(Name = "UniLockData", Namespace = "")]
    public class TestLogRoot
    {
        [DataMember(Order = 1)]
        public string Kind { get; set; }

        /// <summary>
        /// The list is created up front, so a root holds an empty item list rather than null.
        /// </summary>
        [DataMember(Order = 2)]
        public TestLogEntries LogItems { get; set; } = new TestLogEntries();
    }

    public class XmlFileHandlerTests
    {
        [Fact]
        public void ItemsAppendedToALogFileAreReadBackAndCopiedIntoOneFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            var logFile = new FileInfo(Path.Combine(folder, "log.xml"));
            var copy = new FileInfo(Path.Combine(folder, "copy.xml"));
            try
            {
                using (FileStream target = logFile.Open(FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read))
                {
                    // "LogItems" names the element that receives the items, matching the
                    // collection contract's name.
                    Assert.True(XmlFileHandler.CreateEmptyXmlInclusionFile(target, "LogItems", new TestLogRoot { Kind = "Import" }));
                    using (StreamWriter writer = File.AppendText(XmlFileHandler.GetXmlInclusionFilePath(logFile)))
                    {
                        Assert.True(XmlFileHandler.WriteItemToXml(writer, new TestLogEntry { Text = "first" }));
                        // Markup characters in the text must come back unchanged after loading.
                        Assert.True(XmlFileHandler.WriteItemToXml(writer, new TestLogEntry { Text = "<second & last>" }));
                    }
                }

                TestLogRoot root = null;
                Assert.True(XmlFileHandler.LoadItemsFromXml(ref root, logFile));
                Assert.Equal("Import", root.Kind);
                Assert.Equal(new[] { "first", "<second & last>" }, root.LogItems.ConvertAll(e => e.Text));

                Assert.True(XmlFileHandler.CopyXmlFile<TestLogRoot>(logFile, copy));
                Assert.True(XmlFileHandler.DeleteXmlFile(logFile));
                // Deleting the log also removes its inclusion file.
                Assert.False(File.Exists(XmlFileHandler.GetXmlInclusionFilePath(logFile)));
                TestLogRoot copied = null;
                Assert.True(XmlFileHandler.LoadItemsFromXml(ref copied, copy));
                // Both items are still in the copy after the original and its inclusion file are
                // gone.
                Assert.Equal(2, copied.LogItems.Count);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
