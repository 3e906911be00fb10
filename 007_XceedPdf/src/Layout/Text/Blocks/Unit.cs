/*
 * Base for the units of a line, adding a type tag that only this class and its subclasses can set,
 * plus extra width and height. Area.Draw advances by Width plus ExtraWidth after every unit.
 */
using System;

namespace Xceed.Pdf.Layout.Text.Blocks
{
	public class Unit : Block
	{
		protected UnitType _type;
		protected float _extraWidth;
		protected float _extraHeight;


		public Unit()
		{
			_type = UnitType.Default;
			_extraWidth = 0.0F;
			_extraHeight = 0.0F;
		}


		public UnitType Type
		{
			get
			{
				return _type;
			}
		}


		public float ExtraWidth
		{
			get
			{
				return _extraWidth;
			}
			set
			{
				_extraWidth = value;
			}
		}


		public float ExtraHeight
		{
			get
			{
				return _extraHeight;
			}
			set
			{
				_extraHeight = value;
			}
		}
	}
}
