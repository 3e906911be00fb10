/*
 * Label with a different default renderer, MultiLineLabelRenderer; it adds no state of its own.
 * Each constructor forwards its arguments unchanged to the matching Label constructor, so text,
 * font, width, borders and expression defaults follow Label.Initialize.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;

using Xceed.Reporting.Paper;

namespace Xceed.Reporting.Paper
{
	[DefaultRenderer(typeof(Xceed.Reporting.Paper.Render.MultiLineLabelRenderer))]
	[DefaultProperty("Text")]
	internal class MultiLineLabel : Label
	{
		public MultiLineLabel() : base()
		{
		Initialize();
		}

		public MultiLineLabel(string text) : base(text)
		{
			Initialize();
		}

		public MultiLineLabel(string text, FontStyle style) : base(text, style)
		{
			Initialize();
		}

		public MultiLineLabel(string text, float size, FontStyle style): base(text, size, style)
		{
			Initialize();
		}

		/// <summary>
		/// Width is applied by the Label constructor, so a multi-line label of fixed width gets the
		/// same setup as a plain one.
		/// </summary>
		public MultiLineLabel( string text, Font font, double width ) : base( text, font, width )
		{
			Initialize();
		}

		public MultiLineLabel(string text, params Border[] borders) : base(text, borders)
		{
			Initialize();
		}

		/// <summary>
		/// As in Label, the text falls back to "Label" while the expression is kept beside it.
		/// </summary>
		public MultiLineLabel(StringExpression textExpression) : base(textExpression)
		{
			Initialize();
		}

		public MultiLineLabel(StringExpression textExpression, params Border[] borders) : base(textExpression, borders)
		{
			Initialize();
		}

		private void Initialize()
		{

		}
	}
}
