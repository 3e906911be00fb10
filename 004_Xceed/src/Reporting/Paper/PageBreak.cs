/*
 * Element that marks a page break along an Axis. The axis is packed into bits 9-10 of the
 * inherited Flags integer and paired with an optional AxisExpression and a schedule. Both
 * constructors go through Initialize; the parameterless one uses Axis.None.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using Xceed.Reporting.Paper;

namespace Xceed.Reporting.Paper
{
	[DefaultRenderer(typeof(Xceed.Reporting.Paper.Render.PageBreakRenderer))]
	internal class PageBreak : Element
	{
		public PageBreak()
		{
			Initialize(Axis.None);
		}

		public PageBreak(Axis axis)
		{
			Initialize(axis);
		}

		private void Initialize(Axis axis)
		{
			this.Axis = axis;
			// The schedule starts at EveryPage; AxisExpression stays null.
			this.AxisExpressionScheduleInternal = ExpressionSchedule.EveryPage;
		}

		private enum FlagBits
		{
			Axis = 9,
		}

		[Flags]
		private enum FlagMasks
		{
			/// <summary>
			/// Bits 9-10, the same positions Label uses for HorizontalAlignment; the two classes
			/// keep separate Flags values.
			/// </summary>
			Axis = 0x600, //equal to 1536
		}


		[DefaultValue(Axis.None)]
		public Axis Axis
		{
			get
			{
				// Masks bits 9-10 and shifts them down, so bits 0x400 read back as axis value 2.
				return (Axis)(( this.Flags & (int)FlagMasks.Axis ) >> (int)FlagBits.Axis);
			}
			set
			{
				// Clears the two bits, then ORs in the shifted value cut to the mask; an axis
				// value of 1 is stored as 0x200.
				this.Flags = this.Flags & ~ (int)FlagMasks.Axis | ( ( (int)value << (int)FlagBits.Axis ) & (int)FlagMasks.Axis );
			}
		}
		
		#region AxisExpression
		protected AxisExpression AxisExpressionInternal;

		[DefaultValue( null )]
		public AxisExpression AxisExpression
		{
			get
			{
				return this.AxisExpressionInternal;
			}
			set
			{
				this.AxisExpressionInternal = value;
			}
		}
		#endregion //AxisExpression

		#region AxisExpressionSchedule
		protected ExpressionSchedule AxisExpressionScheduleInternal;

		[DefaultValue( ExpressionSchedule.EveryPage )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ExpressionSchedule AxisExpressionSchedule
		{
			get
			{
				return this.AxisExpressionScheduleInternal;
			}
			set
			{
				this.AxisExpressionScheduleInternal = value;
			}
		}
		#endregion //AxisExpressionSchedule
	}
}
