using System;


namespace Xceed.Grid.Reporting {

  [System.ComponentModel.Description( "Allows for reports to be created from the data contained in a GridControl." )]
  [System.ComponentModel.DefaultProperty( "PaperSize" )]
  [System.ComponentModel.DefaultEvent( "PaperSizeChanged" )]
  [System.ComponentModel.ToolboxItem( false )]
  public class Report {
    // Public Constructors

    public Report( Xceed.Grid.GridControl gridControl ) : this( gridControl, null ) { }

    /// <summary>
    /// A null style sheet is replaced with an empty one, so ReportStyleSheet is never null.
    /// </summary>
    public Report( Xceed.Grid.GridControl gridControl, ReportStyleSheet reportStyleSheet ) {
      if( gridControl == null )
        throw new System.ArgumentNullException( "gridControl" );

      m_gridControl = gridControl;

      if( reportStyleSheet == null ) {
        m_reportStyleSheet = new ReportStyleSheet();
      } else {
        m_reportStyleSheet = reportStyleSheet;
      }
    }

    // Public Properties

    private bool m_calculateTotalPages = true;
    public bool CalculateTotalPages {
      get { return m_calculateTotalPages; }
      set {
        if( m_calculateTotalPages == value )
          return;

        m_calculateTotalPages = value;
        this.OnCalculateTotalPagesChanged( System.EventArgs.Empty );
      }
    }

    // Public Events

    [System.ComponentModel.Description( "Raised when the value of the CalculateTotalPages property is changed." )]
    [System.ComponentModel.Category( "Property Changed" )]
    public event System.EventHandler CalculateTotalPagesChanged;

    // Protected Methods

    protected virtual void OnCalculateTotalPagesChanged( System.EventArgs e ) {
      if( this.CalculateTotalPagesChanged != null )
        this.CalculateTotalPagesChanged( this, e );
    }

    // Public Properties

    private Xceed.Grid.GridControl m_gridControl = null;
    public Xceed.Grid.GridControl GridControl {
      get { return m_gridControl; }
      set {
        if( m_gridControl == value )
          return;

        // Assigning null throws, but only after the equality check, so it always throws while the
        // grid is set.
        if( value == null )
          throw new System.ArgumentNullException( "GridControl" );

        m_gridControl = value;

        this.OnGridControlChanged( System.EventArgs.Empty );
      }
    }

    // Public Events

    [System.ComponentModel.Category( "Property Changed" )]
    [System.ComponentModel.Description( "Raised when the value of the GridControl property is changed." )]
    public event System.EventHandler GridControlChanged;

    // Protected Methods

    protected virtual void OnGridControlChanged( System.EventArgs e ) {
      if( this.GridControlChanged != null )
        this.GridControlChanged( this, e );
    }

    // Public Properties

    private ReportStyleSheet m_reportStyleSheet;
    public ReportStyleSheet ReportStyleSheet {
      get { return m_reportStyleSheet; }
      set {
        if( m_reportStyleSheet == value )
          return;

        // Assigning null installs a fresh default sheet and raises the change event, even if the
        // current sheet is already a default one.
        if( value == null ) {
          m_reportStyleSheet = new ReportStyleSheet();
        } else {
          m_reportStyleSheet = value;
        }
        this.OnReportStyleSheetChanged( System.EventArgs.Empty );
      }
    }

    // Public Events

    [System.ComponentModel.Category( "Property Changed" )]
    [System.ComponentModel.Description( "Raised when the value of the ReportStyleSheet property is changed." )]
    public event System.EventHandler ReportStyleSheetChanged;

    // Protected Methods

    protected virtual void OnReportStyleSheetChanged( System.EventArgs e ) {
      if( this.ReportStyleSheetChanged != null )
        this.ReportStyleSheetChanged( this, e );
    }

    // Public Events

    public event GenerateReportProgressionEventHandler GenerateReportProgression;

    // Protected Methods

    protected virtual void OnGenerateReportProgression( GenerateReportProgressionEventArgs e ) {
      // The dialog is created lazily on the first event, so no window appears unless progress is
      // actually reported with showProgressionDialog on.
      if( m_showProgressionDialog && (m_progressionForm == null) ) {
        m_progressionForm = new GenerateReportProgressionForm();
        m_progressionForm.Show();
      }

      if( m_progressionForm != null )
        e.Cancel = m_progressionForm.SetProgressInfo( e );

      if( this.GenerateReportProgression != null )
        this.GenerateReportProgression( this, e );
    }

    // Public Events

    public event QueryVariableTextEventHandler QueryVariableText;

    // Protected Methods

    protected virtual void OnQueryVariableText( QueryVariableTextEventArgs e ) {
      if( this.QueryVariableText != null )
        this.QueryVariableText( this, e );
    }

    // Internal Methods

    internal void InvokeQueryVariableText( QueryVariableTextEventArgs e ) {
      this.OnQueryVariableText( e );
    }

    // Public Methods

    public System.Drawing.Printing.PrintDocument CreatePrintDocument() {
      // The license check happens before any document is built, so every print, preview and export
      // path goes through it.
      m_gridControl.VerifyLicense( Xceed.Grid.FeatureID.Export2PrintAndPDF );

      Xceed.Reporting.Paper.Print.ReportPrintDocument printDocument = new Xceed.Reporting.Paper.Print.ReportPrintDocument( null, null );
      this.InitializePrintDocument( printDocument );

      return printDocument;
    }

    /// <summary>
    /// Report and Environment are assigned after construction, which is why the documents are
    /// created with nulls. Only settings marked as defined on the grid's ReportSettings override
    /// the printer defaults.
    /// </summary>
    private void InitializePrintDocument( Xceed.Reporting.Paper.Print.ReportPrintDocument printDocument ) {
      Xceed.Reporting.Paper.Report report = CreateReport();
      GridReportEnvironment environment = new GridReportEnvironment( this );

      // Set a few items after the fact because to assign them to the GridEnvironment in the constructor they
      // would have had to be declared on the interface.  The benefits of adding them to the interface as the 
      // moment are outweighed by the potential of breaking newly created environments by adding a method

      printDocument.Report = report;
      printDocument.Environment = environment;

      // Add a handler to set the IsExport on the GridEnvironment as soon as the PrintDocument is know to whether
      // it is an ExportPrintDocument or not.

      printDocument.BeginPrint += this.Document_BeginPrint;

      // Take printerSettings that are defined by the ReportSettings object attached to the GridControl.

      ReportSettings reportSettings = m_gridControl.ReportSettings;

      if( reportSettings.IsPrinterNameDefined )
        printDocument.PrinterSettings.PrinterName = reportSettings.PrinterName;

      if( reportSettings.IsColorDefined )
        printDocument.DefaultPageSettings.Color = reportSettings.Color;

      if( reportSettings.IsLandscapeDefined )
        printDocument.DefaultPageSettings.Landscape = reportSettings.Landscape;

      if( reportSettings.IsMarginsDefined )
        printDocument.DefaultPageSettings.Margins = reportSettings.Margins;

      if( reportSettings.IsPaperSizeDefined )
        printDocument.DefaultPageSettings.PaperSize = reportSettings.PaperSize;

      // A PaperSource can be defined by name but still fail to resolve; a null result leaves the
      // printer default in place.
      if( reportSettings.IsPaperSourceNameDefined ) {
        System.Drawing.Printing.PaperSource paperSource = reportSettings.PaperSource;
        if( paperSource != null )
          printDocument.DefaultPageSettings.PaperSource = paperSource;
      }
    }

