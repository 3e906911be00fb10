/*
 * Base path command carrying a type, which stays Default unless a subclass sets it.
 */
using System;

namespace Xceed.Pdf.Layout.Shape.Commands
{
	public class Command
	{
		protected CommandType _type;

		public Command()
		{
			_type = CommandType.Default;
		}

		public CommandType Type
		{
			get
			{
				return _type;
			}
		}
	}
}
