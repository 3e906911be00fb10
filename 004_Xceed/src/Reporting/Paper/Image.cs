using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Xceed.Reporting.Paper.Render;

namespace Xceed.Reporting.Paper
{
   /// <summary>Contains image data.</summary>
   /// <remarks>The <see cref="Image"/> defines the attributes of an externally
   /// defined <see cref="System.Drawing.Image"/>.  Only fixed shape images can
   /// be defined using this implementation of <see cref="Element"/>.</remarks>
   /// <elemental name="Line"/><elemental name="CircleArc"/>
   [DefaultRenderer(typeof(ImageRenderer))]
   internal class Image : Element
   {
      // ******************************************************************
      #region Constructors

      /// <summary>Initializes an instance using parameters.</summary>
      /// <param name="filename">File name of the image to be displayed.</param>
      /// <remarks>Uses <see cref="ImageSizing.Fixed"/> for sizing of the image.</remarks>
      public Image( string filename )
      {
         // Loads the file eagerly, so a missing or unreadable file throws here rather than at
         // render time. The path is kept as the Filename.
         System.Drawing.Image image = System.Drawing.Image.FromFile( filename );
         m_ownedImage = image;
         Initialize( image, ImageSizing.Fixed, ImageSizing.Fixed, filename );
      }

      /// <summary>Initializes an instance using parameters.</summary>
      /// <param name="filename">File name of the image to be displayed.</param>
      /// <param name="sizing">A multiplicative factor for sizing the image.</param>
      public Image( string filename, ImageSizing sizing )
      {
         // Loads the file eagerly, then applies the one sizing value to both the width and the
         // height axis.
         System.Drawing.Image image = System.Drawing.Image.FromFile( filename );
         m_ownedImage = image;
         Initialize( image, sizing, sizing, filename );
      }

      /// <summary>Initializes an instance using parameters.</summary>
      /// <param name="image">An image to display.</param>
      /// <remarks>Uses <see cref="ImageSizing.Fixed"/> for sizing of the image.</remarks>
      public Image( System.Drawing.Image image )
      {
         // No file backs this picture, so Filename becomes the empty string, not null.
         Initialize( image, ImageSizing.Fixed, ImageSizing.Fixed, null );
      }

      /// <summary>Initializes an instance using parameters.</summary>
      /// <param name="image">An image to display.</param>
      /// <param name="sizing">Size of the outlined image.</param>
      public Image( System.Drawing.Image image, ImageSizing sizing )
      {
         Initialize( image, sizing, sizing, null );
      }

      /// <summary>Initializes an instance using parameters.</summary>
      /// <remarks>Uses <see cref="ImageSizing.Fixed"/> for sizing of the image.</remarks>
      public Image( System.Type type, string resource )
      {
         // Reads the picture from a resource found through the given type's assembly. The resource
         // name is not kept, so Filename stays empty.
         System.Drawing.Bitmap image = new Bitmap( type, resource );
         m_ownedImage = image;
         Initialize( image, ImageSizing.Fixed, ImageSizing.Fixed, null );
      }

      /// <summary>Initializes an instance using parameters.</summary>
      public Image( System.Type type, string resource, ImageSizing sizing )
      {
         // Same as the resource constructor above, but the one sizing value is applied to both
         // axes.
         System.Drawing.Bitmap image = new Bitmap( type, resource );
         m_ownedImage = image;
         Initialize( image, sizing, sizing, null );
      }

      // ------------------------------------------------------------------
      private void Initialize( System.Drawing.Image image, ImageSizing ImageWidthSizing, ImageSizing ImageHeightSizing, string filename )
      {
         // Filename is never left null after construction, so readers can compare it without a
         // null check.
         if( filename == null )
            filename = string.Empty;
         FilenameInternal = filename;

         ImageInternal = image;
         // The parameter names shadow the properties, so "this." is needed to reach the packed
         // flag setters instead of reassigning the parameters.
         this.ImageWidthSizing = ImageWidthSizing;
         this.ImageHeightSizing = ImageHeightSizing;

         // Each instance gets its own attributes object, so changing one element's attributes does
         // not affect another element.
         AttributesInternal = new ImageAttributes();
         m_ownedAttributes = AttributesInternal;
         // Clamp draws the picture once, without tiling. It matches the DefaultValue declared on
         // WrapMode.
         WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;

         AutoOffsetInternal = ContentAlignment.TopLeft;
         OffsetInternal = PointF.Empty;

         AlignmentInternal = ContentAlignment.TopLeft;

         // NaN marks the width and height as unset. Do not use zero for this, because zero is a
         // real size.
         ImageWidthInternal = double.NaN;
         ImageHeightInternal = double.NaN;

         // The default and maximum frame sizing start at ImageSize. The minimum is not assigned,
         // so it keeps whatever the packed bits already hold.
         DefaultImageAreaWidth = ImageAreaSizing.ImageSize;
         DefaultImageAreaHeight = ImageAreaSizing.ImageSize;

         MaxImageAreaWidth = ImageAreaSizing.ImageSize;
         MaxImageAreaHeight = ImageAreaSizing.ImageSize;

         // Every expression schedule starts at EveryPage to match the DefaultValue attributes on
         // the public properties.
         ImageExpressionScheduleInternal = ExpressionSchedule.EveryPage;
         ImageWidthSizingExpressionScheduleInternal = ExpressionSchedule.EveryPage;
         ImageHeightSizingExpressionScheduleInternal = ExpressionSchedule.EveryPage;
         ImageSizingExpressionScheduleInternal = ExpressionSchedule.EveryPage;
         ImageWidthExpressionScheduleInternal = ExpressionSchedule.EveryPage;
         ImageHeightExpressionScheduleInternal = ExpressionSchedule.EveryPage;
         ImageSizeExpressionScheduleInternal = ExpressionSchedule.EveryPage;
         AlignmentExpressionScheduleInternal = ExpressionSchedule.EveryPage;
         FilenameExpressionScheduleInternal = ExpressionSchedule.EveryPage;

         PreserveAspectRatioExpressionScheduleInternal = ExpressionSchedule.EveryPage;

         // This goes through the public property, while the other schedules above are set through
         // their fields. The resulting value is the same.
         PreserveAspectRatioOnVerticalAxisExpressionSchedule = ExpressionSchedule.EveryPage;
      }

