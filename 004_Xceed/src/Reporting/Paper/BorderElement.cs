/*
 * Abstract element whose orientation is a single stored flag. Vertical reads it directly, and
 * Horizontal reads and writes its inverse, so setting either one changes both. Each orientation
 * also carries an optional BooleanExpression and an ExpressionSchedule, which start as null and
 * EveryPage.
 */
using System.ComponentModel;

namespace Xceed.Reporting.Paper
{
	internal abstract class BorderElement : Element
	{
		/// <summary>
		/// Called from the constructor. The expression and schedule defaults set here match the
		/// DefaultValue attributes on their properties.
		/// </summary>
		private void Initialize( bool vertical )
		{
			this.VerticalInternal = vertical;
			this.HorizontalExpressionInternal = null;
			this.HorizontalExpressionScheduleInternal = ExpressionSchedule.EveryPage;
			this.VerticalExpressionInternal = null;
			this.VerticalExpressionScheduleInternal = ExpressionSchedule.EveryPage;
		}

		public
		BorderElement( bool vertical )
		{
			this.Initialize( vertical );
		}

		[DefaultValue( false )]
		public bool Vertical
		{
			get
			{
				return ( this.VerticalInternal );
			}
			set
			{
				this.VerticalInternal = value;
			}
		}

		[DefaultValue( null )]
		public BooleanExpression VerticalExpression
		{
			get
			{
				return ( this.VerticalExpressionInternal );
			}
			set
			{
				this.VerticalExpressionInternal = value;
			}
		}

		/// <summary>
		/// Hidden from editor IntelliSense lists, though it is still public and settable.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DefaultValue( ExpressionSchedule.EveryPage )]
		public ExpressionSchedule VerticalExpressionSchedule
		{
			get
			{
				return ( this.VerticalExpressionScheduleInternal );
			}
			set
			{
				this.VerticalExpressionScheduleInternal = value;
			}
		}

		/// <summary>
		/// Default true pairs with Vertical's default false because both views share
		/// VerticalInternal. For example, setting Horizontal to false stores true.
		/// </summary>
		[DefaultValue( true )]
		public bool Horizontal
		{
			get
			{
				return ( !( this.VerticalInternal ) );
			}
			set
			{
				this.VerticalInternal = !( value );
			}
		}

		[DefaultValue( null )]
		public BooleanExpression HorizontalExpression
		{
			get
			{
				return ( this.HorizontalExpressionInternal );
			}
			set
			{
				this.HorizontalExpressionInternal = value;
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		[DefaultValue( ExpressionSchedule.EveryPage )]
		public ExpressionSchedule HorizontalExpressionSchedule
		{
			get
			{
				return ( this.HorizontalExpressionScheduleInternal );
			}
			set
			{
				this.HorizontalExpressionScheduleInternal = value;
			}
		}

		/// <summary>
		/// Subclasses may write these fields directly, bypassing the properties.
		/// </summary>
		protected   bool				VerticalInternal;
		protected	BooleanExpression	VerticalExpressionInternal;
		protected	ExpressionSchedule	VerticalExpressionScheduleInternal;

		protected	BooleanExpression	HorizontalExpressionInternal;
		protected	ExpressionSchedule	HorizontalExpressionScheduleInternal;
	}
}
