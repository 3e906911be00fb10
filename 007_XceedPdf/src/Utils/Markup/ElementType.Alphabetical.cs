/*
 * Element kinds with explicit numbers assigned in alphabetical order, starting with Default at 0.
 */
namespace Xceed.Pdf.Utils.Markup
{
	public enum ElementType
	{
		Default		= 0,
		Comment		= 1,
		Content		= 2,
		Declaration	= 3,
		EndTag		= 4,
		Instruction	= 5,
		StartTag	= 6,
		WhiteSpace	= 7
	}
}
