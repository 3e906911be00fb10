using System;
using System.Drawing;

namespace Xceed.Pdf.Utils
{
	/// <summary>
	/// Provides a information about installed True Type fonts.
	/// </summary>
	public class LocalFont
	{
		/// <summary>
		/// Path and name of the .ttf file; both are needed for FullName.
		/// </summary>
		private string _filePath; // path to directory where file with the font resources is located
		private string _fileName; // name of the file with the font resources (it is a .ttf file)

		private string _name;
        private FontStyle _style;
        /// <summary>
        /// A size of 0 means no size was given.
        /// </summary>
        private float _size;

		#region Constructors

		public LocalFont() : this(null, null, null, FontStyle.Regular, 0.0f)
		{
		}

		public LocalFont(string filePath, string fileName, string name) : this(filePath, fileName, name, FontStyle.Regular, 0.0f)
		{
		}

		public LocalFont(string filePath, string fileName, string name, FontStyle style) : this(filePath, fileName, name, style, 0.0f)
		{
		}

		public LocalFont(string name, float size) : this(null, null, name, FontStyle.Regular, size)
		{
		}

		public LocalFont(string name, FontStyle style, float size) : this(null, null, name, style, size)
		{
		}

		public LocalFont(string filePath, string fileName, string name, FontStyle style, float size)
		{
			_filePath = filePath;
			_fileName = fileName;

 			_name = name;
			_style = style;
			_size = size;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the path to directory where file with the font resources is located.
		/// </summary>
		public string FilePath
		{
			get
			{
				return _filePath;
			}
			set
			{
				_filePath = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the file with the font resources (it is an .ttf file).
		/// </summary>
		public string FileName
		{
			get
			{
				return _fileName;
			}
			set
			{
				_fileName = value;
			}
		}

		/// <summary>
		/// Gets the full file name - the file path and the file name together.
		/// </summary>
		public string FullName
		{
			get
			{
				// check if some data are not null
				if(_filePath != null && _fileName != null)
				{
					// Joins the path and file name with the platform separator, for example
					// "fonts" and "a.ttf" giving "fonts\a.ttf" on Windows.
					return _filePath + System.IO.Path.DirectorySeparatorChar + _fileName;
				}

				// When either part is null, this returns only the current-directory prefix and no
				// file name.
				return "." + System.IO.Path.DirectorySeparatorChar;
			}
		}
        
		/// <summary>
		/// Gets or sets the name of the font.
		/// </summary>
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

		/// <summary>
		/// Gets or sets the font style - bold, italic.
		/// </summary>
		public FontStyle Style
		{
			get
			{
				return _style;
			}
			set
			{
				_style = value;
			}
		}

		/// <summary>
		/// Gets or sets the size of the font.
		/// </summary>
		public float Size
		{
			get
			{
				return _size;
			}
			set
			{
				_size = value;
			}
		}

		#endregion

		#region Methods
   	
		/// <summary>
		/// Checks if elements are the same. Name and Style are checked.
		/// </summary>
		/// <param name="name">Name of the font</param>
		/// <param name="style">Style of the font</param>
		/// <returns>True if they are equal, false otherwise</returns>
		public bool Equals(string name, FontStyle style)
		{
			// The name match is case-sensitive and ordinal, and the style must match exactly; size
			// and file are ignored. A null name never matches.
			if(_name != null &&
				_name.Equals(name) && 
				_style == style)
			{
				return true;
			}

			return false;
		}

		#endregion
  
	}
}
