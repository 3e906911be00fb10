/*
 * Holds five window and interface flags for a PDF viewer preferences dictionary and serializes
 * them. The properties only store values. WriteBody, an override of the base class hook, builds a
 * Dictionary atom with one Boolean entry per flag, in a fixed order, and writes it to the given
 * stream.
 */
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf
{
	// **************************************************************************
	// ** Class ViewerPreferences (ISO 32000-1:2008 13.1.1)
	// **************************************************************************

	public class ViewerPreferences : Object
	{
		//FIELDS
		private bool _hideToolbar;
		private bool _hideMenubar;
		private bool _hideWindowUI;
		private bool _fitWindow;
		private bool _centerWindow;

		//PROPERTIES
		//public HideToolbar
		public bool HideToolbar
		{
			get { return _hideToolbar; }
			set { _hideToolbar = value; }
		}

		//HideMenubar
		public bool HideMenubar
		{
			get { return _hideMenubar; }
			set { _hideMenubar = value; }
		}

		//HideWindowUI
		public bool HideWindowUI
		{
			get { return _hideWindowUI; }
			set { _hideWindowUI = value; }
		}

		//FitWindow
		public bool FitWindow
		{
			get { return _fitWindow; }
			set { _fitWindow = value; }
		}

		//CenterWindow
		public bool CenterWindow
		{
			get { return _centerWindow; }
			set { _centerWindow = value; }
		}

		//METHODS
		//Constructor
		public ViewerPreferences()
		{
			// All flags start false, so a fresh instance writes every entry as false.
			_hideToolbar = false;
			_hideMenubar = false;
			_hideWindowUI = false;
			_fitWindow = false;
			_centerWindow = false;
		}

		protected override void WriteBody( IOutputStream stream )
		{
			//CREATE A DICTIONARY CONTENT
			Xceed.Pdf.Atoms.Dictionary content = new Xceed.Pdf.Atoms.Dictionary();
			// WrapBound is set before any entries are added and applies when the dictionary is
			// written.
			content.WrapBound = 1;
			Xceed.Pdf.Atoms.Dictionary.EntryCollection items = content.Content;

			// Every flag is always written, even when false, so the output dictionary always has
			// these five keys in this order.
			items.Add( new Name( "HideToolbar" ), new Xceed.Pdf.Atoms.Boolean( _hideToolbar ) );
			items.Add( new Name( "HideMenubar" ), new Xceed.Pdf.Atoms.Boolean( _hideMenubar ) );
			items.Add( new Name( "HideWindowUI" ), new Xceed.Pdf.Atoms.Boolean( _hideWindowUI ) );
			items.Add( new Name( "FitWindow" ), new Xceed.Pdf.Atoms.Boolean( _fitWindow ) );
			items.Add( new Name( "CenterWindow" ), new Xceed.Pdf.Atoms.Boolean( _centerWindow ) );

			// Writing goes through the Dictionary atom, so the stream's own format and encryption
			// settings, if any, apply there.
			content.Write( stream );
		}
	}
}