      // ------------------------------------------------------------------
      protected override void Dispose( bool disposeManagedResources )
      {
         if( disposeManagedResources )
         {
            if( m_ownedImage != null )
            {
               m_ownedImage.Dispose();
               m_ownedImage = null;
            }

            if( m_ownedAttributes != null )
            {
               m_ownedAttributes.Dispose();
               m_ownedAttributes = null;
            }
         }

         base.Dispose( disposeManagedResources );
      }

      #endregion Constructors

      // ******************************************************************
      #region Public Properties

      public System.Drawing.Image SystemImage
      {
         get { return ImageInternal; }
         set { ImageInternal = value; }
      }

      [System.ComponentModel.DefaultValue( null )]
      public ImageExpression ImageExpression
      {
         get { return ImageExpressionInternal; }
         set { ImageExpressionInternal = value; }
      }

      [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
      [System.ComponentModel.DefaultValue( ExpressionSchedule.EveryPage )]
      public ExpressionSchedule ImageExpressionSchedule
      {
         get { return ImageExpressionScheduleInternal; }
         set { ImageExpressionScheduleInternal = value; }
      }

      /// <summary>Gets or sets the minimum area value of the image frame's width.</summary>
      /// <value>The minimum area value of the image frame's width.  <b>Default</b> is <see cref="ImageAreaSizing.ImageSize"/>.</value>
      /// <remarks>This property is assigned one of the <see cref="ImageAreaSizing"/> enum constants.
      ///
      /// <para>Set the value accordingly to the measurable behavior required. See <see cref="ImageAreaSizing"/>
      /// for more details.</para></remarks>
      public ImageAreaSizing MinImageAreaWidth
      {
         // The value is read from two bits of Flags, bits 9 and 10 under mask 0x0600, so only enum
         // values 0 to 3 fit.
         get { return (ImageAreaSizing)( ( Flags & (int)FlagMasks.MinImageAreaWidth ) >> (int)FlagBits.MinImageAreaWidth ); }
         set
         {
            // The old bits are cleared first. Without this step, OR-ing in the new value would
            // merge it with the previous one.
            Flags &= ~(int)FlagMasks.MinImageAreaWidth;
            // Masking after the shift drops any bits above the two-bit field, so a value cannot
            // spill into the neighbouring field. For example, 5 is stored as 1.
            Flags |= (int)( ( (int)value << (int)FlagBits.MinImageAreaWidth ) & (int)FlagMasks.MinImageAreaWidth );
         }
      }

      /// <summary>Gets or sets the maximum area value of the image frame's width.</summary>
      /// <value>The maximum area value of the image frame's width.  <b>Default</b> is <see cref="ImageAreaSizing.ImageSize"/>.</value>
      /// <remarks>This member is set to one of the <see cref="ImageAreaSizing"/> enum constants.
      ///
      /// <para>Setting the value accordingly to the measurable behavior required. See <see cref="ImageAreaSizing"/>
      /// for more details.</para></remarks>
      public ImageAreaSizing MaxImageAreaWidth
      {
         // Uses two bits, 11 and 12, under mask 0x1800.
         get { return (ImageAreaSizing)( ( Flags & (int)FlagMasks.MaxImageAreaWidth ) >> (int)FlagBits.MaxImageAreaWidth ); }
         set
         {
            Flags &= ~(int)FlagMasks.MaxImageAreaWidth;
            Flags |= (int)( ( (int)value << (int)FlagBits.MaxImageAreaWidth ) & (int)FlagMasks.MaxImageAreaWidth );
         }
      }

      /// <summary>Gets or sets the default value of the image frame's width.</summary>
      /// <value>The default value of the image frame's width.  <b>Default</b> is <see cref="ImageAreaSizing.ImageSize"/>.</value>
      /// <remarks>This member is set to one of the <see cref="ImageAreaSizing"/>
      /// enum constants.
      ///
      /// <para>When width cannot be determined that property will be used if its values in not a
      /// mesurable value. Valid values is the <see cref="ImageAreaSizing.ImageSize"/> enum constant.</para>
      ///
      /// <para>Setting the value accordingly to the measurable behavior required. See <see cref="ImageAreaSizing"/>
      /// for more details.</para></remarks>
      public ImageAreaSizing DefaultImageAreaWidth
      {
         // Uses two bits, 13 and 14, under mask 0x6000.
         get { return (ImageAreaSizing)( ( Flags & (int)FlagMasks.DefaultImageAreaWidth ) >> (int)FlagBits.DefaultImageAreaWidth ); }
         set
         {
            Flags &= ~(int)FlagMasks.DefaultImageAreaWidth;
            Flags |= (int)( ( (int)value << (int)FlagBits.DefaultImageAreaWidth ) & (int)FlagMasks.DefaultImageAreaWidth );
         }
      }

      /// <summary>Gets or sets the minimum area value of the image frame's height.</summary>
      /// <value>The minimum area of the image frame's height.  <b>Default</b> is <see cref="ImageAreaSizing.ImageSize"/>.</value>
      /// <remarks>The <see cref="Table"/> control allows its images to expand or contract to the
      /// specified area.
      ///
      /// <para>This property is set using the <see cref="ImageAreaSizing"/> constants.
      ///
      /// <para>Set the value accordingly to the measurable behavior required. See <see cref="ImageAreaSizing"/>
      /// for more details.</para>
      public ImageAreaSizing MinImageAreaHeight
      {
         // Uses two bits, 15 and 16, under mask 0x18000.
         get { return (ImageAreaSizing)( ( Flags & (int)FlagMasks.MinImageAreaHeight ) >> (int)FlagBits.MinImageAreaHeight ); }
         set
         {
            Flags &= ~(int)FlagMasks.MinImageAreaHeight;
            Flags |= (int)( ( (int)value << (int)FlagBits.MinImageAreaHeight ) & (int)FlagMasks.MinImageAreaHeight );
         }
      }

      /// <summary>Gets or sets the maximum area value of the image frame's height.</summary>
      /// <value>The maximum area value of the image frame's height.  <b>Default</b> is <see cref="ImageAreaSizing.ImageSize"/>.</value>
      /// <remarks>The <see cref="Table"/> control allows its images to expand or contract to the
      /// specified area.
      ///
      /// <para>This property is set using the <see cref="ImageAreaSizing"/> constants.
      ///
      /// <para>Set the value accordingly to the measurable behavior required. See <see cref="ImageAreaSizing"/>
      /// for more details.</para>
      public ImageAreaSizing MaxImageAreaHeight
      {
         // Uses two bits, 17 and 18, under mask 0x60000.
         get { return (ImageAreaSizing)( ( Flags & (int)FlagMasks.MaxImageAreaHeight ) >> (int)FlagBits.MaxImageAreaHeight ); }
         set
         {
            Flags &= ~(int)FlagMasks.MaxImageAreaHeight;
            Flags |= (int)( ( (int)value << (int)FlagBits.MaxImageAreaHeight ) & (int)FlagMasks.MaxImageAreaHeight );
         }
      }

      /// <summary>Gets or sets the default value of the image frame's height.</summary>
      /// <value>The default value of the image frame's height.  <b>Default</b> is <see cref="ImageAreaSizing.ImageSize"/>.</value>
      /// <remarks>This member is set to one of the <see cref="ImageAreaSizing"/>
      /// enum constants.
      ///
      /// <para>When width cannot be determined that property will be used if its values in not a
      /// mesurable value. Valid values is the <see cref="ImageAreaSizing.ImageSize"/> enum constant.</para>
      ///
      /// <para>Setting the value accordingly to the measurable behavior required. See <see cref="ImageAreaSizing"/>
      /// for more details.</para></remarks>
      public ImageAreaSizing DefaultImageAreaHeight
      {
         // Uses two bits, 19 and 20, under mask 0x180000.
         get { return (ImageAreaSizing)( ( Flags & (int)FlagMasks.DefaultImageAreaHeight ) >> (int)FlagBits.DefaultImageAreaHeight ); }
         set
         {
            Flags &= ~(int)FlagMasks.DefaultImageAreaHeight;
            Flags |= (int)( ( (int)value << (int)FlagBits.DefaultImageAreaHeight ) & (int)FlagMasks.DefaultImageAreaHeight );
         }
      }

      /// <summary>Sets the  minimum area sizing of the surrounding frame.</summary>
      /// <value>The minimum area value of the image frame's width and height</value>
      /// <remarks>Allows Width and Height at once setting, but thoses values are
      /// differents for Width and Height.</remarks>
      public ImageAreaSizing MinImageArea
      {
         // This property is write-only. Read the width and height properties separately, because
         // they can diverge afterwards.
         set
         {
            MinImageAreaWidth = value;
            MinImageAreaHeight = value;
         }
      }

      /// <summary>Sets the  maximum area sizing of the surrounding frame.</summary>
      /// <value>The maximum area value of the image frame's width and height</value>
      /// <remarks>Allows Width and Height at once setting, but thoses values are
      /// differents for Width and Height.</remarks>
      public ImageAreaSizing MaxImageArea
      {
         // This property is write-only and sets both axes. Read each axis separately.
         set
         {
            MaxImageAreaWidth = value;
            MaxImageAreaHeight = value;
         }
      }

      /// <summary>Sets the default area sizing of the surrounding frame.</summary>
      /// <value>The default area value of the image frame's width and height.</value>
      /// <remarks>When an area cannot be determined, that property will being used
      /// if its values in not a mesurable value. The <b>Set</b> value
      /// allows Width and Height at once, but thoses values are
      /// differents for Width and Height.</remarks>
      public ImageAreaSizing DefaultImageArea
      {
         // This property is write-only and sets both axes. Read each axis separately.
         set
         {
            DefaultImageAreaWidth = value;
            DefaultImageAreaHeight = value;
         }
      }

      /// <summary>Gets or sets the kind of scaling used on the image to cover the whole area available.</summary>
      /// <value>A <see cref="ImageSizing"/> enum value.  <b>Default</b> is <see cref="ImageSizing.Fixed"/>.</value>
      /// <remarks>This member is set to one of the <see cref="ImageSizing"/>
      /// enum constants.  For instance, setting <b>ImageWidthSizing</b>
      /// and <b>ImageHeightSizing</b> to <see cref="ImageSizing.Image"/>
      /// will cause the image to be sized to its native resolution (pixel for pixel).</remarks>
      public ImageSizing ImageWidthSizing
      {
         // Uses two bits, 21 and 22, under mask 0x600000. Only four sizing values can be stored.
         get { return (ImageSizing)( ( Flags & (int)FlagMasks.ImageWidthSizing ) >> (int)FlagBits.ImageWidthSizing ); }
         set
         {
            Flags &= ~(int)FlagMasks.ImageWidthSizing;
            Flags |= (int)( ( (int)value << (int)FlagBits.ImageWidthSizing ) & (int)FlagMasks.ImageWidthSizing );
         }
      }

      [System.ComponentModel.DefaultValue( null )]
      public ImageSizingExpression ImageWidthSizingExpression
      {
         get { return ImageWidthSizingExpressionInternal; }
         set { ImageWidthSizingExpressionInternal = value; }
      }

      [System.ComponentModel.DefaultValue( ExpressionSchedule.EveryPage )]
      [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
      public ExpressionSchedule ImageWidthSizingExpressionSchedule
      {
         get { return ImageWidthSizingExpressionScheduleInternal; }
         set { ImageWidthSizingExpressionScheduleInternal = value; }
      }

      /// <summary>Gets or sets the kind of scaling used on the image height to cover the whole area available.</summary>
      /// <value>A <see cref="ImageSizing"/> enum value.  <b>Default</b> is <see cref="ImageSizing.Fixed"/>.</value>
      /// <remarks>This member is set to one of the <see cref="ImageSizing"/>
      /// enum constants.  For instance, setting <b>ImageWidthSizing</b>
      /// and <b>ImageHeightSizing</b> to <see cref="ImageSizing.Image"/>
      /// will cause the image to be sized to its native resolution (pixel for pixel).</remarks>
      public ImageSizing ImageHeightSizing
      {
         // Uses two bits, 23 and 24, under mask 0x1800000.
         get { return (ImageSizing)( ( Flags & (int)FlagMasks.ImageHeightSizing ) >> (int)FlagBits.ImageHeightSizing ); }
         set
         {
            Flags &= ~(int)FlagMasks.ImageHeightSizing;
            Flags |= (int)( ( (int)value << (int)FlagBits.ImageHeightSizing ) & (int)FlagMasks.ImageHeightSizing );
         }
      }

      [System.ComponentModel.DefaultValue( null )]
      public ImageSizingExpression ImageHeightSizingExpression
      {
         get { return ImageHeightSizingExpressionInternal; }
         set { ImageHeightSizingExpressionInternal = value; }
      }

      [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
      [System.ComponentModel.DefaultValue( ExpressionSchedule.EveryPage )]
      public ExpressionSchedule ImageHeightSizingExpressionSchedule
      {
         get { return ImageHeightSizingExpressionScheduleInternal; }
         set { ImageHeightSizingExpressionScheduleInternal = value; }
      }

      /// <summary>Sets the kind of scaling used on the image to cover the whole area available.</summary>
      /// <value>A <see cref="ImageSizing"/> enum value.  <b>Default</b> is <see cref="ImageSizing.Fixed"/>.</value>
      /// <remarks>This member is set to one of the <see cref="ImageSizing"/>
      /// enum constants.  For instance, setting <b>ImageWidthSizing</b>
      /// and <b>ImageHeightSizing</b> to <see cref="ImageSizing.Image"/>
      /// will cause the image to be sized to its native resolution (pixel for pixel).</remarks>
      public ImageSizing ImageSizing
      {
         // This property is write-only. Reading back requires ImageWidthSizing and
         // ImageHeightSizing, which can differ.
         set
         {
            ImageWidthSizing = value;
            ImageHeightSizing = value;
         }
      }

      [System.ComponentModel.DefaultValue( null )]
      public ImageSizingExpression ImageSizingExpression
      {
         get { return ImageSizingExpressionInternal; }
         set { ImageSizingExpressionInternal = value; }
      }

      [System.ComponentModel.DefaultValue( ExpressionSchedule.EveryPage )]
      [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
      public ExpressionSchedule ImageSizingExpressionSchedule
      {
         get { return ImageSizingExpressionScheduleInternal; }
         set { ImageSizingExpressionScheduleInternal = value; }
      }

      /// <summary>
      /// NaN means no explicit width has been set. See Initialize.
      /// </summary>
      public double ImageWidth
      {
         get { return ImageWidthInternal; }
         set { ImageWidthInternal = value; }
      }

      [System.ComponentModel.DefaultValue( null )]
      public DoubleExpression ImageWidthExpression
      {
         get { return ImageWidthExpressionInternal; }
         set { ImageWidthExpressionInternal = value; }
      }

      [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
      [System.ComponentModel.DefaultValue( ExpressionSchedule.EveryPage )]
      public ExpressionSchedule ImageWidthExpressionSchedule
      {
         get { return ImageWidthExpressionScheduleInternal; }
         set { ImageWidthExpressionScheduleInternal = value; }
      }

      /// <summary>Gets or sets the height of the image.</summary>
      /// <value>A double value that indicates the height of the image.</value>
      /// <remarks>If the resolution of the image is greater than the <b>ScreenPPI</b>,
      /// Image is resized to conform to a 1:1 reality.</remarks>
      public double ImageHeight
      {
         get { return ImageHeightInternal; }
         set { ImageHeightInternal = value; }
      }

      [System.ComponentModel.DefaultValue( null )]
      public DoubleExpression ImageHeightExpression
      {
         get { return ImageHeightExpressionInternal; }
         set { ImageHeightExpressionInternal = value; }
      }

      [System.ComponentModel.DefaultValue( ExpressionSchedule.EveryPage )]
      [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
      public ExpressionSchedule ImageHeightExpressionSchedule
      {
         get { return ImageHeightExpressionScheduleInternal; }
         set { ImageHeightExpressionScheduleInternal = value; }
      }

      ///<summary>Sets the native size of the image.</summary>
      /// <value>A SizeD object that indicates the size of the image.</value>
      /// <remarks>If the resolution of the image is greater than the <b>ScreenPPI</b>,
      /// Image is resized to conform to a 1:1 reality.</remarks>
      public SizeD ImageSize
      {
         // This property is write-only and assigns both fields directly. Read the size back
         // through ImageWidth and ImageHeight.
         set
         {
            ImageWidthInternal = value.Width;
            ImageHeightInternal = value.Height;
         }
      }

      [System.ComponentModel.DefaultValue( null )]
      public SizeDExpression ImageSizeExpression
      {
         get { return ImageSizeExpressionInternal; }
         set { ImageSizeExpressionInternal = value; }
      }

      [System.ComponentModel.DefaultValue( ExpressionSchedule.EveryPage )]
      [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
      public ExpressionSchedule ImageSizeExpressionSchedule
      {
         get { return ImageSizeExpressionScheduleInternal; }
         set { ImageSizeExpressionScheduleInternal = value; }
      }

      /// <summary>Gets or sets the image attributes.</summary>
      /// <value>The attributes of the image to be outlined.</value>
      public ImageAttributes Attributes
      {
         get { return AttributesInternal; }
         set { AttributesInternal = value; }
      }

      /// <summary>Defines the wrapping behavior of the image.</summary>
      /// <remarks>The following warp modes are available:
      /// <list type="bullet">
      ///   <item><term><see cref="WrapMode.Tile"/></term></item>
      ///   <item><term><see cref="WrapMode.TileFlipX"/></term></item>
      ///   <item><term><see cref="WrapMode.TileFlipY"/></term></item>
      ///   <item><term><see cref="WrapMode.TileFlipXY"/></term></item>
      ///   <item><term><see cref="WrapMode.Clamp"/></term></item>
      /// </list>
      /// </remarks>
      [System.ComponentModel.DefaultValue( System.Drawing.Drawing2D.WrapMode.Clamp )]
      public System.Drawing.Drawing2D.WrapMode WrapMode
      {
         // Uses three bits, 25 to 27, under mask 0xE000000, which is enough for the five WrapMode
         // values, 0 to 4.
         get { return (System.Drawing.Drawing2D.WrapMode)( ( Flags & (int)FlagMasks.WrapMode ) >> (int)FlagBits.WrapMode ); }
         set
         {
            Flags &= ~(int)FlagMasks.WrapMode;
            // Values above 7 would lose their high bits to the mask. The defined WrapMode values
            // all fit.
            Flags |= (int)( ( (int)value << (int)FlagBits.WrapMode ) & (int)FlagMasks.WrapMode );
         }
      }

      /// <summary>Gets or sets the alignment to use when <b>AutoOffset</b>
      /// is of a non empty area.</summary>
      /// <value>A non-empty <see cref="ContentAlignment"/> value, specifying how images should be
      /// clipped within their framers.  <b>Default</b> is <see cref="ContentAlignment.TopLeft"/>.</value>
      [System.ComponentModel.DefaultValue( ContentAlignment.TopLeft )]
      public ContentAlignment AutoOffset
      {
         get { return AutoOffsetInternal; }
         set { AutoOffsetInternal = value; }
      }

      /// <summary>Gets or sets the offset to use when <b>AutoOffset</b>
      /// is set to <see cref="ContentAlignment.TopLeft"/>.</summary>
      /// <value>This member is a <see cref="PointF"/> value that represents an
      /// X-Y coordinate from the top left corner of an image's space</value>
      public PointF Offset
      {
         get { return OffsetInternal; }
         set { OffsetInternal = value; }
      }

      /// <summary>Gets or sets the alignment value of the image in its frame.</summary>
      /// <value>An <see cref="ContentAlignment"/> value specifying how the image
      /// should be aligned in its frame.  <b>Default</b> is <see cref="ContentAlignment.TopLeft"/>.</value>
      [System.ComponentModel.DefaultValue( ContentAlignment.TopLeft )]
      public ContentAlignment Alignment
      {
         get { return AlignmentInternal; }
         set { AlignmentInternal = value; }
      }

      [System.ComponentModel.DefaultValue( null )]
      public ContentAlignmentExpression AlignmentExpression
      {
         get { return AlignmentExpressionInternal; }
         set { AlignmentExpressionInternal = value; }
      }

      [System.ComponentModel.DefaultValue( ExpressionSchedule.EveryPage )]
      [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
      public ExpressionSchedule AlignmentExpressionSchedule
      {
         get { return AlignmentExpressionScheduleInternal; }
         set { AlignmentExpressionScheduleInternal = value; }
      }

      /// <summary>Gets or sets whether the image is preserving its aspect ratio (proportions).</summary>
      /// <value><b>True</b> when preserving the aspect ratio, otherwise <b>False</b>.</value>
      [System.ComponentModel.DefaultValue( false )]
      public bool PreserveAspectRatio
      {
         // This is a single-bit flag at bit 28. The getter only tests whether the bit is set.
         get { return ( Flags & (int)FlagMasks.PreserveAspectRatio ) != 0; }
         set
         {
            if( value )
               Flags |= (int)FlagMasks.PreserveAspectRatio;
            else
               Flags &= ~(int)FlagMasks.PreserveAspectRatio;
         }
      }

      [System.ComponentModel.DefaultValue( null )]
      public BooleanExpression PreserveAspectRatioExpression
      {
         get { return PreserveAspectRatioExpressionInternal; }
         set { PreserveAspectRatioExpressionInternal = value; }
      }

      [System.ComponentModel.DefaultValue( ExpressionSchedule.EveryPage )]
      [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
      public ExpressionSchedule PreserveAspectRatioExpressionSchedule
      {
         get { return PreserveAspectRatioExpressionScheduleInternal; }
         set { PreserveAspectRatioExpressionScheduleInternal = value; }
      }

      /// <summary>Gets or sets whether the image is preserving its aspect
      /// ratio on the horizontal axis (proportions).</summary>
      /// <value><b>True</b> when preserving the aspect ratio, otherwise <b>False</b>.</value>
      [System.ComponentModel.DefaultValue( false )]
      public bool PreserveAspectRatioOnHorizontalAxis
      {
         // Bit 29.
         get { return ( Flags & (int)FlagMasks.PreserveAspectRatioOnHorizontalAxis ) != 0; }
         set
         {
            if( value )
            {
               Flags |= (int)FlagMasks.PreserveAspectRatioOnHorizontalAxis;
               // Horizontal and vertical preservation exclude each other, so turning this one on
               // clears the other. This does not recurse, because the other setter only calls back
               // when it is given true.
               this.PreserveAspectRatioOnVerticalAxis = false;
            }
            else
               Flags &= ~(int)FlagMasks.PreserveAspectRatioOnHorizontalAxis;
         }
      }

      [System.ComponentModel.DefaultValue( null )]
      public BooleanExpression PreserveAspectRatioOnHorizontalAxisExpression
      {
         get { return PreserveAspectRatioOnHorizontalAxisExpressionInternal; }
         set { PreserveAspectRatioOnHorizontalAxisExpressionInternal = value; }
      }

      [System.ComponentModel.DefaultValue( ExpressionSchedule.EveryPage )]
      [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
      public ExpressionSchedule PreserveAspectRatioOnHorizontalAxisExpressionSchedule
      {
         get { return PreserveAspectRatioOnHorizontalAxisExpressionScheduleInternal; }
         set { PreserveAspectRatioOnHorizontalAxisExpressionScheduleInternal = value; }
      }

      /// <summary>Gets or sets whether the image is preserving its aspect ratio on the vertical axis (proportions).</summary>
      /// <value><b>True</b> when preserving the aspect ratio, otherwise <b>False</b>.</value>
      [System.ComponentModel.DefaultValue( false )]
      public bool PreserveAspectRatioOnVerticalAxis
      {
         // Bit 30.
         get { return ( Flags & (int)FlagMasks.PreserveAspectRatioOnVerticalAxis ) != 0; }
         set
         {
            if( value )
            {
               Flags |= (int)FlagMasks.PreserveAspectRatioOnVerticalAxis;
               // Turning vertical preservation on clears horizontal preservation. Both flags can
               // be false, but the setters never leave both true.
               this.PreserveAspectRatioOnHorizontalAxis = false;
            }
            else
               Flags &= ~(int)FlagMasks.PreserveAspectRatioOnVerticalAxis;
         }
      }

      [System.ComponentModel.DefaultValue( null )]
      public BooleanExpression PreserveAspectRatioOnVerticalAxisExpression
      {
         get { return PreserveAspectRatioOnVerticalAxisExpressionInternal; }
         set { PreserveAspectRatioOnVerticalAxisExpressionInternal = value; }
      }

      [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
      [System.ComponentModel.DefaultValue( ExpressionSchedule.EveryPage )]
      public ExpressionSchedule PreserveAspectRatioOnVerticalAxisExpressionSchedule
      {
         get { return PreserveAspectRatioOnVerticalAxisExpressionScheduleInternal; }
         set { PreserveAspectRatioOnVerticalAxisExpressionScheduleInternal = value; }
      }

      /// <summary>Ignore using PPI.</summary>
      /// <value><b>True</b> ignore to calculate Width file based on PPI , otherwise <b>False</b>.</value>
      [System.ComponentModel.DefaultValue( false )]
      public bool IgnoreWidthPPI
      {
         // Uses the top bit of the int, mask 0x80000000, which is why that mask is written with
         // unchecked.
         get { return ( Flags & (int)FlagMasks.IgnoreWidthPPI ) != 0; }
         set
         {
            if( value )
               Flags |= (int)FlagMasks.IgnoreWidthPPI;
            else
               Flags &= ~(int)FlagMasks.IgnoreWidthPPI;
         }
      }

      /// <summary>Ignore using PPI.</summary>
      /// <value><b>True</b> ignore to calculate height file based on PPI , otherwise <b>False</b>.</value>
      [System.ComponentModel.DefaultValue( false )]
      public bool IgnoreHeightPPI
      {
         // This flag is read from mask 0x1, the lowest bit of Flags.
         get { return ( Flags & (int)FlagMasks.IgnoreHeightPPI ) != 0; }
         set
         {
            if( value )
               Flags |= (int)FlagMasks.IgnoreHeightPPI;
            else
               Flags &= ~(int)FlagMasks.IgnoreHeightPPI;
         }
      }

      /// <summary>
      /// This property is write-only. It sets or clears the width and height PPI bits together in
      /// one operation.
      /// </summary>
      public bool IgnorePPI
      {
         set
         {
            if( value )
               Flags |= (int)FlagMasks.IgnorePPI;
            else
               Flags &= ~(int)FlagMasks.IgnorePPI;
         }
      }


      /// <summary>Gets or sets the image path unsign to the Filename member.</summary>
      /// <value>A string value that indicates the path of the image.</value>
      public string Filename
      {
         // The constructors make this an empty string when there is no file, but the setter
         // accepts null.
         get { return FilenameInternal; }
         set { FilenameInternal = value; }
      }

      /// <summary>Gets or sets an expression that overrides the image path defined at run-time.</summary>
      /// <remarks>This generates run-time images.  If this member and <see cref="Filename"/> are <c>null<c>, a
      /// <see cref="Table"/> will contain blank spaces where images are supposed to be.</remarks>
      /// <value><b>null</b> by default.</value>
      [System.ComponentModel.DefaultValue( null )]
      public StringExpression FilenameExpression
      {
         get { return FilenameExpressionInternal; }
         set { FilenameExpressionInternal = value; }
      }

      /// <summary>Gets or sets the <see cref="ExpressionSchedule"/> on PageBegin.</summary>
      /// <value>The default value is <see cref="ExpressionSchedule.EveryPage"/>.</value>
      [System.ComponentModel.DefaultValue( ExpressionSchedule.EveryPage )]
      [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
      public ExpressionSchedule FilenameExpressionSchedule
      {
         get { return FilenameExpressionScheduleInternal; }
         set { FilenameExpressionScheduleInternal = value; }
      }

      #endregion Public Properties

      // ******************************************************************
      #region Flags

      private enum FlagBits : int
      {
         /// <summary>
         /// These are shift counts for the multi-bit fields, and each one must be the lowest set
         /// bit of its mask. For example, 0x0600 &gt;&gt; 9 gives 3, which is a two-bit field.
         /// </summary>
         MinImageAreaWidth = 9,
         MaxImageAreaWidth = 11,
         DefaultImageAreaWidth = 13,
         MinImageAreaHeight = 15,
         MaxImageAreaHeight = 17,
         DefaultImageAreaHeight = 19,
         ImageWidthSizing = 21,
         ImageHeightSizing = 23,
         /// <summary>
         /// WrapMode takes three bits, so the next field starts at bit 28 rather than 27.
         /// </summary>
         WrapMode = 25,
         PreserveAspectRatio = 28,
         PreserveAspectRatioOnHorizontalAxis = 29,
         PreserveAspectRatioOnVerticalAxis = 30,
         IgnoreWidthPPI = 31,
         IgnoreHeightPPI = 32,
      }

      [Flags]
      private enum FlagMasks
      {
         /// <summary>
         /// Each mask must cover exactly the bits starting at its FlagBits shift. If masks overlap,
         /// setting one property corrupts another.
         /// </summary>
         MinImageAreaWidth = 0x0600, //0000 0000 0000 0110 0000 0000,
         MaxImageAreaWidth = 0x1800, //0000 0000 0001 1000 0000 0000,
         DefaultImageAreaWidth = 0x6000, //0000 0000 0110 0000 0000 0000,
         MinImageAreaHeight = 0x18000, //0000 0001 1000 0000 0000 0000,
         MaxImageAreaHeight = 0x60000, //0000 0110 0000 0000 0000 0000,
         DefaultImageAreaHeight = 0x180000, //0001 1000 0000 0000 0000 0000,
         ImageWidthSizing = 0x600000, //0000 0110 0000 0000 0000 0000 0000,
         ImageHeightSizing = 0x1800000, //0001 1000 0000 0000 0000 0000 0000,
         /// <summary>
         /// This three-bit field covers bits 25 to 27.
         /// </summary>
         WrapMode = 0xE000000, //1110 0000 0000 0000 0000 0000 0000,
         PreserveAspectRatio  = 0x10000000, //00001 0000 0000 0000 0000 0000 0000 0000,
         PreserveAspectRatioOnHorizontalAxis  = 0x20000000, //00010 0000 0000 0000 0000 0000 0000 0000,
         PreserveAspectRatioOnVerticalAxis  = 0x40000000, //00100 0000 0000 0000 0000 0000 0000 0000,
         /// <summary>
         /// The sign bit needs unchecked, because 0x80000000 does not fit a positive int constant.
         /// </summary>
         IgnoreWidthPPI = unchecked((int)0x80000000),
         IgnoreHeightPPI = 0x00000001,
         /// <summary>
         /// This combined mask lets IgnorePPI set or clear both axes in one operation.
         /// </summary>
         IgnorePPI = IgnoreWidthPPI | IgnoreHeightPPI,
      }

      #endregion Flags

      // ******************************************************************
      #region Internal Data

      protected System.Drawing.Image ImageInternal;
      protected ImageExpression ImageExpressionInternal;
      protected ExpressionSchedule ImageExpressionScheduleInternal;
      protected ImageSizingExpression ImageWidthSizingExpressionInternal;
      protected ExpressionSchedule ImageWidthSizingExpressionScheduleInternal;
      protected ImageSizingExpression ImageHeightSizingExpressionInternal;
      protected ExpressionSchedule ImageHeightSizingExpressionScheduleInternal;
      protected ImageSizingExpression ImageSizingExpressionInternal;
      protected ExpressionSchedule ImageSizingExpressionScheduleInternal;
      protected double ImageWidthInternal;
      protected DoubleExpression ImageWidthExpressionInternal;
      protected ExpressionSchedule ImageWidthExpressionScheduleInternal;
      protected double ImageHeightInternal;
      protected DoubleExpression ImageHeightExpressionInternal;
      protected ExpressionSchedule ImageHeightExpressionScheduleInternal;
      protected SizeDExpression ImageSizeExpressionInternal;
      protected ExpressionSchedule ImageSizeExpressionScheduleInternal;
      protected ImageAttributes AttributesInternal;
      protected ContentAlignment AutoOffsetInternal;
      protected PointF OffsetInternal;
      protected ContentAlignment AlignmentInternal;
      protected ContentAlignmentExpression AlignmentExpressionInternal;
      protected ExpressionSchedule AlignmentExpressionScheduleInternal;
      protected BooleanExpression PreserveAspectRatioExpressionInternal;
      protected ExpressionSchedule PreserveAspectRatioExpressionScheduleInternal;
      protected BooleanExpression PreserveAspectRatioOnHorizontalAxisExpressionInternal;
      protected ExpressionSchedule PreserveAspectRatioOnHorizontalAxisExpressionScheduleInternal;
      protected BooleanExpression PreserveAspectRatioOnVerticalAxisExpressionInternal;
      protected ExpressionSchedule PreserveAspectRatioOnVerticalAxisExpressionScheduleInternal;
      protected string FilenameInternal;
      protected StringExpression FilenameExpressionInternal;
      protected ExpressionSchedule FilenameExpressionScheduleInternal;

      protected const int FirstUnusedFlagBit = 33;

      private System.Drawing.Image m_ownedImage;
      private ImageAttributes m_ownedAttributes;

      #endregion Internal Data
   }
}
