/*
 * Declares an annotation type that adds no members of its own to Object beyond a default
 * constructor.
 */
using System;
using Xceed.Pdf.Atoms;

namespace Xceed.Pdf
{
	public class Annot : Object
	{
		#region data-members

		#endregion

		#region construtors and destructor

		public Annot()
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
