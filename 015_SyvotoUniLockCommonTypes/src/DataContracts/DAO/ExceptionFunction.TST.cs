namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	using System.Runtime.Serialization;

	using Syvoto.UniLock.Common.Types.DataContracts.Enums;

	/// <summary>
	///     Represent the function of an
	///     <see cref="SecurityTimetableFunction" />
	/// </summary>
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class ExceptionFunctionSecurityTimetable : ExceptionFunction<SecurityTimetableFunction>
	{
		/// <summary>
		/// The enum is stored in FunctionTypeBase as a long, so the base class can compare function
		/// types of any kind.
		/// </summary>
		public override SecurityTimetableFunction FunctionType
		{
			get
			{
				return (SecurityTimetableFunction)FunctionTypeBase;
			}

			protected set
			{
				FunctionTypeBase = (long)value;
			}
		}

		/// <summary>Gets the security level.</summary>
		/// <value>The security level.</value>
		[DataMember]
		public SecurityLevelType SecurityLevel { get; private set; }


		/// <summary>
		/// Create an instance that defines a constant security level.
		/// </summary>
		/// <param name="securityLevel">The security level.</param>
		/// <returns>An instance with <see cref="SecurityLevel"/>.</returns>
		public static ExceptionFunctionSecurityTimetable ConstantLevel(SecurityLevelType securityLevel = SecurityLevelType.Level_41)
		{
			// Level_41 is the default level when none is passed.
			return new ExceptionFunctionSecurityTimetable
			{
				FunctionType = SecurityTimetableFunction.ConstantLevel,
				SecurityLevel = securityLevel
			};
		}

		/// <summary>
		/// Create an instance with a reference to another secuirity timetable.
		/// </summary>
		/// <param name="otherTimetableOid">The security timetable oid.</param>
		/// <returns>An instance with <see cref="ExceptionFunction.OtherTimetableOid"/>.</returns>
		public static ExceptionFunctionSecurityTimetable UseOtherSecurityTimetable(long otherTimetableOid)
		{
			return new ExceptionFunctionSecurityTimetable
			{
				FunctionType = SecurityTimetableFunction.OtherTimeTable,
				OtherTimetableOid = otherTimetableOid
			};
		}

		/// <summary>
		/// Create an instance with a reference to a plan during a period of a special day calendar.
		/// </summary>
		/// <param name="periodType">The period type.</param>
		/// <returns>An instance with <see cref="ExceptionFunction.PeriodType"/>.</returns>
		public static ExceptionFunctionSecurityTimetable UseSpecialDayCalendar(CalendarPeriodType periodType)
		{
			return new ExceptionFunctionSecurityTimetable
			{
				FunctionType = SecurityTimetableFunction.UseSpecialday,
				PeriodType = periodType
			};
		}

		/// <inheritdoc />
		public override bool IsSame(IExceptionFunction other)
		{
			var otherSecurity = other as ExceptionFunctionSecurityTimetable;
			// Only the field that belongs to the function type is compared; any other field is
			// ignored.
			if (otherSecurity != null && otherSecurity.FunctionType == FunctionType)
			{
				switch (FunctionType)
				{
					case SecurityTimetableFunction.ConstantLevel:
						return otherSecurity.SecurityLevel == SecurityLevel;

					case SecurityTimetableFunction.OtherTimeTable:
						return otherSecurity.OtherTimetableOid == OtherTimetableOid;

					case SecurityTimetableFunction.UseSpecialday:
						return otherSecurity.PeriodType == PeriodType;
				}
			}

			// A different type, a null other, or an unlisted function type gives false.
			return false;
		}
	}
}
