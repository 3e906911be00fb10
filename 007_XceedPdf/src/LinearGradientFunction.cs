/*
 * Builds a PDF sampled function of 25 RGB samples from color stops, and writes it as a stream
 * object. Init must run after Colors and Positions are set, because WriteBody emits samples only
 * when Init built the gradient table. The sample bytes may be Flate-compressed, ASCII85-encoded
 * and RC4-encrypted, and the content buffer is released after writing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Utils.Encryption;
using Array = Xceed.Pdf.Atoms.Array;

namespace Xceed.Pdf
{
    public class LinearGradientFunction : Function
    {
        /// <summary>
        /// The stops and their positions in 0..1, paired by index, and the sampled table that Init
        /// derives from them.
        /// </summary>
        private Color[] _colors;
        private float[] _positions;
        private Color[] _gradient;

        public LinearGradientFunction()
        {
            _colors = null;
            _positions = null;
            _gradient = null;
        }

        /// <summary>
        /// Fills the 25-entry table segment by segment. Each stop pair covers the rows from the
        /// current row up to its end position times 25.
        /// </summary>
        public override void Init()
        {
            // With no stops, fewer than two colors, or mismatched lengths, the table stays null
            // and no samples are written.
            if( _colors == null )
                return;

            if( _positions == null )
                return;

            if( _colors.Length < 2 )
                return;

            if( _colors.Length != _positions.Length )
                return;

            float steps = 25;

            _gradient = new Color[ ( int ) steps ];

            int index = 0;
            int colorIndex = 0;
            int colorCount = _positions.Length;

            while( index < steps )
            {
                if( colorIndex < colorCount - 1 )
                {
                    Color cc1 = _colors[ colorIndex ];
                    Color cc2 = _colors[ colorIndex + 1 ];
                    // Positions [0, 0.5, 1] give segments ending at rows 12 and 25: rows 0-11 go
                    // from color 0 toward color 1, and rows 12-24 go from color 1 toward color 2.
                    int ind = ( int ) ( _positions[ colorIndex + 1 ] * steps );

                    int steps2 = ind - index;

                    // A segment ending on the current row still gets a nonzero divisor. If a
                    // position maps to a row already filled, the segment writes nothing and the
                    // next stop pair is taken.
                    if( steps2 == 0 )
                        steps2 = 1;

                    // The per-row change of each channel across the segment.
                    float rStep = ( cc2.R - cc1.R ) / steps2;
                    float gStep = ( cc2.G - cc1.G ) / steps2;
                    float bStep = ( cc2.B - cc1.B ) / steps2;

                    byte r = cc1.R;
                    byte g = cc1.G;
                    byte b = cc1.B;

                    while( index < ind )
                    {
                        _gradient[ index ] = Color.FromArgb( r, g, b );
                        r = ( byte ) ( r + rStep );
                        g = ( byte ) ( g + gStep );
                        b = ( byte ) ( b + bStep );
                        index++;
                    }

                    colorIndex++;
                }
                else
                {
                    // Once the final stop is reached, the remaining rows repeat its color. A last
                    // position of 0.8 fills rows 20-24 with the final color.
                    Color cc = _colors[ colorIndex ];

                    while( index < steps )
                    {
                        _gradient[ index ] = cc;
                        index++;
                    }
                }
            }
        }

        public Color[] Colors
        {
            set
            {
                _colors = value;
            }
            get
            {
                return _colors;
            }
        }

        public float[] Positions
        {
            set
            {
                _positions = value;
            }
            get
            {
                return _positions;
            }
        }

        /// <summary>
        /// Writes the function dictionary, then the sample bytes between stream and endstream
        /// markers.
        /// </summary>
        protected override void WriteBody( IOutputStream stream )
        {
            Dictionary dict = new Dictionary();
            dict.WrapBound = 1;
            Dictionary.EntryCollection entries = dict.Content;
            // Function type 0 is a sampled function with 8 bits per sample over the input domain
            // 0..1.
            entries.Add( new Name( "FunctionType" ), new Integer( 0 ) );
            entries.Add( new Name( "BitsPerSample" ), new Integer( 8 ) );

            Array array0 = new Array();
            array0.Content.Add( new Integer( 0 ) );
            array0.Content.Add( new Integer( 1 ) );
            entries.Add( new Name( "Domain" ), array0 );

            // Without a gradient table, Size, Encode and Range are left out and the stream carries
            // no samples.
            if( _gradient != null )
            {
                int size = _gradient.Length;

                Array array1 = new Array();
                array1.Content.Add( new Integer( size ) );
                entries.Add( new Name( "Size" ), array1 );

                Array array2 = new Array();
                array2.Content.Add( new Integer( 0 ) );
                array2.Content.Add( new Integer( size - 1 ) );
                // Encode maps the input domain onto sample indices 0 to size-1, and Range gives
                // three channels each in 0..1.
                entries.Add( new Name( "Encode" ), array2 );

                Array array3 = new Array();
                array3.Content.Add( new Integer( 0 ) );
                array3.Content.Add( new Integer( 1 ) );
                array3.Content.Add( new Integer( 0 ) );
                array3.Content.Add( new Integer( 1 ) );
                array3.Content.Add( new Integer( 0 ) );
                array3.Content.Add( new Integer( 1 ) );
                entries.Add( new Name( "Range" ), array3 );

                // BODY
                int sIndex = 0;

                // Each sample is three bytes, R then G then B, so 25 samples give 75 bytes.
                while( sIndex < size )
                {
                    Color color = _gradient[ sIndex ];

                    _content.Write( color.R );
                    _content.Write( color.G );
                    _content.Write( color.B );

                    sIndex++;
                }
            }

            StreamFilter filters = ( StreamFilter ) 0;

            // Compression is applied only when enabled and the content has at least 50 bytes.
            if( ( _document.Options & DocumentOption.Compress ) == DocumentOption.Compress )
                if( _content.Size >= 50 )
                {
                    _content = _document.FlateEncoder.Encode( _content );
                    filters |= StreamFilter.FlateDecode;
                }

            // A trailing CR is added before ASCII85 encoding.
            if( ( _document.Options & DocumentOption.Encode ) == DocumentOption.Encode )
            {
                _content.Write( ( byte ) 0x0D );
                _content = _document.ASCII85Encoder.Encode( _content );
                filters |= StreamFilter.ASCII85Decode;
            }

            // The extra byte in the length counts the CR that follows the content: it is written
            // after plain content and appended before encryption.
            entries.Add( new Name( "Length" ), new Long( ( int ) ( _content.Size + 1 ) ) );

            if( filters != 0 )
            {
                Array array = new Array();
                array.Shrink = true;

                // ASCII85Decode is listed before FlateDecode because PDF filters are decoded in
                // list order, the reverse of the encoding order.
                if( ( filters & StreamFilter.ASCII85Decode ) == StreamFilter.ASCII85Decode )
                    array.Content.Add( new Name( "ASCII85Decode" ) );
                if( ( filters & StreamFilter.FlateDecode ) == StreamFilter.FlateDecode )
                    array.Content.Add( new Name( "FlateDecode" ) );

                entries.Add( new Name( "Filter" ), array );
            }

            dict.Write( stream );

            stream.Write( ( byte ) 0x0A );
            stream.Write( "stream" );
            stream.Write( ( byte ) 0x0D );
            stream.Write( ( byte ) 0x0A );

            Encryptor encryptor = stream.Encryptor;

            // When encrypting, the trailing CR is appended first, so it is encrypted along with
            // the samples.
            if( encryptor != null )
            {
                _content.Write( ( byte ) 0x0D );

                RC4Encryptor RC4Encryptor = encryptor.RC4Encryptor;
                byte[] tab = RC4Encryptor.Encrypt( _content.Buffer, _content.Size, encryptor.Key, Encryptor.KeyLength );

                stream.WriteUnchecked( tab );
            }
            else
            {
                stream.WriteUnchecked( _content );
                stream.Write( ( byte ) 0x0D );
            }

            stream.Write( "endstream" );

            // The content buffer is released once it has been written.
            _content = null;
        }
    }
}
