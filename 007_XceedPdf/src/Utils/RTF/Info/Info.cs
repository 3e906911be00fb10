/*
 * Collects document information strings: title, subject, author, manager, company, operator,
 * category and keywords, each in its own StringBuffer. A field can be filled in two ways. Its
 * setter clears the buffer and stores a whole string, while the matching Process...Char method
 * appends one character. Characters fed one at a time therefore accumulate across calls until the
 * property is set again. Each getter builds a new string from the buffer on every read.
 */
namespace Xceed.Pdf.Utils.RTF.Info
{
	public class Info
	{
		private Text.StringBuffer _title;
		private Text.StringBuffer _subject;
		private Text.StringBuffer _author;
		private Text.StringBuffer _manager;
		private Text.StringBuffer _company;
		private Text.StringBuffer _operator;
		private Text.StringBuffer _category;
		private Text.StringBuffer _keywords;

		public Info( )
		{
			_title    = new Text.StringBuffer( 50 );
			_subject  = new Text.StringBuffer( 50 );
			_author   = new Text.StringBuffer( 50 );
			_manager  = new Text.StringBuffer( 50 );
			_company  = new Text.StringBuffer( 50 );
			_operator = new Text.StringBuffer( 50 );
			_category = new Text.StringBuffer( 50 );
			_keywords = new Text.StringBuffer( 50 );
		}

		#region Properties

		public string Title {
			get { return _title.ToString( ); }
			// Clearing first makes the setter a replacement rather than an append to characters
			// already gathered.
			set { 
				_title.Clear( );
				_title.Add( value );
			}
		}

		public string Subject {
			get { return _subject.ToString( ); }
			set {
				_subject.Clear( );
				_subject.Add( value );
			}
		}

		public string Author {
			get { return _author.ToString( ); }
			set {
				_author.Clear( );
				_author.Add( value );
			}
		}

		public string Manager {
			get { return _manager.ToString( ); }
			set {
				_manager.Clear( );
				_manager.Add( value );
			}
		}

		public string Company {
			get { return _company.ToString( ); }
			set {
				_company.Clear( );
				_company.Add( value );
			}
		}

		public string Operator {
			get { return _operator.ToString( ); }
			set {
				_operator.Clear( );
				_operator.Add( value );
			}
		}

		public string Category {
			get { return _category.ToString( ); }
			set {
				_category.Clear( );
				_category.Add( value );
			}
		}

		public string Keywords {
			get { return _keywords.ToString( ); }
			set {
				_keywords.Clear( );
				_keywords.Add( value );
			}
		}

		#endregion

		#region Text proccessing

		/// <summary>
		/// Unlike Font.ProcessNameChar, nothing is filtered here, so any separator character passed
		/// in ends up in the text.
		/// </summary>
		public void ProcessTitleChar( char ch ) {
			_title.Add( ch );
		}

		public void ProcessSubjectChar( char ch ) {
			_subject.Add( ch );
		}

		public void ProcessAuthorChar( char ch ) {
			_author.Add( ch );
		}

		public void ProcessManagerChar( char ch ) {
			_manager.Add( ch );
		}

		public void ProcessCompanyChar( char ch ) {
			_company.Add( ch );
		}

		public void ProcessOperatorChar( char ch ) {
			_operator.Add( ch );
		}

		public void ProcessCategoryChar( char ch ) {
			_category.Add( ch );
		}

		public void ProcessKeywordsChar( char ch ) {
			_keywords.Add( ch );
		}

		#endregion
	}
}