    public void Print( bool showProgressionDialog ) {
      try {
        this.ResetReportProgression();
        m_showProgressionDialog = showProgressionDialog;

        // Create a PrintDialog to show to the user.

        using( System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog() ) {
          using( System.Drawing.Printing.PrintDocument printDocument = this.CreatePrintDocument() ) {
            // Assign a StandardPrintController to hide the progression dialog that should take care of the printing.

            printDocument.PrintController = new System.Drawing.Printing.StandardPrintController();

            // Initialize the PrinterSettings of the PrintDocument.

            System.Drawing.Printing.PrinterSettings printerSettings = printDocument.PrinterSettings;

            // Printer settings may report a minimum page of zero, so the default range is clamped
            // to start at page 1.
            printerSettings.FromPage = (printerSettings.MinimumPage < 1) ? 1 : printerSettings.MinimumPage;
            printerSettings.ToPage = printerSettings.MaximumPage;

            printDialog.Document = printDocument;
            printDialog.AllowSelection = false;
            printDialog.AllowSomePages = true;

            if( printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ) {
              // If the PrintDialog returned DialogResult.OK, configure the Document to close the progression dialog
              // when the printing is done.

              printDialog.Document.EndPrint += this.Document_EndPrint;

              // Generate report, gather report data, render data and print it.

              printDialog.Document.Print();
            }
          }
        }
      } finally {
        // The finally block closes the progress form and clears the flag even when printing throws
        // or is cancelled.
        this.ResetProgressionForm();
        m_showProgressionDialog = false;
      }
    }

    public void Print( System.Drawing.Printing.PrinterSettings printerSettings, bool showProgressionDialog ) {
      try {
        this.ResetReportProgression();
        m_showProgressionDialog = showProgressionDialog;

        using( System.Drawing.Printing.PrintDocument printDocument = CreatePrintDocument() ) {
          // Assign a StandardPrintController to hide the progression dialog that should take care of the printing.

          printDocument.PrintController = new System.Drawing.Printing.StandardPrintController();

          // Both settings objects are cloned so that printing never changes the caller's
          // PrinterSettings. printerSettings must not be null.
          printDocument.PrinterSettings = ( System.Drawing.Printing.PrinterSettings )printerSettings.Clone();
          printDocument.DefaultPageSettings = ( System.Drawing.Printing.PageSettings )printerSettings.DefaultPageSettings.Clone();

          // Listen to when printing is done to, if needed, close the progression dialog.

          printDocument.EndPrint += this.Document_EndPrint;

          // Generate report, gather report data, render data and print it.

          printDocument.Print();
        }
      } finally {
        this.ResetProgressionForm();
        m_showProgressionDialog = false;
      }
    }

    public void PrintPreview() {
      // No progression dialog is shown while previewing
      m_showProgressionDialog = false;

      // Create a PrintDialog to show to the user.

      using( System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog() ) {
        using( System.Drawing.Printing.PrintDocument printDocument = this.CreatePrintDocument() ) {
          // Assign a StandardPrintController to hide the progression dialog that should take care of the printing.

          printDocument.PrintController = new System.Drawing.Printing.StandardPrintController();

          // Initialize the PrinterSettings of the PrintDocument.

          System.Drawing.Printing.PrinterSettings printerSettings = printDocument.PrinterSettings;

          printerSettings.FromPage = ( printerSettings.MinimumPage < 1 ) ? 1 : printerSettings.MinimumPage;
          printerSettings.ToPage = printerSettings.MaximumPage;

          printDialog.Document = printDocument;
          printDialog.AllowSelection = false;
          printDialog.AllowSomePages = true;

          if( printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ) {
            // If the PrintDialog returned DialogResult.OK

            // Generate report, gather report data, render data and print it.

            using( System.Windows.Forms.PrintPreviewDialog printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog() ) {
              printPreviewDialog.Document = printDocument;
              printPreviewDialog.WindowState = System.Windows.Forms.FormWindowState.Maximized;
              printPreviewDialog.ShowDialog();
            }
          }
        }
      }
    }

    public void PrintPreview( System.Drawing.Printing.PrinterSettings printerSettings ) {
      // No progression dialog is shown while previewing
      m_showProgressionDialog = false;

      using( System.Drawing.Printing.PrintDocument printDocument = CreatePrintDocument() ) {
        // Assign a StandardPrintController to hide the progression dialog that should take care of the printing.

        printDocument.PrintController = new System.Drawing.Printing.StandardPrintController();

        printDocument.PrinterSettings = ( System.Drawing.Printing.PrinterSettings )printerSettings.Clone();
        printDocument.DefaultPageSettings = ( System.Drawing.Printing.PageSettings )printerSettings.DefaultPageSettings.Clone();

        using( System.Windows.Forms.PrintPreviewDialog printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog() ) {
          printPreviewDialog.Document = printDocument;
          printPreviewDialog.ShowDialog();
        }
      }
    }

    /// <summary>
    /// Exports without extra settings: default paging, and medium resolution for images.
    /// </summary>
    public void Export( string fileName, ExportFormat format, bool overwrite, bool showProgressionDialog ) {
      this.Export( fileName, format, overwrite, showProgressionDialog, null );
    }

    public void Export( string fileName, ExportFormat format, bool overwrite, bool showProgressionDialog, ExportSettings exportSettings ) {
      if( fileName == null )
        throw new System.ArgumentNullException( "fileName" );

      if( fileName.Length == 0 )
        throw new System.ArgumentException( "A filename must be specified.", "fileName" );

      try {
        this.ResetReportProgression();
        m_showProgressionDialog = showProgressionDialog;

        // Create the export PrintDocument specified by the format parameters

        Xceed.Reporting.Paper.Print.ExportPrintDocument printDocument = null;

        // An ExportFormat outside these four cases leaves printDocument null, and the code below
        // would then throw NullReferenceException.
        switch( format ) {
          case ExportFormat.Html:
            printDocument = new Xceed.Reporting.Paper.Print.HTML4ExportPrintDocument( null, null, fileName );
            this.InitializePrintDocument( printDocument );
            break;

          case ExportFormat.Pdf:
            printDocument = new Xceed.Reporting.Paper.Print.PdfExportPrintDocument( null, null, fileName );
            this.InitializePrintDocument( printDocument );

            PdfExportSettings pdfSettings = exportSettings as PdfExportSettings;
            if( pdfSettings != null ) {
              if( pdfSettings.IsUseCompressionDefined )
                ((Xceed.Reporting.Paper.Print.PdfExportPrintDocument)printDocument).UseCompression = pdfSettings.UseCompression;

              if( pdfSettings.IsEncryptionPasswordDefined )
                ((Xceed.Reporting.Paper.Print.PdfExportPrintDocument)printDocument).EncryptionPassword = pdfSettings.EncryptionPassword;
            }
            break;

          case ExportFormat.Jpeg:
            printDocument = new Xceed.Reporting.Paper.Print.ExportPrintDocument( null, null );
            this.InitializePrintDocument( printDocument );

            ImageExportSettings jpegSettings = exportSettings as ImageExportSettings;
            ImageExportResolution jpegResolution = (jpegSettings != null) ? jpegSettings.Resolution : ImageExportResolution.Medium;
            // The resolution enum value is passed as a plain integer to the image controller.
            // Medium is used when no ImageExportSettings is given.
            printDocument.PrintController = new JpegPrintController( fileName, ( int )jpegResolution );
            break;

          case ExportFormat.Tiff:
            printDocument = new Xceed.Reporting.Paper.Print.ExportPrintDocument( null, null );
            this.InitializePrintDocument( printDocument );

            ImageExportSettings tiffSettings = exportSettings as ImageExportSettings;
            ImageExportResolution tiffResolution = (tiffSettings != null) ? tiffSettings.Resolution : ImageExportResolution.Medium;
            printDocument.PrintController = new TiffPrintController( fileName, ( int )tiffResolution );
            break;
        }

        if( exportSettings != null ) {
          // Set optional printdocument attributes

          if( exportSettings.IsLandscapeDefined )
            printDocument.DefaultPageSettings.Landscape = exportSettings.Landscape;

          if( exportSettings.IsMarginsDefined )
            printDocument.DefaultPageSettings.Margins = exportSettings.Margins;

          if( exportSettings.IsPaperSizeDefined )
            printDocument.DefaultPageSettings.PaperSize = exportSettings.PaperSize;

          if( exportSettings.IsTitleDefined )
            printDocument.DocumentName = exportSettings.Title;
        }
        // Set document attributes

        printDocument.Generator = "Xceed Grid for .NET 3.9";

        if( exportSettings != null ) {

          if( exportSettings.IsAuthorDefined )
            printDocument.Author = exportSettings.Author;

          if( exportSettings.IsDescriptionDefined )
            printDocument.Description = exportSettings.Description;

          if( exportSettings.IsKeywordsDefined )
            printDocument.Keywords = exportSettings.Keywords;

          // A page range is applied only when both ends are defined, positive and in order.
          // Otherwise the whole report is exported.
          if( exportSettings.IsFromPageDefined && exportSettings.IsToPageDefined ) {
            int fromPage = exportSettings.FromPage;
            int toPage = exportSettings.ToPage;

            if( fromPage > 0 && toPage > 0 && fromPage <= toPage ) {
              printDocument.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.SomePages;
              printDocument.PrinterSettings.FromPage = fromPage;
              printDocument.PrinterSettings.ToPage = toPage;
            }
          }
        }

        // Listen to when printing is done to, if needed, close the progression dialog.

        printDocument.EndPrint += this.Document_EndPrint;
        printDocument.Print();

      } finally {
        this.ResetProgressionForm();
        m_showProgressionDialog = false;
      }
    }

