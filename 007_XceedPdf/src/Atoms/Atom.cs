/*
 * Base of every serializable value; Write does nothing unless a subclass overrides it.
 */
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Atoms
{
	public class Atom
	{
		public Atom()
		{
		}

		public virtual void Write( IOutputStream stream )
		{
		}
	}
}
