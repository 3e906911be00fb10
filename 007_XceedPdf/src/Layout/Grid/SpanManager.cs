/*
 * Keeps one countdown entry per slot, each pairing a skip counter with a cell. Next lowers every
 * positive counter by one, stopping at zero. ActiveCells collects the cells whose counter is
 * exactly one, so a counter of 3 makes its cell active after two Next calls and drops it after the
 * third.
 */
namespace Xceed.Pdf.Layout.Grid
{
	public class SpanManager
	{
		public class Entry
		{
			private int  _skipCounter;
			private Cell _cell;

			public Entry() : this(0, null)
			{
			}

			public Entry(int skipCounter, Cell cell)
			{
				_skipCounter = skipCounter;
				_cell        = cell;
			}

			public int SkipCounter
			{
				get
				{
					return _skipCounter;
				}

				set
				{
					_skipCounter = value;
				}
			}

			public Cell Cell
			{
				get
				{
					return _cell;
				}

				set
				{
					_cell = value;
				}
			}
		}

		private Entry[] _buffer;

		/// <summary>
		/// Every slot is pre-filled with an empty Entry, so the indexer returns non-null until a
		/// slot is replaced.
		/// </summary>
		public SpanManager(int capacity)
		{
			_buffer = new Entry[capacity];

			for (int i = 0; i < capacity; i++)
			{
				_buffer[i] = new Entry();
			}
		}

		public Entry this[int index]
		{
			get
			{
				return _buffer[index];
			}

			set
			{
				_buffer[index] = value;
			}
		}

		public CellCollection ActiveCells()
		{
			CellCollection cells = new CellCollection();

			for (int i = 0, count = _buffer.Length; i < count; i++)
			{
				Entry entry = _buffer[i];

				if (entry.SkipCounter == 1)
				{
					cells.Add(entry.Cell);
				}
			}

			return cells;
		}

		public void Next()
		{
			for (int i = 0, count = _buffer.Length; i < count; i++)
			{
				Entry entry = _buffer[i];

				if (entry.SkipCounter > 0)
				{
					entry.SkipCounter -= 1;
				}
			}
		}
	}
}
