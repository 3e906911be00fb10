/*
 * Writes PDF graphics-state operators to the inherited stream: q saves the state, Q restores it,
 * gs applies a named ExtGState and cm concatenates a matrix. Each operator is written only while
 * this operator is active, and each write clears the empty flag. Each operator is followed by a
 * newline.
 */
namespace Xceed.Pdf.Utils
{
	public class StateOperator : Operator
	{
		public StateOperator()
		{
		}

		public void Save()
		{
			if( _active )
			{
				_stream.Write( "q " );
				_stream.Write( (byte) '\n' );

				_empty = false;
			}
		}

		public void Restore()
		{
			if( _active )
			{
				_stream.Write( "Q " );
				_stream.Write( (byte) '\n' );

				_empty = false;
			}
		}

		public void Apply( ExtGState state )
		{
			// A null state writes nothing and leaves the empty flag as it was.
			if( state == null )
				return;

			if( _active )
			{
				_stream.Write( "/" );
				_stream.Write( state.ResourceName() );
				_stream.Write( " gs " );

				_stream.Write( (byte) '\n'  );

				_empty = false;
			}
		}

		public void Transform( Matrix matrix )
		{
			if( matrix == null )
				return;

			if( _active )
			{
				// Written in PDF cm order a b c d e f. For example, an unrotated 2x scale placed
				// at (10, 20) gives "2 0 0 2 10 20 cm".
				_stream.Write( matrix.XScale ); _stream.Write( " " );
				_stream.Write( matrix.Rotate ); _stream.Write( " " );
				_stream.Write( matrix.Skew);    _stream.Write( " " );
				_stream.Write( matrix.YScale ); _stream.Write( " " );
				_stream.Write( matrix.XPos );   _stream.Write( " " );
				_stream.Write( matrix.YPos );

				_stream.Write( " cm " );

				_stream.Write( (byte) '\n'  );

				_empty = false;
			}
		}
	}
}
