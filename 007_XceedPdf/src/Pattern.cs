/*
 * Base for pattern resources. It carries an index, which makes the resource name P followed by
 * that index, and a matrix that starts as the identity; Init does nothing at this level.
 */
using System;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf
{
	public class Pattern : Object
	{
		public Pattern()
		{
			_index = 0;
			_matrix = new Matrix(1.0f, 0.0f, 0.0f, 1.0f, 0.0f, 0.0f);
		}
	
		public virtual void Init() {}
	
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
			return "P" + _index.ToString();
		}


		protected int _index;
		protected Matrix _matrix;
	}
}
