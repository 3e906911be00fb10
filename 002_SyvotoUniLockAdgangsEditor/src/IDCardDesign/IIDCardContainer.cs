/*
 * Contract for the container behind one ID card design surface. It pairs the card control with its
 * list of elements, addresses elements by layer or by list index, and keeps a selection that the
 * parameterless move methods can act on.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockControls.IDCardDesign;

namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign {
    public interface IIDCardContainer {
        IDCard IDCardControl { get; set; }
        List<dbIDCardElement> IDCardElements { get; set; }
        int GetIndexFromLayer(int layer);
        int GetSelectedIndex();
        int GetSelectedLayer();
        void SelectLayer(int layer);
        dbIDCardElement GetSelectedElement();
        void UnselectItem();
        void AddElement(dbIDCardElement cardElemet);
        void DeleteElement(int layer);
        void DeleteAllElements();
        void MoveElementUp();
        void MoveElementDown();
    }
}
