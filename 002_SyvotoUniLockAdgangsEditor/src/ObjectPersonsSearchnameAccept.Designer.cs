using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor {
    public class ObjectPersonsSearchnameAccept : UIBase {

        private System.ComponentModel.IContainer components;
        public Button button_Setup_Personer_Rename_Accepted_Ja, button_Setup_Personer_Rename_Accepted_Nej;
        public Label label_Setup_Personer_Rename_Accepted01;
        public Label label_Setup_Personer_Rename_Accepted10, label_Setup_Personer_Rename_Accepted11, label_Setup_Personer_Rename_Accepted12, label_Setup_Personer_Rename_Accepted13;
        public GroupBox groupBox_Setup_Personer_Rename_Accepted1;
        public PictureBox pictureBox_Setup_Personer_Rename_Accepted_Question;
        public TextBox textBox_Setup_Personer_Rename_Accepted10, textBox_Setup_Personer_Rename_Accepted11, textBox_Setup_Personer_Rename_Accepted12, textBox_Setup_Personer_Rename_Accepted13;

        public ObjectPersonsSearchnameAccept() {
            InitializeComponent();
        }

        public int numberTotal {
            set { textBox_Setup_Personer_Rename_Accepted10.Text = value.ToString(); }
        }

        public int numberNoNeed {
            set { textBox_Setup_Personer_Rename_Accepted11.Text = value.ToString(); }
        }

        public int numberPossible {
            set { textBox_Setup_Personer_Rename_Accepted12.Text = value.ToString(); }
        }

        public int numberNotPossible {
            set { textBox_Setup_Personer_Rename_Accepted13.Text = value.ToString(); }
        }

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ObjectPersonsSearchnameAccept));
            this.pictureBox_Setup_Personer_Rename_Accepted_Question = new System.Windows.Forms.PictureBox();
            this.label_Setup_Personer_Rename_Accepted10 = new System.Windows.Forms.Label();
            this.textBox_Setup_Personer_Rename_Accepted10 = new System.Windows.Forms.TextBox();
            this.textBox_Setup_Personer_Rename_Accepted11 = new System.Windows.Forms.TextBox();
            this.label_Setup_Personer_Rename_Accepted11 = new System.Windows.Forms.Label();
            this.textBox_Setup_Personer_Rename_Accepted12 = new System.Windows.Forms.TextBox();
            this.label_Setup_Personer_Rename_Accepted12 = new System.Windows.Forms.Label();
            this.textBox_Setup_Personer_Rename_Accepted13 = new System.Windows.Forms.TextBox();
            this.label_Setup_Personer_Rename_Accepted13 = new System.Windows.Forms.Label();
            this.button_Setup_Personer_Rename_Accepted_Ja = new System.Windows.Forms.Button();
            this.button_Setup_Personer_Rename_Accepted_Nej = new System.Windows.Forms.Button();
            this.groupBox_Setup_Personer_Rename_Accepted1 = new System.Windows.Forms.GroupBox();
            this.label_Setup_Personer_Rename_Accepted01 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Setup_Personer_Rename_Accepted_Question)).BeginInit();
            this.groupBox_Setup_Personer_Rename_Accepted1.SuspendLayout();
            this.SuspendLayout();

            // 
            // pictureBox_Setup_Personer_Rename_Accepted_Question
            // 
            this.pictureBox_Setup_Personer_Rename_Accepted_Question.Image =
                ((System.Drawing.Image)(resources.GetObject("pictureBox_Setup_Personer_Rename_Accepted_Question.Image")));
            this.pictureBox_Setup_Personer_Rename_Accepted_Question.Location = new System.Drawing.Point(12, 22);
            this.pictureBox_Setup_Personer_Rename_Accepted_Question.Name = "pictureBox_Setup_Personer_Rename_Accepted_Question";
            this.pictureBox_Setup_Personer_Rename_Accepted_Question.Size = new System.Drawing.Size(39, 38);
            this.pictureBox_Setup_Personer_Rename_Accepted_Question.TabIndex = 1;
            this.pictureBox_Setup_Personer_Rename_Accepted_Question.TabStop = false;
            // 
            // label_Setup_Personer_Rename_Accepted10
            // 
            this.label_Setup_Personer_Rename_Accepted10.AutoSize = true;
            this.label_Setup_Personer_Rename_Accepted10.Location = new System.Drawing.Point(6, 27);
            this.label_Setup_Personer_Rename_Accepted10.Name = "label_Setup_Personer_Rename_Accepted10";
            this.label_Setup_Personer_Rename_Accepted10.Size = new System.Drawing.Size(129, 13);
            this.label_Setup_Personer_Rename_Accepted10.TabIndex = 2;
            this.label_Setup_Personer_Rename_Accepted10.Text = "Personer i databasen i alt:";
            // 
            // textBox_Setup_Personer_Rename_Accepted10
            // 
            this.textBox_Setup_Personer_Rename_Accepted10.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Setup_Personer_Rename_Accepted10.Location = new System.Drawing.Point(242, 27);
            this.textBox_Setup_Personer_Rename_Accepted10.Name = "textBox_Setup_Personer_Rename_Accepted10";
            this.textBox_Setup_Personer_Rename_Accepted10.ReadOnly = true;
            this.textBox_Setup_Personer_Rename_Accepted10.Size = new System.Drawing.Size(40, 13);
            this.textBox_Setup_Personer_Rename_Accepted10.TabIndex = 3;
            this.textBox_Setup_Personer_Rename_Accepted10.Text = "7";
            this.textBox_Setup_Personer_Rename_Accepted10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBox_Setup_Personer_Rename_Accepted11
            // 
            this.textBox_Setup_Personer_Rename_Accepted11.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Setup_Personer_Rename_Accepted11.Location = new System.Drawing.Point(242, 45);
            this.textBox_Setup_Personer_Rename_Accepted11.Name = "textBox_Setup_Personer_Rename_Accepted11";
            this.textBox_Setup_Personer_Rename_Accepted11.ReadOnly = true;
            this.textBox_Setup_Personer_Rename_Accepted11.Size = new System.Drawing.Size(40, 13);
            this.textBox_Setup_Personer_Rename_Accepted11.TabIndex = 5;
            this.textBox_Setup_Personer_Rename_Accepted11.Text = "7";
            this.textBox_Setup_Personer_Rename_Accepted11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label_Setup_Personer_Rename_Accepted11
            // 
            this.label_Setup_Personer_Rename_Accepted11.AutoSize = true;
            this.label_Setup_Personer_Rename_Accepted11.Location = new System.Drawing.Point(6, 45);
            this.label_Setup_Personer_Rename_Accepted11.Name = "label_Setup_Personer_Rename_Accepted11";
            this.label_Setup_Personer_Rename_Accepted11.Size = new System.Drawing.Size(209, 13);
            this.label_Setup_Personer_Rename_Accepted11.TabIndex = 4;
            this.label_Setup_Personer_Rename_Accepted11.Text = "Personer der ikke skal have nyt søgenavn:";
            // 
            // textBox_Setup_Personer_Rename_Accepted12
            // 
            this.textBox_Setup_Personer_Rename_Accepted12.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Setup_Personer_Rename_Accepted12.Location = new System.Drawing.Point(242, 63);
            this.textBox_Setup_Personer_Rename_Accepted12.Name = "textBox_Setup_Personer_Rename_Accepted12";
            this.textBox_Setup_Personer_Rename_Accepted12.ReadOnly = true;
            this.textBox_Setup_Personer_Rename_Accepted12.Size = new System.Drawing.Size(40, 13);
            this.textBox_Setup_Personer_Rename_Accepted12.TabIndex = 7;
            this.textBox_Setup_Personer_Rename_Accepted12.Text = "7";
            this.textBox_Setup_Personer_Rename_Accepted12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label_Setup_Personer_Rename_Accepted12
            // 
            this.label_Setup_Personer_Rename_Accepted12.AutoSize = true;
            this.label_Setup_Personer_Rename_Accepted12.Location = new System.Drawing.Point(6, 63);
            this.label_Setup_Personer_Rename_Accepted12.Name = "label_Setup_Personer_Rename_Accepted12";
            this.label_Setup_Personer_Rename_Accepted12.Size = new System.Drawing.Size(210, 13);
            this.label_Setup_Personer_Rename_Accepted12.TabIndex = 6;
            this.label_Setup_Personer_Rename_Accepted12.Text = "Personer der kan få nyt entydigt søgenavn:";
            // 
            // textBox_Setup_Personer_Rename_Accepted13
            // 
            this.textBox_Setup_Personer_Rename_Accepted13.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Setup_Personer_Rename_Accepted13.Location = new System.Drawing.Point(242, 81);
            this.textBox_Setup_Personer_Rename_Accepted13.Name = "textBox_Setup_Personer_Rename_Accepted13";
            this.textBox_Setup_Personer_Rename_Accepted13.ReadOnly = true;
            this.textBox_Setup_Personer_Rename_Accepted13.Size = new System.Drawing.Size(40, 13);
            this.textBox_Setup_Personer_Rename_Accepted13.TabIndex = 9;
            this.textBox_Setup_Personer_Rename_Accepted13.Text = "7";
            this.textBox_Setup_Personer_Rename_Accepted13.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label_Setup_Personer_Rename_Accepted13
            // 
            this.label_Setup_Personer_Rename_Accepted13.AutoSize = true;
            this.label_Setup_Personer_Rename_Accepted13.Location = new System.Drawing.Point(6, 81);
            this.label_Setup_Personer_Rename_Accepted13.Name = "label_Setup_Personer_Rename_Accepted13";
            this.label_Setup_Personer_Rename_Accepted13.Size = new System.Drawing.Size(233, 13);
            this.label_Setup_Personer_Rename_Accepted13.TabIndex = 8;
            this.label_Setup_Personer_Rename_Accepted13.Text = "Personer der ikke kan få nyt entydigt søgenavn:";
            // 
            // button_Setup_Personer_Rename_Accepted_Ja
            // 
            this.button_Setup_Personer_Rename_Accepted_Ja.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.button_Setup_Personer_Rename_Accepted_Ja.Location = new System.Drawing.Point(110, 186);
            this.button_Setup_Personer_Rename_Accepted_Ja.Name = "button_Setup_Personer_Rename_Accepted_Ja";
            this.button_Setup_Personer_Rename_Accepted_Ja.Size = new System.Drawing.Size(75, 23);
            this.button_Setup_Personer_Rename_Accepted_Ja.TabIndex = 10;
            this.button_Setup_Personer_Rename_Accepted_Ja.Text = "&Ja";
            this.button_Setup_Personer_Rename_Accepted_Ja.UseVisualStyleBackColor = true;
            // 
            // button_Setup_Personer_Rename_Accepted_Nej
            // 
            this.button_Setup_Personer_Rename_Accepted_Nej.DialogResult = System.Windows.Forms.DialogResult.No;
            this.button_Setup_Personer_Rename_Accepted_Nej.Location = new System.Drawing.Point(191, 186);
            this.button_Setup_Personer_Rename_Accepted_Nej.Name = "button_Setup_Personer_Rename_Accepted_Nej";
            this.button_Setup_Personer_Rename_Accepted_Nej.Size = new System.Drawing.Size(75, 23);
            this.button_Setup_Personer_Rename_Accepted_Nej.TabIndex = 11;
            this.button_Setup_Personer_Rename_Accepted_Nej.Text = "&Nej";
            this.button_Setup_Personer_Rename_Accepted_Nej.UseVisualStyleBackColor = true;
            // 
            // groupBox_Setup_Personer_Rename_Accepted1
            // 
            this.groupBox_Setup_Personer_Rename_Accepted1.Controls.Add(this.label_Setup_Personer_Rename_Accepted13);
            this.groupBox_Setup_Personer_Rename_Accepted1.Controls.Add(this.label_Setup_Personer_Rename_Accepted10);
            this.groupBox_Setup_Personer_Rename_Accepted1.Controls.Add(this.textBox_Setup_Personer_Rename_Accepted10);
            this.groupBox_Setup_Personer_Rename_Accepted1.Controls.Add(this.textBox_Setup_Personer_Rename_Accepted13);
            this.groupBox_Setup_Personer_Rename_Accepted1.Controls.Add(this.label_Setup_Personer_Rename_Accepted11);
            this.groupBox_Setup_Personer_Rename_Accepted1.Controls.Add(this.textBox_Setup_Personer_Rename_Accepted11);
            this.groupBox_Setup_Personer_Rename_Accepted1.Controls.Add(this.textBox_Setup_Personer_Rename_Accepted12);
            this.groupBox_Setup_Personer_Rename_Accepted1.Controls.Add(this.label_Setup_Personer_Rename_Accepted12);
            this.groupBox_Setup_Personer_Rename_Accepted1.Location = new System.Drawing.Point(57, 17);
            this.groupBox_Setup_Personer_Rename_Accepted1.Name = "groupBox_Setup_Personer_Rename_Accepted1";
            this.groupBox_Setup_Personer_Rename_Accepted1.Size = new System.Drawing.Size(299, 111);
            this.groupBox_Setup_Personer_Rename_Accepted1.TabIndex = 12;
            this.groupBox_Setup_Personer_Rename_Accepted1.TabStop = false;
            this.groupBox_Setup_Personer_Rename_Accepted1.Text = "Database information";
            // 
            // label_Setup_Personer_Rename_Accepted01
            // 
            this.label_Setup_Personer_Rename_Accepted01.AutoSize = true;
            this.label_Setup_Personer_Rename_Accepted01.Location = new System.Drawing.Point(63, 149);
            this.label_Setup_Personer_Rename_Accepted01.Name = "label_Setup_Personer_Rename_Accepted01";
            this.label_Setup_Personer_Rename_Accepted01.Size = new System.Drawing.Size(148, 13);
            this.label_Setup_Personer_Rename_Accepted01.TabIndex = 13;
            this.label_Setup_Personer_Rename_Accepted01.Text = "Skal omdøbningen foretages?";
            // 
            // ObjectPersonsSearchnameAccept
            // 
            this.AcceptButton = this.button_Setup_Personer_Rename_Accepted_Ja;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Setup_Personer_Rename_Accepted_Nej;
            this.ClientSize = new System.Drawing.Size(377, 235);
            this.Controls.Add(this.label_Setup_Personer_Rename_Accepted01);
            this.Controls.Add(this.groupBox_Setup_Personer_Rename_Accepted1);
            this.Controls.Add(this.button_Setup_Personer_Rename_Accepted_Nej);
            this.Controls.Add(this.button_Setup_Personer_Rename_Accepted_Ja);
            this.Controls.Add(this.pictureBox_Setup_Personer_Rename_Accepted_Question);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ObjectPersonsSearchnameAccept";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Omdøb søgenavn for oprettede personer";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Setup_Personer_Rename_Accepted_Question)).EndInit();
            this.groupBox_Setup_Personer_Rename_Accepted1.ResumeLayout(false);
            this.groupBox_Setup_Personer_Rename_Accepted1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
