using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.IDCardDesign;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.IDCardDesign;
using Xunit;

namespace UniLock.Tests.EditorWindows
{
    /// <summary>
    /// The ID-card control asks RectTracker which part of the selected element is under the pointer and hands that
    /// border with the dragged position to the designer window (IDCard.OnMouseMove -> MouseDrag -> OnMouseDrag).
    /// </summary>
    public class IDCardDragTests
    {
        [Theory]
        [InlineData(120, 45, 200, 150, "200,150,400,250")] // the move handle above the element: the element moves
        [InlineData(300, 100, 400, 100, "100,50,400,150")] // the right side handle: the right edge follows
        public void DraggingAHandleMovesTheElement(int handleX, int handleY, int dragX, int dragY, string expected)
        {
            // The text element editor names the person fields as the server's default naming gives them.
            var naming = MasterDataFieldNumberUtils.Defaults().Select(f => new DomPersonMasterFieldNaming { FieldNumber = f, FieldName = f.ToString() }).ToList();
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["LoadPersonMasterFieldNaming"] = a => { a[0] = new DomPersonMasterFieldNamingCollection(naming); return UniLockDBResult.OK; }
            }));
            using (var window = new ObjectIDCardDesign())
            {
                var front = AllControls(window).OfType<IDCard>().First(c => c.IDCardSide == IDCardSideEnum.Front);
                var element = new dbIDCardGraphics { ObjXPos = 100, ObjYPos = 50, ObjWidth = 200, ObjHeight = 100, ObjXPos2 = 300, ObjYPos2 = 150 };
                front.ElementList.Add(element);

                var border = RectBorder.None;
                RectTracker.TrackerCursor(element, new Point(handleX, handleY), ref border);
                window.OnMouseDrag(element, new Point(dragX, dragY), border);

                Assert.Equal(expected, $"{element.ObjXPos},{element.ObjYPos},{element.ObjXPos2},{element.ObjYPos2}");
            }
        }

        private static IEnumerable<Control> AllControls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
    }
}
