/*
 * Turns a System.Drawing image into a PDF image XObject. Init takes the size from the bitmap and
 * compresses it into the content stream with the chosen compressor, using Flate RGB when none is
 * set. When the document has a TempBuffer, Init moves those bytes there and drops them from
 * memory. WriteBody reloads them and may apply Flate and ASCII85 encoding. It then writes a
 * dictionary whose Filter, ColorSpace and BitsPerComponent follow the compressor type, followed by
 * the stream data, RC4-encrypted when the output stream has an encryptor. Init must run before
 * WriteBody, because the reload reads the marker Init stores.
 */
using System.Drawing;

using Xceed.Pdf.Utils;
using Xceed.Pdf.Utils.IO;
using Xceed.Pdf.Atoms;
using OutputStream = Xceed.Pdf.Utils.OutputStream;

namespace Xceed.Pdf
{
  public class Image:Object
  {
    /// <summary>
    /// Holds the encoded image bytes between Init and WriteBody; it is null while the bytes sit in
    /// the document's TempBuffer and after WriteBody finishes.
    /// </summary>
    private OutputStream   _content;
    private System.Drawing.Image _internalImage;
    private ImageCompressor _compressor;
    private int _width;
    private int _height;
    private int    _index;
    private bool _isMask;
    /// <summary>
    /// Used only when Transparent is true, and then it takes precedence over the colour key in
    /// TransparentColor.
    /// </summary>
    private Image _mask;
    private bool _transparent;
    private Color _transparentColor;
    /// <summary>
    /// Location of the content inside the document's TempBuffer, set by Init and read back by
    /// WriteBody.
    /// </summary>
    private FileBuffer.Marker _marker;

    public Image()
      : this( 0 )
    {
    }

    public Image( int index )
    {
      _content = new OutputStream();
      _internalImage = null;
      _compressor = null;
      _width = 0;
      _height = 0;

      _index = index;
      _isMask = false;
      _mask = null;
      _transparent = false;
      _transparentColor = Color.Transparent;

      _marker = null;
    }

    /// <summary>
    /// Width and Height set before this call are overwritten, either from the bitmap or with 1.
    /// </summary>
    public void Init()
    {
      if( _internalImage != null )
      {
        _width = _internalImage.Width;
        _height = _internalImage.Height;
        if( _compressor == null )
        {
          _compressor = new FlateRGBImageCompressor();
        }

        _compressor.Compress( _internalImage, _content );
      }
      else
      {
        // Without a bitmap, a single white pixel is stored as three 255 bytes, and the compressor
        // is forced to Flate RGB so WriteBody describes it as 8-bit DeviceRGB.
        _width = 1;
        _height = 1;
        _content.Write( (byte)255 );
        _content.Write( (byte)255 );
        _content.Write( (byte)255 );
        _compressor = new FlateRGBImageCompressor();
      }

      if( _document.TempBuffer != null )
      {
        // Only the marker is kept after this; WriteBody rebuilds the content from it.
        _marker = _document.TempBuffer.Write( _content.Buffer, _content.Size );
        _content = null;
      }
    }

    public OutputStream Content
    {
      get { return _content; }
    }

    public System.Drawing.Image InternalImage
    {
      get { return _internalImage; }
      set { _internalImage = value; }
    }

    public ImageCompressor Compressor
    {
      get { return _compressor; }
      set { _compressor = value; }
    }

    public int Width
    {
      get { return _width; }
      set { _width = value; }
    }

    public int Height
    {
      get { return _height; }
      set { _height = value; }
    }

    public int Index
    {
      get { return _index; }
      set { _index = value; }
    }

    public bool IsMask
    {
      get { return _isMask; }
      set { _isMask = value; }
    }

    public Image Mask
    {
      get { return _mask; }
      set { _mask = value; }
    }

    public bool Transparent
    {
      get { return _transparent; }
      set { _transparent = value; }
    }

    public Color TransparentColor
    {
      get { return _transparentColor; }
      set { _transparentColor = value; }
    }

    /// <summary>
    /// Index 3 gives I3, or I3MASK for a mask image, so an image and its mask get distinct names.
    /// </summary>
    public string ResourceName()
    {
      if( _isMask )
      {
        return "I" + _index.ToString() + "MASK";
      }

      return "I" + _index.ToString();
    }

