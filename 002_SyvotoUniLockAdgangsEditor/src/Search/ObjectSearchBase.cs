/*
 * Search dialog that looks up persisted objects of the same type as the parent form that opened
 * it. Init takes the object type from the parent form's Tag, fills the captions and subscribes to
 * the parent's UpdateSearchForm event. The search button, or Enter in a non-empty text box, sends
 * the text to the data service, which writes its hits into the inherited m_SearchResult. The
 * inherited PopulateSearchResult and UpdateSearchResult then display those hits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.Search
{
    public class ObjectSearchBase : ObjectSearchUIBase
    {
        private UniLockObjectType m_ParentType;
        private IContainer components;
        private GroupBox gbSearch;
        private Button btSearch;
        private TextBox tbSearchFor;
        private Label lbSearch2;
        private Label lbSearch1;

        public ObjectSearchBase(ObjectBase parentForm, string searchFields, Icon formIcon)
        {
            InitializeComponent();

            Init(parentForm, searchFields, formIcon);
        }

        /// <summary>
        /// Centres the dialog over its owner, so Owner must be set before the form loads; e.g.
        /// owner X=100, width 800 and dialog width 400 give X = 100 + (800-400)/2 = 300.
        /// </summary>
        private void UiOnFormLoad(object sender, EventArgs e)
        {
            Location = new Point(
                    Owner.Location.X + ((Owner.Width - Width) / 2),
                    Owner.Location.Y + ((Owner.Height - Height) / 2));
        }

        private void UiOnSearchClick(object sender, EventArgs e)
        {
            var updateSearchResults = true;

            // The service writes m_SearchResult through the out parameter whether or not the
            // search reports success.
            var i = ULServiceClient.UniqueInstance.Data.SearchPersistedULObject(m_ParentType, tbSearchFor.Text, out m_SearchResult);
            if (i.IsOk)
            {
                updateSearchResults = PopulateSearchResult();
            }

            // When the search fails, the flag stays true and the display is still refreshed; on
            // success PopulateSearchResult decides whether a refresh is needed.
            if (updateSearchResults)
            {
                UpdateSearchResult();
            }
        }

        /// <summary>
        /// Enter with an empty text box does nothing, but clicking the button searches even on
        /// empty text.
        /// </summary>
        private void UiOnSearchForKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (tbSearchFor.Text != string.Empty)
                {
                    UiOnSearchClick(null, null);
                }
            }
        }

        private void UiOnSearchForKeyDown(object sender, KeyEventArgs e)
        {
            PasteToTextBox(sender, e);
        }

        private void Init(ObjectBase parentForm, string searchFields, Icon formIcon)
        {
            // The parent form's Tag must hold a UniLockObjectType, otherwise this cast throws and
            // the dialog cannot be built.
            m_ParentType = (UniLockObjectType)parentForm.Tag;

            lbSearch1.Text = string.Format(UnilockResources.Search_SearchInFields, searchFields);
            Text = string.Format(UnilockResources.Search_SearhOn, parentForm.Text);
            Icon = formIcon;

            m_ParentForm = parentForm;
            tbSearchFor.Select();
            // Lets the parent form push changes into this dialog through its UpdateSearchForm
            // event.
            m_ParentForm.UpdateSearchForm += UpdateSearchForm;
        }

        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(ObjectSearchBase));
			this.gbSearch = new GroupBox();
			this.btSearch = new Button();
			this.tbSearchFor = new TextBox();
			this.lbSearch2 = new Label();
			this.lbSearch1 = new Label();
			this.gbSearchResults.SuspendLayout();
			this.gbSearch.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.btNextResult, "btNextResult");
			resources.ApplyResources(this.btPreviousResult, "btPreviousResult");
			resources.ApplyResources(this.btClose, "btClose");
			resources.ApplyResources(this.gbSearchResults, "gbSearchResults");
			resources.ApplyResources(this.lbSearchResultNofM, "lbSearchResultNofM");
			resources.ApplyResources(this.gbSearch, "gbSearch");
			this.gbSearch.Controls.Add(this.btSearch);
			this.gbSearch.Controls.Add(this.tbSearchFor);
			this.gbSearch.Controls.Add(this.lbSearch2);
			this.gbSearch.Controls.Add(this.lbSearch1);
			this.gbSearch.Name = "gbSearch";
			this.gbSearch.TabStop = false;
			resources.ApplyResources(this.btSearch, "btSearch");
			this.btSearch.Name = "btSearch";
			this.btSearch.UseVisualStyleBackColor = true;
			this.btSearch.Click += new EventHandler(this.UiOnSearchClick);
			resources.ApplyResources(this.tbSearchFor, "tbSearchFor");
			this.tbSearchFor.Name = "tbSearchFor";
			this.tbSearchFor.KeyDown += new KeyEventHandler(this.UiOnSearchForKeyDown);
			this.tbSearchFor.KeyUp += new KeyEventHandler(this.UiOnSearchForKeyUp);
			resources.ApplyResources(this.lbSearch2, "lbSearch2");
			this.lbSearch2.Name = "lbSearch2";
			resources.ApplyResources(this.lbSearch1, "lbSearch1");
			this.lbSearch1.Name = "lbSearch1";
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = null;
			this.Controls.Add(this.gbSearch);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ObjectSearchBase";
			this.ShowInTaskbar = false;
			this.Load += new EventHandler(this.UiOnFormLoad);
			this.Controls.SetChildIndex(this.btClose, 0);
			this.Controls.SetChildIndex(this.gbSearchResults, 0);
			this.Controls.SetChildIndex(this.gbSearch, 0);
			this.gbSearchResults.ResumeLayout(false);
			this.gbSearchResults.PerformLayout();
			this.gbSearch.ResumeLayout(false);
			this.gbSearch.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
