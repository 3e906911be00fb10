/*
 * Holds one markup attribute as a name/value string pair. The parameterless constructor leaves
 * both null, and the name-only constructor leaves the value null until it is set.
 */
using System;

namespace Xceed.Pdf.Utils.Markup
{
	/// <summary>
	/// Summary description for Attribute 
	/// </summary>
	public class Attribute
	{
		private string _name;
		private string _value;
		
		#region Constructors
		
		public Attribute() : this(null, null)
		{
		}

		public Attribute(string name) : this(name, null)
		{
		}

		public Attribute(string name, string value)
		{
			_name = name;
			_value = value;
		}
		
		#endregion
		#region Properties

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		public string Value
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

		#endregion
	}
}
