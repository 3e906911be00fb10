/*
 * Turns a character stream into markup elements, one per Next call: start and end tags, comments,
 * declarations, processing instructions, words of content and single whitespace characters. Every
 * read goes through ReadChar, which keeps the last 25 characters so the parsing methods can step
 * back with UnreadChar for lookahead. Content words decode '&' escapes through the scanners built
 * in the constructor. Next returns null both at end of input and when an element is malformed, so
 * a caller cannot tell the two apart from the result alone.
 */
using Xceed.Pdf.Utils.Collections;
using Xceed.Pdf.Utils.Text;

namespace Xceed.Pdf.Utils.Markup
{
	public class Reader
	{
		/// <summary>
		/// For each character the scanners are tried in this order and the first that accepts wins;
		/// "nbsp;" maps to an ordinary space, and NumberScanner handles the numeric forms.
		/// </summary>
		public Reader(System.IO.TextReader reader)
		{
			_reader = reader;
			_escapes = new ScannerCollection();
			_escapes.Add(new NameScanner("amp;", '&'));
			_escapes.Add(new NameScanner("gt;", '>'));
			_escapes.Add(new NameScanner("lt;", '<'));
			_escapes.Add(new NameScanner("nbsp;", ' '));
			_escapes.Add(new NameScanner("quot;", '"'));
			_escapes.Add(new NameScanner("apos;", '\''));
			_escapes.Add(new NameScanner("cent;", '\u00A2'));
			_escapes.Add(new NameScanner("pound;", '\u00A3'));
			_escapes.Add(new NameScanner("curren;", '\u00A4'));
			_escapes.Add(new NameScanner("yen;", '\u00A5'));
			_escapes.Add(new NameScanner("copy;", '©'));
			_escapes.Add(new NameScanner("acute;", '´'));
			_escapes.Add(new NameScanner("middot;", '·'));
			_escapes.Add(new NumberScanner());
			_buffer = new IntList();
			_bufferCapacity = 25;
			_bufferPos = 0;
		}

		public ScannerCollection Escapes
		{
			get { return _escapes; }
		}

		/// <summary>
		/// Whitespace is skipped after '&lt;' before the kind character, so "&lt; /b&gt;" still
		/// reads as an end tag; the start-tag branch steps back so ReadStartTag sees the first
		/// character of the name.
		/// </summary>
		public Element Next()
		{
			int ch = ReadChar();
			if (ch == -1)
				return null;

			switch (ch)
			{
				case '<':
					SkipWhiteSpaces();

					ch = ReadChar();
					if (ch == -1)
						return null;

					switch (ch)
					{
						case '/':
							return ReadEndTag();

						case '!':
							return ReadExclam();

						case '?':
							return ReadInstruction();

						default:
							UnreadChar();
							return ReadStartTag();
					}

				default:
					UnreadChar();
					return ReadContent();
			}
		}

		/// <summary>
		/// Replays a stored character while the cursor is inside the history; otherwise it reads
		/// the stream and records the character, dropping the oldest once 25 are held. End of input
		/// (-1) is never stored, so callers do not step back after it.
		/// </summary>
		private int ReadChar()
		{
			int ch = -1;
			if (_bufferPos < _buffer.Size)
			{
				ch = _buffer[_bufferPos];
				_bufferPos++;
			}
			else
			{
				ch = _reader.Read();
				if (ch != -1)
				{
					if (_bufferPos < _bufferCapacity)
					{
						_buffer.Add(ch);
						_bufferPos++;
					}
					else
					{
						_buffer.Remove(0);
						_buffer.Add(ch);
					}
				}
			}

			return ch;
		}

		/// <summary>
		/// Steps the cursor back one place, never below 0; after three calls, the next three
		/// ReadChar calls replay the last three characters.
		/// </summary>
		private void UnreadChar()
		{
			_bufferPos--;

			if (_bufferPos < 0)
				_bufferPos = 0;
		}

		private bool IsWhiteSpace(int ch)
		{
			if (ch == ' ' || ch == '\t' || ch == '\r' || ch == '\n')
				return true;

			return false;
		}