    // Internal Properties

    internal bool ContainsTotalPagesRequest {
      get {
        return m_containsTotalPagesRequest;
      }
    }

    /// <summary>
    /// 1.0416666 is 100/96, the ratio between the 100-per-inch units of System.Drawing printing and
    /// 96-DPI screen pixels. Example: 96 px becomes 100.
    /// </summary>
    private static float s_pixelToInchFactor = 1.0416666f;

    // Internal Constants

    internal readonly static System.Drawing.Font DefaultFont = new System.Drawing.Font( "Times New Roman", 9 );
    internal readonly static GroupReportStyle GroupReportStyleDefaults = new GroupReportStyle();
    internal readonly static RowReportStyle RowReportStyleDefaults = new RowReportStyle();
    internal readonly static GridReportStyle GridReportStyleDefaults = new GridReportStyle();
    /// <summary>
    /// Casting zero to SpacingList gives no extra spacing between stacked elements.
    /// </summary>
    internal readonly static Xceed.Reporting.Paper.SpacingList DefaultVerticalSpacingList = ( Xceed.Reporting.Paper.SpacingList )0;

    // Internal Methods

    internal bool ReportRowProgression( GenerateReportStatus status, int pageNumber, bool isPageInfinite ) {
      GenerateReportProgressionEventArgs e = null;

      // A value of zero means nothing has been reported since ResetReportProgression, so the unit
      // is chosen only then.
      if( m_reportProgressionValue == 0 ) {
        m_progressionValueType = isPageInfinite ? ProgressionValueType.RowNumber : ProgressionValueType.PageNumber;
      }
      // The zero check also makes the first call always raise an event.
      bool isStatusOrValueTypeChanged = (m_currentStatus != status) || (m_reportProgressionValue == 0);
      m_currentStatus = status;

      if( m_progressionValueType == ProgressionValueType.PageNumber ) {
        if( isStatusOrValueTypeChanged || ( m_reportProgressionValue != pageNumber) ) {
          m_reportProgressionValue = pageNumber;
          e = new GenerateReportProgressionEventArgs( status, m_reportProgressionValue, ProgressionValueType.PageNumber );
        }
      } else {
        if(isStatusOrValueTypeChanged) {
          m_reportProgressionValue = 0;
        }
        m_reportProgressionValue++;

        if( isStatusOrValueTypeChanged || ( m_reportProgressionValue % RowProgressionIncrement == 0 ) ) {
          e = new GenerateReportProgressionEventArgs( status, m_reportProgressionValue, ProgressionValueType.RowNumber );   
        }
      }

      if( e != null ) {
        this.OnGenerateReportProgression( e );
        return e.Cancel;
      }

      return false;
    }

    // Private Methods

    private Xceed.Reporting.Paper.Report CreateReport() {
      ReportStyleSheet reportStyleSheet = this.ReportStyleSheet;

      PropertyManager gridProperties = new PropertyManager( ( GridReportStyle )reportStyleSheet.Grid );

      Xceed.Reporting.Paper.Group root = new Xceed.Reporting.Paper.VerticalGroup();
      Xceed.Reporting.Paper.Page page = new Xceed.Reporting.Paper.Page( root );
      page.RendererType = typeof( PageRenderer );

      InternalReport internalReport = new InternalReport( gridProperties, page );
      // These flags are per-report state on this instance and must be cleared before header text
      // parsing sets them again.
      m_pageHeaderFooterRenderCanceled = false;
      m_containsTotalPagesRequest = false;

      root.Spacing = DefaultVerticalSpacingList;
      root.Tag = Xceed.Grid.RowLocation.Main;
      root.RendererType = typeof( MainGroupRenderer );

      // If there is a PageHeader defined in the ReportStyleSheet => create it to the page vertical border.

      Xceed.Reporting.Paper.Group pageHeader = this.CreateHeaderFooter( reportStyleSheet.PageHeader );

      if( pageHeader != null )
        page.Borders.AddVerticalHeader( pageHeader );

      // Grid-level styles are applied after the style sheet, so they override the style sheet
      // values.
      GridControlReportStyle controlReportStyle = m_gridControl.IsReportStyleDefined ? m_gridControl.ReportStyle : null;

      // apply external Style
      if( controlReportStyle != null ) {
        // BodyRow
        PropertyManager.UpdatePropertyTable( gridProperties.BodyRow, controlReportStyle );

        // HeaderRow
        if( controlReportStyle.IsHeaderRowDefined ) {
          PropertyManager.UpdatePropertyTable( gridProperties.HeaderRow, controlReportStyle.HeaderRow );
        }

        // FooterRow
        if( controlReportStyle.IsFooterRowDefined ) {
          PropertyManager.UpdatePropertyTable( gridProperties.FooterRow, controlReportStyle.FooterRow );
        }

        // GroupManagerRow
        if( controlReportStyle.IsGroupManagerRowDefined ) {
          PropertyManager.UpdatePropertyTable( gridProperties.GroupManagerRow, controlReportStyle.GroupManagerRow );
        }

        // ColunManageRow
        if( controlReportStyle.IsColumnManagerRowDefined ) {
          PropertyManager.UpdatePropertyTable( gridProperties.ColumnManagerRow, controlReportStyle.ColumnManagerRow );
        }

        // SummaryRow
        if( controlReportStyle.IsSummaryRowDefined ) {
          PropertyManager.UpdatePropertyTable( gridProperties.SummaryRow, controlReportStyle.SummaryRow );
        }
      }

      if( m_gridControl.ReportSettings.ColumnLayout == ColumnLayout.AutoFit ) {
        gridProperties.AutoFit = true;

        AutoFitHandler autoFitHandler = new AutoFitHandler( m_gridControl, gridProperties );
        root.CreatingElementRenderer += new Xceed.Reporting.Paper.ElementRendererEventHandler( autoFitHandler.CreatingElementRenderer );
      }

      // Apply the background image and color of the grid

      ApplyGridBackground( page.Borders, gridProperties );

      // Create FixedHeaderRows

      PropertyManager fixedHeaderRowProperties = gridProperties.Clone();

      // if the FixedHeaderRowProperties at ReportStyleSheet available then use them 
      if( reportStyleSheet.Grid.IsFixedHeaderRowDefined )
        PropertyManager.UpdatePropertyTable( fixedHeaderRowProperties.BodyRow, reportStyleSheet.Grid.FixedHeaderRow );
      if( controlReportStyle != null && controlReportStyle.IsFixedHeaderRowDefined )
        PropertyManager.UpdatePropertyTable( fixedHeaderRowProperties.BodyRow, controlReportStyle.FixedHeaderRow );

      this.AddRowList( root.Elements,
                       root,
                       m_gridControl.FixedHeaderRows,
                       Xceed.Grid.RowLocation.FixedHeader,
                       fixedHeaderRowProperties,
                       false );

      // Create main group

      Xceed.Grid.GroupBase mainGroup = null;
      if( m_gridControl.Groups.Count == 0 ) {
        // Without groups, the data rows' parent group serves as the main group. With groups, the
        // first group's parent is used, so both cases share the GroupBase base.
        mainGroup = m_gridControl.DataRowTemplate.ParentGroup;
      } else {
        // MainGroup has to be have the same base class than Group (BaseGroup)
        mainGroup = m_gridControl.Groups[ 0 ].ParentGroup;
      }

      this.PopulateGroup( root, mainGroup, root.Elements, gridProperties, true );

      // Create FixedFooterRows
      PropertyManager fixedFooterRowProperties = gridProperties.Clone();

      // if the FixedFooterRowProperties at ReportStyleSheet available then use them 
      if( reportStyleSheet.Grid.IsFixedFooterRowDefined )
        PropertyManager.UpdatePropertyTable( fixedFooterRowProperties.BodyRow, reportStyleSheet.Grid.FixedFooterRow );
      if( controlReportStyle != null && controlReportStyle.IsFixedFooterRowDefined )
        PropertyManager.UpdatePropertyTable( fixedFooterRowProperties.BodyRow, controlReportStyle.FixedFooterRow );

      this.AddRowList( root.Elements,
                       root,
                       m_gridControl.FixedFooterRows,
                       Xceed.Grid.RowLocation.FixedFooter,
                       fixedFooterRowProperties,
                       false );

      // If there is a PageFooter defined in the ReportStyleSheet => create it to the page vertical border.

      Xceed.Reporting.Paper.Group pageFooter = this.CreateHeaderFooter( reportStyleSheet.PageFooter );
      if( pageFooter != null )
        page.Borders.AddVerticalFooter( pageFooter );

      return internalReport;
    }

