/*
 * Converts Margins to and from text for the property grid, and to an InstanceDescriptor for
 * designer code generation. It also rebuilds a Margins from its four edited sub-properties. Text
 * is read and written in Left, Right, Top, Bottom order, using the culture's list separator and
 * the int converter for each number. GetCreateInstanceSupported returns true, so the grid rebuilds
 * the value through CreateInstance from all four edited sub-properties. GetProperties lists those
 * sub-properties in the same edge order.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Xceed.UI.Design
{
	internal class MarginsConverter : ExpandableObjectConverter
	{
		public override bool GetCreateInstanceSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			if( sourceType == typeof( string ) )
				return true;

			return base.CanConvertFrom( context, sourceType );
		}

		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			if( destinationType == typeof( InstanceDescriptor ) )
				return true;

			return base.CanConvertTo( context, destinationType );
		}

		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			if( !( value is string ) )
				return base.ConvertFrom( context, culture, value );

			string theString = ( ( string )value ).Trim();
			// Blank or all-whitespace text converts to null rather than to Margins.Empty.
			if( theString.Length == 0 )
				return null;

			if( culture == null )
				culture = CultureInfo.CurrentCulture;

			// Only the first character of the list separator is used for splitting; with "," as
			// separator, "1,2,3,4" yields four tokens.
			char sep = culture.TextInfo.ListSeparator[ 0 ];

			string[] tokens = theString.Split( new char[] { sep } );
			int[] values = new int[ tokens.Length ];

			TypeConverter converter = TypeDescriptor.GetConverter( typeof( int ) );

			for( int i = 0; i < values.Length; i++ )
				values[ i ] = ( int )converter.ConvertFromString( context, culture, tokens[ i ] );

			// Any count other than four throws here; a negative value is rejected by the Margins
			// constructor instead.
			if( values.Length == 4 )
				return new Margins( values[ 0 ], values[ 1 ], values[ 2 ], values[ 3 ] );

			throw new ArgumentException( "The text must contain 4 values: Left, Right, Top, and Bottom." );
		}

		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			if( value is Margins )
			{
				Margins margins = ( Margins )value;

				if( destinationType == typeof( string ) )
				{
					if( culture == null )
						culture = CultureInfo.CurrentCulture;

					// The output separator is the list separator plus a space, so Margins(1, 2, 3,
					// 4) with "," becomes "1, 2, 3, 4".
					string separator = culture.TextInfo.ListSeparator + " ";
					TypeConverter converter = TypeDescriptor.GetConverter( typeof( int ) );

					string[] strArray = new string[ 4 ];
					strArray[ 0 ] = converter.ConvertToString( context, culture, margins.Left );
					strArray[ 1 ] = converter.ConvertToString( context, culture, margins.Right );
					strArray[ 2 ] = converter.ConvertToString( context, culture, margins.Top );
					strArray[ 3 ] = converter.ConvertToString( context, culture, margins.Bottom );

					return string.Join( separator, strArray );
				}

				if( destinationType == typeof( InstanceDescriptor ) )
				{
					ConstructorInfo constructorInfo = null;

					// Generated designer code then calls the four-int constructor with the edges
					// in the same Left, Right, Top, Bottom order.
					constructorInfo = typeof( Margins ).GetConstructor( new Type[] { typeof( int ), typeof( int ), typeof( int ), typeof( int ) } );

					return new InstanceDescriptor( constructorInfo, new object[] { margins.Left, margins.Right, margins.Top, margins.Bottom } );
				}
			}

			return base.ConvertTo( context, culture, value, destinationType );
		}

		public override object CreateInstance( ITypeDescriptorContext context, IDictionary propertyValues )
		{
			// Each of the four keys must be present and hold a boxed int; the constructor still
			// rejects negative values.
			return new Margins( ( int )propertyValues[ "Left" ], ( int )propertyValues[ "Right" ], ( int )propertyValues[ "Top" ], ( int )propertyValues[ "Bottom" ] );
		}

		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
		{
			PropertyDescriptorCollection propertyDescriptors = base.GetProperties( context, value, attributes );

			// Sorting by these names puts the sub-properties in edge order, matching the order of
			// the text form.
			return propertyDescriptors.Sort( new string[] { "Left", "Right", "Top", "Bottom" } );
		}
	}
}