		private bool IsNameChar(int ch)
		{
			if ((ch >= 'a' && ch <= 'z') ||	// lowercase
				(ch >= 'A' && ch <= 'Z') ||	// uppercase
				(ch >= '0' && ch <= '9') ||	// digits
				(ch == '_') || (ch == '-') || (ch == '.')) // underscore, dash and dot
				return true;

			return false;
		}

		private void SkipWhiteSpaces()
		{
			int ch = ReadChar();

			while (IsWhiteSpace(ch))
				ch = ReadChar();

			if (ch != -1)
				UnreadChar();
		}

		/// <summary>
		/// Called after '&amp;' has been read. All scanners are reset, then each lowercased
		/// character goes to every scanner until one accepts or none stays active, so "&amp;LT;"
		/// yields '&lt;'. Without a match, the characters read are stepped back and '&amp;' is
		/// returned, so they come back as ordinary content.
		/// </summary>
		private char ReadEscape()
		{
			// resets the scanners

			int i = 0;
			int count = _escapes.Size;

			while (i < count)
			{
				Scanner scanner = _escapes[i];
				scanner.Reset();
				i++;
			}

			// processes the scanners

			int length = 0;
			bool loop = true;

			while (loop)
			{
				int ch = ReadChar();
				if (ch == -1)
					break;

				loop = false;

				length++;
				i = 0;
				count = _escapes.Size;

				while (i < count)
				{
					Scanner scanner = _escapes[i];
					scanner.Process(char.ToLower((char)ch));
					if (scanner.Accepted)
						return scanner.Char;

					if (scanner.Active)
						loop = true;

					i++;
				}
			}

			while (length > 0)
			{
				UnreadChar();
				length--;
			}
				
			return '&';
		}

		/// <summary>
		/// Returns null for an empty name or when input ends inside the name; the character that
		/// ended it is stepped back.
		/// </summary>
		private string ReadName()
		{
			int ch = ReadChar();
			if (ch == -1)
				return null;

			StringBuffer buffer = new StringBuffer();

			while (IsNameChar(ch))
			{
				buffer.Add((char)ch);
				ch = ReadChar();
				if (ch == -1)
					return null;
			}

			UnreadChar();

			if (buffer.Size > 0)
				return buffer.ToString();

			return null;
		}

		private string ReadValue()
		{
			int ch = ReadChar();
			if (ch == -1)
				return null;

			StringBuffer buffer = new StringBuffer();

			while (!IsWhiteSpace(ch) && ch != '>')
			{
				buffer.Add((char)ch);
				ch = ReadChar();
				if (ch == -1)
					return null;
			}

			UnreadChar();

			if (buffer.Size > 0)
				return buffer.ToString();

			return null;
		}

		/// <summary>
		/// Reads up to the matching quote, which is consumed; each whitespace character becomes a
		/// space, and '&amp;' escapes are not decoded here.
		/// </summary>
		private string ReadValue(int quote)
		{
			int ch = ReadChar();
			if (ch == -1)
				return null;

			StringBuffer buffer = new StringBuffer(15);

			while (ch != quote)
			{
				if (IsWhiteSpace(ch))
					ch = ' ';

				buffer.Add((char) ch);
				ch = ReadChar();
				if (ch == -1)
					return null;
			}

			return buffer.ToString();
		}

		/// <summary>
		/// A name with no '=' after it becomes an attribute without a value; a '&gt;' right after
		/// '=', or a value cut off by end of input, gives null, which fails the whole tag.
		/// </summary>
		private Attribute ReadAttribute()
		{
			string name = ReadName();
			if (name == null)
				return null;

			SkipWhiteSpaces();

			int ch = ReadChar();
			if (ch == -1)
				return null;

			Attribute attribute = null;

			if (ch == '=')
			{
				SkipWhiteSpaces();

				ch = ReadChar();
				if (ch == -1)
					return null;

				string value = null;
				switch (ch)
				{
					case '"':
					case '\'':
						value = ReadValue(ch);
						break;

					case '>':
						return null;

					default:
						UnreadChar();
						value = ReadValue();
						break;
				}

				if (value != null)
					attribute = new Attribute(name, value);
			}
			else
			{
				UnreadChar();
				attribute = new Attribute(name);
			}

			return attribute;
		}

