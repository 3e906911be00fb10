/*
 * Describes the elements of an ID card layout as serializable data contracts: a base element with
 * identity, layer, transparency, side flag and a rectangle, plus graphics, picture and text
 * variants that add their own styling. Most property setters store the value in a field and also
 * record it in the inherited m_ColumnNameObjects under a column name key. Setting ObjWidth or
 * ObjHeight also derives the right or bottom edge from the current X or Y position, so positions
 * must be set before sizes. Each class pairs a copy constructor with Clone, and chains its ==
 * operator to the base element's operator before comparing its own fields.
 */
using System;
using System.Linq;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using System.Data;

using System.Security;
using System.Security.Permissions;

using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	/// <summary>
	/// The KnownType list lets a data contract serializer accept any of the three derived element
	/// kinds where a dbIDCardElement is declared.
	/// </summary>
	[KnownType(typeof(dbIDCardText))]
	[KnownType(typeof(dbIDCardPicture))]
	[KnownType(typeof(dbIDCardGraphics))]
	[Serializable]
	[DataContract(Namespace = "http://contracts.example/datacontracts/2010/02/03")]
	public class dbIDCardElement : dbBaseType
	{
		private Int64 m_OID;
		private String m_Name;
		private Boolean m_Back;
		private Int32 m_Layer;
		private Int32 m_Transparency;
		private Boolean m_Active;
		private Int32 m_ObjXPos;
		private Int32 m_ObjYPos;
		private Int32 m_ObjWidth;
		private Int32 m_ObjHeight;
		/// <summary>
		/// Right and bottom edges, which only the ObjWidth and ObjHeight setters derive; they never
		/// get an m_ColumnNameObjects entry.
		/// </summary>
		private Int32 m_ObjXPos2;
		private Int32 m_ObjYPos2;

		public dbIDCardElement()
			: base()
		{
			// Fields are set directly, so nothing is recorded in m_ColumnNameObjects for these
			// defaults.
			this.m_OID = 0;
			this.m_Name = String.Empty;
			this.m_Back = false;
			this.m_Layer = 0;
			this.m_Transparency = 0;
			this.m_Active = false;

			this.m_ObjXPos = 0;
			this.m_ObjYPos = 0;
			this.m_ObjWidth = 0;
			this.m_ObjHeight = 0;
			this.m_ObjXPos2 = 0;
			this.m_ObjYPos2 = 0;
		}

		/// <summary>
		/// Copies only the fields declared in this class; the constructor chain to dbBaseType is
		/// the implicit parameterless one.
		/// </summary>
		public dbIDCardElement(dbIDCardElement RHS)
		{
			this.m_OID = RHS.m_OID;
			this.m_Name = RHS.m_Name;
			this.m_Back = RHS.m_Back;
			this.m_Layer = RHS.m_Layer;
			this.m_Transparency = RHS.m_Transparency;
			this.m_Active = RHS.m_Active;
			this.m_ObjXPos = RHS.m_ObjXPos;
			this.m_ObjYPos = RHS.m_ObjYPos;
			this.m_ObjWidth = RHS.m_ObjWidth;
			this.m_ObjHeight = RHS.m_ObjHeight;
			this.m_ObjXPos2 = RHS.m_ObjXPos2;
			this.m_ObjYPos2 = RHS.m_ObjYPos2;
		}

		[DataMember]
		public Int64 OID
		{
			get { return m_OID; }
			// The chained assignment stores the value in the field and records the same value
			// under the "OID" key; every similar setter below works the same way.
			set { m_ColumnNameObjects["OID"] = m_OID = value; }
		}

		[DataMember]
		public String Name
		{
			get { return m_Name; }
			set { m_ColumnNameObjects["Name"] = m_Name = value; }
		}

		[DataMember]
		public Boolean Back
		{
			get { return m_Back; }
			set { m_ColumnNameObjects["Back"] = m_Back = value; }
		}

		[DataMember]
		public Int32 Layer
		{
			get { return m_Layer; }
			set { m_ColumnNameObjects["Layer"] = m_Layer = value; }
		}

		[DataMember]
		public Int32 Transparency
		{
			get { return m_Transparency; }
			set { m_ColumnNameObjects["Transparency"] = m_Transparency = value; }
		}

		[DataMember]
		public Boolean Active
		{
			get { return m_Active; }
			set { m_ColumnNameObjects["Active"] = m_Active = value; }
		}

		[DataMember]
		public Int32 ObjXPos
		{
			get { return m_ObjXPos; }
			set { m_ColumnNameObjects["ObjXPos"] = m_ObjXPos = value; }
		}

		[DataMember]
		public Int32 ObjYPos
		{
			get { return m_ObjYPos; }
			set { m_ColumnNameObjects["ObjYPos"] = m_ObjYPos = value; }
		}

		[DataMember]
		public Int32 ObjWidth
		{
			// A stored width of zero or less reads back as 1, so a fresh element reports width 1
			// while m_ObjWidth is still 0.
			get { return Math.Max(1, m_ObjWidth); }
			// The edge is computed from the current ObjXPos and the raw value, not the clamped
			// one: ObjXPos 30 and width 500 give ObjXPos2 530, and width 0 gives 30. Changing
			// ObjXPos afterwards does not move ObjXPos2.
			set { m_ColumnNameObjects["ObjWidth"] = m_ObjWidth = value; ObjXPos2 = ObjXPos + value; }
		}

		[DataMember]
		public Int32 ObjHeight
		{
			get { return Math.Max(1, m_ObjHeight); }
			// Same rule vertically: ObjYPos 30 and height 60 give ObjYPos2 90.
			set { m_ColumnNameObjects["ObjHeight"] = m_ObjHeight = value; ObjYPos2 = ObjYPos + value; }
		}

		[DataMember]
		public Int32 ObjXPos2
		{
			get { return m_ObjXPos2; }
			// Plain field store with no column entry, so the derived edges are not mirrored into
			// m_ColumnNameObjects.
			set { m_ObjXPos2 = value; }
		}

		[DataMember]
		public Int32 ObjYPos2
		{
			get { return m_ObjYPos2; }
			set { m_ObjYPos2 = value; }
		}

		public static bool operator !=(dbIDCardElement element1, dbIDCardElement element2)
		{
			return !(element1 == element2);
		}
		public static bool operator ==(dbIDCardElement element1, dbIDCardElement element2)
		{
			Boolean retValue = false;

			// Casting one side to Object picks reference comparison, which avoids recursing into
			// this operator; it is true for the same instance or when both sides are null.
			if (element1 == (Object)element2)
			{
				return true;
			}

			if (((Object)element1 == null) || ((Object)element2 == null))
			{
				return false;
			}

			// ObjectType comes from dbBaseType. ObjXPos2 and ObjYPos2 are not compared, and sizes
			// are compared through the clamped getters, so stored widths of 0 and 1 count as
			// equal.
			if ((element1.Active == element2.Active)
				&& (element1.Back == element2.Back)
				&& (element1.Layer == element2.Layer)
				&& (element1.Name == element2.Name)
				&& (element1.ObjectType == element2.ObjectType)
				&& (element1.ObjHeight == element2.ObjHeight)
				&& (element1.ObjWidth == element2.ObjWidth)
				&& (element1.ObjXPos == element2.ObjXPos)
				&& (element1.ObjYPos == element2.ObjYPos)
				&& (element1.OID == element2.OID)
				&& (element1.Transparency == element2.Transparency))
			{
				retValue = true;
			}

			return retValue;
		}
		public override bool Equals(Object obj)
		{
			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Virtual so each derived class returns a copy of its own type through its copy
		/// constructor.
		/// </summary>
		public virtual Object Clone()
		{
			return new dbIDCardElement(this);
		}
	}

	[KnownType(typeof(Color))]
	[KnownType(typeof(GradientStyleEnum))]
	[KnownType(typeof(ShapeEnum))]
	[Serializable]
	[DataContract(Namespace = "http://contracts.example/datacontracts/2010/02/03")]
	public class dbIDCardGraphics : dbIDCardElement
	{
		private Color m_GradientColor1;
		private Color m_GradientColor2;
		private Boolean m_UseGradientColor;
		private GradientStyleEnum m_GradientStyle;
		private ShapeEnum m_Shape;

		public dbIDCardGraphics()
			: base()
		{
			// Goes through the setters so the defaults are recorded as columns, and positions come
			// first so that ObjHeight and ObjWidth derive ObjYPos2 90 and ObjXPos2 530.
			this.ObjXPos = this.ObjYPos = 30;
			this.ObjHeight = 60;
			this.ObjWidth = 500;
			// Gradient and shape defaults are written to fields directly and so have no
			// m_ColumnNameObjects entry until a setter runs.
			this.m_GradientColor1 = Color.Black;
			this.m_GradientColor2 = Color.Blue;
			this.m_UseGradientColor = false;
			this.m_GradientStyle = GradientStyleEnum.Horizontal;
			this.m_Shape = ShapeEnum.Square;
			this.Name = "Grafik";
		}

		public dbIDCardGraphics(dbIDCardGraphics RHS)
			: base(RHS)
		{
			this.m_GradientColor1 = RHS.m_GradientColor1;
			this.m_GradientColor2 = RHS.m_GradientColor2;
			this.m_UseGradientColor = RHS.m_UseGradientColor;
			this.m_GradientStyle = RHS.m_GradientStyle;
			this.m_Shape = RHS.m_Shape;
		}

		[DataMember]
		public Color GradientColor1
		{
			get { return m_GradientColor1; }
			// Colors are recorded as their ARGB integer rather than as the Color value.
			set { this.m_GradientColor1 = value; m_ColumnNameObjects["GradientColor1"] = m_GradientColor1.ToArgb(); }
		}

		[DataMember]
		public Color GradientColor2
		{
			get { return m_GradientColor2; }
			set { this.m_GradientColor2 = value; m_ColumnNameObjects["GradientColor2"] = m_GradientColor2.ToArgb(); }
		}

		[DataMember]
		public Boolean UseGradientColor
		{
			get { return m_UseGradientColor; }
			set { m_ColumnNameObjects["UseGradientColor"] = m_UseGradientColor = value; }
		}

		[DataMember]
		public GradientStyleEnum GradientStyle
		{
			get { return m_GradientStyle; }
			set { m_ColumnNameObjects["GradientStyle"] = m_GradientStyle = value; }
		}

		[DataMember]
		public ShapeEnum Shape
		{
			get { return m_Shape; }
			set { m_ColumnNameObjects["Shape"] = m_Shape = value; }
		}

		public static bool operator !=(dbIDCardGraphics element1, dbIDCardGraphics element2)
		{
			return !(element1 == element2);
		}
		public static bool operator ==(dbIDCardGraphics element1, dbIDCardGraphics element2)
		{
			if (element1 == (Object)element2)
			{
				return true;
			}

			if (((Object)element1 == null) || ((Object)element2 == null))
			{
				return false;
			}

			// The cast selects the base element operator for the shared fields. The
			// non-short-circuit & evaluates every comparison, and ToArgb makes a named color equal
			// an unnamed color with the same components.
			return (element1 == (dbIDCardElement)element2)
				& (element1.GradientColor1.ToArgb() == element2.GradientColor1.ToArgb())
				& (element1.GradientColor2.ToArgb() == element2.GradientColor2.ToArgb())
				& (element1.GradientStyle == element2.GradientStyle)
				& (element1.Shape == element2.Shape)
				& (element1.UseGradientColor == element2.UseGradientColor);
		}
		public override bool Equals(Object obj)
		{
			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override object Clone()
		{
			return new dbIDCardGraphics(this);
		}
	}

	[KnownType(typeof(FieldEnum))]
	[Serializable]
	[DataContract(Namespace = "http://contracts.example/datacontracts/2010/02/03")]
	public class dbIDCardPicture : dbIDCardElement
	{
		private String m_PicturePath;
		private Boolean m_FromFile;
		private FieldEnum m_Field;
		private ShapeEnum m_Shape;
		private Image m_PersonPicture;

		public dbIDCardPicture()
			: base()
		{
			// The setters derive ObjXPos2 330 and ObjYPos2 430; the next two lines assign those
			// same values again.
			this.ObjXPos = this.ObjYPos = 30;
			this.ObjHeight = 400;
			this.ObjWidth = 300;
			this.ObjXPos2 = this.ObjXPos + this.ObjWidth;
			this.ObjYPos2 = this.ObjYPos + this.ObjHeight;

			this.m_PicturePath = String.Empty;
			this.m_FromFile = false;
			this.m_Field = FieldEnum.Photo;
			this.m_Shape = ShapeEnum.Square;
			this.Name = "Billede";
		}

		public dbIDCardPicture(dbIDCardPicture RHS)
			: base(RHS)
		{
			this.m_PicturePath = RHS.m_PicturePath;
			this.m_FromFile = RHS.m_FromFile;
			this.m_Field = RHS.m_Field;
			this.m_Shape = RHS.m_Shape;

			// The copy refers to the same Image instance as the source. LastPicturePath is not
			// copied.
			this.m_PersonPicture = RHS.PersonPicture;
		}

		[DataMember]
		public String PicturePath
		{
			get { return m_PicturePath; }
			set { m_ColumnNameObjects["PicturePath"] = m_PicturePath = value; }
		}

		[DataMember]
		public String LastPicturePath
		{
			// Auto-property with no column entry and no part in equality.
			get;
			set;
		}

		[DataMember]
		public Boolean FromFile
		{
			get { return m_FromFile; }
			set { m_ColumnNameObjects["FromFile"] = m_FromFile = value; }
		}

		[DataMember]
		public FieldEnum Field
		{
			get { return m_Field; }
			set { m_ColumnNameObjects["Field"] = m_Field = value; }
		}

		[DataMember]
		public ShapeEnum Shape
		{
			get { return m_Shape; }
			set { m_ColumnNameObjects["Shape"] = m_Shape = value; }
		}

		/// <summary>
		/// Not a DataMember, so the image is left out of data contract serialization.
		/// </summary>
		public Image PersonPicture
		{
			get { return m_PersonPicture; }
			set { m_PersonPicture = value; }
		}

		public static bool operator !=(dbIDCardPicture element1, dbIDCardPicture element2)
		{
			return !(element1 == element2);
		}
		public static bool operator ==(dbIDCardPicture element1, dbIDCardPicture element2)
		{
			if (element1 == (Object)element2)
			{
				return true;
			}

			if (((Object)element1 == null) || ((Object)element2 == null))
			{
				return false;
			}

			// PersonPicture and LastPicturePath are left out of the comparison.
			return (element1 == (dbIDCardElement)element2)
				& (element1.Field == element2.Field)
				& (element1.FromFile == element2.FromFile)
				& (element1.PicturePath == element2.PicturePath)
				& (element1.Shape == element2.Shape);
		}
		public override bool Equals(Object obj)
		{
			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override object Clone()
		{
			return new dbIDCardPicture(this);
		}
	}

	[KnownType(typeof(StringAlignment))]
	[KnownType(typeof(StringTrimming))]
	[KnownType(typeof(StringFormatFlags))]
	[KnownType(typeof(string))]
	[KnownType(typeof(int))]
	[KnownType(typeof(Color))]
	[KnownType(typeof(FontStyle))]
	[KnownType(typeof(StringFormat))]
	[Serializable]
	[DataContract(Namespace = "http://contracts.example/datacontracts/2010/02/03")]
	public class dbIDCardText : dbIDCardElement, ICloneable
	{
		private String m_TextField;
		private String m_TextFont;
		private Color m_TextColor;
		private FontStyle m_TextStyle;
		private StringFormat m_TextFormat;
		private Int32 m_TextFontSize;

		public dbIDCardText()
			: base()
		{
			// Same order rule as the other element constructors: the positions of 30 are set
			// first, so width 500 and height 60 yield edges 530 and 90.
			this.ObjXPos = this.ObjYPos = 30;
			this.ObjHeight = 60;
			this.ObjWidth = 500;
			this.ObjXPos2 = this.ObjXPos + this.ObjWidth;
			this.ObjYPos2 = this.ObjYPos + this.ObjHeight;

			this.m_TextField = String.Empty;
			this.m_TextFont = "Arial";
			this.m_TextFontSize = 12;
			this.m_TextColor = Color.Black;
			this.m_TextStyle = FontStyle.Regular;

			//Set standard values
			StringFormat oStringFormat = new StringFormat();
			// Defaults to top-left placement, trimming at a character boundary and no line
			// wrapping.
			oStringFormat.Alignment = StringAlignment.Near;
			oStringFormat.LineAlignment = StringAlignment.Near;
			oStringFormat.Trimming = StringTrimming.Character;
			oStringFormat.FormatFlags = StringFormatFlags.NoWrap;

			Name = "Tekst";
			// Assigned to the field, so the default alignments are not recorded as columns until
			// TextFormat is set.
			this.m_TextFormat = oStringFormat;
		}

		public dbIDCardText(dbIDCardText RHS)
			: base(RHS)
		{
			this.m_TextField = RHS.m_TextField;
			this.m_TextFont = RHS.m_TextFont;
			this.m_TextFontSize = RHS.m_TextFontSize;
			this.m_TextColor = RHS.m_TextColor;
			this.m_TextStyle = RHS.m_TextStyle;
			// The copy shares the source's StringFormat instance, so changing its settings through
			// either object affects both.
			this.m_TextFormat = RHS.m_TextFormat;
		}

		[DataMember]
		public String TextField
		{
			get { return m_TextField; }
			set { m_ColumnNameObjects["TextField"] = m_TextField = value; }
		}

		[DataMember]
		public String TextFont
		{
			get { return m_TextFont; }
			set { m_ColumnNameObjects["TextFont"] = m_TextFont = value; }
		}

		[DataMember]
		public Int32 TextFontSize
		{
			get { return m_TextFontSize; }
			set { m_ColumnNameObjects["TextFontSize"] = m_TextFontSize = value; }
		}

		[DataMember]
		public Color TextColor
		{
			get { return m_TextColor; }
			// Stores the color's ARGB integer as the column value, as the graphics colors do.
			set { this.m_TextColor = value; m_ColumnNameObjects["TextColor"] = m_TextColor.ToArgb(); }
		}

		[DataMember]
		public FontStyle TextStyle
		{
			get { return m_TextStyle; }
			set { m_ColumnNameObjects["TextStyle"] = m_TextStyle = value; }
		}

		[DataMember]
		public StringFormat TextFormat
		{
			get { return m_TextFormat; }
			// Reads the new format's Alignment and LineAlignment into two column entries, so
			// assigning null throws when they are read.
			set { this.m_TextFormat = value; m_ColumnNameObjects["TextAlignVertical"] = m_TextFormat.Alignment; m_ColumnNameObjects["TextAlignHorizontal"] = m_TextFormat.LineAlignment; }
		}


		public static bool operator ==(dbIDCardText element1, dbIDCardText element2)
		{
			if (element1 == (Object)element2)
			{
				return true;
			}

			if (((Object)element1 == null) || ((Object)element2 == null))
			{
				return false;
			}

			// Only the two alignments of TextFormat take part; trimming and format flags do not,
			// and a null TextFormat on either side throws here.
			return (element1 == (dbIDCardElement)element2)
				& (element1.TextColor.ToArgb() == element2.TextColor.ToArgb())
				& (element1.TextField == element2.TextField)
				& (element1.TextFont == element2.TextFont)
				& (element1.TextFontSize == element2.TextFontSize)
				& (element1.TextFormat.Alignment == element2.TextFormat.Alignment)
				& (element1.TextFormat.LineAlignment == element2.TextFormat.LineAlignment)
				& (element1.TextStyle == element2.TextStyle);
		}
		public static bool operator !=(dbIDCardText element1, dbIDCardText element2)
		{
			return !(element1 == element2);
		}
		public override bool Equals(Object obj)
		{
			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Satisfies ICloneable through the virtual Clone declared on dbIDCardElement.
		/// </summary>
		public override object Clone()
		{
			return new dbIDCardText(this);
		}
	}
}