    // Create a group containing the HeaderFooter passed as parameter.

    private Xceed.Reporting.Paper.Group CreateHeaderFooter( HeaderFooter headerFooter ) {
      // A header or footer with no elements, no image and no minimum height produces no group at
      // all.
      if( !headerFooter.IsLeftElementDefined
          && !headerFooter.IsCenterElementDefined
          && !headerFooter.IsRightElementDefined
          && ( headerFooter.BackgroundImage == null )
          && ( headerFooter.MinHeight == 0 ) ) {
        // It is an empty HeaderFooter => Nothing to declare.
        return null;
      }

      // Create a HorizontalGroup that will contain the HeaderFooter's elements

      Xceed.Reporting.Paper.Group headerFooterGroup = new Xceed.Reporting.Paper.HorizontalGroup();

      // Add TopMargin as a TopBorderLayer

      int topMargin = headerFooter.TopMargin;
      if( topMargin > 0 ) {
        headerFooterGroup.Borders.AddTopBorder(
        new Xceed.Reporting.Paper.Spacer( new Xceed.Reporting.Paper.SizeLimits( 0, topMargin, double.NaN, topMargin, 0, 0 ) ),
        0,
        true );
      }

      // Add BottomMargin as a BottomBorderLayer

      int bottomMargin = headerFooter.BottomMargin;
      if( bottomMargin > 0 ) {
        headerFooterGroup.Borders.AddBottomBorder(
        new Xceed.Reporting.Paper.Spacer( new Xceed.Reporting.Paper.SizeLimits( 0, bottomMargin, double.NaN, bottomMargin, 0, 0 ) ),
        0,
        true );
      }

      // Add the headerFooter's BackgroundImage as a backgrond layer.

      if( headerFooter.BackgroundImage != null ) {
        headerFooterGroup.Borders.Add(
          CreateImageLayer( headerFooter.BackgroundImage, headerFooter.BackgroundImageStyle, headerFooter.BackgroundImageAlignment, headerFooter.MinHeight, headerFooter.MaxHeight, headerFooter.PreserveImageAspectRatio ) );
      }

      // Add the headerFooter's BackColor as a backgrond layer.

      if( headerFooter.BackColor.A > 0 )
        headerFooterGroup.Borders.AddLayer( new Xceed.Reporting.Paper.Fill( headerFooter.BackColor ) );

      // Add TopBorder if one is defined

      if( headerFooter.IsTopBorderDefined
          && ( headerFooter.TopBorder.Thickness != Xceed.Grid.Reporting.ReportLineThickness.None ) ) {
        headerFooterGroup.Borders.AddTopBorder(
          RowBordersExpression.GetGridLine( headerFooter.TopBorder ),
          0,
          true );
      }

      // Add BottomBorder if one is defined

      if( headerFooter.IsBottomBorderDefined
          && ( headerFooter.BottomBorder.Thickness != Xceed.Grid.Reporting.ReportLineThickness.None ) ) {
        headerFooterGroup.Borders.AddBottomBorder(
          RowBordersExpression.GetGridLine( headerFooter.BottomBorder ),
          0,
          true );
      }

      // Apply height settings to the header/footer

      if( headerFooter.MinHeight > 0 )
        headerFooterGroup.MinHeight = headerFooter.MinHeight;

      // A MaxHeight of zero is applied as a limit, while negative values leave the height
      // unbounded.
      if( headerFooter.MaxHeight >= 0 )
        headerFooterGroup.MaxHeight = headerFooter.MaxHeight;

      // Place the elements of the header footer group (Left, Center, Right, MinHeight and Border)

      bool useLeft = headerFooter.IsLeftElementDefined && ( ( headerFooter.LeftElement.Image != null ) || ( headerFooter.LeftElement.TextFormat.Length > 0 ) );
      bool useCenter = headerFooter.IsCenterElementDefined && ( ( headerFooter.CenterElement.Image != null ) || ( headerFooter.CenterElement.TextFormat.Length > 0 ) );
      bool useRight = headerFooter.IsRightElementDefined && ( ( headerFooter.RightElement.Image != null ) || ( headerFooter.RightElement.TextFormat.Length > 0 ) );

      // When the center element is used along with one side, the other side is used as well
      // to keep the center element centered
      if( ( useLeft == false ) && ( useCenter && useRight ) )
        useLeft = true;

      if( ( useRight == false ) && ( useCenter && useLeft ) )
        useRight = true;

      int useElementsCount = ( useLeft ? 1 : 0 ) + ( useCenter ? 1 : 0 ) + ( useRight ? 1 : 0 );

      if( useLeft )
        headerFooterGroup.Elements.Add( this.CreateHeaderFooterElement( headerFooter, headerFooter.LeftElement, Xceed.Grid.HorizontalAlignment.Left, useElementsCount ) );
      if( useCenter )
        headerFooterGroup.Elements.Add( this.CreateHeaderFooterElement( headerFooter, headerFooter.CenterElement, Xceed.Grid.HorizontalAlignment.Center, useElementsCount ) );
      if( useRight )
        headerFooterGroup.Elements.Add( this.CreateHeaderFooterElement( headerFooter, headerFooter.RightElement, Xceed.Grid.HorizontalAlignment.Right, useElementsCount ) );

      // Create a Spacer to reserve minimum height in case there is no label content

      if( ( headerFooter.MinHeight > 0 ) && ( useElementsCount == 0 ) ) {
        Xceed.Reporting.Paper.Spacer minHeightSpacer = new Xceed.Reporting.Paper.Spacer();
        minHeightSpacer.Height = headerFooter.MinHeight;
        headerFooterGroup.Elements.Add( minHeightSpacer );
      }

      // Returns the Group reflecting the HeaderFooter settings if at least one Element or
      // a background image is defined.

      return ( ( headerFooterGroup.Elements.Count > 0 ) || ( headerFooter.BackgroundImage != null ) ) ? headerFooterGroup : null;
    }

