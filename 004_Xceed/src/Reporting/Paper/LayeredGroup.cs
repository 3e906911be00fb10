/*
 * Group that builds its base Group with Layouters.LayeredLayouter, with or without initial child
 * elements.
 */
namespace Xceed.Reporting.Paper
{
	[DefaultRenderer(typeof(Xceed.Reporting.Paper.Render.GroupRenderer))]
	internal class LayeredGroup : Xceed.Reporting.Paper.Group
	{
		public LayeredGroup() : base( Layouters.LayeredLayouter )
		{
		}

		public LayeredGroup( params Xceed.Reporting.Paper.Element[] elements ) :
			base( Layouters.LayeredLayouter, elements )
		{
		}
	}
}