		/// <summary>
		/// A '/' anywhere among the attributes only sets Closed. UpdateHash runs at '&gt;' so that
		/// lookups see every attribute, and a null attribute makes the whole tag null.
		/// </summary>
		private Element ReadStartTag()
		{
			SkipWhiteSpaces();

			string name = ReadName();
			if (name == null)
				return null;

			StartTag startTag = new StartTag(name);

			while (true)
			{
				SkipWhiteSpaces();

				int ch = ReadChar();
				if (ch == -1)
					return null;

				switch (ch)
				{
					case '/':
						startTag.Closed = true;
						break;

					case '>':
						startTag.Attributes.UpdateHash();
						return startTag;

					default :
					{
						UnreadChar();

						Attribute attribute = ReadAttribute();
						if (attribute == null)
							return null;

						startTag.Attributes.Add(attribute);
						break;
					}
				}
			}
		}

		private Element ReadEndTag()
		{
			SkipWhiteSpaces();

			string name = ReadName();
			if (name == null)
				return null;

			SkipWhiteSpaces();

			if (ReadChar() != '>')
				return null;

			return new EndTag(name);
		}

		/// <summary>
		/// Each whitespace character becomes its own WhiteSpace element; otherwise a word runs to
		/// whitespace, '&lt;' or end of input, and end of input still returns the word.
		/// </summary>
		private Element ReadContent()
		{
			int ch = ReadChar();
			if (ch == -1)
				return null;

			if (this.IsWhiteSpace(ch))
				return new WhiteSpace((char)ch);

			StringBuffer buffer = new StringBuffer(15);

			while (!this.IsWhiteSpace(ch) && ch != '<')
			{
				if (ch == '&')
					buffer.Add(ReadEscape());
				else
					buffer.Add((char)ch);

				ch = this.ReadChar();
				if (ch == -1)
					break;
			}

			if (ch != -1)
				this.UnreadChar();

			return new Content(buffer.ToString());
		}

		private Element ReadExclam()
		{
			int ch = ReadChar();
			if (ch == -1)
				return null;

			// Any '-' starts a comment; a second dash, when present, is consumed too before the body is scanned.
			if (ch == '-')
			{
				int next = ReadChar();
				if (next == -1)
					return null;

				if (next != '-')
					UnreadChar();

				return ReadComment();
			}

			UnreadChar();
			return ReadDeclaration();
		}

		/// <summary>
		/// Stops at "--&gt;". A '-' not followed by "-&gt;" is kept and the characters peeked past
		/// it are stepped back, so "a--b--&gt;" gives "a--b"; end of input gives null.
		/// </summary>
		private Element ReadComment()
		{
			int ch = ReadChar();
			if (ch == -1)
				return null;

			StringBuffer buffer = new StringBuffer();

			do
			{
				if (ch == '-')
				{
					int next = ReadChar();
					if (next == -1)
						return null;

					if (next == '-')
					{
						next = ReadChar();
						if (next == -1)
							return null;

						if (next == '>')
							return new Comment(buffer.ToString());

						UnreadChar();
					}

					UnreadChar();
				}

				buffer.Add((char) ch);
				ch = ReadChar();
			}
			while (ch != -1);

			return null;
		}

		private Element ReadDeclaration()
		{
			int ch = ReadChar();
			if (ch == -1)
				return null;

			StringBuffer buffer = new StringBuffer();

			while (ch != '>')
			{
				buffer.Add((char) ch);

				ch = ReadChar();
				if (ch == -1)
					return null;
			}

			return new Declaration(buffer.ToString());
		}

		/// <summary>
		/// Ends at "?&gt;" or at any bare '&gt;'; a '?' not followed by '&gt;' is kept, so "&lt;?pi
		/// a?b?&gt;" gives "pi a?b".
		/// </summary>
		private Element ReadInstruction()
		{
			int ch = ReadChar();
			if (ch == -1)
				return null;

			StringBuffer buffer = new StringBuffer();

			while (ch != '>')
			{
				if (ch == '?')
				{
					int next = ReadChar();
					if (next == -1)
						return null;

					if (next == '>')
						break;

					UnreadChar();
				}

				buffer.Add((char) ch);

				ch = ReadChar();
				if (ch == -1)
					return null;
			}

			return new Instruction(buffer.ToString());
		}

		private System.IO.TextReader _reader;
		private ScannerCollection _escapes;
		private IntList _buffer;
		private int _bufferCapacity;
		private int _bufferPos;
	}
}
