namespace Xceed.Pdf.Utils
{
  /// <summary>
  /// Pairs a System.Drawing image with the PDF image made from it, so an image drawn again with an
  /// equal compressor is written once.
  /// </summary>
  public class ImageLink
  {
    // Fields
    private System.Drawing.Image _internalImage;
    private Image _image;

    // Constructors
    public ImageLink(System.Drawing.Image internalImage, Image image)
    {
      _internalImage = internalImage;
      _image = image;
    }

    // Properties
    public System.Drawing.Image InternalImage
    {
      get { return _internalImage; }
    }

    public Image Image
    {
      get { return _image; }
    }

    // Methods
    public bool Equals(System.Drawing.Image internalImage, ImageCompressor compressor)
    {
      // The same image object, compressed the same way.
      if (_image == null || internalImage == null || compressor == null)
        return false;

      if ((object)internalImage != (object)_internalImage)
        return false;

      return compressor.Equals(_image.Compressor);
    }
  }
}
