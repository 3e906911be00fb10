namespace Xceed.Pdf.Utils
{
	/// <summary>
	/// Base of the content-stream operators. Each operator writes into its own buffer while it is
	/// active; the Semaphore closes it and flushes that buffer into the page content when another
	/// operator is selected.
	/// </summary>
	public class Operator
	{
		protected OutputStream _stream;
		protected bool _active;
		protected bool _empty;

		public Operator()
		{
			_stream = new OutputStream();
			_active = false;
			_empty = true;
		}

		public bool Active
		{
			get { return _active; }
		}

		public bool Empty
		{
			get { return _empty; }
		}

		public virtual void Open()
		{
			_active = true;
		}

		public virtual void Close()
		{
			_active = false;
		}

		/// <summary>
		/// Writes what the operator buffered since it was opened, unless it wrote nothing.
		/// </summary>
		public void FlushWrite( OutputStream ostream )
		{
			if( ! _empty )
				ostream.Write( _stream );

			_stream.Clear();
			_empty = true;
		}
	}
}
