/*
 * Tracks which Operator is active on a stream. Selecting a different operator closes the previous
 * one, flushes its output into the stream's content, then opens the new one. Selecting the current
 * operator again does nothing, and selecting null just closes the current one.
 */
namespace Xceed.Pdf.Utils
{
	public class Semaphore
	{
		private Operator _activeOperator;
		private Stream _stream;

		public Semaphore()
		{
			_activeOperator = null;
			_stream = null;
		}

		public Stream Stream
		{
			get { return _stream; }
			set { _stream = value; }
		}

		public void Select( Operator op )
		{
			if( _activeOperator != op )
			{
				// Close previous 

				if( _activeOperator != null && _activeOperator.Active )
				{
					// The operator is closed first and its buffered output is written afterwards.
					// Flushing is skipped if no stream or content is set.
					_activeOperator.Close();

					if( _stream != null )
					{
						OutputStream ostream = _stream.Content;

						if( ostream != null )
							_activeOperator.FlushWrite( ostream );
					}
				}

				// Open new

				if( op != null && ! op.Active )
					op.Open();

				// Recorded even when op is null, so the next Select will not try to close
				// anything.
				_activeOperator = op;
			}
		}
	}
}