    private Xceed.Reporting.Paper.Element CreateHeaderFooterElement( HeaderFooter headerFooter,
                                                                     HeaderFooterElement element,
                                                                     Xceed.Grid.HorizontalAlignment alignment,
                                                                     int elementCount ) {
      if( element == null )
        throw new System.ArgumentNullException( "element" );

      // Create a Label that will have an expression generating its text based on the HeaderFooter's
      // TextFormat/FormatProvider.
      Xceed.Reporting.Paper.Label label = new Xceed.Reporting.Paper.MultiLineLabel( "" );
      IFormatProvider elementFormatProvider = ( element.FormatProvider == null ) ? headerFooter.FormatProvider : element.FormatProvider;
      // The DateTime is formatted now, at report creation. Page variables stay as tokens for the
      // text expression to fill in per page.
      label.TextExpression = new HeaderFooterTextExpression( this, elementFormatProvider, GetHeaderFooterText( elementFormatProvider, element ) );

      label.FavorPhysicalHeight = true;
      label.WidthExpression = new HeaderFooterElementWidthExpression( elementCount );

      // Configure label to print up to what fits in the Label's width
      label.ClipPartialLine = true;
      label.WordWrap = true;
      label.Trimming = System.Drawing.StringTrimming.EllipsisWord;

      // Configure Label's VerticalAlignment.
      Xceed.Grid.VerticalAlignment verticalAlignment = headerFooter.VerticalAlignment;
      // Default on the element means the header/footer's alignment is inherited.
      if( element.VerticalAlignment != Xceed.Grid.VerticalAlignment.Default )
        verticalAlignment = element.VerticalAlignment;

      if( element.Image != null ) {
        System.Drawing.ContentAlignment imageAlignment = System.Drawing.ContentAlignment.TopLeft;

        switch( verticalAlignment ) {
          case Xceed.Grid.VerticalAlignment.Default:
          case Xceed.Grid.VerticalAlignment.Top:
            switch( alignment ) {
              case Xceed.Grid.HorizontalAlignment.Left:
                imageAlignment = System.Drawing.ContentAlignment.TopLeft;
                break;
              case Xceed.Grid.HorizontalAlignment.Center:
                imageAlignment = System.Drawing.ContentAlignment.TopCenter;
                break;
              case Xceed.Grid.HorizontalAlignment.Right:
                imageAlignment = System.Drawing.ContentAlignment.TopRight;
                break;
            }
            break;
          case Xceed.Grid.VerticalAlignment.Center:
            switch( alignment ) {
              case Xceed.Grid.HorizontalAlignment.Left:
                imageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
                break;
              case Xceed.Grid.HorizontalAlignment.Center:
                imageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
                break;
              case Xceed.Grid.HorizontalAlignment.Right:
                imageAlignment = System.Drawing.ContentAlignment.MiddleRight;
                break;
            }
            break;
          case Xceed.Grid.VerticalAlignment.Bottom:
            switch( alignment ) {
              case Xceed.Grid.HorizontalAlignment.Left:
                imageAlignment = System.Drawing.ContentAlignment.BottomLeft;
                break;
              case Xceed.Grid.HorizontalAlignment.Center:
                imageAlignment = System.Drawing.ContentAlignment.BottomCenter;
                break;
              case Xceed.Grid.HorizontalAlignment.Right:
                imageAlignment = System.Drawing.ContentAlignment.BottomRight;
                break;
            }
            break;
        }

        label.Borders.Add( CreateImageLayer( element.Image, element.ImageStyle, imageAlignment, headerFooter.MinHeight, headerFooter.MaxHeight, false ) );
      }

      // Configure Label's HorizontalAlignment.
      switch( alignment ) {
        case Xceed.Grid.HorizontalAlignment.Left:
          label.HorizontalAlignment = System.Drawing.StringAlignment.Near;
          break;
        case Xceed.Grid.HorizontalAlignment.Center:
          label.HorizontalAlignment = System.Drawing.StringAlignment.Center;
          break;
        case Xceed.Grid.HorizontalAlignment.Right:
          label.HorizontalAlignment = System.Drawing.StringAlignment.Far;
          break;
      }

      switch( verticalAlignment ) {
        case Xceed.Grid.VerticalAlignment.Default:
        case Xceed.Grid.VerticalAlignment.Top:
          label.VerticalAlignment = System.Drawing.StringAlignment.Near;
          break;
        case Xceed.Grid.VerticalAlignment.Center:
          label.VerticalAlignment = System.Drawing.StringAlignment.Center;
          break;
        case Xceed.Grid.VerticalAlignment.Bottom:
          label.VerticalAlignment = System.Drawing.StringAlignment.Far;
          break;
      }

      // Changes the Label's font if one has been defined either at the element level or at the
      // HeaderFooter level.

      if( element.Font == null ) {
        if( headerFooter.Font == null ) {
          // Set font to default font.
          label.Font = Report.DefaultFont;
        } else {
          // Set the font at the HeaderFooter level.
          label.Font = headerFooter.Font;
        }
      } else {
        // Set the font at the element level
        label.Font = element.Font;
      }

      // Changes the Label's color if one has been defined (either at the element level or at the
      // HeaderFooter level).
      if( element.ForeColor.IsEmpty ) {
        // An empty element color defers to the header/footer color, but only if that color is not
        // fully transparent. Otherwise the label keeps its own default.
        if( headerFooter.ForeColor.A > 0 )
          label.Color = headerFooter.ForeColor;
      } else {
        label.Color = element.ForeColor;
      }

      return label;
    }

    // Returns the TextFormat format passed in parameter to the function with variables between % replace by their
    // real values (*** as of now, the only variable supported is DateTime).
    private string GetHeaderFooterText( IFormatProvider formatProvider, HeaderFooterElement element ) {
      string textFormat = element.TextFormat;

      System.Text.StringBuilder resultString = new System.Text.StringBuilder( textFormat.Length );

      int parseBeginIndex = 0;
      int toReplaceBeginIndex = textFormat.IndexOf( '%' );

      // Parse the TextFormat looking for place holder to replace
      // %DateTime% by the DateTime.Now
      while( toReplaceBeginIndex != -1 ) {
        resultString.Append( textFormat.Substring( parseBeginIndex, toReplaceBeginIndex - parseBeginIndex ) );

        // find the next token after the % as the current token will be either
        // be the first of a pair of %

        parseBeginIndex = toReplaceBeginIndex + 1;
        toReplaceBeginIndex = textFormat.IndexOf( '%', parseBeginIndex );

        // A '%' with no closing '%' after it is rejected, so every '%' in TextFormat must belong
        // to a pair.
        if( toReplaceBeginIndex == -1 ) {
          throw new GridInternalException( "The TextFormat property value of one of the HeaderFooter element is set to an unexpected value : " + textFormat + "." );
        }

        // Two adjacent '%' characters are kept as "%%" rather than reduced to one, so later
        // expansion still sees the escape.
        if( toReplaceBeginIndex == parseBeginIndex ) {
          resultString.Append( "%%" );
        } else {
          string variable = textFormat.Substring( parseBeginIndex, toReplaceBeginIndex - parseBeginIndex );

          System.Text.RegularExpressions.Match regExMatch = HeaderFooterTextExpression.VariableRegEx.Match( variable );
          // A token that the variable regex does not match is dropped from the output along with
          // its two '%' characters.
          if( regExMatch.Success ) {

            string functionName = regExMatch.Result( "${FctName}" ).ToUpper( System.Globalization.CultureInfo.InvariantCulture );
            string formatParam = regExMatch.Result( "${Format}" );
            if( functionName == "DATETIME" ) {

              string strNow;
              // The element or header/footer provider wins over the current culture. An empty
              // format parameter falls back to the short date pattern "d".
              if( formatProvider != null ) {
                if( formatParam.Length > 0 ) {
                  strNow = string.Format( formatProvider, "{0:" + formatParam + "}", System.DateTime.Now );
                } else {
                  strNow = string.Format( formatProvider, "{0:d}", System.DateTime.Now );
                }
              } else if( formatParam.Length > 0 ) {
                strNow = string.Format( System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat, "{0:" + formatParam + "}", System.DateTime.Now );
              } else {
                strNow = string.Format( System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat, "{0:d}", System.DateTime.Now );
              }

              // The page number and page count are passed as zero because only DateTime is
              // resolved at this point.
              QueryVariableTextEventArgs queryVariableTextEventArgs = new QueryVariableTextEventArgs( formatProvider, formatParam, 0, 0, functionName, strNow );
              OnQueryVariableText( queryVariableTextEventArgs );

              resultString.Append( queryVariableTextEventArgs.VariableText );
            } else {
              // Remembering this lets BeginPrint skip the costly total page count when no header
              // or footer asks for it.
              if( functionName == "TOTALPAGES" )
                m_containsTotalPagesRequest = true;

              // Apply the default behavior
              resultString.Append( "%" + variable + "%" );
            }
          }
        }
        // Find the beginning of the next variable to replace

        parseBeginIndex = toReplaceBeginIndex + 1;
        toReplaceBeginIndex = textFormat.IndexOf( '%', parseBeginIndex );
      }

      // Appends whatever follows the last closing '%'. When TextFormat has no '%' at all, this is
      // the whole string.
      resultString.Append( textFormat.Substring( parseBeginIndex ) );

      return resultString.ToString();
    }

