/*
 * A setup page where the display names of thirteen person master-data fields are edited in Danish
 * or English, with the language picked in a flagged combo box. Names are loaded per culture from
 * the service client when first needed and cached in m_FieldNames. m_FieldNamesCopy holds separate
 * element objects per culture and serves as the baseline that DirtyCheck compares against.
 * CollectForCurrentCulture copies the text boxes back into the current culture's collection, and
 * it must run before the language changes and before comparing or saving. Persist saves every
 * loaded culture and, on success, rebuilds the baseline from the saved values.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.AdgangsEditor.Properties;

#endregion

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
	#region Class SPMasterData : SetupPanelBase

	public class SPMasterData : SetupPanelBase
	{
		#region Constructors

		public SPMasterData(UIBase host)
			: base(host, UniLockObjectType.SetupPageMasterData, null)
		{
			InitializeComponent();
		}

		#endregion

		#region SetupPanelBase Overrides

		/// <summary>
		/// Rebuilds the two combo items on each activation. Item 0 is Danish and item 1 is English,
		/// matching CultureFromIndex.
		/// </summary>
		public override void Activating(bool active)
		{
			cbLanguage.Items.ItemsBase.Clear();
			cbLanguage.ItemHeight = 16;

			Image image = new Bitmap(Resources.flag_denmark_16x16);
			cbLanguage.Items.Add(new ComboxExtended.ComboBoxItem("Dansk",image));

			image = new Bitmap(Resources.flag_united_kingdom_16x16);
			cbLanguage.Items.Add(new ComboxExtended.ComboBoxItem("English",image));

			// Setting the index can raise SelectedIndexChanged, which shows the cached names for
			// that culture or loads them.
			cbLanguage.SelectedIndex = CultureUtils.GetCurrentFieldNameCulture() == FieldNameCulture.EnUS ? 1 : 0;
		}

		public override void Enabling(bool enable = true)
		{
		}

		/// <summary>
		/// Loads the names for the selected culture and shows them. The result is then compared
		/// against a new baseline, so a fresh load reports clean. Any exception is turned into
		/// UniLockDBResult.Error.
		/// </summary>
		public override UniLockDBResult Populate()
		{
			UniLockDBResult result;

			try
			{
				DomPersonMasterFieldNamingCollection fieldNames;
				FieldNameCulture currentCulture = CultureFromIndex(SelectedCultureIndex);
				result = ULServiceClient.UniqueInstance.Data.LoadPersonMasterFieldNaming(out fieldNames, currentCulture);

				if (result.IsOk)
				{
					m_SetupValues.PersonFieldNames = fieldNames;
					// This entry holds the live elements that CollectForCurrentCulture writes
					// into. The shadow collection below uses new element objects, so those edits
					// never reach the baseline.
					m_FieldNames[currentCulture] = new DomPersonMasterFieldNamingCollection(fieldNames.Elements);

					// Now also build our "Copy" Dictionary
					DomPersonMasterFieldNamingCollection thisShadowCollection = new DomPersonMasterFieldNamingCollection();
					foreach (DomPersonMasterFieldNaming domPersonMasterFieldNaming in fieldNames.Elements)
					{
						thisShadowCollection.Elements.Add(new DomPersonMasterFieldNaming(domPersonMasterFieldNaming));
					}

					m_FieldNamesCopy[currentCulture] = thisShadowCollection;

					// ShowStamdata sets IsPopulating, so its text assignments do not run
					// DirtyCheck. The explicit call that follows runs once the boxes are filled.
					ShowStamdata();

					DirtyCheck();
				}
			}
			catch
			{
				result = UniLockDBResult.Error;
			}

			return result;
		}

		public override UniLockDBResult Persist()
		{
			// Stays None when no field name has changed, so a clean page saves nothing.
			UniLockDBResult result = UniLockDBResult.None;

			try
			{
				// Copies pending text box edits into the current culture first, so both the dirty
				// test and the save include them.
				CollectForCurrentCulture();
				if (IsDirty)
				{
					// Every loaded culture is sent, including unchanged ones. The loop stops at
					// the first result that is not ok or empty, leaving later cultures unsaved,
					// and that result is returned.
					foreach (KeyValuePair<FieldNameCulture, DomPersonMasterFieldNamingCollection> fieldNamingCollection in m_FieldNames)
					{
						result = ULServiceClient.UniqueInstance.Data.SavePersonMasterFieldNaming(fieldNamingCollection.Value.Elements, SessionInfo, true, true);
						if (!result.IsOkOrEmptyResult)
						{
							break;
						}
					}
				}
			}
			catch
			{
				result = UniLockDBResult.Error;
			}

			// If all went well, remove the IsDirty tag
			if (result.IsOkOrEmptyResult)
			{
				// Replaces the baseline with new element objects built from the values just saved,
				// so the next DirtyCheck compares against them.
				m_FieldNamesCopy = new Dictionary<FieldNameCulture, DomPersonMasterFieldNamingCollection>();
				foreach (KeyValuePair<FieldNameCulture, DomPersonMasterFieldNamingCollection> fieldNamingCollection in m_FieldNames)
				{
					DomPersonMasterFieldNamingCollection shadowCollection = new DomPersonMasterFieldNamingCollection();
					foreach (DomPersonMasterFieldNaming domPersonMasterFieldNaming in fieldNamingCollection.Value.Elements)
					{
						shadowCollection.Elements.Add(new DomPersonMasterFieldNaming(domPersonMasterFieldNaming));
					}

					m_FieldNamesCopy[fieldNamingCollection.Key] = shadowCollection;
				}
			}

			return result;
		}

		public override void Closing() { }

		/// <summary>
		/// Reloads only on field-naming changes while nothing is being edited here, so pending
		/// local edits are not overwritten. Clearing the cache makes the other culture reload from
		/// the service when selected again.
		/// </summary>
		public override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long objectOid, string objectName)
		{
			if (objectType == UniLockObjectType.PersonMasterFieldNaming && !IsDirty)
			{
				m_FieldNames.Clear();
				Populate();
			}
		}

		/// <summary>
		/// Skipped while IsPopulating, so ShowStamdata's own text assignments do not count as
		/// edits. A culture is dirty if it has no baseline, if one of its fields is missing from
		/// the baseline, or if a name differs under case-sensitive comparison. For example, if
		/// baseline field 3 is "Phone" and the box now reads "Mobile", Equals fails, IsDirty
		/// becomes true and the loop breaks.
		/// </summary>
		protected override void DirtyCheck()
		{
			if (!IsPopulating)
			{
				CollectForCurrentCulture();
				IsDirty = false;

				foreach (KeyValuePair<FieldNameCulture, DomPersonMasterFieldNamingCollection> fieldNamingCollection in m_FieldNames)
				{
					if (m_FieldNamesCopy.TryGetValue(fieldNamingCollection.Key, out var fieldNameCopyCollection))
					{
						foreach (DomPersonMasterFieldNaming domPersonMasterFieldNaming in fieldNamingCollection.Value.Elements)
						{
							if (fieldNameCopyCollection.LookupField(domPersonMasterFieldNaming.FieldNumber, out var strFieldName))
							{
								if (!domPersonMasterFieldNaming.FieldName.Equals(strFieldName))
								{
									IsDirty = true;
								}
							}
							else
							{
								IsDirty = true;
							}
						}
					}
					else
					{
						IsDirty = true;
					}

					if (IsDirty)
					{
						break;
					}
				}
				base.DirtyCheck();
			}
		}

		#endregion

		#region UI Control Events

		/// <summary>
		/// The combo index alone decides the culture used by loading, collecting and showing.
		/// </summary>
		private int SelectedCultureIndex => cbLanguage.SelectedIndex;

		private void UiOnTextChanged(object sender, EventArgs e)
		{
			DirtyCheck();
		}

		#endregion

		#region Language Selection ComboBox

		/// <summary>
		/// A cached culture is shown from m_FieldNames without calling the service; an unseen
		/// culture goes through Populate.
		/// </summary>
		private void cbLanguage_SelectedIndexChanged(object sender, EventArgs e)
		{
			FieldNameCulture currentCulture = CultureFromIndex(SelectedCultureIndex);

			if (m_FieldNames.ContainsKey(currentCulture))
			{
				m_SetupValues.PersonFieldNames = m_FieldNames[currentCulture];
				ShowStamdata();
			}
			else
			{
				Populate();
			}

			// Just trick to ensure we do not trigger stupid change events on focus changes
			if (cbLanguage.Focused)
			{
				textBox_Setup_Stamdata1.Select();
			}
		}

		private void cbLanguage_DropDown(object sender, EventArgs e)
		{
			// We need this lest we lose stuff when going from Dansk to English
			CollectForCurrentCulture();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Writes by position 0 to 12, so the collection must hold at least thirteen elements.
		/// ShowStamdata reads by FieldNumber, so the two agree only when element i carries field
		/// MasterData(i+1). Does nothing if the current culture has not been loaded yet.
		/// </summary>
		private void CollectForCurrentCulture()
		{
			FieldNameCulture currentCulture = CultureFromIndex(SelectedCultureIndex);

			if (m_FieldNames.TryGetValue(currentCulture, out var fieldNamingCollection))
			{
				fieldNamingCollection.Elements[0].FieldName = textBox_Setup_Stamdata1.Text;
				fieldNamingCollection.Elements[1].FieldName = textBox_Setup_Stamdata2.Text;
				fieldNamingCollection.Elements[2].FieldName = textBox_Setup_Stamdata3.Text;
				fieldNamingCollection.Elements[3].FieldName = textBox_Setup_Stamdata4.Text;
				fieldNamingCollection.Elements[4].FieldName = textBox_Setup_Stamdata5.Text;
				fieldNamingCollection.Elements[5].FieldName = textBox_Setup_Stamdata6.Text;
				fieldNamingCollection.Elements[6].FieldName = textBox_Setup_Stamdata7.Text;
				fieldNamingCollection.Elements[7].FieldName = textBox_Setup_Stamdata8.Text;
				fieldNamingCollection.Elements[8].FieldName = textBox_Setup_Stamdata9.Text;
				fieldNamingCollection.Elements[9].FieldName = textBox_Setup_Stamdata10.Text;
				fieldNamingCollection.Elements[10].FieldName = textBox_Setup_Stamdata11.Text;
				fieldNamingCollection.Elements[11].FieldName = textBox_Setup_Stamdata12.Text;
				fieldNamingCollection.Elements[12].FieldName = textBox_Setup_Stamdata13.Text;
			}
		}

		/// <summary>
		/// Any field that LookupField cannot find is shown as an empty string.
		/// </summary>
		private void ShowStamdata()
		{
			IsPopulating = true;
			string fieldName;

			textBox_Setup_Stamdata1.Text =  m_SetupValues.PersonFieldNames.LookupField(MasterDataFieldNumber.MasterData1, out fieldName) ? fieldName : string.Empty;
			textBox_Setup_Stamdata2.Text = m_SetupValues.PersonFieldNames.LookupField(MasterDataFieldNumber.MasterData2, out fieldName) ? fieldName : string.Empty;
			textBox_Setup_Stamdata3.Text = m_SetupValues.PersonFieldNames.LookupField(MasterDataFieldNumber.MasterData3, out fieldName) ? fieldName : string.Empty;
			textBox_Setup_Stamdata4.Text = m_SetupValues.PersonFieldNames.LookupField(MasterDataFieldNumber.MasterData4, out fieldName) ? fieldName : string.Empty;
			textBox_Setup_Stamdata5.Text = m_SetupValues.PersonFieldNames.LookupField(MasterDataFieldNumber.MasterData5, out fieldName) ? fieldName : string.Empty;
			textBox_Setup_Stamdata6.Text = m_SetupValues.PersonFieldNames.LookupField(MasterDataFieldNumber.MasterData6, out fieldName) ? fieldName : string.Empty;
			textBox_Setup_Stamdata7.Text = m_SetupValues.PersonFieldNames.LookupField(MasterDataFieldNumber.MasterData7, out fieldName) ? fieldName : string.Empty;
			textBox_Setup_Stamdata8.Text = m_SetupValues.PersonFieldNames.LookupField(MasterDataFieldNumber.MasterData8, out fieldName) ? fieldName : string.Empty;
			textBox_Setup_Stamdata9.Text = m_SetupValues.PersonFieldNames.LookupField(MasterDataFieldNumber.MasterData9, out fieldName) ? fieldName : string.Empty;
			textBox_Setup_Stamdata10.Text = m_SetupValues.PersonFieldNames.LookupField(MasterDataFieldNumber.MasterData10, out fieldName) ? fieldName : string.Empty;
			textBox_Setup_Stamdata11.Text = m_SetupValues.PersonFieldNames.LookupField(MasterDataFieldNumber.MasterData11, out fieldName) ? fieldName : string.Empty;
			textBox_Setup_Stamdata12.Text = m_SetupValues.PersonFieldNames.LookupField(MasterDataFieldNumber.MasterData12, out fieldName) ? fieldName : string.Empty;
			textBox_Setup_Stamdata13.Text = m_SetupValues.PersonFieldNames.LookupField(MasterDataFieldNumber.MasterData13, out fieldName) ? fieldName : string.Empty;

			IsPopulating = false;
		}

		/// <summary>
		/// Index 1 maps to EnUS; any other value, including -1 when nothing is selected, maps to
		/// DaDk.
		/// </summary>
		private FieldNameCulture CultureFromIndex(int index)
		{
			return index == 1 ? FieldNameCulture.EnUS : FieldNameCulture.DaDk;
		}

		#endregion

		#region Data

		/// <summary>
		/// Per-culture collections edited from the UI and saved by Persist; a culture is present
		/// only after it has been loaded.
		/// </summary>
		readonly Dictionary<FieldNameCulture, DomPersonMasterFieldNamingCollection> m_FieldNames = new Dictionary<FieldNameCulture, DomPersonMasterFieldNamingCollection>();
		/// <summary>
		/// Not readonly, because Persist replaces the whole dictionary after a successful save.
		/// </summary>
		Dictionary<FieldNameCulture, DomPersonMasterFieldNamingCollection> m_FieldNamesCopy = new Dictionary<FieldNameCulture, DomPersonMasterFieldNamingCollection>();

		#endregion

		#region Component Designer generated code

		private IContainer components;
		protected GroupBox groupBox_Setup_Stamdata1;
		protected TextBox textBox_Setup_Stamdata13;
		protected Label label_Setup_Stamdata15;
		protected TextBox textBox_Setup_Stamdata12;
		protected Label label_Setup_Stamdata14;
		private PictureBox pictureBox4;
		protected TextBox textBox_Setup_Stamdata11;
		protected Label label_Setup_Stamdata13;
		protected TextBox textBox_Setup_Stamdata10;
		protected Label label_Setup_Stamdata12;
		protected TextBox textBox_Setup_Stamdata9;
		protected Label label_Setup_Stamdata11;
		protected TextBox textBox_Setup_Stamdata8;
		protected Label label_Setup_Stamdata10;
		protected TextBox textBox_Setup_Stamdata7;
		protected Label label_Setup_Stamdata9;
		protected TextBox textBox_Setup_Stamdata6;
		protected Label label_Setup_Stamdata8;
		protected TextBox textBox_Setup_Stamdata5;
		protected Label label_Setup_Stamdata7;
		protected TextBox textBox_Setup_Stamdata4;
		protected Label label_Setup_Stamdata6;
		protected TextBox textBox_Setup_Stamdata3;
		protected Label label_Setup_Stamdata5;
		protected TextBox textBox_Setup_Stamdata2;
		protected Label label_Setup_Stamdata4;
		protected TextBox textBox_Setup_Stamdata1;
		protected Label label_Setup_Stamdata3;
		protected Label label_Setup_Stamdata1;
		protected Label label_Setup_Stamdata2;
		protected Label MultiLineLabel_Setup_Stamdata1;
		private ComboxExtended.ImagedComboBox cbLanguage;
		private Label label1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// All thirteen text boxes share UiOnTextChanged, so any edit triggers a dirty check. The
		/// combo's DropDown and SelectedIndexChanged handlers drive the collect-then-switch order.
		/// Positions and texts come from the resource file.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SPMasterData));
			this.groupBox_Setup_Stamdata1 = new GroupBox();
			this.cbLanguage = new ComboxExtended.ImagedComboBox();
			this.label1 = new Label();
			this.textBox_Setup_Stamdata13 = new TextBox();
			this.label_Setup_Stamdata15 = new Label();
			this.textBox_Setup_Stamdata12 = new TextBox();
			this.label_Setup_Stamdata14 = new Label();
			this.pictureBox4 = new PictureBox();
			this.textBox_Setup_Stamdata11 = new TextBox();
			this.label_Setup_Stamdata13 = new Label();
			this.textBox_Setup_Stamdata10 = new TextBox();
			this.label_Setup_Stamdata12 = new Label();
			this.textBox_Setup_Stamdata9 = new TextBox();
			this.label_Setup_Stamdata11 = new Label();
			this.textBox_Setup_Stamdata8 = new TextBox();
			this.label_Setup_Stamdata10 = new Label();
			this.textBox_Setup_Stamdata7 = new TextBox();
			this.label_Setup_Stamdata9 = new Label();
			this.textBox_Setup_Stamdata6 = new TextBox();
			this.label_Setup_Stamdata8 = new Label();
			this.textBox_Setup_Stamdata5 = new TextBox();
			this.label_Setup_Stamdata7 = new Label();
			this.textBox_Setup_Stamdata4 = new TextBox();
			this.label_Setup_Stamdata6 = new Label();
			this.textBox_Setup_Stamdata3 = new TextBox();
			this.label_Setup_Stamdata5 = new Label();
			this.textBox_Setup_Stamdata2 = new TextBox();
			this.label_Setup_Stamdata4 = new Label();
			this.textBox_Setup_Stamdata1 = new TextBox();
			this.label_Setup_Stamdata3 = new Label();
			this.label_Setup_Stamdata1 = new Label();
			this.label_Setup_Stamdata2 = new Label();
			this.MultiLineLabel_Setup_Stamdata1 = new Label();
			this.groupBox_Setup_Stamdata1.SuspendLayout();
			((ISupportInitialize)(this.pictureBox4)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox_Setup_Stamdata1
			// 
			this.groupBox_Setup_Stamdata1.Controls.Add(this.cbLanguage);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.label1);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.textBox_Setup_Stamdata13);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.label_Setup_Stamdata15);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.textBox_Setup_Stamdata12);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.label_Setup_Stamdata14);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.pictureBox4);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.textBox_Setup_Stamdata11);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.label_Setup_Stamdata13);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.textBox_Setup_Stamdata10);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.label_Setup_Stamdata12);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.textBox_Setup_Stamdata9);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.label_Setup_Stamdata11);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.textBox_Setup_Stamdata8);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.label_Setup_Stamdata10);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.textBox_Setup_Stamdata7);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.label_Setup_Stamdata9);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.textBox_Setup_Stamdata6);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.label_Setup_Stamdata8);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.textBox_Setup_Stamdata5);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.label_Setup_Stamdata7);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.textBox_Setup_Stamdata4);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.label_Setup_Stamdata6);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.textBox_Setup_Stamdata3);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.label_Setup_Stamdata5);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.textBox_Setup_Stamdata2);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.label_Setup_Stamdata4);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.textBox_Setup_Stamdata1);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.label_Setup_Stamdata3);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.label_Setup_Stamdata1);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.label_Setup_Stamdata2);
			this.groupBox_Setup_Stamdata1.Controls.Add(this.MultiLineLabel_Setup_Stamdata1);
			resources.ApplyResources(this.groupBox_Setup_Stamdata1, "groupBox_Setup_Stamdata1");
			this.groupBox_Setup_Stamdata1.Name = "groupBox_Setup_Stamdata1";
			this.groupBox_Setup_Stamdata1.TabStop = false;
			// 
			// cbLanguage
			// 
			this.cbLanguage.DrawMode = DrawMode.OwnerDrawVariable;
			this.cbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbLanguage.FormattingEnabled = true;
			resources.ApplyResources(this.cbLanguage, "cbLanguage");
			this.cbLanguage.Name = "cbLanguage";
			this.cbLanguage.DropDown += new EventHandler(this.cbLanguage_DropDown);
			this.cbLanguage.SelectedIndexChanged += new EventHandler(this.cbLanguage_SelectedIndexChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// textBox_Setup_Stamdata13
			// 
			resources.ApplyResources(this.textBox_Setup_Stamdata13, "textBox_Setup_Stamdata13");
			this.textBox_Setup_Stamdata13.Name = "textBox_Setup_Stamdata13";
			this.textBox_Setup_Stamdata13.TextChanged += new EventHandler(this.UiOnTextChanged);
			// 
			// label_Setup_Stamdata15
			// 
			resources.ApplyResources(this.label_Setup_Stamdata15, "label_Setup_Stamdata15");
			this.label_Setup_Stamdata15.Name = "label_Setup_Stamdata15";
			// 
			// textBox_Setup_Stamdata12
			// 
			resources.ApplyResources(this.textBox_Setup_Stamdata12, "textBox_Setup_Stamdata12");
			this.textBox_Setup_Stamdata12.Name = "textBox_Setup_Stamdata12";
			this.textBox_Setup_Stamdata12.TextChanged += new EventHandler(this.UiOnTextChanged);
			// 
			// label_Setup_Stamdata14
			// 
			resources.ApplyResources(this.label_Setup_Stamdata14, "label_Setup_Stamdata14");
			this.label_Setup_Stamdata14.Name = "label_Setup_Stamdata14";
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = Resources.IMG153_User_3_32_n_p_32x32;
			resources.ApplyResources(this.pictureBox4, "pictureBox4");
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.TabStop = false;
			// 
			// textBox_Setup_Stamdata11
			// 
			resources.ApplyResources(this.textBox_Setup_Stamdata11, "textBox_Setup_Stamdata11");
			this.textBox_Setup_Stamdata11.Name = "textBox_Setup_Stamdata11";
			this.textBox_Setup_Stamdata11.TextChanged += new EventHandler(this.UiOnTextChanged);
			// 
			// label_Setup_Stamdata13
			// 
			resources.ApplyResources(this.label_Setup_Stamdata13, "label_Setup_Stamdata13");
			this.label_Setup_Stamdata13.Name = "label_Setup_Stamdata13";
			// 
			// textBox_Setup_Stamdata10
			// 
			resources.ApplyResources(this.textBox_Setup_Stamdata10, "textBox_Setup_Stamdata10");
			this.textBox_Setup_Stamdata10.Name = "textBox_Setup_Stamdata10";
			this.textBox_Setup_Stamdata10.TextChanged += new EventHandler(this.UiOnTextChanged);
			// 
			// label_Setup_Stamdata12
			// 
			resources.ApplyResources(this.label_Setup_Stamdata12, "label_Setup_Stamdata12");
			this.label_Setup_Stamdata12.Name = "label_Setup_Stamdata12";
			// 
			// textBox_Setup_Stamdata9
			// 
			resources.ApplyResources(this.textBox_Setup_Stamdata9, "textBox_Setup_Stamdata9");
			this.textBox_Setup_Stamdata9.Name = "textBox_Setup_Stamdata9";
			this.textBox_Setup_Stamdata9.TextChanged += new EventHandler(this.UiOnTextChanged);
			// 
			// label_Setup_Stamdata11
			// 
			resources.ApplyResources(this.label_Setup_Stamdata11, "label_Setup_Stamdata11");
			this.label_Setup_Stamdata11.Name = "label_Setup_Stamdata11";
			// 
			// textBox_Setup_Stamdata8
			// 
			resources.ApplyResources(this.textBox_Setup_Stamdata8, "textBox_Setup_Stamdata8");
			this.textBox_Setup_Stamdata8.Name = "textBox_Setup_Stamdata8";
			this.textBox_Setup_Stamdata8.TextChanged += new EventHandler(this.UiOnTextChanged);
			// 
			// label_Setup_Stamdata10
			// 
			resources.ApplyResources(this.label_Setup_Stamdata10, "label_Setup_Stamdata10");
			this.label_Setup_Stamdata10.Name = "label_Setup_Stamdata10";
			// 
			// textBox_Setup_Stamdata7
			// 
			resources.ApplyResources(this.textBox_Setup_Stamdata7, "textBox_Setup_Stamdata7");
			this.textBox_Setup_Stamdata7.Name = "textBox_Setup_Stamdata7";
			this.textBox_Setup_Stamdata7.TextChanged += new EventHandler(this.UiOnTextChanged);
			// 
			// label_Setup_Stamdata9
			// 
			resources.ApplyResources(this.label_Setup_Stamdata9, "label_Setup_Stamdata9");
			this.label_Setup_Stamdata9.Name = "label_Setup_Stamdata9";
			// 
			// textBox_Setup_Stamdata6
			// 
			resources.ApplyResources(this.textBox_Setup_Stamdata6, "textBox_Setup_Stamdata6");
			this.textBox_Setup_Stamdata6.Name = "textBox_Setup_Stamdata6";
			this.textBox_Setup_Stamdata6.TextChanged += new EventHandler(this.UiOnTextChanged);
			// 
			// label_Setup_Stamdata8
			// 
			resources.ApplyResources(this.label_Setup_Stamdata8, "label_Setup_Stamdata8");
			this.label_Setup_Stamdata8.Name = "label_Setup_Stamdata8";
			// 
			// textBox_Setup_Stamdata5
			// 
			resources.ApplyResources(this.textBox_Setup_Stamdata5, "textBox_Setup_Stamdata5");
			this.textBox_Setup_Stamdata5.Name = "textBox_Setup_Stamdata5";
			this.textBox_Setup_Stamdata5.TextChanged += new EventHandler(this.UiOnTextChanged);
			// 
			// label_Setup_Stamdata7
			// 
			resources.ApplyResources(this.label_Setup_Stamdata7, "label_Setup_Stamdata7");
			this.label_Setup_Stamdata7.Name = "label_Setup_Stamdata7";
			// 
			// textBox_Setup_Stamdata4
			// 
			resources.ApplyResources(this.textBox_Setup_Stamdata4, "textBox_Setup_Stamdata4");
			this.textBox_Setup_Stamdata4.Name = "textBox_Setup_Stamdata4";
			this.textBox_Setup_Stamdata4.TextChanged += new EventHandler(this.UiOnTextChanged);
			// 
			// label_Setup_Stamdata6
			// 
			resources.ApplyResources(this.label_Setup_Stamdata6, "label_Setup_Stamdata6");
			this.label_Setup_Stamdata6.Name = "label_Setup_Stamdata6";
			// 
			// textBox_Setup_Stamdata3
			// 
			resources.ApplyResources(this.textBox_Setup_Stamdata3, "textBox_Setup_Stamdata3");
			this.textBox_Setup_Stamdata3.Name = "textBox_Setup_Stamdata3";
			this.textBox_Setup_Stamdata3.TextChanged += new EventHandler(this.UiOnTextChanged);
			// 
			// label_Setup_Stamdata5
			// 
			resources.ApplyResources(this.label_Setup_Stamdata5, "label_Setup_Stamdata5");
			this.label_Setup_Stamdata5.Name = "label_Setup_Stamdata5";
			// 
			// textBox_Setup_Stamdata2
			// 
			resources.ApplyResources(this.textBox_Setup_Stamdata2, "textBox_Setup_Stamdata2");
			this.textBox_Setup_Stamdata2.Name = "textBox_Setup_Stamdata2";
			this.textBox_Setup_Stamdata2.TextChanged += new EventHandler(this.UiOnTextChanged);
			// 
			// label_Setup_Stamdata4
			// 
			resources.ApplyResources(this.label_Setup_Stamdata4, "label_Setup_Stamdata4");
			this.label_Setup_Stamdata4.Name = "label_Setup_Stamdata4";
			// 
			// textBox_Setup_Stamdata1
			// 
			resources.ApplyResources(this.textBox_Setup_Stamdata1, "textBox_Setup_Stamdata1");
			this.textBox_Setup_Stamdata1.Name = "textBox_Setup_Stamdata1";
			this.textBox_Setup_Stamdata1.TextChanged += new EventHandler(this.UiOnTextChanged);
			// 
			// label_Setup_Stamdata3
			// 
			resources.ApplyResources(this.label_Setup_Stamdata3, "label_Setup_Stamdata3");
			this.label_Setup_Stamdata3.Name = "label_Setup_Stamdata3";
			// 
			// label_Setup_Stamdata1
			// 
			resources.ApplyResources(this.label_Setup_Stamdata1, "label_Setup_Stamdata1");
			this.label_Setup_Stamdata1.Name = "label_Setup_Stamdata1";
			// 
			// label_Setup_Stamdata2
			// 
			resources.ApplyResources(this.label_Setup_Stamdata2, "label_Setup_Stamdata2");
			this.label_Setup_Stamdata2.Name = "label_Setup_Stamdata2";
			// 
			// MultiLineLabel_Setup_Stamdata1
			// 
			this.MultiLineLabel_Setup_Stamdata1.BackColor = Color.Transparent;
			resources.ApplyResources(this.MultiLineLabel_Setup_Stamdata1, "MultiLineLabel_Setup_Stamdata1");
			this.MultiLineLabel_Setup_Stamdata1.Name = "MultiLineLabel_Setup_Stamdata1";
			// 
			// SPMasterData
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.groupBox_Setup_Stamdata1);
			this.Name = "SPMasterData";
			this.groupBox_Setup_Stamdata1.ResumeLayout(false);
			this.groupBox_Setup_Stamdata1.PerformLayout();
			((ISupportInitialize)(this.pictureBox4)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}

	#endregion
}
