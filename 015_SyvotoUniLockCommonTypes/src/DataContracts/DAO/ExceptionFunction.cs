namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	using System.Runtime.Serialization;

	using Syvoto.UniLock.Common.Types.DataContracts.Enums;

	/// <summary>
	///     Represents a function with a value not easily represented by a primitive type.
	/// </summary>
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public abstract class ExceptionFunction<TFunctionType> : ExceptionFunction, IExceptionFunction<TFunctionType>
	{
		/// <summary>
		/// Subclasses map this typed value onto FunctionTypeBase.
		/// </summary>
		public abstract TFunctionType FunctionType { get; protected set; }
	}

	/// <summary>
	///     Represents a function with a value not easily represented by a primitive type.
	/// </summary>
	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	[KnownType(typeof(ExceptionFunctionTimetable))]
	[KnownType(typeof(ExceptionFunctionSecurityTimetable))]
	[KnownType(typeof(ExceptionFunctionSpecialDayCalendar))]
	public class ExceptionFunction : IExceptionFunction
	{
		/// <summary>
		/// Only meaningful for the other-timetable functions.
		/// </summary>
		[DataMember]
		public long OtherTimetableOid { get; protected set; }

		/// <summary>
		/// Only meaningful for the special-day functions.
		/// </summary>
		[DataMember]
		public CalendarPeriodType PeriodType { get; protected set; }

		/// <summary>Gets the type of the function.</summary>
		/// <value>The type of the function.</value>
		[DataMember]
		protected long FunctionTypeBase { get; set; }

		/// <summary>
		/// Gives the function type as a long so functions can be compared without knowing their
		/// enum.
		/// </summary>
		public long GetFunctionType()
		{
			return FunctionTypeBase;
		}

		public virtual bool IsSame(IExceptionFunction other)
		{
			// Compares every field and needs an exact type match. A null other throws here.
			if (other.GetType() != GetType())
			{
				return false;
			}

			if (other.GetFunctionType() != GetFunctionType())
			{
				return false;
			}

			if (other.OtherTimetableOid != OtherTimetableOid)
			{
				return false;
			}

			if (other.PeriodType != PeriodType)
			{
				return false;
			}

			return true;
		}
	}
}
