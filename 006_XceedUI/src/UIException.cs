/*
 * Exception for UI errors, carrying a message and optionally an inner exception through
 * ApplicationException.
 */
using System;

namespace Xceed.UI
{
	public class UIException : ApplicationException
	{
		#region Constructor

		public UIException( string message ) : base( message )
		{

		}

    public UIException( string message, Exception inner )
      : base( message, inner )
    {

    }

		#endregion
	}
}
