/*
 * Prints each access area together with the people currently in it. When the dialog is shown it
 * loads the area overviews and, for each access area, the people inside, into m_AreaData. The
 * preview and print buttons hand a new PrintWriterPrinter to the base class. The base class's
 * print document then raises begin-print, where an AllAreasPrinter is built over the shared
 * writer, calculator and area data, and then page events, which go straight to that printer.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Area
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Linq;
    using UniLock.Common.CommonClassLib.ServiceClients;
    using UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
    using Common;
    using SharedLibrary.Winforms;

    public partial class AllAreasPrint : ObjectPrintBase
    {
        public AllAreasPrint()
        {
            this.InitializeComponent();
        }

        private void b_PreviewPrint_Click(object sender, EventArgs e)
        {
            this.PrintToPreview(new PrintWriterPrinter(this.PrintDocument));
        }

        private void b_Print_Click(object sender, EventArgs e)
        {
            this.PrintToPrinter(new PrintWriterPrinter(this.PrintDocument));
        }

        protected override void OnBeginPrint(object sender, PrintEventArgs e)
        {
            base.OnBeginPrint(sender, e);
            // Runs after base.OnBeginPrint, so the writer has been prepared and, for a real
            // printer, the printer has been chosen. The area printer is rebuilt over the current
            // m_AreaData on each print run.
            this.m_AllAreasPrinter = new AllAreasPrinter(this.m_PrintWriter, this.m_PrintCalculator, this.m_AreaData);
            this.m_AllAreasPrinter.BeginPrint();
        }

        protected override void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            // Unlike the base handler, the page event is passed directly to the area printer
            // instead of being stored on the writer.
            this.m_AllAreasPrinter.PrintPage(sender, e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.LoadData();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Centres the dialog on its owner; when the owner has a parent form, that form's
            // location is added as well. Example: an owner 800 wide and this dialog 341 wide give
            // an X offset of (800 - 341) / 2 = 229 with integer division.
            if (this.Owner.ParentForm != null)
            {
                this.Location = new Point(
                this.Owner.ParentForm.Location.X + this.Owner.Location.X + ((this.Owner.Width - this.Width) / 2),
                this.Owner.ParentForm.Location.Y + this.Owner.Location.Y + ((this.Owner.Height - this.Height) / 2));
                return;
            }
            
            this.Location = new Point(
                this.Owner.Location.X + ((this.Owner.Width - this.Width) / 2),
                this.Owner.Location.Y + ((this.Owner.Height - this.Height) / 2));
        }

        private void LoadData()
        {
            WaitModalDialog dlg = WaitModalDialog.ShowMarquee("Henter områder", "Henter områder", null);
            this.m_AreaData = new System.Collections.Generic.List<System.Tuple<LDAreaSummary, System.Collections.Generic.List<LDAreaMonitoringPerson>>>();

            ULServiceClient.UniqueInstance.Data.Load_LDAreaOverviews(out var res);
            // Areas are sorted by name and all but access areas are skipped, so m_AreaData holds
            // access areas in name order, each paired with its people fetched by the area's OID.
            foreach (LDAreaSummary area in res.OrderBy(a => a.Name).ToList())
            {
                if (area.AreaType != LDAreaTypeEnum.AccessArea)
                {
                    continue;
                }

                dlg.UpdateInfoMessage("Henter personer i område: " + area.Name);
                ULServiceClient.UniqueInstance.Data.Load_PeopleInArea(out var people, area.OID);

                this.m_AreaData.Add(new System.Tuple<LDAreaSummary, System.Collections.Generic.List<LDAreaMonitoringPerson>>(area, people));
            }

            dlg.Close();
        }
    }
}