    // Creates objects necessary to represent the list of rows specified.
    internal void AddRowList( System.Collections.IList groupElements, Xceed.Reporting.Paper.Element containingElement, System.Collections.IList rowList, Xceed.Grid.RowLocation rowLocation, PropertyManager properties, bool shouldIndent ) {
      if( rowList.Count == 0 )
        return;

      IndexForExpression indexForExp = new IndexForExpression( rowList.Count );

      // Create a DetailGroup is needed or a simple ReportRow otherwise
      bool containsDetailGrid = false;
      if( rowLocation == Xceed.Grid.RowLocation.Body )
        containsDetailGrid = ( ( Xceed.Grid.DataRow )rowList[ 0 ] ).DetailGrids.Count > 0;

      if( containsDetailGrid ) {
        // Create a group to hold both the row and the DetailGrids

        ReportVerticalGroup detailRowGroup = new ReportVerticalGroup();
        detailRowGroup.Spacing = DefaultVerticalSpacingList;
        // Make sure this group is only displayed when the rows it contains are visible.

        detailRowGroup.VisibleExpression = new RowVisibleExpression( indexForExp, rowList, Xceed.Grid.RowLocation.Body, properties );

        // Create the Element that combines both the row's ReportRow and the DetailGrids of each DataRow in the RowList.

        detailRowGroup.ElementsExpression = new DetailGridCreatorExpression( indexForExp, rowList, this, detailRowGroup.VisibleExpression, properties );

        // Create a RepeatElement to be able to use the indexing on the RowList.

        Xceed.Reporting.Paper.RepeatElement detailRepeat = new Xceed.Reporting.Paper.RepeatElement( indexForExp, detailRowGroup );
        detailRepeat.Spacing = DefaultVerticalSpacingList;
        detailRepeat.Tag = rowLocation;
        groupElements.Add( detailRepeat );
      } else {
        // Create a row

        ReportRow newRow = new ReportRow( this );

        // Create the contents of the row.

        newRow.ElementsExpression = new RowCreatorExpression( indexForExp, rowList, this, rowLocation, properties );

        // Handle the HeaderRepeat setting.

        newRow.RepeatWithExpression = new RowRepeatWithExpression( indexForExp, rowList, rowLocation, properties, containingElement );

        // Handle the visibility of the row.

        newRow.VisibleExpression = new RowVisibleExpression( indexForExp, rowList, rowLocation, properties );

        // Handle the borders of the row.

        newRow.BordersExpression = new RowBordersExpression( indexForExp, rowList, rowLocation, newRow.VisibleExpression, properties, shouldIndent );

        // Handle the MaxHeight of the row.

        newRow.MaxHeightExpression = new RowMaxHeightExpression( indexForExp, rowList, rowLocation, properties );

        // Handle the MinHeight of the row.

        newRow.MinHeightExpression = new RowMinHeightExpression( indexForExp, rowList, rowLocation, properties );

        // Create the RepeatElement to act as the container for the new ReportRow.

        Xceed.Reporting.Paper.RepeatElement rowRepeat = new Xceed.Reporting.Paper.RepeatElement( indexForExp, newRow );
        rowRepeat.Spacing = DefaultVerticalSpacingList;
        rowRepeat.Tag = rowLocation;
        groupElements.Add( rowRepeat );
      }
    }

    // Creates a RepeatElement containing the main info of the GridGroup and a RepeatElement
    // holding its childGroups (if any) that repeats itself according to the item count of
    // the GridGroup.
    internal Xceed.Reporting.Paper.RepeatElement CreateGroup( Xceed.Grid.GroupBase gridGroup, PropertyManager properties ) {
      Xceed.Grid.Collections.ReadOnlyGroupList childGroups = gridGroup.Groups;
      IndexForExpression childGroupIndex = new IndexForExpression( childGroups.Count );

      // Create a group to hold the header, sub-groups and footer of the childGroup.

      Xceed.Reporting.Paper.Group childGroup = new ReportVerticalGroup();

      // Find the right propertyManager for this childGroup.

      PropertyManager childProperties = properties.CreateNextGroupPropertyManager( ( gridGroup is Xceed.Grid.DetailGrid ) ? ( Xceed.Grid.DetailGrid )gridGroup : ( ( Xceed.Grid.GridElement )gridGroup ).ParentGrid );

      // Create the childGroup's main row contents.

      childGroup.ElementsExpression = new GroupCreatorExpression( childGroupIndex,
                                                                  childGroups,
                                                                  this,
                                                                  childProperties );

      // Make sure this group is only displayed when the rows it contains are visible.

      childGroup.VisibleExpression = new GroupVisibleExp( childGroupIndex, childGroups, childProperties );
      childGroup.KeepTogetherExpression = new GroupKeepTogetherExpression( childGroupIndex, childGroups, childProperties );
      childGroup.BordersExpression = new GroupBordersExpression( childGroupIndex, childGroups, childGroup.VisibleExpression, childProperties );
      childGroup.Spacing = DefaultVerticalSpacingList;

      // Create the container for children groups of the childGroup (or the RowLists if no child group exists) and
      // that will repeact itself according to the item count of the GridGroup.

      Xceed.Reporting.Paper.RepeatElement childGroupList = new Xceed.Reporting.Paper.RepeatElement( childGroupIndex );
      childGroupList.ElementExpression = new GroupListExpression( childGroupIndex, childGroups, childGroup, childProperties );
      childGroupList.Spacing = DefaultVerticalSpacingList;
      return childGroupList;
    }

    // Populates the targetList with the control contained in the gridGroup.
    internal void PopulateGroup( Xceed.Reporting.Paper.Element containingElement, Xceed.Grid.GroupBase gridGroup, Xceed.Reporting.Paper.ElementCollection targetList, PropertyManager properties, bool masterGrid ) {
      bool shouldIndent = gridGroup is Xceed.Grid.Group;

      if( gridGroup.HeaderRows.Count > 0 ) {
        this.AddRowList( targetList, containingElement, gridGroup.HeaderRows, Xceed.Grid.RowLocation.GroupHeader, properties, shouldIndent );
      }

      Xceed.Grid.Collections.ReadOnlyGroupList childGroups = gridGroup.Groups;

      if( childGroups.Count > 0 ) {
        // Only add the child groups when they are not collapsed

        object collapsedDetailGrids = properties.GetValue( Xceed.Grid.RowLocation.Body, PropertyManager.Collapsed );

        if( ( collapsedDetailGrids == null ) || ( collapsedDetailGrids == PropertyManager.FalseValue ) ) {
          Xceed.Reporting.Paper.RepeatElement childGroupList = this.CreateGroup( gridGroup, properties );

          // For the main grid, we cannot simply have an indexed repeat elements as other grids.
          // The indexing between the "paging" and the "viewing" of the elements does not follow
          // the same logic.

          if( masterGrid ) {
            childGroupList.CreatingElementRenderer += new Xceed.Reporting.Paper.ElementRendererEventHandler( this.groupListCreator_CreatingElementRenderer );
          } else {
            int leftSideMarginWidth = ( int )GroupReportStyleDefaults.SideMarginWidth;
            if( properties.BodyRow.Contains( PropertyManager.SideMarginWidth ) )
              leftSideMarginWidth = ( int )properties.BodyRow[ PropertyManager.SideMarginWidth ];

            if( leftSideMarginWidth > 0 ) {
              Xceed.Reporting.Paper.Spacer marginSpacer = new Xceed.Reporting.Paper.Spacer();
              marginSpacer.Width = leftSideMarginWidth;
              childGroupList.Borders.Add( new Xceed.Reporting.Paper.LeftBorder( marginSpacer, 0 ) );
            }
          }

          targetList.Add( childGroupList );
        }
      } else {
        // Create RowList within the group

        AddRowList( targetList, containingElement, gridGroup.GetSortedDataRows( false ), Xceed.Grid.RowLocation.Body, properties, shouldIndent );
      }

      if( gridGroup.FooterRows.Count > 0 ) {
        AddRowList( targetList, containingElement, gridGroup.FooterRows, Xceed.Grid.RowLocation.GroupFooter, properties, shouldIndent );
      }
    }

