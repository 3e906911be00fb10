namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	using System.Runtime.Serialization;

	using Syvoto.UniLock.Common.Types.DataContracts.Enums;

	/// <summary>
	/// Represent the function of an <see cref="TimetableFunction"/>
	/// </summary>
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class ExceptionFunctionTimetable : ExceptionFunction<TimetableFunction>
	{
		/// <summary>
		/// Gets a constant off instance.
		/// </summary>
		/// <value>The constant off instance.</value>
		public static ExceptionFunctionTimetable ConstantOff { get { return new ExceptionFunctionTimetable { FunctionType = TimetableFunction.ConstantOff }; } }

		/// <summary>
		/// Gets a constant on instance.
		/// </summary>
		/// <value>The constant on instance.</value>
		public static ExceptionFunctionTimetable ConstantOn { get { return new ExceptionFunctionTimetable { FunctionType = TimetableFunction.ConstantOn }; } }

		/// <summary>
		/// Stored as a long in FunctionTypeBase, the same as the other exception functions.
		/// </summary>
		public override TimetableFunction FunctionType
		{
			get
			{
				return (TimetableFunction)FunctionTypeBase;
			}

			protected set
			{
				FunctionTypeBase = (long)value;
			}
		}

		/// <summary>
		/// Create an instance with a reference to another timetable.
		/// </summary>
		/// <param name="otherTimetableOid">The timetable oid.</param>
		/// <returns>An instance with <see cref="ExceptionFunction.OtherTimetableOid"/>.</returns>
		public static ExceptionFunctionTimetable UseOtherTimetable(long otherTimetableOid)
		{
			return new ExceptionFunctionTimetable
			{
				FunctionType = TimetableFunction.OtherTimeTable,
				OtherTimetableOid = otherTimetableOid
			};
		}

		/// <summary>
		/// Create an instance with a reference to a plan during a period of a special day calendar.
		/// </summary>
		/// <param name="periodType">The period type.</param>
		/// <returns>An instance with <see cref="ExceptionFunction.PeriodType"/>.</returns>
		public static ExceptionFunctionTimetable UseSpecialDayCalendar(CalendarPeriodType periodType)
		{
			return new ExceptionFunctionTimetable
			{
				FunctionType = TimetableFunction.UseSpecialday,
				PeriodType = periodType
			};
		}

		/// <inheritdoc />
		public override bool IsSame(IExceptionFunction other)
		{
			var otherTt = other as ExceptionFunctionTimetable;
			if (otherTt != null && otherTt.FunctionType == FunctionType)
			{
				switch (FunctionType)
				{
					// The constant functions carry no extra value, so a matching type is enough.
					case TimetableFunction.ConstantOn:
					case TimetableFunction.ConstantOff:
						return true;

					case TimetableFunction.OtherTimeTable:
						return otherTt.OtherTimetableOid == OtherTimetableOid;

					case TimetableFunction.UseSpecialday:
						return otherTt.PeriodType == PeriodType;
				}
			}

			// A null other, a different class or an unhandled function gives false.
			return false;
		}
	}
}
