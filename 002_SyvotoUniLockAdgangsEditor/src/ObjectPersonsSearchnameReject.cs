/*
 * Shows a fixed-size summary dialog about renaming person search names. Four write-only counters
 * fill read-only boxes in a database information group, and PopulateList fills a two-column grid
 * with old and new search names. Callers set the counters and fill the list before showing the
 * form. The Ok button returns DialogResult.OK and is also the AcceptButton, so Enter closes the
 * dialog too.
 */
namespace Syvoto.UniLock.AdgangsEditor
{
    using Syvoto.SharedLibrary.Win32.API;
    using Syvoto.UniLock.Common.Types;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ObjectPersonsSearchnameReject : UIBase
    {
        private IContainer components;
        protected PictureBox pictureBox_Setup_Personer_Rename_Question;
        protected GroupBox groupBox_Setup_Personer_Rename_Failed1;
        protected Label label_Setup_Personer_Rename_Failed10;
        protected Label label_Setup_Personer_Rename_Failed11;
        protected Label label_Setup_Personer_Rename_Failed12;
        protected Label label_Setup_Personer_Rename_Failed13;
        protected TextBox textBox_Setup_Personer_Rename_Failed10;
        protected TextBox textBox_Setup_Personer_Rename_Failed11;
        protected TextBox textBox_Setup_Personer_Rename_Failed12;
        protected TextBox textBox_Setup_Personer_Rename_Failed13;
        protected DataGridView dataGridView1;
        protected Label label_Setup_Personer_Rename_Failed01;
        protected Button button_Setup_Personer_Rename_Failed_Ok;
        private Label lbCantChange;
        private DataGridViewTextBoxColumn Column_Setup_Personer_Rename_Failed1;
        private DataGridViewTextBoxColumn Column_Setup_Personer_Rename_Failed2;

        public ObjectPersonsSearchnameReject()
        {
         InitializeComponent();
        }



        /// <summary>
        /// Each setter writes the number's ToString() text into its read-only box. A counter that
        /// is never set keeps the designer text "7".
        /// </summary>
        public int numberTotal
        {
            set { textBox_Setup_Personer_Rename_Failed10.Text = value.ToString(); }
        }
        
        public int numberNoNeed
        {
            set { textBox_Setup_Personer_Rename_Failed11.Text = value.ToString(); }
        }

        public int numberPossible
        {
            set { textBox_Setup_Personer_Rename_Failed12.Text = value.ToString(); }
        }
        
        public int numberNotPossible
        {
            set { textBox_Setup_Personer_Rename_Failed13.Text = value.ToString();}
        }

        /// <summary>
        /// Rows are appended to any already in the grid. A list with zero or one entries gets the
        /// singular heading, and two or more get the plural one.
        /// </summary>
        public void PopulateList(List< KeyValuePair<String, String> > data)
        {
            lbCantChange.Text = data.Count > 1 ? AdgangsEditorResources.ObjectPersonSearchNameReject_PersonsCantChange : AdgangsEditorResources.ObjectPersonSearchNameReject_PersonCantChange;
            // Drawing is paused while rows are added so that the grid repaints only once, at
            // ResumeDrawing.
            Win32Window.SuspendDrawing(dataGridView1);
            foreach (KeyValuePair<string, string> search in data)
            {
                // Each pair's Key goes into the old-name column and its Value into the new-name
                // column.
                dataGridView1.Rows.Add(new object[]
                {
                    search.Key,
                    search.Value
                });
            }
            Win32Window.ResumeDrawing(dataGridView1);
        }

        /// <summary>
        /// The container is disposed only on an explicit dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ObjectPersonsSearchnameReject));
            this.label_Setup_Personer_Rename_Failed01 = new Label();
            this.groupBox_Setup_Personer_Rename_Failed1 = new GroupBox();
            this.label_Setup_Personer_Rename_Failed13 = new Label();
            this.label_Setup_Personer_Rename_Failed10 = new Label();
            this.textBox_Setup_Personer_Rename_Failed10 = new TextBox();
            this.textBox_Setup_Personer_Rename_Failed13 = new TextBox();
            this.label_Setup_Personer_Rename_Failed11 = new Label();
            this.textBox_Setup_Personer_Rename_Failed11 = new TextBox();
            this.textBox_Setup_Personer_Rename_Failed12 = new TextBox();
            this.label_Setup_Personer_Rename_Failed12 = new Label();
            this.button_Setup_Personer_Rename_Failed_Ok = new Button();
            this.pictureBox_Setup_Personer_Rename_Question = new PictureBox();
            this.dataGridView1 = new DataGridView();
            this.Column_Setup_Personer_Rename_Failed1 = new DataGridViewTextBoxColumn();
            this.Column_Setup_Personer_Rename_Failed2 = new DataGridViewTextBoxColumn();
            this.lbCantChange = new Label();
            this.groupBox_Setup_Personer_Rename_Failed1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox_Setup_Personer_Rename_Question)).BeginInit();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Setup_Personer_Rename_Failed01
            // 
            this.label_Setup_Personer_Rename_Failed01.AutoSize = true;
            this.label_Setup_Personer_Rename_Failed01.Location = new Point(206, 467);
            this.label_Setup_Personer_Rename_Failed01.Name = "label_Setup_Personer_Rename_Failed01";
            this.label_Setup_Personer_Rename_Failed01.Size = new Size(167, 13);
            this.label_Setup_Personer_Rename_Failed01.TabIndex = 18;
            this.label_Setup_Personer_Rename_Failed01.Text = "Omdøbningen kan ikke foretages!";
            // 
            // groupBox_Setup_Personer_Rename_Failed1
            // 
            this.groupBox_Setup_Personer_Rename_Failed1.Controls.Add(this.label_Setup_Personer_Rename_Failed13);
            this.groupBox_Setup_Personer_Rename_Failed1.Controls.Add(this.label_Setup_Personer_Rename_Failed10);
            this.groupBox_Setup_Personer_Rename_Failed1.Controls.Add(this.textBox_Setup_Personer_Rename_Failed10);
            this.groupBox_Setup_Personer_Rename_Failed1.Controls.Add(this.textBox_Setup_Personer_Rename_Failed13);
            this.groupBox_Setup_Personer_Rename_Failed1.Controls.Add(this.label_Setup_Personer_Rename_Failed11);
            this.groupBox_Setup_Personer_Rename_Failed1.Controls.Add(this.textBox_Setup_Personer_Rename_Failed11);
            this.groupBox_Setup_Personer_Rename_Failed1.Controls.Add(this.textBox_Setup_Personer_Rename_Failed12);
            this.groupBox_Setup_Personer_Rename_Failed1.Controls.Add(this.label_Setup_Personer_Rename_Failed12);
            this.groupBox_Setup_Personer_Rename_Failed1.Location = new Point(57, 17);
            this.groupBox_Setup_Personer_Rename_Failed1.Name = "groupBox_Setup_Personer_Rename_Failed1";
            this.groupBox_Setup_Personer_Rename_Failed1.Size = new Size(299, 111);
            this.groupBox_Setup_Personer_Rename_Failed1.TabIndex = 17;
            this.groupBox_Setup_Personer_Rename_Failed1.TabStop = false;
            this.groupBox_Setup_Personer_Rename_Failed1.Text = "Database information";
            // 
            // label_Setup_Personer_Rename_Failed13
            // 
            this.label_Setup_Personer_Rename_Failed13.AutoSize = true;
            this.label_Setup_Personer_Rename_Failed13.Location = new Point(6, 81);
            this.label_Setup_Personer_Rename_Failed13.Name = "label_Setup_Personer_Rename_Failed13";
            this.label_Setup_Personer_Rename_Failed13.Size = new Size(233, 13);
            this.label_Setup_Personer_Rename_Failed13.TabIndex = 8;
            this.label_Setup_Personer_Rename_Failed13.Text = "Personer der ikke kan få nyt entydigt søgenavn:";
            // 
            // label_Setup_Personer_Rename_Failed10
            // 
            this.label_Setup_Personer_Rename_Failed10.AutoSize = true;
            this.label_Setup_Personer_Rename_Failed10.Location = new Point(6, 27);
            this.label_Setup_Personer_Rename_Failed10.Name = "label_Setup_Personer_Rename_Failed10";
            this.label_Setup_Personer_Rename_Failed10.Size = new Size(129, 13);
            this.label_Setup_Personer_Rename_Failed10.TabIndex = 2;
            this.label_Setup_Personer_Rename_Failed10.Text = "Personer i databasen i alt:";
            // 
            // textBox_Setup_Personer_Rename_Failed10
            // 
            this.textBox_Setup_Personer_Rename_Failed10.BorderStyle = BorderStyle.None;
            this.textBox_Setup_Personer_Rename_Failed10.Location = new Point(242, 27);
            this.textBox_Setup_Personer_Rename_Failed10.Name = "textBox_Setup_Personer_Rename_Failed10";
            this.textBox_Setup_Personer_Rename_Failed10.ReadOnly = true;
            this.textBox_Setup_Personer_Rename_Failed10.Size = new Size(40, 13);
            this.textBox_Setup_Personer_Rename_Failed10.TabIndex = 3;
            this.textBox_Setup_Personer_Rename_Failed10.Text = "7";
            this.textBox_Setup_Personer_Rename_Failed10.TextAlign = HorizontalAlignment.Right;
            // 
            // textBox_Setup_Personer_Rename_Failed13
            // 
            this.textBox_Setup_Personer_Rename_Failed13.BorderStyle = BorderStyle.None;
            this.textBox_Setup_Personer_Rename_Failed13.Location = new Point(242, 81);
            this.textBox_Setup_Personer_Rename_Failed13.Name = "textBox_Setup_Personer_Rename_Failed13";
            this.textBox_Setup_Personer_Rename_Failed13.ReadOnly = true;
            this.textBox_Setup_Personer_Rename_Failed13.Size = new Size(40, 13);
            this.textBox_Setup_Personer_Rename_Failed13.TabIndex = 9;
            this.textBox_Setup_Personer_Rename_Failed13.Text = "7";
            this.textBox_Setup_Personer_Rename_Failed13.TextAlign = HorizontalAlignment.Right;
            // 
            // label_Setup_Personer_Rename_Failed11
            // 
            this.label_Setup_Personer_Rename_Failed11.AutoSize = true;
            this.label_Setup_Personer_Rename_Failed11.Location = new Point(6, 45);
            this.label_Setup_Personer_Rename_Failed11.Name = "label_Setup_Personer_Rename_Failed11";
            this.label_Setup_Personer_Rename_Failed11.Size = new Size(209, 13);
            this.label_Setup_Personer_Rename_Failed11.TabIndex = 4;
            this.label_Setup_Personer_Rename_Failed11.Text = "Personer der ikke skal have nyt søgenavn:";
            // 
            // textBox_Setup_Personer_Rename_Failed11
            // 
            this.textBox_Setup_Personer_Rename_Failed11.BorderStyle = BorderStyle.None;
            this.textBox_Setup_Personer_Rename_Failed11.Location = new Point(242, 45);
            this.textBox_Setup_Personer_Rename_Failed11.Name = "textBox_Setup_Personer_Rename_Failed11";
            this.textBox_Setup_Personer_Rename_Failed11.ReadOnly = true;
            this.textBox_Setup_Personer_Rename_Failed11.Size = new Size(40, 13);
            this.textBox_Setup_Personer_Rename_Failed11.TabIndex = 5;
            this.textBox_Setup_Personer_Rename_Failed11.Text = "7";
            this.textBox_Setup_Personer_Rename_Failed11.TextAlign = HorizontalAlignment.Right;
            // 
            // textBox_Setup_Personer_Rename_Failed12
            // 
            this.textBox_Setup_Personer_Rename_Failed12.BorderStyle = BorderStyle.None;
            this.textBox_Setup_Personer_Rename_Failed12.Location = new Point(242, 63);
            this.textBox_Setup_Personer_Rename_Failed12.Name = "textBox_Setup_Personer_Rename_Failed12";
            this.textBox_Setup_Personer_Rename_Failed12.ReadOnly = true;
            this.textBox_Setup_Personer_Rename_Failed12.Size = new Size(40, 13);
            this.textBox_Setup_Personer_Rename_Failed12.TabIndex = 7;
            this.textBox_Setup_Personer_Rename_Failed12.Text = "7";
            this.textBox_Setup_Personer_Rename_Failed12.TextAlign = HorizontalAlignment.Right;
            // 
            // label_Setup_Personer_Rename_Failed12
            // 
            this.label_Setup_Personer_Rename_Failed12.AutoSize = true;
            this.label_Setup_Personer_Rename_Failed12.Location = new Point(6, 63);
            this.label_Setup_Personer_Rename_Failed12.Name = "label_Setup_Personer_Rename_Failed12";
            this.label_Setup_Personer_Rename_Failed12.Size = new Size(210, 13);
            this.label_Setup_Personer_Rename_Failed12.TabIndex = 6;
            this.label_Setup_Personer_Rename_Failed12.Text = "Personer der kan få nyt entydigt søgenavn:";
            // 
            // button_Setup_Personer_Rename_Failed_Ok
            // 
            this.button_Setup_Personer_Rename_Failed_Ok.DialogResult = DialogResult.OK;
            this.button_Setup_Personer_Rename_Failed_Ok.Location = new Point(252, 496);
            this.button_Setup_Personer_Rename_Failed_Ok.Name = "button_Setup_Personer_Rename_Failed_Ok";
            this.button_Setup_Personer_Rename_Failed_Ok.Size = new Size(75, 23);
            this.button_Setup_Personer_Rename_Failed_Ok.TabIndex = 15;
            this.button_Setup_Personer_Rename_Failed_Ok.Text = "&Ok";
            this.button_Setup_Personer_Rename_Failed_Ok.UseVisualStyleBackColor = true;
            // 
            // pictureBox_Setup_Personer_Rename_Question
            // 
            this.pictureBox_Setup_Personer_Rename_Question.Image = ((Image)(resources.GetObject("pictureBox_Setup_Personer_Rename_Question.Image")));
            this.pictureBox_Setup_Personer_Rename_Question.Location = new Point(12, 22);
            this.pictureBox_Setup_Personer_Rename_Question.Name = "pictureBox_Setup_Personer_Rename_Question";
            this.pictureBox_Setup_Personer_Rename_Question.Size = new Size(39, 38);
            this.pictureBox_Setup_Personer_Rename_Question.TabIndex = 14;
            this.pictureBox_Setup_Personer_Rename_Question.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = SystemColors.Window;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.Column_Setup_Personer_Rename_Failed1,
                this.Column_Setup_Personer_Rename_Failed2});
            this.dataGridView1.Location = new Point(57, 166);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.ScrollBars = ScrollBars.Vertical;
            this.dataGridView1.Size = new Size(504, 286);
            this.dataGridView1.TabIndex = 19;
            // 
            // Column_Setup_Personer_Rename_Failed1
            // 
            this.Column_Setup_Personer_Rename_Failed1.HeaderText = "Gammelt søgenavn";
            this.Column_Setup_Personer_Rename_Failed1.Name = "Column_Setup_Personer_Rename_Failed1";
            this.Column_Setup_Personer_Rename_Failed1.ReadOnly = true;
            this.Column_Setup_Personer_Rename_Failed1.Resizable = DataGridViewTriState.False;
            this.Column_Setup_Personer_Rename_Failed1.Width = 250;
            // 
            // Column_Setup_Personer_Rename_Failed2
            // 
            this.Column_Setup_Personer_Rename_Failed2.HeaderText = "\"Nyt søgenavn\"";
            this.Column_Setup_Personer_Rename_Failed2.Name = "Column_Setup_Personer_Rename_Failed2";
            this.Column_Setup_Personer_Rename_Failed2.ReadOnly = true;
            this.Column_Setup_Personer_Rename_Failed2.Resizable = DataGridViewTriState.False;
            this.Column_Setup_Personer_Rename_Failed2.Width = 250;
            // 
            // lbCantChange
            // 
            this.lbCantChange.AutoSize = true;
            this.lbCantChange.Location = new Point(54, 150);
            this.lbCantChange.Name = "lbCantChange";
            this.lbCantChange.Size = new Size(179, 13);
            this.lbCantChange.TabIndex = 20;
            this.lbCantChange.Text = "Følgende person kan ikke omdøbes:";
            // 
            // ObjectPersonsSearchnameReject
            // 
            this.AcceptButton = this.button_Setup_Personer_Rename_Failed_Ok;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(578, 533);
            this.Controls.Add(this.lbCantChange);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label_Setup_Personer_Rename_Failed01);
            this.Controls.Add(this.groupBox_Setup_Personer_Rename_Failed1);
            this.Controls.Add(this.button_Setup_Personer_Rename_Failed_Ok);
            this.Controls.Add(this.pictureBox_Setup_Personer_Rename_Question);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ObjectPersonsSearchnameReject";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Omdøb søgenavn for oprettede personer";
            this.groupBox_Setup_Personer_Rename_Failed1.ResumeLayout(false);
            this.groupBox_Setup_Personer_Rename_Failed1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox_Setup_Personer_Rename_Question)).EndInit();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
