/*
 * Declares an action type that adds nothing to Object beyond its default constructor.
 */
using System;
using Xceed.Pdf.Atoms;

namespace Xceed.Pdf
{
	public class Action : Object
	{
		#region construtors and destructor

		public Action()
		{
		}

		#endregion

		#region public functions
		#endregion

		#region protected functions
		#endregion

		#region private functions
		#endregion
	}
}
