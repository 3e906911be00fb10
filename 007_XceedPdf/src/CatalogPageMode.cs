// **************************************************************************
// ** Enum CatalogPageMode
// **************************************************************************
namespace Xceed.Pdf
{
	/// <summary>
	/// Member names match the PDF catalog PageMode names UseNone, UseOutlines, UseThumbs and
	/// FullScreen.
	/// </summary>
	public enum CatalogPageMode
	{
		UseNone,
		UseOutlines,
		UseThumbs,
		FullScreen
	};
}