    /// <summary>
    /// On a page, the layers go to the page background; on other border lists they are appended in
    /// order. The image layer comes before the color layer.
    /// </summary>
    internal static void ApplyGridBackground( System.Collections.IList borders, PropertyManager gridProperties ) {
      object val = gridProperties.GetValue( Xceed.Grid.RowLocation.Body, PropertyManager.BackgroundImage );
      Xceed.Reporting.Paper.PageBorderCollection pageBorders = borders as Xceed.Reporting.Paper.PageBorderCollection;

      if( val != null ) {
        System.Drawing.Image backgroundImage = ( System.Drawing.Image )val;
        System.Drawing.ContentAlignment imageAlignment = GridReportStyleDefaults.BackgroundImageAlignment;
        Xceed.Grid.ImageStyle imageStyle = GridReportStyleDefaults.BackgroundImageStyle;

        val = gridProperties.GetValue( Xceed.Grid.RowLocation.Body, PropertyManager.BackgroundImageAlignment );
        if( val != null )
          imageAlignment = ( System.Drawing.ContentAlignment )val;

        val = gridProperties.GetValue( Xceed.Grid.RowLocation.Body, PropertyManager.BackgroundImageStyle );
        if( val != null )
          imageStyle = ( Xceed.Grid.ImageStyle )val;

        // Create a background layer for the Image

        Xceed.Reporting.Paper.Layer imageLayer = CreateImageLayer( backgroundImage, imageStyle, imageAlignment, -1, -1, false );

        if( pageBorders != null ) {
          // Apply the image to the whole page
          pageBorders.AddBackgroundLayer( imageLayer );
        } else {
          // Apply the border between the image and the rest of the borders
          borders.Add( imageLayer );
        }
      }

      val = gridProperties.GetValue( Xceed.Grid.RowLocation.Body, PropertyManager.BackColor );
      if( val != null ) {
        Xceed.Reporting.Paper.Layer colorLayer = new Xceed.Reporting.Paper.Layer( new Xceed.Reporting.Paper.Fill( ( System.Drawing.Color )val ) );

        if( pageBorders != null ) {
          pageBorders.AddBackgroundLayer( colorLayer );
        } else {
          borders.Add( colorLayer );
        }
      }

      // Remove all properties since they will be fed to the header/footer groups

      gridProperties.RemoveNonAmbientProperties( Xceed.Grid.RowLocation.Body );
    }

    internal static Xceed.Reporting.Paper.Layer CreateImageLayer( System.Drawing.Image image, Xceed.Grid.ImageStyle imageStyle, System.Drawing.ContentAlignment imageAlignment, int minHeight, int maxHeight, bool preserveAspectRatio ) {
      Xceed.Reporting.Paper.Image paperImage = new Xceed.Reporting.Paper.Image( image );

      switch( imageStyle ) {
        // Stretch
        case Xceed.Grid.ImageStyle.Stretch:
          paperImage.ImageSizing = Xceed.Reporting.Paper.ImageSizing.Flexible;
          if( minHeight > 0 ) {
            paperImage.MinHeight = minHeight;
          }
          if( maxHeight > 0 ) {
            paperImage.MaxHeight = maxHeight;
          }
          paperImage.MinImageArea = Xceed.Reporting.Paper.ImageAreaSizing.Zero;
          paperImage.MaxImageArea = Xceed.Reporting.Paper.ImageAreaSizing.Infinite;
          paperImage.DefaultImageArea = Xceed.Reporting.Paper.ImageAreaSizing.ImageSize;
          paperImage.AutoOffset = imageAlignment;
          paperImage.PreserveAspectRatioOnHorizontalAxis = preserveAspectRatio;
          break;
        // Tile
        case Xceed.Grid.ImageStyle.Tile:
          paperImage.ImageSizing = Xceed.Reporting.Paper.ImageSizing.Flexible;
          if( minHeight > 0 ) {
            paperImage.MinHeight = minHeight;
          }
          if( maxHeight > 0 ) {
            paperImage.MaxHeight = maxHeight;
          }
          paperImage.AutoOffset = imageAlignment;
          paperImage.MaxImageAreaHeight = Xceed.Reporting.Paper.ImageAreaSizing.Infinite;
          paperImage.MaxImageAreaWidth = Xceed.Reporting.Paper.ImageAreaSizing.Infinite;
          paperImage.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
          break;
        // AutoFill
        case Xceed.Grid.ImageStyle.AutoFill:
          paperImage.ImageSizing = Xceed.Reporting.Paper.ImageSizing.Fixed;
          if( minHeight > 0 ) {
            paperImage.MinHeight = minHeight;
          }
          if( maxHeight > 0 ) {
            paperImage.MaxHeight = maxHeight;
          }
          paperImage.AutoOffset = imageAlignment;
          paperImage.MaxImageAreaHeight = Xceed.Reporting.Paper.ImageAreaSizing.Infinite;
          paperImage.MaxImageAreaWidth = Xceed.Reporting.Paper.ImageAreaSizing.Infinite;
          paperImage.MinImageAreaHeight = Xceed.Reporting.Paper.ImageAreaSizing.ImageSize;
          paperImage.MinImageAreaWidth = Xceed.Reporting.Paper.ImageAreaSizing.ImageSize;
          break;
      }

      // make the image do not affect the weight
      paperImage.Weight = 0;

      Xceed.Reporting.Paper.Layer backgroundLayer = new Xceed.Reporting.Paper.Layer( paperImage, true );
      return backgroundLayer;
    }

    internal static float ConvertWidth( int widthInPixel ) {
      return ( widthInPixel * s_pixelToInchFactor );
    }

    internal static float ConvertHeight( int heightInPixel ) {
      return ( heightInPixel * s_pixelToInchFactor );
    }

    /// <summary>
    /// When keep-together fails and the main group holds no ReportRow that is not a repeated
    /// header, keep-together is turned off so layout can proceed rather than retry forever.
    /// </summary>
    internal static void OnKeepTogetherFailed( Xceed.Reporting.Paper.GroupAreaResults sender, Xceed.Reporting.Paper.KeepTogetherEventArgs eventArgs ) {
      // Automatically disable the keepTogether if a page header is not a ReportRow

      if( eventArgs.KeepTogether ) {
        Xceed.Reporting.Paper.Render.MainElementRendererEnumerator elementRendererEnumerator = new Xceed.Reporting.Paper.Render.MainElementRendererEnumerator( eventArgs.ParentList );
        Xceed.Reporting.Paper.Render.GroupRenderer mainGroup = FindMainGroup( elementRendererEnumerator );

        if( mainGroup != null ) {
          int level = 0;
          int position = 0;

          Xceed.Reporting.Paper.Render.BooleanObject found = new Xceed.Reporting.Paper.Render.BooleanObject( false );

          Xceed.Reporting.Paper.Render.Engine.FindChild( eventArgs.Layoutable, mainGroup, FindNonRepeatingContentDelegate, ref level, ref position, found );

          if( !found.Value ) {
            eventArgs.KeepTogether = false;
            sender.ResetKeepTogetherFailureCount();
          }
        }
      }
    }

    private static Xceed.Reporting.Paper.Render.Engine.FindChildDelegate FindNonRepeatingContentDelegate = new Xceed.Reporting.Paper.Render.Engine.FindChildDelegate( Report.FindNonRepeatingContent );

