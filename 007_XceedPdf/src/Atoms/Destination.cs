/*
 * Atom that records the Page a destination points at. It does not override Write, so writing it
 * emits nothing.
 */
namespace Xceed.Pdf.Atoms
{
	public class Destination : Atom
	{
		#region data-members

		protected Page		_page;

		#endregion

		#region construtors and destructor

		public Destination()
		{
			_page = null;
		}

		#endregion

		#region public functions

		public Page Page
		{
			get
			{
				return _page;
			}
			set
			{
				_page = value;
			}
		}

		#endregion

		#region protected functions
		#endregion

		#region private functions
		#endregion
	}
}
