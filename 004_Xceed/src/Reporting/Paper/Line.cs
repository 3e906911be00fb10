/*
 * Line element on top of BorderElement: the constructors pass a vertical flag to the base and hand
 * a pen to Initialize. HorizontalLine and VerticalLine fix that flag. The pen is paired with an
 * optional PenExpression and a schedule that Initialize sets to EveryPage.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;

using System.Windows.Forms;
using System.Xml.Serialization;


namespace Xceed.Reporting.Paper
{
	[DefaultRenderer(typeof(Xceed.Reporting.Paper.Render.LineRenderer))]
	internal class Line : Xceed.Reporting.Paper.BorderElement
	{
		public Line() : base(false)
		{
			Initialize(null);
		}

		public Line(bool vertical) : base(vertical)
		{
			Initialize(null);
		}

		/// <summary>
		/// Each color overload builds its own new Pen; the Pen overload stores the caller's pen
		/// as-is, and the line keeps a reference to it.
		/// </summary>
		public Line(bool vertical, Color color) : base(vertical)
		{
			Pen pen = new Pen(color);
			this.Initialize(pen);
		}

		public Line(bool vertical, Color color, float penWidth) : base(vertical)
		{
			Pen pen = new Pen(color, penWidth);
			this.Initialize(pen);
		}

		public Line(bool vertical, Pen pen) :
			base(vertical)
		{
			this.Initialize(pen);
		}

		/// <summary>
		/// Shared by every constructor: a null pen becomes a new black Pen, which System.Drawing
		/// gives a width of 1. The expression starts null and its schedule starts at EveryPage.
		/// </summary>
		void Initialize(Pen pen)
		{
			// Set defaults.
			if(pen == null) pen = new Pen(Color.Black);
			PenInternal = pen;
			PenExpressionInternal = null;
			PenExpressionScheduleInternal = ExpressionSchedule.EveryPage;
		}

		protected override void Dispose(bool disposeManagedResources)
		{
			base.Dispose (disposeManagedResources);
		}

		#region Public Properties

		#region Pen
		protected System.Drawing.Pen PenInternal;

		[DefaultValue(typeof(Color), "System.Drawing.Color.Black")]
		public Pen Pen
		{
			get
			{
				return this.PenInternal;
			}
			set
			{
				this.PenInternal = value;
			}
		}
		#endregion //Pen

		#region PenExpression
		/// <summary>
		/// Null by default, so only the plain Pen is set on a new line.
		/// </summary>
		protected PenExpression PenExpressionInternal;

		[DefaultValue(null)]
		public PenExpression PenExpression
		{
			get
			{
				return this.PenExpressionInternal;
			}
			set
			{
				this.PenExpressionInternal = value;
			}
		}
		#endregion //PenExpression

		#region PenExpressionSchedule
		protected ExpressionSchedule PenExpressionScheduleInternal;

		[DefaultValue(ExpressionSchedule.EveryPage)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ExpressionSchedule PenExpressionSchedule
		{
			get
			{
				return this.PenExpressionScheduleInternal;
			}
			set
			{
				this.PenExpressionScheduleInternal = value;
			}
		}
		#endregion //PenExpressionSchedule


		#endregion

	}
}