    private static void FindNonRepeatingContent( ref bool found, Xceed.Reporting.Paper.ILayoutable current, Xceed.Reporting.Paper.ILayoutable child, int level, int position, object context ) {
      if( found )
        return;

      ReportRowRenderer reportRowRenderer = current as ReportRowRenderer;
      if( reportRowRenderer != null && reportRowRenderer.RepeatWithElement == null ) {
        Xceed.Reporting.Paper.Render.BooleanObject resultFound = ( Xceed.Reporting.Paper.Render.BooleanObject )context;
        resultFound.Value = true;

        found = true;
      }
    }

    internal static Xceed.Reporting.Paper.Render.GroupRenderer FindMainGroup( Xceed.Reporting.Paper.Render.MainElementRendererEnumerator enumerator ) {
      Xceed.Reporting.Paper.Render.GroupRenderer mainGroup = null;

      while( enumerator.MoveNext() ) {
        Xceed.Reporting.Paper.Render.ElementRenderer elementRenderer = enumerator.CurrentElementRenderer;
        Xceed.Reporting.Paper.Element element = elementRenderer.Element;
        if( element.Tag != null ) {
          Xceed.Grid.RowLocation rowLocation = ( Xceed.Grid.RowLocation )element.Tag;

          if( rowLocation == Xceed.Grid.RowLocation.Main ) {
            mainGroup = elementRenderer as Xceed.Reporting.Paper.Render.GroupRenderer;

            break;
          }
        }
      }

      return mainGroup;
    }

    internal static void OnInadequateSizeLimitsPosted( Xceed.Reporting.Paper.AreaResults sender, Xceed.Reporting.Paper.SizeLimitsPostedEventArgs eventArgs ) {
      // Force-fitting starts only from the second vertical failure, so normal layout gets one
      // chance first.
      if( ( eventArgs.FailureCount > 1 ) && ( ( eventArgs.NeededSpaceAxes & Xceed.Reporting.Paper.Axis.Vertical ) != 0 ) ) {
        // Quick fix for fixed height Label that are too close to fit (ex: the header/footer Labels). 
        //
        // This work in the major cases. However, it would be more safe and complete to offer a re-layout
        // functionnality in the future.

        Xceed.Reporting.Paper.SizeLimits constraints = sender.Constraints;
        Xceed.Reporting.Paper.SizeLimits applied = eventArgs.SizeLimits;
        applied.ForceFit( constraints, eventArgs.NeededSpaceAxes );

        eventArgs.Fit = applied.DoesFit( constraints, out eventArgs.NeededSpace );
      }
    }

    /// <summary>
    /// Must run before each Print or Export so that progress numbering and the value type start
    /// fresh. It drops the form reference without closing it, so any previous form has to be closed
    /// already.
    /// </summary>
    private void ResetReportProgression() {
      m_reportProgressionValue = 0;
      m_currentStatus = GenerateReportStatus.Preparing;
      m_progressionValueType = ProgressionValueType.PageNumber;
      m_progressionForm = null;
    }

    private void ResetProgressionForm() {
      if( m_progressionForm != null ) {
        m_progressionForm.Close();
        m_progressionForm = null;
      }
    }

    /// <summary>
    /// This runs when printing starts, after the document type is final. The total page count is
    /// computed only when it is both enabled and requested by a %TotalPages% token.
    /// </summary>
    private void Document_BeginPrint( object sender, System.Drawing.Printing.PrintEventArgs e ) {
      Xceed.Reporting.Paper.Print.ReportPrintDocument printDocument = ( Xceed.Reporting.Paper.Print.ReportPrintDocument )sender;
      GridReportEnvironment environment = ( GridReportEnvironment )printDocument.Environment;
      Report gridReport = environment.GridReport;

      printDocument.Report.CalculateTotalNumberOfPages = gridReport.CalculateTotalPages && gridReport.ContainsTotalPagesRequest;
      environment.IsExport = printDocument is Xceed.Reporting.Paper.Print.ExportPrintDocument;
    }

    private void Document_EndPrint( object sender, System.Drawing.Printing.PrintEventArgs e ) {
      this.ResetProgressionForm();
    }

    private void groupListCreator_CreatingElementRenderer( object sender, Xceed.Reporting.Paper.ElementRendererEventArgs eventArgs ) {
      Xceed.Reporting.Paper.RepeatElement groupList = sender as Xceed.Reporting.Paper.RepeatElement;
      GroupListExpression groupListExpression = groupList.ElementExpression as GroupListExpression;
      groupListExpression.Reset();
    }

    // Label renderer

    internal class LabelRenderer : Xceed.Reporting.Paper.Render.LabelRenderer {
      public LabelRenderer( Xceed.Reporting.Paper.Label label ) : base( label ) { }

      protected override void OnInadequateSizeLimitsPosted( Xceed.Reporting.Paper.AreaResults sender, Xceed.Reporting.Paper.SizeLimitsPostedEventArgs eventArgs ) {
        base.OnInadequateSizeLimitsPosted( sender, eventArgs );

        Report.OnInadequateSizeLimitsPosted( sender, eventArgs );
      }
    }

    // MultiLineLabel renderer

    internal class MultiLineLabelRenderer : Xceed.Reporting.Paper.Render.MultiLineLabelRenderer {
      public MultiLineLabelRenderer( Xceed.Reporting.Paper.MultiLineLabel multiLineLabel ) : base( multiLineLabel ) { }

      protected override void OnInadequateSizeLimitsPosted( Xceed.Reporting.Paper.AreaResults sender, Xceed.Reporting.Paper.SizeLimitsPostedEventArgs eventArgs ) {
        base.OnInadequateSizeLimitsPosted( sender, eventArgs );

        Report.OnInadequateSizeLimitsPosted( sender, eventArgs );
      }
    }

    // MainGroup renderer

    private class MainGroupRenderer : Xceed.Reporting.Paper.Render.GroupRenderer {
      public MainGroupRenderer( Xceed.Reporting.Paper.Group group ) : base( group ) { }

      protected override void OnCutOff( Xceed.Reporting.Paper.AreaResults sender, Xceed.Reporting.Paper.LayoutEventArgs eventArgs ) {
        base.OnCutOff( sender, eventArgs );

        GridReportEnvironment gridReportEnvironment = ( GridReportEnvironment )eventArgs.Context;

        // A cut-off with nothing spanned means an empty page; its header and footer are suppressed
        // in PageRenderer.EndRender.
        if( gridReportEnvironment.SpannedList.Count <= 0 ) {
          // Blank out the header and footer if a cut off occurs with
          // nothing on the page
          gridReportEnvironment.GridReport.m_pageHeaderFooterRenderCanceled = true;
        }
      }
    }

    // Page renderer

    internal class PageRenderer : Xceed.Reporting.Paper.Render.PageRenderer {
      public PageRenderer( Xceed.Reporting.Paper.Page page ) : base( page ) { }

      public override bool EndRender( Xceed.Reporting.Paper.Render.Environment _environment, ref bool inconclusive ) {
        bool result = base.EndRender( _environment, ref inconclusive );

        GridReportEnvironment gridReportEnvironment = ( GridReportEnvironment )_environment;

        // A page with no room for a row beside its header and footer drops them: the renderer
        // stays switched for the rest of this run. The flag is cleared once used, so another run
        // of the report, such as the page count before printing, starts with its borders.
        if( gridReportEnvironment.GridReport.m_pageHeaderFooterRenderCanceled ) {
          RendererInternal = this.PageRootElementRendererInternal;
          this.PageBordersRendererInternal = null;
          gridReportEnvironment.GridReport.m_pageHeaderFooterRenderCanceled = false;
        }

        return result;
      }
    }

    // Private constants
    private const int RowProgressionIncrement = 25;

    // Private Fields

    private bool m_showProgressionDialog;
    private int m_reportProgressionValue;
    private GenerateReportStatus m_currentStatus;
    private ProgressionValueType m_progressionValueType;
    private GenerateReportProgressionForm m_progressionForm = null;
    private bool m_containsTotalPagesRequest;
    private bool m_pageHeaderFooterRenderCanceled;
  }
}
