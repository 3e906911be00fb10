/*
 * Shows a small dialog that previews or prints one area and the people in it, using the print
 * pipeline of its base class. A button click wraps the base's PrintDocument in a
 * PrintWriterPrinter and passes it to PrintToPreview or PrintToPrinter. When printing begins, a
 * printer object is chosen from the area type, and every page callback is then forwarded to it.
 * PeopleInArea must be non-null before printing starts.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Area.ViewModel;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;

namespace Syvoto.UniLock.AdgangsEditor.Print.Area
{
    public partial class AreaPrint : ObjectPrintBase
    {
        public LDAreaSummary AreaSummary { get; set; }

        public List<AreaMonitoringPersonViewModel> PeopleInArea { get; set; }

        /// <summary>
        /// Replaced in every OnBeginPrint, so each preview or print run starts fresh; it stays null
        /// before the first run, which OnPrintPage tolerates.
        /// </summary>
        private IObjectPrinter m_ObjectPrinter;

        public AreaPrint()
        {
            InitializeComponent();
            
        }

        private void b_PreviewPrint_Click(object sender, EventArgs e)
        {
            PrintToPreview(new PrintWriterPrinter(PrintDocument));
        }

        private void b_Print_Click(object sender, EventArgs e)
        {
            PrintToPrinter(new PrintWriterPrinter(PrintDocument));
        }

        protected override void OnBeginPrint(object sender, PrintEventArgs e)
        {
            base.OnBeginPrint(sender, e);

            // Only Door areas get the single-area layout, fed with the underlying person objects;
            // other types or a null summary use the person overview. Both lists are sorted by
            // name.
            if (AreaSummary?.AreaType == LDAreaTypeEnum.Door)
            {
                m_ObjectPrinter = new SingleAreaPrinter(m_PrintWriter, m_PrintCalculator, AreaSummary,
                    PeopleInArea.Select(p => p.SourceObject).OrderBy(p => p.Name).ToList());
            }
            else
            {
                m_ObjectPrinter = new PersonOverviewPrinter(m_PrintWriter, m_PrintCalculator,
                    PeopleInArea.OrderBy(p => p.Name).ToList());
            }
            
            m_ObjectPrinter.BeginPrint();
        }

        protected override void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            m_ObjectPrinter?.PrintPage(sender, e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Owner.ParentForm != null)
            {
                // Owner.Location is relative to its parent form here, so the parent's position is
                // added; e.g. parent X 100, owner X 20, owner width 400, dialog width 300 gives X
                // = 100 + 20 + 50 = 170.
                Location = new System.Drawing.Point(Owner.ParentForm.Location.X + Owner.Location.X + (Owner.Width - Width) / 2, Owner.ParentForm.Location.Y + Owner.Location.Y + (Owner.Height - Height) / 2);
            }
            else
            {
                Location = new System.Drawing.Point(Owner.Location.X + (Owner.Width - Width) / 2, Owner.Location.Y + (Owner.Height - Height) / 2);
            }
        }
    }
}