    protected override void WriteBody( IOutputStream stream )
    {
      Dictionary dictionary = new Dictionary();
      dictionary.WrapBound = 1;

      // If we are using a TempBuffer, we need to load back the
      // content from the TempBuffer.
      if( _document.TempBuffer != null )
      {
        _content = new OutputStream( _marker.Size );
        _content.WriteUnchecked( _document.TempBuffer.Read( _marker ), 0, _marker.Size );
      }

      Dictionary.EntryCollection entries = dictionary.Content;
      StreamFilter filter = StreamFilter.None;

      // JPEG and CCITT data get their own Filter entry further down, so the generic encoders are
      // skipped for them.
      bool writeFilters = true;
      if( _compressor is JPEGImageCompressor )
      {
        writeFilters = false;
      }
      if( _compressor is CCITTImageCompressor )
      {
        writeFilters = false;
      }

      if( writeFilters )
      {
        // Streams under 50 bytes are left unencoded, for example the 3-byte placeholder pixel.
        if( _content.Size >= 50 )
        {
          _content = _document.FlateEncoder.Encode( _content );
          filter = filter | StreamFilter.FlateDecode;
        }
        // OR-ing in the flag leaves Options unchanged only when Encode is already set; the 0x0D is
        // appended before encoding, so it ends up inside the ASCII85 data.
        if( (_document.Options | DocumentOption.Encode) == _document.Options )
        {
          _content.Write( (byte)0x0D );
          _content = _document.ASCII85Encoder.Encode( _content );
          filter = filter | StreamFilter.ASCII85Decode;
        }
      }

      // The extra 1 counts the closing 0x0D. It is either appended before RC4, a stream cipher
      // that keeps the length, or written right after the data, so both paths emit Size + 1 bytes.
      entries.Add( new Name( "Length" ), new Long( _content.Size + 1 ) );

      // We need to add the dictionary entries that were added by the
      // user in the Image.Dictionary.Content dictionary first.
      // So they won't overwrite our standard entries.
      for( int i = 0, count = _dictionary.Content.Size; i < count; i++ )
      {
        Dictionary.Entry entry = new Dictionary.Entry( _dictionary.Content[ i ] );
        entries.Add( entry );
      }

      entries.Add( new Name( "Name" ), new Name( ResourceName() ) );
      entries.Add( new Name( "Type" ), new Name( "XObject" ) );
      entries.Add( new Name( "Subtype" ), new Name( "Image" ) );
      entries.Add( new Name( "Width" ), new Integer( _width ) );
      entries.Add( new Name( "Height" ), new Integer( _height ) );

      if( _isMask )
      {
        entries.Add( new Name( "ImageMask" ), new Boolean( true ) );
      }

      
      // Decoders are listed in the order a reader applies them: ASCII85 first, undoing the outer
      // encoding, then Flate.
      if( filter != StreamFilter.None )
      {
        Array filters = new Array();
        filters.Shrink = true;

        if( (filter & StreamFilter.ASCII85Decode) == StreamFilter.ASCII85Decode )
        {
          filters.Content.Add( new Name( "ASCII85Decode" ) );
        }
        if( (filter & StreamFilter.FlateDecode) == StreamFilter.FlateDecode )
        {
          filters.Content.Add( new Name( "FlateDecode" ) );
        }

        entries.Add( new Name( "Filter" ), filters );
      }

      // Each compressor type fixes how the samples are decoded and how many bits each has; mask
      // images leave out ColorSpace.
      if( _compressor is JPEGImageCompressor )
      {
        entries.Add( new Name( "Filter" ), new Name( "DCTDecode" ) );
        if( !_isMask )
        {
          entries.Add( new Name( "ColorSpace" ), new Name( "DeviceRGB" ) );
        }
        entries.Add( new Name( "BitsPerComponent" ), new Integer( 8 ) );
      }
      else
      if( _compressor is CCITTImageCompressor )
      {
        entries.Add( new Name( "Filter" ), new Name( "CCITTFaxDecode" ) );
        if( !_isMask )
        {
          entries.Add( new Name( "ColorSpace" ), new Name( "DeviceGray" ) );
        }
        entries.Add( new Name( "BitsPerComponent" ), new Integer( 1 ) );

        Dictionary decodeParms = new Dictionary();
        decodeParms.WrapBound = 1;
        // K of -1 selects pure two-dimensional Group 4 coding; Columns and Rows give the bitmap
        // size in pixels.
        decodeParms.Content.Add( new Name( "K" ), new Integer( -1 ) );
        decodeParms.Content.Add( new Name( "Columns" ), new Integer( _width ) );
        decodeParms.Content.Add( new Name( "Rows" ), new Integer( _height ) );
        decodeParms.Content.Add( new Name( "EndOfLine" ), new Boolean( false ) );
        decodeParms.Content.Add( new Name( "EncodedByteAlign" ), new Boolean( false ) );
        decodeParms.Content.Add( new Name( "Blackls1" ), new Boolean( true ) );

        entries.Add( new Name( "DecodeParms" ), decodeParms );
      }
      else
      if( _compressor is FlateRGBImageCompressor )
      {
        if( !_isMask )
        {
          entries.Add( new Name( "ColorSpace" ), new Name( "DeviceRGB" ) );
        }
        entries.Add( new Name( "BitsPerComponent" ), new Integer( 8 ) );
      }
      else
      if( _compressor is FlateGreyImageCompressor )
      {
        if( !_isMask )
        {
          entries.Add( new Name( "ColorSpace" ), new Name( "DeviceGray" ) );
        }
        entries.Add( new Name( "BitsPerComponent" ), new Integer( 8 ) );
      }
      else
      if( _compressor is FlateBWImageCompressor )
      {
        if( !_isMask )
        {
          entries.Add( new Name( "ColorSpace" ), new Name( "DeviceGray" ) );
        }
        entries.Add( new Name( "BitsPerComponent" ), new Integer( 1 ) );
      }

      // Without a mask image, transparency comes from a colour-key array of min/max pairs per
      // component, with each pair equal so only the exact TransparentColor becomes invisible.
      if( _transparent )
      {
        if( _mask != null )
        {
          entries.Add( new Name( "Mask" ), new Reference( _mask ) );
        }
        else
        {
          int r = _transparentColor.R;
          int g = _transparentColor.G;
          int b = _transparentColor.B;

          Array masks = new Array();

          // RGB data gets three pairs, so pure red yields [255 255 0 0 0 0].
          if( _compressor is JPEGImageCompressor )
          {
            masks.Content.Add( new Integer( r ) );
            masks.Content.Add( new Integer( r ) );
            masks.Content.Add( new Integer( g ) );
            masks.Content.Add( new Integer( g ) );
            masks.Content.Add( new Integer( b ) );
            masks.Content.Add( new Integer( b ) );
          }
          else
          if( _compressor is FlateRGBImageCompressor )
          {
            masks.Content.Add( new Integer( r ) );
            masks.Content.Add( new Integer( r ) );
            masks.Content.Add( new Integer( g ) );
            masks.Content.Add( new Integer( g ) );
            masks.Content.Add( new Integer( b ) );
            masks.Content.Add( new Integer( b ) );
          }
          else
          if( _compressor is FlateGreyImageCompressor )
          {
            // Grey data gets one pair from a 3:6:1 weighting, so (200,100,50) gives (600 + 600 +
            // 50) / 10 = 125.
            int grey = ( r * 3 + g * 6 + b ) / 10;

            masks.Content.Add( new Integer( grey ) );
            masks.Content.Add( new Integer( grey ) );
          }
          else
          if( _compressor is FlateBWImageCompressor )
          {
            int grey = ( r * 3 + g * 6 + b ) / 10;

            masks.Content.Add( new Integer( grey ) );
            masks.Content.Add( new Integer( grey ) );
          }

          if( _compressor is CCITTImageCompressor )
          {
            int grey = ( r * 3 + g * 6 + b ) / 10;

            masks.Content.Add( new Integer( grey ) );
            masks.Content.Add( new Integer( grey ) );
          }

          entries.Add( new Name( "Mask" ), masks );
        }
      }

      // The dictionary is followed by the stream keyword and CR LF, which come before the raw
      // data.
      dictionary.Write( stream );
      stream.Write( (byte)0x0A );
      stream.Write( "stream" );
      stream.Write( (byte)0x0D );
      stream.Write( (byte)0x0A );

      Encryptor encryptor = stream.Encryptor;

      if( encryptor != null )
      {
        _content.Write( (byte)0x0D );
        Utils.Encryption.RC4Encryptor rc4 = encryptor.RC4Encryptor;
        // The whole buffer, including the trailing 0x0D just added, is encrypted in one pass with
        // the encryptor's key.
        byte[] buffer = rc4.Encrypt( _content.Buffer, _content.Size, encryptor.Key, Encryptor.KeyLength );
        stream.WriteUnchecked( buffer );
      }
      else
      {
        stream.WriteUnchecked( _content );
        stream.Write( (byte)0x0D );
      }

      stream.Write( "endstream" );

      // Releases the content; when a TempBuffer is in use, a later write reloads it from the
      // marker.
      _content = null;
    }
  }
}
