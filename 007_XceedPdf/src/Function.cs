/*
 * Base function object that starts with an empty output stream for subclasses to fill; Init does
 * nothing.
 */
using System;

using Xceed.Pdf;
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf
{
	/*
	 * Base class
	 */ 
	public class Function:Object
	{
		protected OutputStream _content;
		
		public Function()
		{
			_content = new OutputStream();
		}

		public virtual void Init(){ }
	}
}
