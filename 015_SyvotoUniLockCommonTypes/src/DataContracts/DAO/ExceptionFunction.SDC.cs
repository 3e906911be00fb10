namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	using System.Runtime.Serialization;

	using Syvoto.UniLock.Common.Types.DataContracts.Enums;

	/// <summary>
	/// Represent the function of an <see cref="SpecialDayCalendarFunction"/>
	/// </summary>
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class ExceptionFunctionSpecialDayCalendar : ExceptionFunction<SpecialDayCalendarFunction>
	{
		/// <summary>
		/// Stored as a long in FunctionTypeBase, the same as the other exception functions.
		/// </summary>
		public override SpecialDayCalendarFunction FunctionType
		{
			get
			{
				return (SpecialDayCalendarFunction)FunctionTypeBase;
			}

			protected set
			{
				FunctionTypeBase = (long)value;
			}
		}

		/// <summary>
		/// Create an instance with a reference to a period of a special day calendar.
		/// </summary>
		/// <param name="periodType">The period type.</param>
		/// <returns>An instances with <see cref="ExceptionFunction.PeriodType"/>.</returns>
		public static ExceptionFunctionSpecialDayCalendar Period(CalendarPeriodType periodType)
		{
			return new ExceptionFunctionSpecialDayCalendar
			{
				FunctionType = SpecialDayCalendarFunction.SpecialDay,
				PeriodType = periodType
			};
		}

		/// <inheritdoc />
		public override bool IsSame(IExceptionFunction other)
		{
			var otherSdc = other as ExceptionFunctionSpecialDayCalendar;
			// Only the period type is compared, because SpecialDay is the only function handled.
			if (otherSdc != null && otherSdc.FunctionType == FunctionType)
			{
				switch (FunctionType)
				{
					case SpecialDayCalendarFunction.SpecialDay:
						return otherSdc.PeriodType == PeriodType;
				}
			}

			// A null other, a different type or an unhandled function gives false.
			return false;
		}
	}
}
