using System;

namespace Xceed.Pdf
{
	/// <summary>
	/// Règle la collection de types Template.
	/// </summary>
	public class TemplateCollection
	{
		/// <summary>
		/// Growable array of templates; _size counts used slots and _capacity is the length of
		/// _buffer.
		/// </summary>
		private Template[] _buffer;
		private int _size;
		private int _capacity;
		private int _growCapacity;

		/// <summary>
		/// Créé une instance de la classe TemplateCollection.
		/// </summary>
		public TemplateCollection() : this( 10 )
		{
		}

		/// <summary>
		/// Créé une instance de la classe TemplateCollection.
		/// </summary>
		/// <param name="capacity">La capacité de la collection.</param>
		public TemplateCollection( int capacity )
		{
			_capacity = capacity;
			_growCapacity = 0;
			_buffer = new Template[capacity];
			_size = 0;
		}

		/// <summary>
		/// Récupère le buffer de la collection.
		/// </summary>
		public Template[] Buffer
		{
			get
			{
				return _buffer;
			}
		}

		/// <summary>
		/// Récupère la taille de la collection.
		/// </summary>
		public int Size
		{
			get
			{
				return _size;
			}
		}

		/// <summary>
		/// Récupère ou règle la grosseur du prochain bloc de capacité.
		/// </summary>
		public int GrowCapacity
		{
			get
			{
				return _growCapacity;
			}
			set
			{
				_growCapacity = value;
			}
		}

		/// <summary>
		/// Récupère ou règle la valeur d'un élément de la collection.
		/// </summary>
		public Template this[int index]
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

		/// <summary>
		/// Augmente la capacité de la collection.
		/// </summary>
		private void Grow()
		{
			// With GrowCapacity 0 the capacity doubles, 10 to 20; otherwise it grows by that step.
			// A capacity of 0 with GrowCapacity 0 grows to 1 before doubling.
			if( _growCapacity == 0 )
			{
				_capacity += ( _capacity > 0 ) ? _capacity : 1;
			}
			else
			{
				_capacity += _growCapacity;
			}

			Template[] newBuffer = new Template[_capacity];
			for( int i=0; i<_size; i++ )
			{
				newBuffer[i] = _buffer[i];
			}
			_buffer = newBuffer;
		}

		/// <summary>
		/// Déplace les éléments de x valeurs.
		/// </summary>
		/// <param name="index">L'index où commencer le déplacement vers la droite.</param>
		/// <param name="shift">Le nombre de place à déplacer.</param>
		private void ShiftRight( int index, int shift )
		{
			int i = 0;
			while( _size-i > index  )
			{
				i++;
				_buffer[_size+shift-i] = _buffer[_size-i];
				_buffer[_size-i] = null;
			}
			_size += shift;
		}

		/// <summary>
		/// Déplace les éléments de x valeurs.
		/// </summary>
		/// <param name="index">L'index où commencer le déplacement vers la gauche.</param>
		/// <param name="shift">Le nombre de place à déplacer.</param>
		private void ShiftLeft( int index, int shift )
		{
			int j = index - shift;
			int k = index;

			int count = 0;
			for( int i = j; i < _size; i++ )
			{
				// Out-of-range source or target slots are skipped, so an index past Size only
				// reduces the size.
				if( j >= 0 && j < _size && k >= 0 && k < _size )
				{
					_buffer[j] = _buffer[k];
					count++;
				}
				j++;
				k++;
			}
			// The vacated tail slots keep their old references; only Size shrinks.
			_size = index - shift + count;
			if( _size < 0 )
			{
				_size = 0;
			}
		}

		/// <summary>
		/// Ajoute un élément a la fin de la collection.
		/// </summary>
		/// <param name="value">La valeur de l'élément.</param>
		/// <returns>La position de l'élément.</returns>
		public int Add( Template value )
		{
			// Grows once, which suffices as long as capacity is above zero.
			if( _size >= _capacity )
			{
				Grow();
			}
			_buffer[_size] = value;
			_size++;
			return _size-1;
		}

		/// <summary>
		/// Ajoute des Templates a la fin de la collection.
		/// </summary>
		/// <param name="buffer">Le buffer de Templates.</param>
		public void Add( Template[] buffer )
		{
			Add( buffer, 0, buffer.Length );
		}

