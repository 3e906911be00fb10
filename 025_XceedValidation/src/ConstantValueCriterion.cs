/*
 * Checks a text value against a stored constant with one of six comparison operators, reading both
 * as the configured data type: string, 32- or 64-bit integer, date, double or decimal. CanEvaluate
 * first checks that the constant's runtime type fits that data type, and for some combinations it
 * passes the decision on to the base criterion. Evaluate runs the base check, then normalizes the
 * input and applies the required-field rule. It then converts the input with Convert and compares
 * it to the constant, and any conversion exception counts as a failed comparison. On failure the
 * message comes from custom or provider-default templates in which %operator%, %value% and %name%
 * are replaced.
 */
using System;

namespace Xceed.Validation
{
	/// <summary>
	/// A criterion that compares an input against a fixed value. It adds an operator and a constant
	/// to the data type, required, case and trim settings held by DataTypeCriterion.
	/// </summary>
	public class ConstantValueCriterion : DataTypeCriterion, ICloneable
	{
		/// <summary>
		/// The comparison applied in Evaluate, which starts as Equal when the parameterless
		/// constructor is used.
		/// </summary>
		private CompareValueOperator m_operator					= CompareValueOperator.Equal;
		/// <summary>
		/// The value inputs are compared against. Its runtime type, not just DataType, chooses the
		/// conversion branch in both CanEvaluate and Evaluate.
		/// </summary>
		private object m_constantValue;

		public ConstantValueCriterion() : base()
		{
			// An empty string constant makes CanEvaluate return false for the String, Int32,
			// Int64, Date, Double and Decimal data types until Constant is assigned a usable
			// value.
			this.m_constantValue = string.Empty;
		}

		/// <summary>
		/// Passes the shared settings to the base constructor and stores the operator and constant
		/// as given. Neither is checked here; CanEvaluate does the type check later.
		/// </summary>
		public ConstantValueCriterion( string criterionName,
			ValidationLevel level,
			CompareValueOperator compareOperator,
			object constant,
			ValidationDataType dataType,
			bool requiredField,
			bool caseSensitive,
			bool trim,
			CustomValidationMessages customMessages ) : base( criterionName, level, dataType, requiredField, caseSensitive, trim, customMessages )
		{
			this.m_operator = compareOperator;
			this.m_constantValue = constant;
		}

		/// <summary>
		/// Builds a new criterion with the same settings. Only CustomValidationMessages is cloned;
		/// the constant object reference is passed on as it is.
		/// </summary>
		public override object Clone()
		{
			return new ConstantValueCriterion( this.CriterionName, this.ValidationLevel, this.Operator, this.Constant, this.DataType, this.RequiredField, this.CaseSensitive, this.Trim, this.CustomValidationMessages.Clone() as CustomValidationMessages );
		}

		/// <summary>
		/// Can be changed at any time. Evaluate reads it on each call, both to pick the comparison
		/// and to pick the operator word for the failure message.
		/// </summary>
		public CompareValueOperator Operator
		{
			get
			{
				return this.m_operator;
			}
			set
			{
				this.m_operator = value;
			}
		}

		/// <summary>
		/// Has no setter check. Assigning null or a type that doesn't match DataType is caught by
		/// CanEvaluate, not here.
		/// </summary>
		public object Constant
		{
			get
			{
				return this.m_constantValue;
			}
			set
			{
				this.m_constantValue = value;
			}
		}

