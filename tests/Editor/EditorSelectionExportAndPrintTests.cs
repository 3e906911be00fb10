using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.IDCardDesign;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.AdgangsEditor.Print.Persons;
using Syvoto.UniLock.AdgangsEditor.SetupPanels;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using UniLock.Tests.EditorWindows;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Editor
{
    /// <summary>
    /// The editor's sub-object containers, the old database's special day calendar export, the ID-card designer's
    /// side selection, the long person print's validity periods and the master data setup page's save.
    /// </summary>
    public class EditorSelectionExportAndPrintTests
    {
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// A list holding a sorted container is asked for as an unsorted one: TryGet answers false.
        /// </summary>
        [Fact]
        public void TryGetOfAnotherContainerTypeGivesFalse()
        {
            var containers = new SubObjectsContainer();
            containers.Set(SubObjectList.A, new ObjectContainer<int, long, ObjectInfoSort<int, long>>());

            Assert.False(containers.TryGet<IObjectContainer<string, long>>(out var container, SubObjectList.A));
            Assert.Null(container);
        }

        /// <summary>
        /// A special day calendar without period types is closed, so the next calendar is written beside it.
        /// </summary>
        [Fact]
        public void ACalendarWithoutPeriodTypesIsClosedBeforeTheNextOne()
        {
            var conversion = (DatabaseImport)FormatterServices.GetUninitializedObject(typeof(DatabaseImport));
            var xml = new StringBuilder();
            var writer = XmlWriter.Create(xml);
            typeof(DatabaseImport).GetField("m_TextWriter", Flags).SetValue(conversion, writer);
            conversion.Running = true;
            writer.WriteStartElement("UniLockData");

            var store = typeof(DatabaseImport).GetMethod("StoreSpecialDayCalendarInXml", Flags);
            store.Invoke(conversion, new object[] { new SpecialDayCalendar { ObjectName = "Helligdage" } });
            store.Invoke(conversion, new object[] { new SpecialDayCalendar { ObjectName = "Ferie" } });
            writer.WriteEndDocument();
            writer.Flush();

            Assert.Equal(2, XDocument.Parse(xml.ToString()).Root.Elements("SpecialDayCalendar").Count());
        }

        /// <summary>
        /// With the back in use and chosen, a click on the empty front list changes nothing, so an element added
        /// next lands on the side its Back flag names.
        /// </summary>
        [Fact]
        public void AnElementAddedAfterAClickOnTheOtherSidesEmptyListIsOnItsOwnSide()
        {
            var naming = MasterDataFieldNumberUtils.Defaults().Select(f => new DomPersonMasterFieldNaming { FieldNumber = f, FieldName = f.ToString() }).ToList();
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["LoadPersonMasterFieldNaming"] = a => { a[0] = new DomPersonMasterFieldNamingCollection(naming); return UniLockDBResult.OK; }
            }));
            using (var window = new ObjectIDCardDesign())
            {
                var type = typeof(ObjectIDCardDesign);
                // A new, loaded design (loading ends with m_Populating false).
                type.GetField("m_IDCard", Flags).SetValue(window, new dbIDCard());
                typeof(ObjectBase).GetField("m_Populating", Flags).SetValue(window, false);
                ((CheckBox)type.GetField("cbUseBack", Flags).GetValue(window)).Checked = true;
                type.GetMethod("ElementSelectionClick", Flags).Invoke(window, new[] { type.GetField("libItemsFront", Flags).GetValue(window), EventArgs.Empty });
                type.GetMethod("AddElement", Flags).Invoke(window, new[] { type.GetField("tsbAddGraphics", Flags).GetValue(window), EventArgs.Empty });

                var sides = (IIDCardContainerSelector)type.GetField("m_SelectedIDCardElement", Flags).GetValue(window);
                var added = Assert.Single(sides.SelectedCard.IDCardElements);
                Assert.Equal(!sides.FrontSelected, added.Back);
            }
        }

        /// <summary>
        /// Ten validity periods on a page with room for seven: each period is printed once, seven on the first
        /// page and three on the next.
        /// </summary>
        [Fact]
        public void AValidityPeriodThatEndsAPageIsNotPrintedAgain()
        {
            var linesUsed = 0;
            var descriptions = new List<string>();
            var periods = Enumerable.Range(0, 10).Select(i => new dbGyldighedsPeriode { FromDateTime = DateTime.MinValue, ToDateTime = DateTime.MaxValue, Description = "P" + i }).ToList();
            var writer = InterfaceFake<IPrintWriterFormatted>.Create((name, args) =>
            {
                if (name == "NewLine")
                    linesUsed++;
                if (name == "AddField" && ((string)args[0]).StartsWith("P"))
                    descriptions.Add((string)args[0]);
                return null;
            });
            var calculator = InterfaceFake<IPrintCalculator>.Create((name, args) => name == "HasRoomForLines" ? (object)(linesUsed + (int)args[0] <= 12) : null);
            var columns = new Dictionary<int, ComboBoxItemOid> { [1] = new ComboBoxItemOid((long)PrintItemEnumeration.Gyldighedsperiode, "Gyldighedsperiode") };
            var creator = new PrintPersonsOutputCreatorLongFormSelectedPerson(writer, calculator, null, null, null, null, columns, false, 1);
            var print = typeof(PrintPersonsOutputCreatorLongFormBase).GetMethod("PrintPeriodOfValidity", Flags);

            var firstPageDone = (bool)print.Invoke(creator, new object[] { new dbPerson(), periods });
            linesUsed = 0;
            var secondPageDone = (bool)print.Invoke(creator, new object[] { new dbPerson(), periods });

            Assert.False(firstPageDone);
            Assert.True(secondPageDone);
            Assert.Equal(periods.Select(p => p.Description), descriptions);
        }

        /// <summary>
        /// Saving the master data page with no field name changed writes nothing and reports no error.
        /// </summary>
        [Fact]
        public void SavingTheMasterDataPageWithoutChangesIsNoError()
        {
            var saves = 0;
            var naming = MasterDataFieldNumberUtils.Defaults().Select(f => new DomPersonMasterFieldNaming { FieldNumber = f, FieldName = f.ToString() }).ToList();
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["LoadPersonMasterFieldNaming"] = a => { a[0] = new DomPersonMasterFieldNamingCollection(naming); return UniLockDBResult.OK; },
                ["SavePersonMasterFieldNaming"] = a => { saves++; return UniLockDBResult.OK; }
            }));
            using (var setup = new Setup())
            {
                var pages = (Dictionary<UniLockObjectType, SetupPanelBase>)typeof(Setup).GetField("m_SetupPanels", Flags).GetValue(setup);
                var page = pages.Values.OfType<SPMasterData>().Single();
                page.Populate();

                var result = page.Persist();

                Assert.False(page.IsDirty);
                Assert.NotEqual(UniLockDBResultEnums.Error, result.Result);
                Assert.Equal(0, saves);
            }
        }
    }
}
