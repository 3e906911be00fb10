/*
 * Imports an operator with one program right through XmlImport and captures the operator group it
 * saves. It then opens that group in the editor's operator group window through EditorHarness and
 * reads what the rights grid shows for the Person rows. The editor's load returns the captured
 * group itself, under an OID set by the test, so the grid shows exactly what the import built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.AdgangsEditor.Operators;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using UniLock.Tests.EditorWindows;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    public class XmlOperatorRightsTests
    {
        /// <summary>
        /// An operator imported with full person rights gets a group whose rights the operator group window shows on
        /// the person rows "Opret/slet" and "Stamdata" (one right per rights-tree row, matched on parent and row type).
        /// </summary>
        [Fact]
        public void TheImportedPersonRightsShowInTheOperatorGroupWindow()
        {
            // PERSON_NAME with Access All is the only right in the file; it is expected to show as
            // Ret on both Person rows.
            const string xml = "<UniLockData><Operators><Operator><Name Value=\"Jens\"/><Mode Value=\"Create\"/>" +
                               "<AccessRights><ProgramRight Name=\"PERSON_NAME\" Access=\"All\"/></AccessRights></Operator></Operators></UniLockData>";
            DomOperatorGroup imported = null;
            var handler = InterfaceFake<IDataManipulationHandler>.Create((name, args) =>
            {
                // The group arrives as the second Save argument.
                if (name == "Save" && args[1] is DomOperatorGroup group)
                    imported = group;
                return null;
            });
            new XmlImport(new MemoryStream(Encoding.UTF8.GetBytes(xml)), handler, null, false, false).Execute(new ImportSetupXml(false));
            // The editor opens objects by OID, so the captured group is given one in the operator
            // group range, base + 5.
            long oid = UniLockOID.GetBaseOID(UniLockObjectType.OperatorGroup) + 5;
            imported.OID = oid;
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["GetPersistedULOIDDictionary"] = a => { a[0] = new dbOIDDictionary(new Dictionary<long, string> { [oid] = imported.ObjectName }); return UniLockDBResult.OK; },
                ["LoadForEdit_OperatorGroup"] = a => { a[1] = imported; return UniLockDBResult.OK; },
            }));
            // The MDI container form is shown first and is disposed at the end of the block.
            using (var main = new Form { IsMdiContainer = true })
            {
                main.Show();
                var window = Assert.IsType<ObjectOperatorGroups>(EditorHarness.WindowManager(main).ShowObjectForm(oid));
                // Processes pending window messages so the window can finish loading before its
                // grid is read.
                Application.DoEvents();
                // The grid is a private field, read through reflection.
                var grid = (DataGridView)typeof(ObjectOperatorGroups).GetField("dgvRights", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);

                // Each row's Tag is its OperatorTreeRight. Rows under the parent named Person are
                // keyed by right name, and ToDictionary throws if two such rows share a name. Cell
                // 2 holds the shown access text.
                var shown = grid.Rows.Cast<DataGridViewRow>().Where(r => ((OperatorTreeRight)r.Tag).Parent?.Name == "Person")
                    .ToDictionary(r => ((OperatorTreeRight)r.Tag).Name, r => r.Cells[2].Value);
                Assert.Equal("Ret", shown["Opret/slet"]);
                Assert.Equal("Ret", shown["Stamdata"]);
            }
        }
    }
}
