using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.IDCardDesign;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types;
using UniLock.Tests.EditorWindows;
using Xunit;

namespace UniLock.Tests.Editor
{
    /// <summary>
    /// The ID-card designer's element editors (UCBase, UCText).
    /// </summary>
    public class IdCardElementEditorTests
    {
        /// <summary>
        /// An element wider than the vertical card, set on a horizontal card, is moved once the card
        /// is turned: its position is kept on the card's edge instead of throwing.
        /// </summary>
        [Fact]
        public void MovingAWideElementOnATurnedCardKeepsItAtTheEdge()
        {
            using (var editor = new UCGraphics())
            {
                editor.OrientationChanged(IDCardOrientationEnum.Horizontal);
                editor.nudWidth.Value = 600;
                editor.OrientationChanged(IDCardOrientationEnum.Vertical);

                editor.nudXPos.Value = 10;
                typeof(UCBase).GetMethod("EnsureElementPosition", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(editor, new object[] { editor.nudXPos, EventArgs.Empty });

                Assert.Equal(0m, editor.nudXPos.Value);
            }
        }

        /// <summary>
        /// Selecting an italic text element after a bold one shows italic only.
        /// </summary>
        [Fact]
        public void AnItalicElementShownAfterABoldOneIsNotBold()
        {
            // The text editor fills its master-data field list from the data server when it opens.
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["LoadPersonMasterFieldNaming"] = a =>
                {
                    a[0] = new DomPersonMasterFieldNamingCollection(Enumerable.Range(1, 13).Select(n => new DomPersonMasterFieldNaming { FieldName = "Field " + n }).ToList());
                    return UniLockDBResult.OK;
                }
            }));
            using (var editor = new UCText())
            {
                var setTextStyle = typeof(UCText).GetMethod("SetTextStyle", BindingFlags.NonPublic | BindingFlags.Instance);
                setTextStyle.Invoke(editor, new object[] { FontStyle.Bold, true });
                setTextStyle.Invoke(editor, new object[] { FontStyle.Italic, true });

                Assert.False(Box(editor, "cbBold").Checked);
                Assert.True(Box(editor, "cbItalics").Checked);
            }
        }

        private static CheckBox Box(UCText editor, string name)
        {
            return (CheckBox)typeof(UCText).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
        }
    }
}