		/// <summary>
		/// Decides from the constant's runtime type whether it can be compared under DataType. For
		/// the numeric data types, an accepted constant returns true at once without consulting
		/// base.CanEvaluate. Only String, Date, a decimal constant under Decimal, and data types
		/// not listed in the switch reach the base check.
		/// </summary>
		public override bool CanEvaluate( object componentToValidate )
		{
			object constant					= this.Constant;
			// A null constant has no type, so the criterion can never evaluate and false is
			// returned before the switch.
			Type constantType				= ( constant == null ) ? null : constant.GetType();

			if( constantType == null )
				return false;

			switch( this.DataType )
			{
				case( ValidationDataType.String ) :
                    Type stringType         = typeof( string );
					if( !stringType.IsAssignableFrom( constantType ) )
						return false;
					// An empty string constant is rejected, so a String criterion needs at least
					// one character to compare against.
					if( (string)constant == string.Empty )
						return false;
					break;

				// Only short and Int32 constants are accepted. Since no other runtime type is
				// assignable to Int32, any other constant, such as a long 5L, falls to the return
				// false below.
				case( ValidationDataType.Int32 ) :
					if( constantType == typeof( short ) )
						return true;
					if( constantType == typeof( Int32 ) )
						return true;
					Type int32Type			= typeof( Int32 );
					if( !int32Type.IsAssignableFrom( constantType ) )
						return false;
					break;

				case( ValidationDataType.Int64 ) :

					// Equals on a boxed value also compares the type, so this matches only a boxed
					// Int32 zero (the literal 0). A long 0L or double 0.0 is handled by the type
					// checks that follow.
					if( constant.Equals( 0 ) )
						return true;
					if( constantType == typeof( short ) )
						return true;
					if( constantType == typeof( Int32 ) )
						return true;
					if( constantType == typeof( Int64 ) )
						return true;
					if( constantType == typeof( float ) )
						return true;
					if( constantType == typeof( double ) )
						return true;
					// Int64 itself is already accepted above, so this test rejects any remaining
					// type, for example a decimal or string constant.
					Type int64Type			= typeof( Int64 );
					if( !int64Type.IsAssignableFrom( constantType ) )
						return false;
					break;

				// A date constant must be a DateTime. It then goes on to base.CanEvaluate.
				case( ValidationDataType.Date ) :
					Type dateType			= typeof( DateTime );
					if( !dateType.IsAssignableFrom( constantType ) )
						return false;
					break;

				// Integer and floating-point constants are accepted for Double. A decimal constant
				// is not assignable to double and is rejected.
				case( ValidationDataType.Double ) :
					if( constant.Equals( 0 ) )
						return true;
					if( constantType == typeof( short ) )
						return true;
					if( constantType == typeof( Int32 ) )
						return true;
					if( constantType == typeof( Int64 ) )
						return true;
					if( constantType == typeof( float ) )
						return true;
					if( constantType == typeof( double ) )
						return true;
					Type doubleType			= typeof( double );
					if( !doubleType.IsAssignableFrom( constantType ) )
						return false;
					break;

				// The listed integer and floating-point types return true directly. A decimal
				// constant passes the assignability test and is the only Decimal case that reaches
				// base.CanEvaluate.
				case( ValidationDataType.Decimal ) :
					if( constant.Equals( 0 ) )
						return true;
					if( constantType == typeof( short ) )
						return true;
					if( constantType == typeof( Int32 ) )
						return true;
					if( constantType == typeof( Int64 ) )
						return true;
					if( constantType == typeof( float ) )
						return true;
					if( constantType == typeof( double ) )
						return true;
					Type decimalType		= typeof( decimal );
					if( !decimalType.IsAssignableFrom( constantType ) )
						return false;
					break;

			}
			// Reached by String, Date and decimal constants, and by any DataType value the switch
			// does not list.
			return base.CanEvaluate( componentToValidate );
		}

