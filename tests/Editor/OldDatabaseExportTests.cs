using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LogFile;
using Xunit;

namespace UniLock.Tests.Editor
{
    /// <summary>
    /// The old database's conversion writing persons into the XML it imports (DatabaseImport).
    /// </summary>
    public class OldDatabaseExportTests
    {
        /// <summary>
        /// A person whose group cannot be looked up (the groups table is not there) is logged as an
        /// error, and the next person is still written beside it, not inside it.
        /// </summary>
        [Fact]
        public void APersonWhoseGroupLookupFailsIsAnErrorAndTheNextPersonStaysASibling()
        {
            var conversion = (DatabaseImport)FormatterServices.GetUninitializedObject(typeof(DatabaseImport));
            var xml = new StringBuilder();
            var writer = XmlWriter.Create(xml);
            typeof(DatabaseImport).GetField("m_TextWriter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(conversion, writer);
            conversion.Running = true;
            writer.WriteStartElement("UniLockData");

            var withGroup = Store(conversion, "Anna", new List<dbPersonGruppe> { new dbPersonGruppe { OID = 3 } });
            var plain = Store(conversion, "Bo", new List<dbPersonGruppe>());
            writer.WriteEndElement();
            writer.Flush();

            Assert.Equal(LogFileItemResult.ErrorObjectCreate, withGroup.Result.Type);
            Assert.Equal(LogFileItemResult.OkObjectCreate, plain.Result.Type);
            Assert.Equal(2, XDocument.Parse(xml.ToString()).Root.Elements("Person").Count());
        }

        private static LogFileItemData Store(DatabaseImport conversion, string name, List<dbPersonGruppe> groups)
        {
            return (LogFileItemData)typeof(DatabaseImport).GetMethod("StorePersonInXml", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(conversion, new object[] { new dbPerson { ObjectName = name }, new List<(string Key, string Value)>(), new List<dbNoegle>(),
                    new List<dbGyldighedsPeriode>(), groups, new List<dbPersonDirectAccessRight>() });
        }
    }
}
