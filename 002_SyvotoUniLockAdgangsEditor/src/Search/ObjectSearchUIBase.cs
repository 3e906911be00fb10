using System;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.AdgangsEditor.Search
{
    public partial class ObjectSearchUIBase : Form
    {
        /// <summary>
        /// Derived classes must set this before any method here runs, since it is used without a
        /// null check.
        /// </summary>
        protected ObjectBase m_ParentForm;
        /// <summary>
        /// Søgeresultatet. Se metoden PopulateSearchResult.
        /// Fx. kan søgeresultatet bestå af en liste med brugere til fortsat behandling i.
        /// </summary>
        public dbOIDDictionary m_SearchResult;
        public ObjectSearchUIBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Denne metode skal kaldes i afledte klasser ved et endeligt søgeresultat og forinden form lukkes.
        /// Den viser dialogen med alle objekter. Pil knapperne i søgeveduet benyttes til at vise objekterne 
        /// et for et. Findes der et søgeresultat, bliver dialogen også synlig til at søge på.
        /// </summary>
        /// <returns>True, hvis metoden kunne fuldføres.</returns>
        protected bool PopulateSearchResult()
        {
            // On false the result list is left untouched and nothing is populated.
            if (!m_ParentForm.SelectObjectListSearchTab())
            { // Fejl i populeringen af ListView eller der er ingen søgeresultat
                return false;
            }
            m_ParentForm.PopulateObjectListSearch(m_SearchResult);
            m_ParentForm.AdjustObjectIndicatorStatusBar();
            btClose.Select();
            return true;
        }
        protected void PasteToTextBox(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                var tb = sender as TextBox;
                if (tb != null && Clipboard.ContainsText())
                {
                    tb.Text = Clipboard.GetText();
                    // Replaces the whole text rather than inserting at the caret. The clipboard is
                    // then emptied, so a second Ctrl+V finds no text.
                    Clipboard.Clear();
                }
            }
        }

        protected void UpdateSearchResult()
        {
            // The designer hides this label until a search has produced results.
            lbSearchResultNofM.Visible = true; 
            m_ParentForm.SelectObjectSearch(ObjectBase.ObjectSelection.First);
        }

        protected void UpdateSearchForm()
        {
            SetSearchResultNofM();
        }

        private void UiOnNextOrPreviusResult(object sender, EventArgs e)
        {
            var bt = sender as Button;
            if (bt != null)
            {
                // Both buttons share this handler and are told apart by Name.
                if (bt.Name == btPreviousResult.Name)
                {
                    m_ParentForm.SelectObjectSearch(ObjectBase.ObjectSelection.Previous);
                }
                else if (bt.Name == btNextResult.Name)
                {
                    m_ParentForm.SelectObjectSearch(ObjectBase.ObjectSelection.Next);
                }
            }
        }

        private void UiOnCloseClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Viser teksten N af M for uddeling fra søgning - hvis der er noget.
        /// </summary>
        private void SetSearchResultNofM()
        {
            // One result that is not selected yet (index below zero) keeps the buttons on, so that
            // result can still be reached.
            btPreviousResult.Enabled = btNextResult.Enabled = (m_ParentForm.ObjectListSearchCount == 1 &&
                                                               m_ParentForm.ObjectListSearchCurrentIndex < 0) ||
                                                              (m_ParentForm.ObjectListSearchCount > 1);

            if (m_SearchResult == null || m_SearchResult.Elements.Count == 0)
            { // Tilstant - ingen søgeresultat
                lbSearchResultNofM.Text = string.Format(Common.UnilockCommonResources.UnilockResources.Search_NoNobjects);
            }
            else
            {
                // The shown index is one-based. A dash stands in while nothing is selected.
                var index = m_ParentForm.ObjectListSearchCurrentIndex >= 0 ? (m_ParentForm.ObjectListSearchCurrentIndex + 1).ToString() : char.ConvertFromUtf32(0x2013);
                lbSearchResultNofM.Text = string.Format(Common.UnilockCommonResources.UnilockResources.ObjectSearchUIBase_ShowNofMObjects,
                index, 
                m_ParentForm.ObjectListSearchCount,
                m_ParentForm.Text);
            }
            CenterSearchText(lbSearchResultNofM.Text);
        }

        private void CenterSearchText(string centerText)
        {
        
        // Label AutoSize is on, so its width already fits the text just set. For a 144-wide label:
        // 7 + (447 - 144) / 2 = 158.
        lbSearchResultNofM.Location = new System.Drawing.Point(gbSearchResults.Location.X + (gbSearchResults.Width - lbSearchResultNofM.Width)/2, lbSearchResultNofM.Location.Y);

    }
    }
}
