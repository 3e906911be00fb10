using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Xceed.Reporting.Paper.Render
{
	using Image = System.Drawing.Image;

	/// <summary>
	/// Accepts every export call and produces no output.
	/// </summary>
	internal class NullExporter : Exporter
	{
		public NullExporter()
		{
		}

		/// <summary>
		/// Holds no resources of its own, so it only passes disposal on to the base class.
		/// </summary>
		protected override void Dispose( bool disposeManagedResources )
		{
			// The derivied class has disposed of its managed resources,
			// now dispose of the base class' managed resources.
			base.Dispose( disposeManagedResources );
		}

		public override void ExportText( bool multiline )
		{
		}

		public override void ExportImage( string filename, Image image, ImageAttributes attributes, WrapMode wrapMode, RectangleD targetBounds, RectangleD portionBounds )
		{
		}

		public override void ExportFill()
		{
		}

		public override void ExportLine( double x1, double y1, double x2, double y2 )
		{
		}

		public override void ExportSpace()
		{
		}
	}
}
