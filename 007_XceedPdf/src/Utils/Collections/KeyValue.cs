/*
 * Holds one key object and one value object as a mutable pair; the parameterless constructor
 * leaves both null.
 */
namespace Xceed.Pdf.Utils.Collections
{
	public class KeyValue
	{
		private object _key;
		private object _value;

		public KeyValue() : this(null, null)
		{
		}

		public KeyValue(object key, object value)
		{
			_key = key;
			_value = value;
		}

		public object Key
		{
			get { return _key; }
			set { _key = value; }
		}

		public object Value
		{
			get { return _value; }
			set { _value = value; }
		}
	}
}
