using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Grid.Reporting
{
  /// <summary>
  /// The window that shows how far a report's generation has come, with a button that cancels it.
  /// </summary>
  internal class GenerateReportProgressionForm : Form
  {
    private readonly Label m_progressLabel;
    private readonly Button m_cancelButton;
    private bool m_cancelRequested;

    public GenerateReportProgressionForm()
    {
      this.Text = "Generating report";
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.MinimizeBox = false;
      this.MaximizeBox = false;
      this.ShowInTaskbar = false;
      this.ClientSize = new Size( 300, 90 );

      m_progressLabel = new Label();
      m_progressLabel.Location = new Point( 12, 15 );
      m_progressLabel.Size = new Size( 276, 20 );

      m_cancelButton = new Button();
      m_cancelButton.Text = "Cancel";
      m_cancelButton.Location = new Point( 213, 55 );
      m_cancelButton.Size = new Size( 75, 23 );
      m_cancelButton.Click += new EventHandler( this.OnCancelClick );

      this.Controls.Add( m_progressLabel );
      this.Controls.Add( m_cancelButton );
      this.CancelButton = m_cancelButton;
    }

    private void OnCancelClick( object sender, EventArgs e )
    {
      m_cancelRequested = true;
      m_cancelButton.Enabled = false;
    }

    /// <summary>
    /// Shows the stage and the page or row reached, lets the window handle its clicks, and
    /// returns whether the user asked to cancel.
    /// </summary>
    public bool SetProgressInfo( GenerateReportProgressionEventArgs e )
    {
      string unit = ( e.ValueType == ProgressionValueType.RowNumber ) ? "row" : "page";
      m_progressLabel.Text = string.Format( "{0}: {1} {2}", e.Status, unit, e.Value );

      Application.DoEvents();
      return m_cancelRequested;
    }
  }
}
