namespace Xceed.Grid.Reporting
{
  /// <summary>The formats a grid report exports to.</summary>
  public enum ExportFormat
  {
    Html = 0,
    Pdf,
    Jpeg,
    Tiff
  }

  /// <summary>
  /// The resolution of exported images; the value is the dots per inch that the image print
  /// controller renders pages at.
  /// </summary>
  public enum ImageExportResolution
  {
    Medium = 150,
    Fine = 300
  }

  /// <summary>What the progression value of a report counts: pages, or rows for an endless page.</summary>
  public enum ProgressionValueType
  {
    PageNumber = 0,
    RowNumber
  }

  /// <summary>The stage a report generation is in.</summary>
  public enum GenerateReportStatus
  {
    Preparing = 0
  }
}
