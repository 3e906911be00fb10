/*
 * Holds the bytes of a PDF stream object together with the filters to apply to them. Callers fill
 * Content, set Filters and call ApplyFilters, which replaces the content with its encoded form.
 * WriteBody then writes the dictionary, writes the bytes (encrypted if the output has an
 * encryptor) between the stream and endstream keywords, and drops the content.
 */
using Xceed.Pdf.Utils;
using Xceed.Pdf.Atoms;

namespace Xceed.Pdf
{
	public class Stream : Object
	{
		protected OutputStream _content;
		protected StreamFilter _filters;

		public 
		Stream() : base()
		{
			this._content = new OutputStream();
			this._filters = StreamFilter.None;
		}

		public OutputStream	Content
		{
			get
			{
				return _content;
			}
		}

		public StreamFilter	Filters
		{
			get
			{
				return _filters;
			}
			set
			{
				_filters = value;
			}
		}


		public void ApplyFilters()
		{
			if( (_filters & StreamFilter.FlateDecode) == StreamFilter.FlateDecode )
			{
				// Content under 50 bytes stays uncompressed and its Flate flag is cleared, so the
				// Filter entry written later does not name it. For example, a 30-byte stream ends
				// up without FlateDecode.
				if( _content.Size < 50 )
				{
					_filters &= ~StreamFilter.FlateDecode;
				}
				else
				{
					_content = _document.FlateEncoder.Encode( _content );
				}
			}

			if( (_filters & StreamFilter.ASCII85Decode) == StreamFilter.ASCII85Decode )
			{
				_content.Write( (byte)'\r' );
				_content = _document.ASCII85Encoder.Encode(_content );
			}
		}


		protected override void WriteBody(IOutputStream stream)
		{
			Dictionary dict = new Dictionary();
			dict.WrapBound = 1;

			Dictionary.EntryCollection entries = dict.Content;

			// The extra one counts the carriage return that is written after the content, or
			// appended to it before encryption, so Length covers every byte before endstream.
			entries.Add( new Name("Length"), new Long( _content.Size + 1 ) );

			Dictionary.Entry entry;
			int j = 0, n = _dictionary.Content.Size;
			while( j<n )
			{
				entry = new Dictionary.Entry(_dictionary.Content[j]);
				entries.Add( entry);
				j++;
			}

			if( _filters != StreamFilter.None )
			{
				Array array = new Array();
				array.Shrink = true;
				// ASCII85Decode is listed first because it was applied last, and a reader undoes
				// the filters in list order.
				if( (_filters & StreamFilter.ASCII85Decode) == StreamFilter.ASCII85Decode )
				{
					array.Content.Add( new Name("ASCII85Decode"));
				}
				if( (_filters & StreamFilter.FlateDecode) == StreamFilter.FlateDecode )
				{
					array.Content.Add( new Name("FlateDecode"));
				}
				entries.Add( new Name("Filter"), array );
			}

			dict.Write(stream);
			stream.Write( (byte)'\n' );

			stream.Write( "stream" );
			stream.Write( (byte)'\r' );
			stream.Write( (byte)'\n' );

			Encryptor encryptor = stream.Encryptor;
			if( encryptor != null)
			{
				_content.Write( (byte)'\r' );
				Utils.Encryption.RC4Encryptor crypt = encryptor.RC4Encryptor;
				byte[] buffer = crypt.Encrypt( _content.Buffer, _content.Size, encryptor.Key, Encryptor.KeyLength);
				stream.WriteUnchecked( buffer);
			}
			else
			{
				stream.WriteUnchecked( _content );
				stream.Write( (byte)'\r' );
			}

			stream.Write( "endstream" );

			// memory management
			_content = null;
		}


	}
}
