/*
 * A go-to action that holds a destination and writes it as a PDF dictionary with type Action,
 * subtype GoTo and the destination under D.
 */
using System;
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf
{
	public class GotoAction : Action
	{
		private Destination _destination;

		//-------------------------------------------------------------

		public GotoAction() : this( null )
		{
		}

		//-------------------------------------------------------------

		public GotoAction( Destination destination )
		{
			// The parameterless constructor passes null here, so Destination must be set before
			// writing.
			_destination = destination;
		}

		//-------------------------------------------------------------

		public Destination Destination
		{
			get { return _destination; }
			set { _destination = value; }
		}

		//-------------------------------------------------------------

		protected override void WriteBody( IOutputStream stream )
		{
			Dictionary dict	=	new Dictionary();
			dict.WrapBound	=	1;
			Dictionary.EntryCollection entries	=	dict.Content;
			entries.Add( new Name( "Type" ), new Name( "Action" ));
			entries.Add( new Name( "S" ), new Name( "GoTo" ));
			// The destination is added as given, with no null check here.
			entries.Add( new Name( "D" ), _destination );

			dict.Write( stream );
		}
	}
}
