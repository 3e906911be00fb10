/*
 * Keeps one card side's design elements in a list shared with the IDCard control and mirrors them
 * in a ListBox whose top row is the highest layer. Each element's Layer equals its position in
 * IDCardElements, running from 0 to Count-1. Adding, deleting and moving keep that numbering
 * contiguous, and MoveElement relies on it to index the list by layer. Each ListBox row carries
 * its layer as Data, so GetSelectedLayer and GetIndexFromLayer convert between a selected row and
 * a layer. Any change that reorders elements rebuilds the ListBox from the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Syvoto.UniLock.Common.UnilockControls.IDCardDesign;

namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign
{
    public class IDCardContainer : IIDCardContainer
    {
        private readonly ListBox m_ElementListBox;

        public IDCardContainer(IDCard cardControl, ListBox elementListBox)
        {
            IDCardControl = cardControl;

            m_ElementListBox = elementListBox;

            IDCardElements = new List<dbIDCardElement>();

            // The control receives this same list instance, so later adds, removals and reorders
            // made here are visible to it without assigning the list again.
            IDCardControl.ElementList = IDCardElements;
        }

        public IDCard IDCardControl { get; set; }
        public List<dbIDCardElement> IDCardElements { get; set; }
        
        public int GetSelectedIndex()
        {
            return m_ElementListBox.SelectedIndex;
        }

        public int GetSelectedLayer()
        {
            var result = -1;

            if (GetSelectedIndex() >= 0)
            {
                // The row's Data holds the layer number, not the row position: with three
                // elements, the top row (index 0) carries layer 2.
                result = (int)((ComboBoxItemOid)m_ElementListBox.SelectedItem).Data;
            }

            return result;
        }

        public int GetIndexFromLayer(int layer)
        {
            // Linear search over the rows, returning -1 when no row carries the layer.
            var result = -1;
            List<ComboBoxItemOid> items = m_ElementListBox.Items.Cast<ComboBoxItemOid>().ToList();
            for (var i = 0; i < items.Count; i++)
            {
                if (items[i].Data == layer)
                {
                    result = i;
                    break;
                }
            }

            return result;
        }
        
        public void SelectLayer(int layer)
        {
            var index = GetIndexFromLayer(layer);
            // An unknown layer leaves the current selection unchanged.
            if (index >= 0)
                m_ElementListBox.SelectedIndex = index;
        }

        public dbIDCardElement GetSelectedElement()
        {
            dbIDCardElement result = null;
            var layer = GetSelectedLayer();

            if (layer >= 0)
            {
                // Returns null when no row is selected or no element has that layer.
                result = IDCardElements.FirstOrDefault(n => n.Layer == layer);
            }

            return result;
        }

        public void UnselectItem()
        {
            m_ElementListBox.SelectedIndex = -1;
        }

        public void AddElement(dbIDCardElement cardElemet)
        {
            // The new element takes the next free layer, so with layers 0 to 2 present it becomes
            // layer 3 and sits above the others. Its row goes to the top of the ListBox and is
            // selected.
            cardElemet.Layer = IDCardElements.Count;
            IDCardElements.Add(cardElemet);
            m_ElementListBox.Items.Insert(0, new ComboBoxItemOid((uint)cardElemet.Layer, cardElemet.Name));
            m_ElementListBox.SelectedIndex = 0;
        }

        public void DeleteElement(int layer)
        {
            if (IDCardElements.Count > 0)
            {
                var currentElement = 0;
                // Holds the selected row index, not a layer; it is used below to keep the
                // selection on the same row.
                var selectedLayer = m_ElementListBox.SelectedIndex;
                // Removes each element with the given layer and pulls every higher layer down by
                // one, so the numbering stays contiguous. The index only advances when nothing was
                // removed, because RemoveAt shifts the next element into the current slot.
                while (currentElement < IDCardElements.Count)
                {
                    var deletedElement = false;
                    if (IDCardElements[currentElement].Layer == layer)
                    {
                        IDCardElements.RemoveAt(currentElement);
                        deletedElement = true;
                    }
                    else if (IDCardElements[currentElement].Layer > layer)
                    {
                        IDCardElements[currentElement].Layer--;
                    }

                    if (!deletedElement)
                    {
                        currentElement++;
                    }
                }

                FillListboxFromElements();
                IDCardControl.RedrawIDCard();

                // Keeps the same row selected if it still exists, otherwise selects the last row.
                // With four rows and row 3 selected, a delete leaves three rows and selects row 2.
                // An empty list clears the control's selection instead.
                if (m_ElementListBox.Items.Count > 0)
                {
                    if (m_ElementListBox.Items.Count > selectedLayer)
                    {
                        m_ElementListBox.SelectedIndex = selectedLayer;
                    }
                    else
                    {
                        m_ElementListBox.SelectedIndex = m_ElementListBox.Items.Count - 1;
                    }
                }
                else
                {
                    IDCardControl.SelectedElement = null;
                }
            }
        }

        public void DeleteAllElements()
        {
            m_ElementListBox.Items.Clear();
            IDCardElements.Clear();
            IDCardControl.RedrawIDCard();
        }

        public void MoveElementUp()
        {
            MoveElement(true);
        }

        public void MoveElementDown()
        {
            MoveElement(false);
        }

        private void MoveElement(bool up)
        {
            // Moving up raises the layer by one, which moves the row one step toward the top of
            // the ListBox.
            var moveFactor = 1;
            if (!up) moveFactor = -1;
            var selectedIndex = m_ElementListBox.SelectedIndex;
            if (selectedIndex >= 0 && selectedIndex < IDCardElements.Count)
            {
                var layer = GetSelectedLayer();
                // The top or bottom layer cannot move any further, so the call does nothing.
                if (layer + moveFactor < 0 || layer + moveFactor >= IDCardElements.Count)
                    return;
                var element = IDCardElements[layer];
                // Swaps with the neighbour: the neighbour takes the old layer, and the element is
                // removed and reinserted at its new layer. With layers 0 to 3 and layer 1 moved
                // up, the neighbour becomes layer 1 and the element becomes layer 2, so list
                // position still equals layer.
                IDCardElements[layer + moveFactor].Layer -= moveFactor;
                IDCardElements.RemoveAt(layer);
                element.Layer += moveFactor;
                IDCardElements.Insert(element.Layer, element);
                FillListboxFromElements();
                // Rows run in reverse layer order, so the selected row moves by the opposite sign.
                m_ElementListBox.SelectedIndex = selectedIndex - moveFactor;
            }
        }

        private void FillListboxFromElements()
        {
            m_ElementListBox.Items.Clear();
            // Inserting each element at row 0 in ascending layer order leaves the highest layer at
            // the top.
            foreach (var element in IDCardElements.OrderBy(n => n.Layer).ToList())
            {
                m_ElementListBox.Items.Insert(0, new ComboBoxItemOid((uint)element.Layer, element.Name));
            }
        }
    }
}
