/*
 * Base for numbered objects. It holds the owning Document, an id, a generation id, an optional
 * value atom and a Dictionary that the constructor always creates. Write runs three overridable
 * steps: WriteStart emits the id, generation and obj followed by a line feed, WriteBody writes the
 * value if one is set, and WriteEnd writes endobj between line feeds. The default body does not
 * write the dictionary. AddNotify and RemoveNotify are empty hooks for subclasses.
 */
using System;
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf
{
	public class Object : Atom
	{
		#region data-members

		protected Document			_document;
		protected int				_id;
		protected int				_generationId;
		protected Atom				_value;
		protected Dictionary		_dictionary;

		#endregion

		#region construtors and destructor

		public Object() :
			this( null, 0, 0 )
		{
		}

		public Object( Document document, int id, int generationId ) :
			this( document, id, generationId, null )
		{
		}

		public Object( Document document, int id, int generationId, Atom value )
		{
			_document = document;
			_id = id;
			_generationId = generationId;
			_value = value;
			_dictionary = new Dictionary();
		}

		#endregion

		#region public functions

		public Document Document
		{
			get
			{
				return _document;
			}
			set
			{
				_document = value;
			}
		}

		public int Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		public int GenerationId
		{
			get
			{
				return _generationId;
			}
			set
			{
				_generationId = value;
			}
		}

		public Atom Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		public Dictionary Dictionary
		{
			get
			{
				return _dictionary;
			}
		}

		public virtual void AddNotify()
		{
		}

		public virtual void RemoveNotify()
		{
		}
		
		/// <summary>
		/// For example, id 5, generation 0 and an Integer value of 3 produce 5 0 obj, a line feed,
		/// 3, a line feed, endobj, and a final line feed.
		/// </summary>
		public override void Write( IOutputStream stream )
		{
			WriteStart( stream );
			WriteBody( stream );
			WriteEnd( stream );
		}

		#endregion

		#region protected functions

		protected virtual void WriteStart( IOutputStream stream )
		{
			stream.Write( _id );
			stream.Write( " " );
			stream.Write( _generationId );
			stream.Write( " obj" );
			stream.Write( (byte)0x0A );
		}

		protected virtual void WriteBody( IOutputStream stream )
		{
			// An object without a value writes an empty body between its header and endobj.
			if ( _value != null )
			{
				_value.Write( stream );
			}
		}

		protected virtual void WriteEnd( IOutputStream stream )
		{
			stream.Write( (byte)0x0A );
			stream.Write( "endobj" );
			stream.Write( (byte)0x0A );
		}

		#endregion

		#region private functions
		#endregion
	}
}
