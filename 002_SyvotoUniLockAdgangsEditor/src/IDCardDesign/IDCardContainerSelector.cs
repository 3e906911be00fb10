/*
 * Holds the front and back containers of an ID card, tracks which side is active through
 * FrontSelected, and copies the selected element from one side to the other. Setting FrontSelected
 * also updates SelectedCard, so the constructor sets it through the property in order to start on
 * the front.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign
{
    public class IDCardContainerSelector : IIDCardContainerSelector
    {
        private bool m_FrontSelected;
        private readonly IIDCardContainer m_IDCardFront;
        private readonly IIDCardContainer m_IDCardBack;

        public IDCardContainerSelector(IIDCardContainer idCardFront, IIDCardContainer idCardBack)
        {
            m_IDCardFront = idCardFront;
            m_IDCardBack = idCardBack;
            FrontSelected = true;
        }

        public IIDCardContainer SelectedCard { get; private set; }

        public bool FrontSelected
        {
            get => m_FrontSelected;
            set
            {
                m_FrontSelected = value;
                SelectedCard = m_FrontSelected ? m_IDCardFront : m_IDCardBack;
            }
        }

        /// <summary>
        /// Clears both sides and drops each control's selected element, since
        /// IDCardContainer.DeleteAllElements leaves that selection set.
        /// </summary>
        public void DeleteAllElements()
        {
            m_IDCardBack.DeleteAllElements();
            m_IDCardFront.DeleteAllElements();
            m_IDCardBack.IDCardControl.SelectedElement = null;
            m_IDCardFront.IDCardControl.SelectedElement = null;
        }

        public void CopySelectedElementToBack()
        {
            CopySelectedElement(m_IDCardFront, m_IDCardBack);
        }

        public void CopySelectedElementToFront()
        {
            CopySelectedElement(m_IDCardBack, m_IDCardFront);
        }

        private void CopySelectedElement(IIDCardContainer source, IIDCardContainer destination)
        {
            var srcElement = source.GetSelectedElement();
            if (srcElement != null)
            {
                var destElement = CloneElement(srcElement);
                // An element of a type that CloneElement does not recognise is not copied.
                if (destElement == null)
                {
                    return;
                }
                // Switches the active side to the destination, so copying from the back selects
                // the front. Back is set after this step so that it matches the destination side.
                FrontSelected = source == m_IDCardBack;
                source.UnselectItem();
                destElement.Back = !FrontSelected;
                // AddElement gives the copy the destination's top layer and selects it.
                destination.AddElement(destElement);
                destination.IDCardControl.RedrawIDCard();
            }
        }

        /// <summary>
        /// Only text, picture and graphics elements are cloned; any other type returns null.
        /// </summary>
        private dbIDCardElement CloneElement(dbIDCardElement originalElement)
        {
            dbIDCardElement newElement = null;
            if (originalElement is dbIDCardText)
            {
                newElement = (dbIDCardText) originalElement.Clone();
            }
            else if (originalElement is dbIDCardPicture)
            {
                newElement = (dbIDCardPicture) originalElement.Clone();
            }
            else if (originalElement is dbIDCardGraphics)
            {
                newElement = (dbIDCardGraphics) originalElement.Clone();
            }
            return newElement;
        }
    }
}