		/// <summary>
		/// Returns true when the input passes both the base check and the comparison with the
		/// constant. The comparison reads as input operator constant, so LessThan with constant 10
		/// accepts "9". validationMessage holds the base's message when the base check fails, and a
		/// built message when this criterion fails.
		/// </summary>
		public override bool Evaluate(	ValidationProvider validationProvider,
										object componentToValidate,
										string valueToValidate,
										out string validationMessage )
		{
			bool		success							= true;
			
			// The base check runs first. If it fails, its message is returned unchanged and no
			// comparison is made.
			success = base.Evaluate( validationProvider, componentToValidate, valueToValidate, out validationMessage );
			if( !success )
				return false;

			// A null input is treated as empty, so the trim and empty checks below can use it
			// without a null test.
			if( valueToValidate == null )
				valueToValidate = string.Empty;	

			// Trimming happens before the empty test, so "   " counts as empty when Trim is set.
			if( this.Trim )
				valueToValidate = valueToValidate.Trim();

			// An empty optional field passes without comparison. For example, LessThan 10 on an
			// empty optional input returns true.
			if( !this.RequiredField )
			{
				if( valueToValidate == string.Empty )
					return true;
			}
			else
			{
				if( valueToValidate == string.Empty )
				{
					// A custom required-field template wins over the provider default, and %name%
					// is then replaced with the criterion name.
					validationMessage = ( this.CustomValidationMessages.RequiredField != null )
						? this.CustomValidationMessages.RequiredField
						: validationProvider.DefaultValidationMessages.RequiredField;
					validationMessage = validationMessage.Replace( "%name%", this.CriterionName );
					return false;
				}
			}

			object constant					= this.Constant;			
			// The constant's text form is used for string comparisons and for the %value%
			// placeholder in the failure message. The Date branches replace it with a short date.
			string constantString			= this.Constant.ToString();

			// Both sides are uppercased, so a string constant "abc" matches input "ABC". The
			// uppercased constant also shows in the failure message.
			if( !this.CaseSensitive )
			{
				valueToValidate				= valueToValidate.ToUpper();
				constantString				= constantString.ToUpper();
			}

			// Convert.To* throws on text it can't parse or on out-of-range numbers, for example
			// "12a" or "99999999999" under Int32. The catch below turns that into a failed
			// comparison.
			try
			{
				// The outer switch picks the operator and the inner switch picks the data type.
				// Each numeric branch then tests the constant's runtime type so it can unbox with
				// the exact cast, because unboxing to any other type throws.
				switch( this.Operator )
				{
					case( CompareValueOperator.Equal ) :
						switch( this.DataType )
						{
							case( ValidationDataType.String ) :
								// Uses ordinal string equality on the trimmed text and, when
								// CaseSensitive is off, on the uppercased text.
								success = ( valueToValidate == constantString );
								break;

							case( ValidationDataType.Int32 ) :
								// Only short and Int32 constants are handled. Any other type
								// leaves success at the true value left by the base check.
								Type int32Type	= constant.GetType();
								if( int32Type == typeof( short ) )
									success		= ( Convert.ToInt32( valueToValidate ) == (short)constant );
								else if( int32Type == typeof( Int32 ) )
									success		= ( Convert.ToInt32( valueToValidate ) == (Int32)constant );
								break;

							case( ValidationDataType.Int64 ) :
								// Short, Int32, Int64, float and double constants are handled
								// here.
								Type int64Type	= constant.GetType();
								// The input must parse as a whole number. For a float or double
								// constant it is widened to double, so "3" against 3.5 fails, and
								// "3.5" throws in ToInt64 and counts as a failure.
								if( int64Type == typeof( short ) )
									success		= ( Convert.ToInt64( valueToValidate ) == (short)constant );
								else if( int64Type == typeof( Int32 ) )
									success		= ( Convert.ToInt64( valueToValidate ) == (Int32)constant );
								else if( int64Type == typeof( Int64 ) )
									success		= ( Convert.ToInt64( valueToValidate ) == (Int64)constant );
								else if( int64Type == typeof( float ) )
									success		= ( Convert.ToInt64( valueToValidate ) == (double)(float)constant );
								else if( int64Type == typeof( double ) )
									success		= ( Convert.ToInt64( valueToValidate ) == (double)constant );
								break;

							case( ValidationDataType.Date ) :
								// The constant must be a DateTime or this cast throws into the
								// catch. The input is parsed with Convert.ToDateTime, and the full
								// values are compared, including the time of day.
								DateTime date = (DateTime) constant;
								// Shows the constant as a short date in a possible failure message
								// instead of the ToString() form taken above.
								constantString = date.ToString( "d" );
								success = ( Convert.ToDateTime( valueToValidate ) == (DateTime)constant );
								break;

							case( ValidationDataType.Double ) :
								// The input is parsed as double. A float constant is widened to
								// double first, so only values that float holds exactly, such as
								// 0.5f, compare equal to the same typed text.
								Type doubleType = constant.GetType();
								if( doubleType == typeof( short ) )
									success = ( Convert.ToDouble( valueToValidate ) == (short)constant );
								else if( doubleType == typeof( int ) )
									success = ( Convert.ToDouble( valueToValidate ) == (Int32)constant );
								else if( doubleType == typeof( long ) )
									success = ( Convert.ToDouble( valueToValidate ) == (Int64)constant );
								else if( doubleType == typeof( float ) )
									success = ( Convert.ToDouble( valueToValidate ) == (float)constant );
								else if( doubleType == typeof( double ) )
									success = ( Convert.ToDouble( valueToValidate ) == (double)constant );
								break;

							case( ValidationDataType.Decimal ) :
								// A float or double constant is turned into a decimal through the
								// Decimal constructor, which keeps at most 7 significant digits
								// for float and 15 for double. For example, 0.1f becomes 0.1m and
								// matches the input "0.1".
								Type decimalType = constant.GetType();
                                if( decimalType == typeof( short ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) == (short) constant );
                                else if( decimalType == typeof( Int32 ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) == (Int32) constant );
                                else if( decimalType == typeof( Int64 ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) == (Int64) constant );
                                else if( decimalType == typeof( float ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) == new Decimal( (float) constant ) );
                                else if( decimalType == typeof( double ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) == new Decimal( (double) constant ) );
								else if( decimalType == typeof( decimal ) )
									success = ( Convert.ToDecimal( valueToValidate ) == (decimal)constant );
								break;

						}
						break;

					// Mirrors the Equal branches with the result negated. An input that fails to
					// convert still yields false through the catch, not true.
					case( CompareValueOperator.NotEqual ) :
						switch( this.DataType )
						{
							case( ValidationDataType.String ) :
								// With a constant "abc" and case-insensitive matching, "ABC" fails
								// and "abd" passes.
								success = ( valueToValidate != constantString );
								break;

							case( ValidationDataType.Int32 ) :
								Type int32Type	= constant.GetType();
								if( int32Type == typeof( short ) )
									success = !( Convert.ToInt32( valueToValidate ) == (short)constant );
								else if( int32Type == typeof( Int32 ) )
									success = !( Convert.ToInt32( valueToValidate ) == (Int32)constant );
								break;

							case( ValidationDataType.Int64 ) :
								Type int64Type	= constant.GetType();
								if( int64Type == typeof( short ) )
									success = !( Convert.ToInt64( valueToValidate ) == (short)constant );
								else if( int64Type == typeof( Int32 ) )
									success = !( Convert.ToInt64( valueToValidate ) == (Int32)constant );
								else if( int64Type == typeof( Int64 ) )
									success = !( Convert.ToInt64( valueToValidate ) == (Int64)constant );
								else if( int64Type == typeof( float ) )
									success = !( Convert.ToInt64( valueToValidate ) == (double)(float)constant );
								else if( int64Type == typeof( double ) )
									success = !( Convert.ToInt64( valueToValidate ) == (double)constant );
								break;

							case( ValidationDataType.Date ) :
								DateTime date = (DateTime) constant;
								constantString = date.ToString( "d" );
								// Like the Equal date case, this compares full DateTime values, so
								// a different time on the same day counts as not equal.
								success = ( Convert.ToDateTime( valueToValidate ) != (DateTime)constant );
								break;

							case( ValidationDataType.Double ) :
								Type doubleType = constant.GetType();
								if( doubleType == typeof( short ) )
                                    success = !( Convert.ToDouble( valueToValidate ) == (short) constant );
                                else if( doubleType == typeof( int ) )
                                    success = !( Convert.ToDouble( valueToValidate ) == (Int32) constant );
                                else if( doubleType == typeof( long ) )
                                    success = !( Convert.ToDouble( valueToValidate ) == (Int64) constant );
                                else if( doubleType == typeof( float ) )
                                    success = !( Convert.ToDouble( valueToValidate ) == (float) constant );
                                else if( doubleType == typeof( double ) )
                                    success = !( Convert.ToDouble( valueToValidate ) == (double) constant );
								break;

							case( ValidationDataType.Decimal ) :
								Type decimalType = constant.GetType();
                                if( decimalType == typeof( short ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) != (short) constant );
                                else if( decimalType == typeof( Int32 ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) != (Int32) constant );
                                else if( decimalType == typeof( Int64 ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) != (Int64) constant );
                                else if( decimalType == typeof( float ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) != new Decimal( (float) constant ) );
                                else if( decimalType == typeof( double ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) != new Decimal( (double) constant ) );
								else if( decimalType == typeof( decimal ) )
									success = ( Convert.ToDecimal( valueToValidate ) != (decimal)constant );
								break;
						}
						break;

					// For numeric types, the converted input must be strictly below the constant.
					// For example, Int32 with constant 10 accepts "9" and rejects "10".
					case( CompareValueOperator.LessThan ) :
						switch( this.DataType )
						{
							case( ValidationDataType.String ) :
								// String.CompareTo orders by the current culture, not ordinally,
								// so the order can differ from the equality tests above.
								success = ( valueToValidate.CompareTo( constantString ) == -1 );
								break;

							case( ValidationDataType.Int32 ) :
								Type int32Type	= constant.GetType();
								if( int32Type == typeof( short ) )
									success = ( Convert.ToInt32( valueToValidate ) < (short)constant );
								else if( int32Type == typeof( Int32 ) )
									success = ( Convert.ToInt32( valueToValidate ) < (Int32)constant );
								break;

							case( ValidationDataType.Int64 ) :
								Type int64Type	= constant.GetType();
								// For a double constant 2.5, the whole-number input "2" passes and
								// "3" fails.
								if( int64Type == typeof( short ) )
									success = ( Convert.ToInt64( valueToValidate ) < (short)constant );
								else if( int64Type == typeof( Int32 ) )
									success = ( Convert.ToInt64( valueToValidate ) < (Int32)constant );
								else if( int64Type == typeof( Int64 ) )
									success = ( Convert.ToInt64( valueToValidate ) < (Int64)constant );
								else if( int64Type == typeof( float ) )
									success = ( Convert.ToInt64( valueToValidate ) < (double)(float)constant );
								else if( int64Type == typeof( double ) )
									success = ( Convert.ToInt64( valueToValidate ) < (double)constant );
								break;

							case( ValidationDataType.Date ) :
								DateTime date = (DateTime) constant;
								constantString = date.ToString( "d" );
								success = ( Convert.ToDateTime( valueToValidate ) < (DateTime)constant );
								break;

							case( ValidationDataType.Double ) :
								Type doubleType = constant.GetType();
								if( doubleType == typeof( short ) )
                                    success = ( Convert.ToDouble( valueToValidate ) < (short) constant );
                                else if( doubleType == typeof( int ) )
                                    success = ( Convert.ToDouble( valueToValidate ) < (Int32) constant );
                                else if( doubleType == typeof( long ) )
                                    success = ( Convert.ToDouble( valueToValidate ) < (Int64) constant );
                                else if( doubleType == typeof( float ) )
                                    success = ( Convert.ToDouble( valueToValidate ) < (float) constant );
                                else if( doubleType == typeof( double ) )
                                    success = ( Convert.ToDouble( valueToValidate ) < (double) constant );
								break;

							case( ValidationDataType.Decimal ) :
								Type decimalType = constant.GetType();
                                if( decimalType == typeof( short ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) < (short) constant );
                                else if( decimalType == typeof( Int32 ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) < (Int32) constant );
                                else if( decimalType == typeof( Int64 ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) < (Int64) constant );
                                else if( decimalType == typeof( float ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) < new Decimal( (float) constant ) );
                                else if( decimalType == typeof( double ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) < new Decimal( (double) constant ) );
								else if( decimalType == typeof( decimal ) )
									success = ( Convert.ToDecimal( valueToValidate ) < (decimal)constant );
								break;
						}
						break;

					// Same structure as LessThan with the comparison reversed. For Int32 with
					// constant 10, "11" passes and "10" fails.
					case( CompareValueOperator.GreaterThan ) :
						switch( this.DataType )
						{
							case( ValidationDataType.String ) :
								// The result of CompareTo is checked against 1, so the input must
								// sort after the constant under the current culture.
								success = ( valueToValidate.CompareTo( constantString ) == 1 );
								break;

							case( ValidationDataType.Int32 ) :
								Type int32Type	= constant.GetType();
								if( int32Type == typeof( short ) )
									success = ( Convert.ToInt32( valueToValidate ) > (short)constant );
								else if( int32Type == typeof( Int32 ) )
									success = ( Convert.ToInt32( valueToValidate ) > (Int32)constant );
								break;

							case( ValidationDataType.Int64 ) :
								Type int64Type	= constant.GetType();
								if( int64Type == typeof( short ) )
									success = ( Convert.ToInt64( valueToValidate ) > (short)constant );
								else if( int64Type == typeof( Int32 ) )
									success = ( Convert.ToInt64( valueToValidate ) > (Int32)constant );
								else if( int64Type == typeof( Int64 ) )
									success = ( Convert.ToInt64( valueToValidate ) > (Int64)constant );
								else if( int64Type == typeof( float ) )
									success = ( Convert.ToInt64( valueToValidate ) > (double)(float)constant );
								else if( int64Type == typeof( double ) )
									success = ( Convert.ToInt64( valueToValidate ) > (double)constant );
								break;

							case( ValidationDataType.Date ) :
								DateTime date = (DateTime) constant;
								constantString = date.ToString( "d" );
								success = ( Convert.ToDateTime( valueToValidate ) > (DateTime)constant );
								break;

							case( ValidationDataType.Double ) :
								Type doubleType = constant.GetType();
								if( doubleType == typeof( short ) )
                                    success = ( Convert.ToDouble( valueToValidate ) > (short) constant );
                                else if( doubleType == typeof( int ) )
                                    success = ( Convert.ToDouble( valueToValidate ) > (Int32) constant );
                                else if( doubleType == typeof( long ) )
                                    success = ( Convert.ToDouble( valueToValidate ) > (Int64) constant );
                                else if( doubleType == typeof( float ) )
                                    success = ( Convert.ToDouble( valueToValidate ) > (float) constant );
                                else if( doubleType == typeof( double ) )
                                    success = ( Convert.ToDouble( valueToValidate ) > (double) constant );
								break;

							case( ValidationDataType.Decimal ) :
								Type decimalType = constant.GetType();
                                if( decimalType == typeof( short ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) > (short) constant );
                                else if( decimalType == typeof( Int32 ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) > (Int32) constant );
                                else if( decimalType == typeof( Int64 ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) > (Int64) constant );
                                else if( decimalType == typeof( float ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) > new Decimal( (float) constant ) );
                                else if( decimalType == typeof( double ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) > new Decimal( (double) constant ) );
								else if( decimalType == typeof( decimal ) )
									success = ( Convert.ToDecimal( valueToValidate ) > (decimal)constant );
								break;
						}
						break;

					// Inclusive form of LessThan. For Int32 with constant 10, both "9" and "10"
					// pass.
					case( CompareValueOperator.LessThanOrEqual ) :
						switch( this.DataType )
						{
							case( ValidationDataType.String ) :
								// CompareTo is called twice, once for the before case and once for
								// the equal case.
								success = ( valueToValidate.CompareTo( constantString ) == -1 || valueToValidate.CompareTo( constantString ) == 0 );
								break;

							case( ValidationDataType.Int32 ) :
								Type int32Type	= constant.GetType();
								if( int32Type == typeof( short ) )
									success = ( Convert.ToInt32( valueToValidate ) <= (short)constant );
								else if( int32Type == typeof( Int32 ) )
									success = ( Convert.ToInt32( valueToValidate ) <= (Int32)constant );
								break;

							case( ValidationDataType.Int64 ) :
								Type int64Type	= constant.GetType();
								if( int64Type == typeof( short ) )
									success = ( Convert.ToInt64( valueToValidate ) <= (short)constant );
								else if( int64Type == typeof( Int32 ) )
									success = ( Convert.ToInt64( valueToValidate ) <= (Int32)constant );
								else if( int64Type == typeof( Int64 ) )
									success = ( Convert.ToInt64( valueToValidate ) <= (Int64)constant );
								else if( int64Type == typeof( float ) )
									success = ( Convert.ToInt64( valueToValidate ) <= (double)(float)constant );
								else if( int64Type == typeof( double ) )
									success = ( Convert.ToInt64( valueToValidate ) <= (double)constant );
								break;

							case( ValidationDataType.Date ) :
								DateTime date = (DateTime) constant;
								constantString = date.ToString( "d" );
								success = ( Convert.ToDateTime( valueToValidate ) <= (DateTime)constant );
								break;

							case( ValidationDataType.Double ) :
								Type doubleType = constant.GetType();
								if( doubleType == typeof( short ) )
                                    success = ( Convert.ToDouble( valueToValidate ) <= (short) constant );
                                else if( doubleType == typeof( int ) )
                                    success = ( Convert.ToDouble( valueToValidate ) <= (Int32) constant );
                                else if( doubleType == typeof( long ) )
                                    success = ( Convert.ToDouble( valueToValidate ) <= (Int64) constant );
                                else if( doubleType == typeof( float ) )
                                    success = ( Convert.ToDouble( valueToValidate ) <= (float) constant );
                                else if( doubleType == typeof( double ) )
                                    success = ( Convert.ToDouble( valueToValidate ) <= (double) constant );
								break;

							case( ValidationDataType.Decimal ) :
								Type decimalType = constant.GetType();
                                if( decimalType == typeof( short ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) <= (short) constant );
                                else if( decimalType == typeof( Int32 ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) <= ( Int32 ) constant );
                                else if( decimalType == typeof( Int64 ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) <= ( Int64 ) constant );
                                else if( decimalType == typeof( float ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) <= new Decimal( (float) constant ) );
                                else if( decimalType == typeof( double ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) <= new Decimal( (double) constant ) );
								else if( decimalType == typeof( decimal ) )
									success = ( Convert.ToDecimal( valueToValidate ) <= (decimal)constant );
								break;
						}
						break;

					// Inclusive form of GreaterThan. For Decimal with constant 2.5m, "2.5" and "3"
					// pass and "2.4" fails.
					case( CompareValueOperator.GreaterThanOrEqual ) :
						switch( this.DataType )
						{
							case( ValidationDataType.String ) :
								success = ( valueToValidate.CompareTo( constantString ) == 1 || valueToValidate.CompareTo( constantString ) == 0 );
								break;

							case( ValidationDataType.Int32 ) :
								Type int32Type	= constant.GetType();
								if( int32Type == typeof( short ) )
									success = ( Convert.ToInt32( valueToValidate ) >= (short)constant );
								else if( int32Type == typeof( Int32 ) )
									success = ( Convert.ToInt32( valueToValidate ) >= (Int32)constant );
								break;

							case( ValidationDataType.Int64 ) :
								Type int64Type	= constant.GetType();
								if( int64Type == typeof( short ) )
									success = ( Convert.ToInt64( valueToValidate ) >= (short)constant );
								else if( int64Type == typeof( Int32 ) )
									success = ( Convert.ToInt64( valueToValidate ) >= (Int32)constant );
								else if( int64Type == typeof( Int64 ) )
									success = ( Convert.ToInt64( valueToValidate ) >= (Int64)constant );
								else if( int64Type == typeof( float ) )
									success = ( Convert.ToInt64( valueToValidate ) >= (double)(float)constant );
								else if( int64Type == typeof( double ) )
									success = ( Convert.ToInt64( valueToValidate ) >= (double)constant );
								break;

							case( ValidationDataType.Date ) :
								DateTime date = (DateTime) constant;
								constantString = date.ToString( "d" );
								success = ( Convert.ToDateTime( valueToValidate ) >= (DateTime)constant );
								break;

							case( ValidationDataType.Double ) :
								Type doubleType = constant.GetType();
								if( doubleType == typeof( short ) )
                                    success = ( Convert.ToDouble( valueToValidate ) >= (short) constant );
                                else if( doubleType == typeof( int ) )
                                    success = ( Convert.ToDouble( valueToValidate ) >= (Int32) constant );
                                else if( doubleType == typeof( long ) )
                                    success = ( Convert.ToDouble( valueToValidate ) >= (Int64) constant );
                                else if( doubleType == typeof( float ) )
                                    success = ( Convert.ToDouble( valueToValidate ) >= (float) constant );
                                else if( doubleType == typeof( double ) )
                                    success = ( Convert.ToDouble( valueToValidate ) >= (double) constant );
								break;

							case( ValidationDataType.Decimal ) :
								Type decimalType = constant.GetType();
                                if( decimalType == typeof( short ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) >= (short) constant );
                                else if( decimalType == typeof( Int32 ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) >= (Int32) constant );
                                else if( decimalType == typeof( Int64 ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) >= (Int64) constant );
                                else if( decimalType == typeof( float ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) >= new Decimal( (float) constant ) );
                                else if( decimalType == typeof( double ) )
                                    success = ( Convert.ToDecimal( valueToValidate ) >= new Decimal( (double) constant ) );
								else if( decimalType == typeof( decimal ) )
									success = ( Convert.ToDecimal( valueToValidate ) >= (decimal)constant );
								break;
						}
						break;
				}
			}
			catch
			{
				// Any exception in the conversions or casts above, such as FormatException,
				// OverflowException or InvalidCastException, makes the check fail, and the value
				// message is built below.
				success = false;
			}


			// Runs for a failed comparison or a caught exception. The earlier returns for the base
			// check and empty input never reach this point.
			if( !success )
			{

				// The value template is taken from the custom messages if set, else from the
				// provider defaults. It should contain the placeholders replaced below.
				validationMessage = ( this.CustomValidationMessages.Value != null ) 
					? this.CustomValidationMessages.Value 
					: validationProvider.DefaultValidationMessages.Value;
				// Each operator fills %operator% with its own word, again preferring the custom
				// text. With a template "%name% must be %operator% %value%", LessThan gives
				// something like "Age must be less than 18".
				switch( this.Operator )
				{
					case( CompareValueOperator.Equal ) :
						validationMessage = validationMessage.Replace( "%operator%", ( this.CustomValidationMessages.Equal != null )  
							? this.CustomValidationMessages.Equal
							: validationProvider.DefaultValidationMessages.Equal );
						break;
					case( CompareValueOperator.NotEqual ) :
						validationMessage = validationMessage.Replace( "%operator%", ( this.CustomValidationMessages.NotEqual != null ) 
							? this.CustomValidationMessages.NotEqual
							: validationProvider.DefaultValidationMessages.NotEqual );
						break;
					case( CompareValueOperator.LessThan ) :
						validationMessage = validationMessage.Replace( "%operator%", ( this.CustomValidationMessages.LessThan != null ) 
							? this.CustomValidationMessages.LessThan
							: validationProvider.DefaultValidationMessages.LessThan );
						break;
					case( CompareValueOperator.GreaterThan ) :
						validationMessage = validationMessage.Replace( "%operator%", ( this.CustomValidationMessages.GreaterThan != null ) 
							? this.CustomValidationMessages.GreaterThan
							: validationProvider.DefaultValidationMessages.GreaterThan );
						break;
					case( CompareValueOperator.GreaterThanOrEqual ) :
						validationMessage = validationMessage.Replace( "%operator%", ( this.CustomValidationMessages.GreaterThanOrEqual != null ) 
							? this.CustomValidationMessages.GreaterThanOrEqual
							: validationProvider.DefaultValidationMessages.GreaterThanOrEqual );
						break;
					case( CompareValueOperator.LessThanOrEqual ) :
						validationMessage = validationMessage.Replace( "%operator%", ( this.CustomValidationMessages.LessThanOrEqual != null ) 
							? this.CustomValidationMessages.LessThanOrEqual
							: validationProvider.DefaultValidationMessages.LessThanOrEqual );
						break;
				}
				// constantString is the constant's ToString() form, uppercased when
				// case-insensitive, or the short date for Date types.
				validationMessage = validationMessage.Replace( "%value%", constantString );
				// Replaced last, so a criterion name that contains "%value%" or "%operator%" is
				// inserted as it is.
				validationMessage = validationMessage.Replace( "%name%", this.CriterionName );
			}
			// true when the comparison held or no comparison branch matched. false leaves
			// validationMessage filled in as built above.
			return success;
		}
	}
}
