/*
 * Holds a PDF cross-reference entry's byte offset and generation number and formats them as one
 * table row through ResourceName.
 */
using System;

namespace Xceed.Pdf.Utils
{
	// **************************************************************************
	// ** Class Reference
	// **************************************************************************

	public class XRef
	{
		// PROPERTIES
		private long _offset;
		public long Offset
		{
			get { return _offset; }
			set { _offset = value; }
		}

		private int _generationId;
		public int GenerationId
		{
			get { return _generationId; }
			set { _generationId = value; }
		}

		//METHODS
		public XRef() : this( 0, 0 )
		{
		}

		public XRef( long offset ) : this( offset, 0 )
		{
		}

		public XRef( long offset, int generationId )
		{
			_offset = offset;
			_generationId = generationId;
		}

		public string ResourceName()
		{
			string offsetString = _offset.ToString();
			string generationId = _generationId.ToString();

			// Both fields are zero-padded on the left, so offset 1234 with generation 0 gives
			// "0000001234 00000 n ". An offset longer than ten digits, or a generation id longer
			// than five, makes the padding count negative, and the String constructor then throws
			// ArgumentOutOfRangeException.
			string entry = new String( '0', 10 - offsetString.Length ) + offsetString + " " +
							new String( '0', 5 - generationId.Length ) + generationId;

			// Generation 65535 marks the entry free ("f"); any other generation marks it in use
			// ("n").
			if( _generationId == 65535 )
				entry += " f ";
			else
				entry += " n ";
			
			return entry;
		}
	}
}