		/// <summary>
		/// Ajoute des Templates a la fin de la collection.
		/// </summary>
		/// <param name="buffer">Le buffer de Templates.</param>
		/// <param name="size">Le nombre de Templates à lire dans le buffer.</param>
		public void Add( Template[] buffer, int size )
		{
			Add( buffer, 0, size );
		}

		/// <summary>
		/// Ajoute des Templates a la fin de la collection.
		/// </summary>
		/// <param name="buffer">Le buffer de Templates.</param>
		/// <param name="offset">L'index de départ.</param>
		/// <param name="size">Le nombre de Templates à lire dans le buffer.</param>
		public void Add( Template[] buffer, int offset, int size )
		{
			int start = offset;
			int sizeOfBuffer = buffer.Length;
			// The range is clipped to the end of the source array; with length 10, offset 8, size
			// 5 only items 8 and 9 are copied.
			if( sizeOfBuffer > offset + size )
			{
				sizeOfBuffer = offset + size;
			}
			// Grows repeatedly because one step may not be enough for a large block.
			while( _size + sizeOfBuffer - start > _capacity )
			{
				Grow();
			}
			for( ; start < sizeOfBuffer; start++ )
			{
				_buffer[_size] = buffer[start];
				_size++;
			}
		}

		/// <summary>
		/// Insert un élément dans la collection.
		/// </summary>
		/// <param name="value">La valeur de l'élément.</param>
		/// <param name="index">La position où insérer l'élément.</param>
		public void Insert( Template value, int index )
		{
			// An index at or past the end becomes an append, so no gap is ever left.
			if( index >= _size )
			{
				Add( value );
				return;
			}
			if( _size >= _capacity )
			{
				Grow();
			}
			ShiftRight( index, 1 );
			_buffer[index] = value;
		}

		/// <summary>
		/// Insert une série d'éléments dans la collection.
		/// </summary>
		/// <param name="buffer">Le buffer de Templates a insérer.</param>
		/// <param name="index">La position où insérer l'élément.</param>
		public void Insert( Template[] buffer, int index )
		{
			Insert( buffer, 0, buffer.Length, index );
		}

		/// <summary>
		/// Insert une série d'éléments dans la collection.
		/// </summary>
		/// <param name="buffer">Le buffer de Templates a insérer.</param>
		/// <param name="size">Le nombre de Templates à lire dans le buffer.</param>
		/// <param name="index">La position où insérer l'élément.</param>
		public void Insert( Template[] buffer, int size, int index )
		{
			Insert( buffer, 0, size, index );
		}

		/// <summary>
		/// Insert une série d'éléments dans la collection.
		/// </summary>
		/// <param name="buffer">Le buffer de Templates a insérer.</param>
		/// <param name="offset">L'index de départ.</param>
		/// <param name="size">Le nombre de Templates à lire dans le buffer.</param>
		/// <param name="index">La position où insérer l'élément.</param>
		public void Insert( Template[] buffer, int offset, int size, int index )
		{
			if( index >= _size )
			{
				Add( buffer, offset, size );
				return;
			}

			int start = offset;
			int sizeOfBuffer = buffer.Length;
			if( sizeOfBuffer > offset + size )
			{
				sizeOfBuffer = offset + size;
			}
			while( _size + sizeOfBuffer - start > _capacity )
			{
				Grow();
			}

			// Opens a gap of exactly the clipped count before copying into it.
			ShiftRight( index, sizeOfBuffer - start );
			for( ; start < sizeOfBuffer; start++ )
			{
				_buffer[index] = buffer[start];
				index++;
			}
		}

		/// <summary>
		/// Supprime un élément de la collection.
		/// </summary>
		/// <param name="index">La position de l'élément à supprimer.</param>
		public void Remove( int index )
		{
			ShiftLeft( index + 1, 1 );
		}

		/// <summary>
		/// Supprime des éléments de la collection.
		/// </summary>
		/// <param name="index">La première position de l'élément à supprimer.</param>
		/// <param name="count">Le nombre d'éléments à supprimer.</param>
		public void Remove( int index, int count )
		{
			ShiftLeft( index + count, count );
		}

		/// <summary>
		/// Clears the collection.
		/// </summary>
		public void Clear()
		{
			for( int i=0; i<_size; i++)
			{
				_buffer[i] = null;
			}
			_size = 0;
		}
	}
}
