/*
 * Draws a named template by emitting a translation to the stored position followed by a Do
 * operator. The position set by Position persists across calls until it is set again.
 */
namespace Xceed.Pdf.Utils
{
	public class TemplateOperator : Operator
	{
		private float _xPos;
		private float _yPos;

		public TemplateOperator()
		{
			_xPos = 0;
			_yPos = 0;
		}

		public void Position( float x , float y )
		{
			_xPos = x;
			_yPos = y;
		}

		public void OutTemplate( Template template )
		{
			if( _active && template != null )
			{
				// For example, Position(100, 50) followed by a template named T1 gives "1 0 0 1
				// 100 50 cm /T1 Do". The translation is not wrapped in q/Q here, so it stays in
				// effect for later content unless the caller saves and restores the state.
				_stream.Write( "1 0 0 1" ); _stream.Write( " " );
				_stream.Write( _xPos );     _stream.Write( " " );
				_stream.Write( _yPos );     _stream.Write( " " );
				_stream.Write( "cm " );

				_stream.Write( "/" );
				_stream.Write( template.ResourceName() );
				_stream.Write( " Do" );

				_stream.Write( (byte) '\n' );

				_empty = false;
			}
		}
	}
}
