/*
 * Writes one person from the old database into the XML import file and logs the result. The file
 * also holds the form's designer layout, the log colours and a small settings holder.
 * StorePersonInXml takes the person and its lists of user data, keys, validity periods, group
 * rights and door rights. It writes them as child sections of one Person element through the
 * shared m_TextWriter, which must already be open. It returns a log item numbered by the shared
 * m_IdCounterXml, and adds to m_Fejl for each person that fails. InitializeComponent builds a
 * hidden toolbar and a log list view above a status strip with a progress bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Data;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor
{
	public partial class DatabaseImport : _UIBaseWithMinimumSize, IPositionedForm, IULForm
	{
		/// <summary>
		/// Returns an error log item for a cancelled import, a missing name or an exception in any
		/// section, and otherwise an ok item. Each list is used with Any() and no null check, so
		/// all five must be non-null. An empty list only drops its section.
		/// </summary>
		private Common.Types.LogFile.LogFileItemData StorePersonInXml(dbPerson person,
																		List<(string Key, string Value)> personStamdata,
																		List<dbNoegle> personKeyList,
																		List<dbGyldighedsPeriode> personValidityPeriods,
																		List<dbPersonGruppe> personGroupAccessRights,
																		List<dbPersonDirectAccessRight> personDirectAccessRights)
		{
			// The counter goes up before the checks below, so cancelled and nameless persons also
			// get an id. Log ids therefore stay one per call.
			m_IdCounterXml++;

			// A cancel is checked before anything is written, so a cancelled person leaves no
			// Person element in the file.
			if (!Running)
			{
				m_Fejl++;

				return LogFileItemData.ObjectCreateError(m_IdCounterXml,
														DateTime.Now,
														UniLockObjectType.Person,
														person.ObjectName,
														m_ImportTargetDescription,
														UnilockResources.LOG_FUNCTION_IMPORT_CANCELLED_BY_OPERATOR);
			}

			// The name is required because it is written as the IdentificationField below.
			if (string.IsNullOrEmpty(person.ObjectName))
			{
				m_Fejl++;

				return LogFileItemData.ObjectCreateError(m_IdCounterXml,
														DateTime.Now,
														UniLockObjectType.Person,
														person.ObjectName,
														m_ImportTargetDescription,
														UnilockResources.LOG_FUNCTION_OBJECT_NAME_MISSING);
			}

			// With a non-empty first argument this opens the Person element and leaves it open.
			// The matching end is written after the try/catch, so that end runs even when a
			// section throws.
			InsertAttribute("Person", "Name", "Value", person.ObjectName);
			// These calls pass an empty first argument, so they open no element and write into the
			// Person element opened just above.
			InsertAttribute(String.Empty, "Mode", "Value", "Create");
			InsertAttribute(String.Empty, "IdentificationField", "Value", "Name");

			// True while a section element is open. The catch then closes that section before the
			// Person element is closed, keeping the XML nesting balanced. At most one section is
			// open at a time, because each is closed before the next opens.
			bool nestedOpen = false;
			// Keeps the caught exception so that the error log item is built only after the Person
			// element is closed.
			Exception exportError = null;

			try
			{
                // Only written as the Enabled attribute of PeriodsOfValidity, so a person with no
                // periods has no validity setting in the file.
                bool validityActivated;

                // An empty UserData element is never written. Empty lists for the other sections
                // are skipped the same way.
                if (personStamdata.Any())
				{
					//UserData
					m_TextWriter.WriteStartElement("UserData");
					nestedOpen = true;

					for (int i = 0; i < personStamdata.Count(); i++)
					{
						// Each pair becomes one UserField element with ID and Value attributes,
						// written in list order.
						InsertAttributesAndValues(String.Empty, "UserField", new[] { "ID", personStamdata[i].Key.ToString(), "Value", personStamdata[i].Value });
					}

					m_TextWriter.WriteEndElement();
					nestedOpen = false;
				}

				//Keys
				if (personKeyList.Any())
				{
					// The Normal key wins when both keys are active. If neither is active, the
					// value stays None, even when keys exist.
					KeyActiveNumber activeKeyNumber = KeyActiveNumber.None;
					// GetKeyFromList returns the first match, so when a number appears twice only
					// the first Normal key and the first Backup key are written.
					dbNoegle normAKey = GetKeyFromList(personKeyList, SqlKeyNumber.Normal);
					dbNoegle backUpKey = GetKeyFromList(personKeyList, SqlKeyNumber.Backup);

					if (normAKey != null && normAKey.Aktiv)
					{
						activeKeyNumber = KeyActiveNumber.Normal;
					}
					else if (backUpKey != null && backUpKey.Aktiv)
					{
						activeKeyNumber = KeyActiveNumber.Backup;
					}

					// Opens the Keys element, which is closed after the PIN code. The PIN code is
					// therefore written only when the person has at least one key.
					InsertAttribute("Keys", "ActiveKey", "Value", activeKeyNumber.ToString());
					nestedOpen = true;

					if (normAKey != null)
					{
						// The stored key type is cast to byte and mapped to a type name by
						// GetKeyTypeNameFromOldID before it is written.
						InsertAttributesAndValues(string.Empty, "NormalKey", new[] { "Text", normAKey.NoegleTekst, "KeyData", normAKey.NoegleData, "Type", GetKeyTypeNameFromOldID((byte)normAKey.NoegleType) });
					}

					if (backUpKey != null)
					{
						InsertAttributesAndValues(string.Empty, "BackupKey", new[] { "Text", backUpKey.NoegleTekst, "KeyData", backUpKey.NoegleData, "Type", GetKeyTypeNameFromOldID((byte)backUpKey.NoegleType) });
					}

					// The PIN code is written once per person inside Keys, whichever keys exist.
					InsertAttributesAndValues(string.Empty, "PINCode", new[] { "Value", person.PINKode.ToString() });

					m_TextWriter.WriteEndElement();
					nestedOpen = false;
				}

				//Gyldighedstyring og perioder
				validityActivated = (person.GyldighedsStyring == ValidityValues.Aktiveret);

				if (personValidityPeriods.Any())
				{
					// Opens PeriodsOfValidity with the Enabled attribute. It is closed after the
					// periods loop.
					InsertAttributesAndValues("PeriodsOfValidity", String.Empty, new[] { "Enabled", validityActivated.ToString() });
					nestedOpen = true;

					foreach (dbGyldighedsPeriode period in personValidityPeriods)
					{
						InsertAttributesAndValues(String.Empty, "PeriodOfValidity", new[] { "From", FormatUtils.FormatTime_XSD(period.FromDateTime), "To", FormatUtils.FormatTime_XSD(period.ToDateTime) });
					}

					m_TextWriter.WriteEndElement();
					nestedOpen = false;
				}

				//Personens direkte, og gruppeadgange
				if (personGroupAccessRights.Any())
				{
					m_TextWriter.WriteStartElement("GroupAccessRights");
					nestedOpen = true;

					foreach (dbPersonGruppe group in personGroupAccessRights)
					{
						// Only the group OID is taken from the record, and the written name is
						// whatever the lookup returns for it.
						InsertAttribute(string.Empty, "Group", "Name", GetPersonGroupAccessRightNameFromOid(group.OID));
					}

					m_TextWriter.WriteEndElement();
					nestedOpen = false;
				}

				if (personDirectAccessRights.Any())
				{

					m_TextWriter.WriteStartElement("DoorAccessRights");
					nestedOpen = true;

					foreach (dbPersonDirectAccessRight access in personDirectAccessRights)
					{
						string timetableName = GetTimetableNameFromOid(access.TimeTableOid);

						// A door right with no resolvable timetable name is exported with the
						// timetable "[Always]".
						if (string.IsNullOrEmpty(timetableName))
						{
							timetableName = "[Always]";
						}

						// The door name comes from the control point OID, with no fallback, unlike
						// the timetable name above.
						InsertAttributesAndValues(string.Empty, "Door", new[] { "Name", GetKpunktNameFromOid(access.ControlPointOid), "TimeTable", timetableName });
					}

					m_TextWriter.WriteEndElement();
					nestedOpen = false;
				}

				// A null note writes no Note element, but an empty string still writes one.
				if (person.Note != null)
				{
					InsertAttribute(string.Empty, "Note", "Value", person.Note);
				}

				// The creator is written as its numeric enum value, not its name.
				InsertAttribute(string.Empty, "ProgramCreator", "Value", ((int)person.ProgramCreator).ToString());
				// OperatorCreator is written through ToString, not as a numeric cast like
				// ProgramCreator.
				InsertAttribute(string.Empty, "OperatorCreator", "Value", person.OperatorCreator.ToString());
			}
			catch (Exception e)
			{
				// Exceptions are traced. Any open section element is closed here and the person
				// is logged as an error after the Person element is closed.
				Trace.TraceInformation("Exception of type in StorePersonInXML():{0}", e.GetType());

				// Only the exception type is traced for the outer exception. Its message reaches
				// the log item below, and an inner message is traced here.
				if (e.InnerException != null)
				{
					Trace.TraceInformation("Exception in :{0}", e.InnerException.Message);
				}

				// Example: a throw while the NormalKey element is written, after Keys was opened,
				// closes Keys here. The Person element is then closed below, so the file stays
				// well-formed.
				if (nestedOpen)
				{
					m_TextWriter.WriteEndElement();
				}

				exportError = e;
			}

			// Closes the Person element opened by the first InsertAttribute call. It sits outside
			// the try so the element is closed on both the normal and the exception path.
			m_TextWriter.WriteEndElement();

			// A person that failed part way still leaves a partial Person element in the file, and
			// it counts as one error.
			if (exportError != null)
			{
				m_Fejl++;

				return LogFileItemData.ObjectCreateError(m_IdCounterXml,
														DateTime.Now,
														UniLockObjectType.Person,
														person.ObjectName,
														m_ImportTargetDescription,
														exportError.Message);
			}

			// On success m_Fejl is unchanged, and the item carries the same id taken at the start.
			return LogFileItemData.ObjectCreateOk(m_IdCounterXml,
				DateTime.Now,
				UniLockObjectType.Person,
				person.ObjectName,
				m_ImportTargetDescription);
		}

		/// <summary>
		/// Returns the first key whose NoegleNummer equals the given number. It returns null for a
		/// null list or when no key matches.
		/// </summary>
		private dbNoegle GetKeyFromList(List<dbNoegle> personKeyList, SqlKeyNumber keyNumber)
		{
			dbNoegle key = null;

			if (personKeyList != null)
			{
				// The enum is cast to int for the comparison, so the match depends on the enum's
				// numeric value equalling NoegleNummer.
				key = personKeyList.FirstOrDefault(k => k.NoegleNummer == (int)keyNumber);
			}

			return key;
		}

        #region Designteams kode: Forms Designer, generated code


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit dispose, then lets
            // the base form release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DatabaseImport));
            openFileDialogImportDatabase = new OpenFileDialog();
            splitContainer1 = new SplitContainer();
            toolStrip1 = new ToolStrip();
            tbtnOpen = new ToolStripButton();
            tbtnRefresh = new ToolStripButton();
            tbtPrint = new ToolStripButton();
            printableListView1 = new PrintableListView();
            columnHeaderLinie = new ColumnHeader();
            columnHeaderTime = new ColumnHeader();
            columnHeaderType = new ColumnHeader();
            columnHeaderFunction = new ColumnHeader();
            columnHeaderName = new ColumnHeader();
            columnHeaderResult = new ColumnHeader();
            statusStrip1 = new StatusStrip();
            ULImportToolStripStatusLabel = new ToolStripStatusLabel();
            ULImportToolStripProgressBar = new ToolStripProgressBar();
            toolStripContainer1 = new ToolStripContainer();
            ((ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            toolStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            toolStripContainer1.ContentPanel.SuspendLayout();
            toolStripContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // openFileDialogImportDatabase
            // 
            openFileDialogImportDatabase.Filter = "Microsoft Office Access|*.mdb|XML|*.xml|Alle filer|*.*";
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(toolStrip1);
            splitContainer1.Panel1MinSize = 10;
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(printableListView1);
            splitContainer1.Size = new System.Drawing.Size(1016, 544);
            splitContainer1.SplitterDistance = 24;
            splitContainer1.SplitterWidth = 1;
            splitContainer1.TabIndex = 4;
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] { tbtnOpen, tbtnRefresh, tbtPrint });
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(1016, 25);
            toolStrip1.TabIndex = 4;
            toolStrip1.Text = "toolStrip1";
            toolStrip1.Visible = false;
            // 
            // tbtnOpen
            // 
            tbtnOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtnOpen.Image = Properties.Resources.Open_File_or_Folder_16_n_p;
            tbtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtnOpen.Name = "tbtnOpen";
            tbtnOpen.Size = new System.Drawing.Size(23, 22);
            tbtnOpen.Text = "Open";
            tbtnOpen.ToolTipText = "Vælg fil der skal importeres";
            // 
            // tbtnRefresh
            // 
            tbtnRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtnRefresh.Image = Properties.Resources.IMG153_Rotate_CW_Blue_16_n_p_16x16;
            tbtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtnRefresh.Name = "tbtnRefresh";
            tbtnRefresh.Size = new System.Drawing.Size(23, 22);
            tbtnRefresh.Text = "toolStripButton2";
            tbtnRefresh.ToolTipText = "Slet listen";
            tbtnRefresh.Click += ToolStripButtonEraseListViewClick;
            // 
            // tbtPrint
            // 
            tbtPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtPrint.Image = Properties.Resources.IMG153_Printer_16_n_p_16x16;
            tbtPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtPrint.Name = "tbtPrint";
            tbtPrint.Size = new System.Drawing.Size(23, 22);
            tbtPrint.Text = "Print";
            tbtPrint.Click += ToolStripButtonPrintClick;
            // 
            // printableListView1
            // 
            printableListView1.BorderStyle = BorderStyle.FixedSingle;
            printableListView1.Columns.AddRange(new ColumnHeader[] { columnHeaderLinie, columnHeaderTime, columnHeaderType, columnHeaderFunction, columnHeaderName, columnHeaderResult });
            printableListView1.Dock = DockStyle.Fill;
            printableListView1.FitToPage = false;
            printableListView1.FullRowSelect = true;
            printableListView1.GridLines = true;
            printableListView1.HideSelection = false;
            printableListView1.Location = new System.Drawing.Point(0, 0);
            printableListView1.Name = "printableListView1";
            printableListView1.Size = new System.Drawing.Size(1016, 519);
            printableListView1.TabIndex = 1;
            printableListView1.Title = "";
            printableListView1.UseCompatibleStateImageBehavior = false;
            printableListView1.View = View.Details;
            // 
            // columnHeaderLinie
            // 
            columnHeaderLinie.Text = "Linie";
            columnHeaderLinie.Width = 48;
            // 
            // columnHeaderTime
            // 
            columnHeaderTime.Text = "Tidspunkt";
            columnHeaderTime.Width = 136;
            // 
            // columnHeaderType
            // 
            columnHeaderType.Text = "Type";
            columnHeaderType.Width = 136;
            // 
            // columnHeaderFunction
            // 
            columnHeaderFunction.Text = "Funktion";
            columnHeaderFunction.Width = 160;
            // 
            // columnHeaderName
            // 
            columnHeaderName.Text = "Navn";
            columnHeaderName.Width = 176;
            // 
            // columnHeaderResult
            // 
            columnHeaderResult.Text = "Resultat";
            columnHeaderResult.Width = 342;
            // 
            // statusStrip1
            // 
            statusStrip1.Dock = DockStyle.None;
            statusStrip1.Items.AddRange(new ToolStripItem[] { ULImportToolStripStatusLabel, ULImportToolStripProgressBar });
            statusStrip1.Location = new System.Drawing.Point(0, 0);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(1016, 22);
            statusStrip1.TabIndex = 1;
            statusStrip1.Text = "statusStrip1";
            // 
            // ULImportToolStripStatusLabel
            // 
            ULImportToolStripStatusLabel.Margin = new System.Windows.Forms.Padding(1, 3, 1, 2);
            ULImportToolStripStatusLabel.Name = "ULImportToolStripStatusLabel";
            ULImportToolStripStatusLabel.Size = new System.Drawing.Size(888, 17);
            ULImportToolStripStatusLabel.Spring = true;
            ULImportToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ULImportToolStripProgressBar
            // 
            ULImportToolStripProgressBar.Alignment = ToolStripItemAlignment.Right;
            ULImportToolStripProgressBar.Margin = new System.Windows.Forms.Padding(1, 3, 10, 3);
            ULImportToolStripProgressBar.Name = "ULImportToolStripProgressBar";
            ULImportToolStripProgressBar.Size = new System.Drawing.Size(100, 16);
            ULImportToolStripProgressBar.Step = 20;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            toolStripContainer1.BottomToolStripPanel.Controls.Add(statusStrip1);
            // 
            // toolStripContainer1.ContentPanel
            // 
            toolStripContainer1.ContentPanel.AutoScroll = true;
            toolStripContainer1.ContentPanel.Controls.Add(splitContainer1);
            toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1016, 544);
            toolStripContainer1.Dock = DockStyle.Fill;
            toolStripContainer1.LeftToolStripPanelVisible = false;
            toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            toolStripContainer1.Name = "toolStripContainer1";
            toolStripContainer1.RightToolStripPanelVisible = false;
            toolStripContainer1.Size = new System.Drawing.Size(1016, 566);
            toolStripContainer1.TabIndex = 5;
            toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            toolStripContainer1.TopToolStripPanelVisible = false;
            // 
            // DatabaseImport
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1016, 566);
            Controls.Add(toolStripContainer1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DatabaseImport";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "UniLock";
            FormClosing += DatabaseImportFormClosing;
            FormClosed += DatabaseImportFormClosed;
            Load += OnLoad;
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            toolStripContainer1.BottomToolStripPanel.PerformLayout();
            toolStripContainer1.ContentPanel.ResumeLayout(false);
            toolStripContainer1.ResumeLayout(false);
            toolStripContainer1.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Text colours for the kinds of lines in the log list.
        /// </summary>
        private static readonly System.Drawing.Color LOG_COLOR_NORMAL = System.Drawing.Color.Black;
        private static readonly System.Drawing.Color LOG_COLOR_PARAGRAPH = System.Drawing.Color.Blue;
        private static readonly System.Drawing.Color LOG_COLOR_SUMMARY = System.Drawing.Color.Green;
        private static readonly System.Drawing.Color LOG_COLOR_WARNING = System.Drawing.Color.DarkViolet;
        private static readonly System.Drawing.Color LOG_COLOR_ERROR = System.Drawing.Color.Red;

        /// <summary>
        /// Holds a control point index together with its timetable OID and log enabling flag index.
        /// The values are set only in the constructor.
        /// </summary>
        private class ControlpointLogSetting
        {
            internal ControlpointLogSetting(ushort index, uint timeTableOid, byte logEnablingFlagIndex)
            {
                Index = index;
                TimeTableOid = timeTableOid;
                LogEnablingFlagIndex = logEnablingFlagIndex;
            }

            internal ushort Index { get; private set; }

            internal uint TimeTableOid { get; private set; }

            internal byte LogEnablingFlagIndex { get; private set; }
        }
	}
}
