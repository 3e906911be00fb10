/*
 * Element kinds numbered implicitly from 0 in declaration order, so StartTag is 1 and WhiteSpace
 * is 7.
 */
namespace Xceed.Pdf.Utils.Markup
{
	// **************************************************************************
	// ** Enum ElementType
	// **************************************************************************

	public enum ElementType
	{
		Default,
		StartTag,
		EndTag,
		Content,
		Comment,
		Declaration,
		Instruction,
		WhiteSpace
	}
}
