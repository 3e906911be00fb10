using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace Xceed.Reporting.Paper.Print
{
  /// <summary>
  /// Prints the pages of a document on images in memory, at the given dots per inch (the page
  /// settings are in hundredths of an inch), and hands each page image on when it is done.
  /// </summary>
  internal abstract class ImagePrintController : PrintController
  {
    private readonly int m_resolution;
    private Bitmap m_page;
    private Graphics m_graphics;
    private int m_pageIndex;

    protected ImagePrintController( int resolution )
    {
      m_resolution = ( resolution > 0 ) ? resolution : 100;
    }

    public override void OnStartPrint( PrintDocument document, PrintEventArgs e )
    {
      m_pageIndex = 0;
    }

    public override Graphics OnStartPage( PrintDocument document, PrintPageEventArgs e )
    {
      float scale = m_resolution / 100f;
      Rectangle bounds = e.PageBounds;

      m_page = new Bitmap( Math.Max( 1, (int) ( bounds.Width * scale ) ), Math.Max( 1, (int) ( bounds.Height * scale ) ) );
      m_page.SetResolution( m_resolution, m_resolution );
      m_graphics = Graphics.FromImage( m_page );
      m_graphics.Clear( Color.White );
      m_graphics.PageUnit = GraphicsUnit.Pixel;
      m_graphics.ScaleTransform( scale, scale );
      return m_graphics;
    }

    public override void OnEndPage( PrintDocument document, PrintPageEventArgs e )
    {
      m_graphics.Dispose();
      m_graphics = null;

      try
      {
        this.SavePage( m_page, m_pageIndex++, e.PageBounds );
      }
      finally
      {
        m_page.Dispose();
        m_page = null;
      }
    }

    public override void OnEndPrint( PrintDocument document, PrintEventArgs e )
    {
      this.EndSave( m_pageIndex );
    }

    /// <summary>Keeps a page image (it is disposed after the call); index from 0, bounds in hundredths of an inch.</summary>
    protected abstract void SavePage( Bitmap page, int index, Rectangle pageBounds );

    /// <summary>Ends the output once the last page is kept.</summary>
    protected virtual void EndSave( int pageCount )
    {
    }

    protected static ImageCodecInfo GetEncoder( ImageFormat format )
    {
      foreach( ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders() )
      {
        if( codec.FormatID == format.Guid )
          return codec;
      }

      return null;
    }
  }

  /// <summary>
  /// Exports a report to a PDF file made with Xceed.Pdf: each page is printed on an image at 150
  /// dots per inch and placed on a PDF page of the same size; the document's properties, compression
  /// and password are those of the export.
  /// </summary>
  internal class PdfExportPrintDocument : ExportPrintDocument
  {
    private readonly string m_fileName;

    public PdfExportPrintDocument( Report report, Render.Environment environment, string fileName )
      : base( report, environment )
    {
      m_fileName = fileName;
      this.PrintController = new PdfPrintController( this );
    }

    public bool UseCompression = true;

    /// <summary>The password that opens the document; none when empty.</summary>
    public string EncryptionPassword = string.Empty;

    private class PdfPrintController : ImagePrintController
    {
      private readonly PdfExportPrintDocument m_document;
      private Xceed.Pdf.Document m_pdf;

      public PdfPrintController( PdfExportPrintDocument document )
        : base( 150 )
      {
        m_document = document;
      }

      public override void OnStartPrint( PrintDocument document, PrintEventArgs e )
      {
        base.OnStartPrint( document, e );
        m_pdf = new Xceed.Pdf.Document();

        Xceed.Pdf.DocumentOption options = m_pdf.Options;
        if( m_document.UseCompression )
          options |= Xceed.Pdf.DocumentOption.Compress;

        if( !string.IsNullOrEmpty( m_document.EncryptionPassword ) )
        {
          options |= Xceed.Pdf.DocumentOption.Encrypt;
          m_pdf.Encrypt.User = m_document.EncryptionPassword;
        }

        m_pdf.Options = options;
      }

      protected override void SavePage( Bitmap page, int index, Rectangle pageBounds )
      {
        // Hundredths of an inch to points.
        float width = pageBounds.Width * 0.72f;
        float height = pageBounds.Height * 0.72f;
        Xceed.Pdf.Page pdfPage = m_pdf.Pages.AddPage( width, height );
        pdfPage.Graphics.DrawImage( page, 0, 0, width, height );
      }

      protected override void EndSave( int pageCount )
      {
        m_pdf.Info.Title = m_document.DocumentName;
        m_pdf.Info.Author = m_document.Author;
        m_pdf.Info.Subject = m_document.Description;
        m_pdf.Info.Keywords = m_document.Keywords;
        m_pdf.Info.Creator = m_document.Generator;
        m_pdf.Generate( m_document.m_fileName );
        m_pdf = null;
      }
    }
  }
}

namespace Xceed.Grid.Reporting
{
  /// <summary>Exports the pages of a report to JPEG files: the first to the file named, page n to "name_n".</summary>
  internal class JpegPrintController : Xceed.Reporting.Paper.Print.ImagePrintController
  {
    private readonly string m_fileName;

    public JpegPrintController( string fileName, int resolution )
      : base( resolution )
    {
      m_fileName = fileName;
    }

    protected override void SavePage( Bitmap page, int index, Rectangle pageBounds )
    {
      string fileName = m_fileName;

      if( index > 0 )
      {
        string directory = System.IO.Path.GetDirectoryName( m_fileName );
        fileName = System.IO.Path.Combine( directory, System.IO.Path.GetFileNameWithoutExtension( m_fileName )
          + "_" + ( index + 1 ).ToString( System.Globalization.CultureInfo.InvariantCulture ) + System.IO.Path.GetExtension( m_fileName ) );
      }

      page.Save( fileName, ImageFormat.Jpeg );
    }
  }

  /// <summary>Exports the pages of a report to one multi-page TIFF file.</summary>
  internal class TiffPrintController : Xceed.Reporting.Paper.Print.ImagePrintController
  {
    private readonly string m_fileName;
    private Bitmap m_firstPage;

    public TiffPrintController( string fileName, int resolution )
      : base( resolution )
    {
      m_fileName = fileName;
    }

    protected override void SavePage( Bitmap page, int index, Rectangle pageBounds )
    {
      ImageCodecInfo tiff = GetEncoder( ImageFormat.Tiff );

      if( m_firstPage == null )
      {
        m_firstPage = (Bitmap) page.Clone();
        using( EncoderParameters parameters = new EncoderParameters( 1 ) )
        {
          parameters.Param[ 0 ] = new EncoderParameter( Encoder.SaveFlag, (long) EncoderValue.MultiFrame );
          m_firstPage.Save( m_fileName, tiff, parameters );
        }
      }
      else
      {
        using( EncoderParameters parameters = new EncoderParameters( 1 ) )
        {
          parameters.Param[ 0 ] = new EncoderParameter( Encoder.SaveFlag, (long) EncoderValue.FrameDimensionPage );
          m_firstPage.SaveAdd( page, parameters );
        }
      }
    }

    protected override void EndSave( int pageCount )
    {
      if( m_firstPage == null )
        return;

      using( EncoderParameters parameters = new EncoderParameters( 1 ) )
      {
        parameters.Param[ 0 ] = new EncoderParameter( Encoder.SaveFlag, (long) EncoderValue.Flush );
        m_firstPage.SaveAdd( parameters );
      }

      m_firstPage.Dispose();
      m_firstPage = null;
    }
  }
}
