/*
 * Represents a reusable PDF form XObject of a set width and height, drawn into through its own
 * Graphics. AddNotify hands the owning document to the content stream. WriteBody builds the form
 * dictionary with its bounding box and matrix, plus a Resources dictionary gathered from the
 * fonts, images, templates, graphics states and patterns used. It then copies the stream's own
 * entries and filter names and writes the content bytes between stream and endstream.
 */
using Xceed.Pdf.Utils;
using Xceed.Pdf.Atoms;

namespace Xceed.Pdf
{
	public class Template : Arena
	{
		private	int				_index;
		private Matrix			_matrix;


		public Template(float width, float height)
		{
			_width = width;
			_height = height;
			_graphics = new Graphics( this );
			_index = 0;
			// Starts as the identity matrix, so the form adds no transform of its own.
			_matrix = new Matrix( 1f, 0f, 0f, 1f, 0f, 0f);
		}

		public int Index
		{
			get
			{
				return _index;
			}
			set
			{
				_index = value;
			}
		}

		public Matrix Matrix
		{
			get
			{
				return _matrix;
			}
		}

		public string ResourceName()
		{
			// The index sets the name the form is known by in resource dictionaries; for example,
			// index 3 yields T3.
			return "T" + _index;
		}

		public override void AddNotify()
		{
			// The content stream needs the document because its ApplyFilters takes the Flate and
			// ASCII85 encoders from it.
			_stream.Document = _document;
		}


