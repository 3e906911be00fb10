/*
 * A fixed dialog lets the user preview, print or save a log search result as a CSV file. Init must
 * run first: it stores the logs, the count of deleted logs and the column layout, builds the
 * log-search print writer and gets the drawing object from LogSearchPrintFactory. Each print run
 * asks the factory again in OnBeginPrint. Every page then passes through OnPrintPage, PrintPage
 * and PrintObject. When the writer reports no more pages, the log pointer and the page number are
 * set back to their start values, so the next run begins at the first log on page 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.AdgangsEditor.RenbeRix;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.AdgangsEditor.Print.LogSearch
{
    public class FrmLogSearchPrint : ObjectPrintBase
    {
        private ILogSearchPrint m_LogSearchPrint;
        private List<IPrintableLog> mlogs;
        private ULLogInfo mlogInfo;
        private int mlogsDeleted;
        private PrintGridColumnsInfo mColumnHeaders;

        private IContainer components;
        private Button b_PreviewPrint;
        private Button b_Print;
        private Button b_Cancel;
        private Button btnSaveCsv;
        private Label label1;
        private GroupBox groupBox1;

        public FrmLogSearchPrint()
        {
            InitializeComponent();
        }

        public void Init(ref ULLogInfo logInfo, List<IPrintableLog> logs, int logsDeleted, PrintGridColumnsInfo columnHeaders)
        {
            mColumnHeaders = columnHeaders;
            mlogsDeleted = logsDeleted;
            mlogInfo = logInfo;
            mlogs = logs;
            m_PrintWriter = new PrintWriterPrinterLogSearch(PrintDocument);
            // The writer object also serves as the calculator. The as-cast yields null if the
            // writer does not implement IPrintCalculator.
            m_PrintCalculator = m_PrintWriter as IPrintCalculator;
            m_LogSearchPrint = LogSearchPrintFactory.GetLogSearchPrint(m_PrintWriter, m_PrintCalculator, ref mlogInfo, mlogs, mlogsDeleted, mColumnHeaders);
            m_PrintToFileName = m_LogSearchPrint.DefaultPrintFileName;
        }

        protected override void OnBeginPrint(object sender, PrintEventArgs e)
        {
            base.OnBeginPrint(sender, e);
            // Rebuilt at each print start from the fields Init stored, so calling this before Init
            // would pass null logs and a null writer.
            m_LogSearchPrint = LogSearchPrintFactory.GetLogSearchPrint(m_PrintWriter, m_PrintCalculator, ref mlogInfo, mlogs, mlogsDeleted, mColumnHeaders);
        }

        protected override void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            // The writer gets this page's event args before any drawing call in PrintPage uses it.
            m_PrintWriter.PrintPageEvent = e;
            PrintPage();
        }

        protected override void PrintPage()
        {
            base.PrintPage();

            // Print rows, and increase currentRow counter with one for every item printed
            m_LogSearchPrint.LogCounter = 0;
            PrintObject(true);

            // Print footer - which is the page number
            m_PrintWriter.PrintPageNumber();

            // If all logs are printed then set logpointer at 0 and reset PageNumber counter.
            if (!m_PrintWriter.HasMorePages)
            {
                m_LogSearchPrint.LogPointer = 0;
                m_PrintWriter.ResetPageNumber();
            }
        }

        protected override void PrintObject(bool showAll)
        {
            // Setup all data in print page such as left, top, bottom, pen etc
            m_PrintWriter.SetupPrintPage(0);

            // Print Header
            m_PrintWriter.ShowHeaderInformation("Logsøgning", true, default(DateTime?));

            // The page number is checked after the header is drawn. Page 1 shows header, criteria
            // and results, while page 2 onward shows only the header and results.
            if (m_PrintWriter.PageNumber == 1)
            {
                m_LogSearchPrint.SetupCriteriaColumns();
                m_LogSearchPrint.DrawCriteria();
            }

            // Setup columns in print columns table
            m_LogSearchPrint.SetupResultColumns();

            // Print all rows in the print columns table
            m_LogSearchPrint.DrawResult();
        }

        private void UiOnPrintPreview(object sender, EventArgs e)
        {
            // Preview and print both pass the same writer cast to IPrinter, so both draw through
            // the PrintPage path.
            PrintToPreview(m_PrintWriter as IPrinter);
        }

        private void UiOnPrint(object sender, EventArgs e)
        {
            PrintToPrinter(m_PrintWriter as IPrinter);
        }

        private void ClearLogSearchPrint()
        {
            m_LogSearchPrint = null;
        }

        private void btnSaveCsv_Click_1(object sender, EventArgs e)
        {
            PrintToCsvFile();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel has DialogResult.Cancel and is set as the form's CancelButton, so Esc and that
        /// button close the dialog without any handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmLogSearchPrint));
            b_PreviewPrint = new Button();
            b_Print = new Button();
            b_Cancel = new Button();
            btnSaveCsv = new Button();
            label1 = new Label();
            groupBox1 = new GroupBox();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // b_PreviewPrint
            // 
            b_PreviewPrint.Location = new Point(12, 83);
            b_PreviewPrint.Name = "b_PreviewPrint";
            b_PreviewPrint.Size = new Size(75, 23);
            b_PreviewPrint.TabIndex = 2;
            b_PreviewPrint.Text = "Vis udskrift";
            b_PreviewPrint.UseVisualStyleBackColor = true;
            b_PreviewPrint.Click += new EventHandler(UiOnPrintPreview);
            // 
            // b_Print
            // 
            b_Print.Location = new Point(93, 83);
            b_Print.Name = "b_Print";
            b_Print.Size = new Size(75, 23);
            b_Print.TabIndex = 3;
            b_Print.Text = "Udskriv";
            b_Print.UseVisualStyleBackColor = true;
            b_Print.Click += new EventHandler(UiOnPrint);
            // 
            // b_Cancel
            // 
            b_Cancel.DialogResult = DialogResult.Cancel;
            b_Cancel.Location = new Point(337, 83);
            b_Cancel.Name = "b_Cancel";
            b_Cancel.Size = new Size(75, 23);
            b_Cancel.TabIndex = 4;
            b_Cancel.Text = "Annuller";
            b_Cancel.UseVisualStyleBackColor = true;
            // 
            // btnSaveCsv
            // 
            btnSaveCsv.Location = new Point(174, 83);
            btnSaveCsv.Name = "btnSaveCsv";
            btnSaveCsv.Size = new Size(75, 23);
            btnSaveCsv.TabIndex = 6;
            btnSaveCsv.Text = "CSV-fil";
            btnSaveCsv.UseVisualStyleBackColor = true;
            btnSaveCsv.Click += new EventHandler(btnSaveCsv_Click_1);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(6, 24);
            label1.Margin = new Padding(3, 8, 3, 0);
            label1.Name = "label1";
            label1.Size = new Size(388, 13);
            label1.TabIndex = 7;
            label1.Text = "Tilpasningen af kolonners bredde i vinduet [Logsøgning] videreføres til udskriften.";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label1);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(400, 53);
            groupBox1.TabIndex = 8;
            groupBox1.TabStop = false;
            groupBox1.Text = "Udskriv logsøgning";
            // 
            // FrmLogSearchPrint
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = b_Cancel;
            ClientSize = new Size(423, 118);
            Controls.Add(groupBox1);
            Controls.Add(btnSaveCsv);
            Controls.Add(b_Cancel);
            Controls.Add(b_Print);
            Controls.Add(b_PreviewPrint);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmLogSearchPrint";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Udskrivning";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