		protected override void WriteBody(IOutputStream stream)
		{
			Dictionary dict = new Dictionary();
			dict.WrapBound = 1; 
			Dictionary.EntryCollection entries = dict.Content;

			entries.Add( new Name("Type"), new Name("XObject"));
			entries.Add( new Name("Subtype"), new Name("Form"));
			entries.Add( new Name("FormType"), new Integer(1));

			entries.Add( new Name("BBox"), new Rectangle(0f, 0f, _width, _height));

			Array array = new Array();
			array.Content.Add( new Real(_matrix.XScale));
			array.Content.Add( new Real(_matrix.Rotate));
			array.Content.Add( new Real(_matrix.Skew));
			array.Content.Add( new Real(_matrix.YScale));
			array.Content.Add( new Real(_matrix.XPos));
			array.Content.Add( new Real(_matrix.YPos));

			entries.Add( new Name("Matrix"), array);

			int i, j, n;
			int fonts = _fonts.Size;
			int images = _images.Size;
			int templates = _templates.Size;
			int egstates = _egStates.Size;
			int patterns = _patterns.Size;
			// Resources is written only when at least one resource is used, so a form with none of
			// them gets neither Resources nor ProcSet.
			if( fonts > 0 || images > 0 || templates > 0 || egstates > 0 || patterns > 0 )
			{
				Dictionary resources = new Dictionary();
				resources.WrapBound = 1;

				Array procset = new Array();
				// ProcSet gets one name for each flag set in _procset, always in this fixed order.
				if( (_procset & StreamProcset.PDF) == StreamProcset.PDF )
				{
					procset.Content.Add( new Name("PDF"));
				}
				if( (_procset & StreamProcset.Text) == StreamProcset.Text )
				{
					procset.Content.Add( new Name("Text"));
				}
				if( (_procset & StreamProcset.ImageB) == StreamProcset.ImageB )
				{
					procset.Content.Add( new Name("ImageB"));
				}
				if( (_procset & StreamProcset.ImageC) == StreamProcset.ImageC )
				{
					procset.Content.Add( new Name("ImageC"));
				}
				if( (_procset & StreamProcset.ImageI) == StreamProcset.ImageI )
				{
					procset.Content.Add( new Name("ImageI"));
				}
				resources.Content.Add( new Name("ProcSet"), procset);

				if( fonts > 0)
				{
					Dictionary dictFonts = new Dictionary();
					dictFonts.WrapBound = 16; 

					Font font;
					FontReference reference;

					i=0;
					// A font can have several references, and each reference gets its own name
					// from ResourceName(j). One font can therefore add several Font entries.
					while( i < fonts )
					{
						font = _fonts[i];

						j=0; 
						n = font.References.Size;
						while(j<n)
						{
							reference = font.References[j];

							dictFonts.Content.Add( new Name( font.ResourceName(j)), new Reference(reference ));

							j++;
						}

						i++;
					}

					resources.Content.Add( new Name("Font"), dictFonts);
				}

				// Images and other templates share the one XObject dictionary, with images listed
				// first.
				if( images > 0 || templates > 0)
				{
					Dictionary dictXObject = new Dictionary();
					dictXObject.WrapBound = 16; 

					Image image;
					Template template;
					i=0;
					while( i < images )
					{
						image = _images[i];
						dictXObject.Content.Add( new Name( image.ResourceName() ), new Reference( image ));
						i++;
					}
					i=0;
					while( i < templates)
					{
						template = _templates[i];
						dictXObject.Content.Add( new Name( template.ResourceName() ), new Reference( template ));
						i++;
					}

					resources.Content.Add( new Name("XObject"), dictXObject);
				}

				if( egstates > 0)
				{
					Dictionary dictExtGState = new Dictionary();
					dictExtGState.WrapBound = 16; 

					ExtGState egstate;
					i=0;
					while( i < egstates )
					{
						egstate = _egStates[i];
						dictExtGState.Content.Add( new Name( egstate.ResourceName() ), new Reference( egstate ));
						i++;
					}

					resources.Content.Add( new Name("ExtGState"), dictExtGState);
				}

				if( patterns > 0)
				{
					Dictionary dictPatterns = new Dictionary();
					dictPatterns.WrapBound = 16; 

					Pattern pattern;
					i=0;
					while( i < patterns )
					{
						pattern = _patterns[i];
						dictPatterns.Content.Add( new Name( pattern.ResourceName() ), new Reference( pattern ));
						i++;
					}

					resources.Content.Add( new Name("Pattern"), dictPatterns);
				}

				entries.Add( new Name("Resources"), resources);
			}

			// Length counts the content plus the carriage return that is written after it or
			// appended before encryption.
			entries.Add( new Name("Length"), new Long( _stream.Content.Size + 1 ) );

			// Entries already on the stream's own dictionary follow the form keys, in their
			// existing order.
			i = 0;
			Dictionary.Entry entry;
			n = _stream.Dictionary.Content.Size;
			while( i<n )
			{
				entry = new Dictionary.Entry(_stream.Dictionary.Content[i]);
				entries.Add( entry);
				i++;
			}

			// Filters are only read here, not applied, so the stream's content must already be
			// encoded to match these flags.
			if( _stream.Filters != StreamFilter.None )
			{
				Array array2 = new Array();
				array2.Shrink = true;

				if( ( _stream.Filters & StreamFilter.ASCII85Decode) == StreamFilter.ASCII85Decode )
				{
					array2.Content.Add( new Name("ASCII85Decode"));
				}
				if( ( _stream.Filters & StreamFilter.FlateDecode) == StreamFilter.FlateDecode )
				{
					array2.Content.Add( new Name("FlateDecode"));
				}
				entries.Add( new Name("Filter"), array2 );
			}

			dict.Write(stream);
			stream.Write( (byte)'\n' );

			stream.Write( "stream" );
			stream.Write( (byte)'\r' );
			stream.Write( (byte)'\n' );

			Encryptor encryptor = stream.Encryptor;
			// Unlike Stream.WriteBody, this leaves the stream's content in place after writing.
			if( encryptor != null)
			{
				_stream.Content.Write( (byte)'\r' );
				Utils.Encryption.RC4Encryptor crypt = encryptor.RC4Encryptor;
				byte[] buffer = crypt.Encrypt( _stream.Content.Buffer, _stream.Content.Size, encryptor.Key, Encryptor.KeyLength);
				stream.WriteUnchecked( buffer);
			}
			else
			{
				stream.WriteUnchecked( _stream.Content );
				stream.Write( (byte)'\r' );
			}

			stream.Write( "endstream" );
		}
	}
}
