/*
 * Keeps one static PrivateFontCollection for the process. Fonts are loaded into it from files or
 * from embedded manifest resources, and Font objects are built from it by family name. Every use
 * of the collection happens under a lock on the collection object itself, so loading and font
 * creation can run from several threads. A family must be added before CreateFont asks for it by
 * name.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Xceed.Utils.Drawing
{
  internal sealed class PrivateFontManager
  {
    /// <summary>
    /// The private constructor prevents instances; all members are static.
    /// </summary>
    PrivateFontManager()
    {
    }

    public static FontFamily[] Families
    {
      get
      {
        // Locking reads the Families array under the same lock that the add methods use.
        lock( _fontCollection )
        {
          return _fontCollection.Families;
        }
      }
    }

    public static void AddFontFile( string fileName )
    {
      if( fileName == null )
        throw new ArgumentNullException( "fileName" );

      if( fileName.Length == 0 )
        throw new ArgumentException( "The name of the file cannot be an empty string.", "fileName" );

      // The file checks happen before the lock is taken, so bad arguments fail without waiting on
      // other threads.
      if( !File.Exists( fileName ) )
        throw new ArgumentException( "The font file must exist.", "fileName" );

      lock( _fontCollection )
      {
        _fontCollection.AddFontFile( fileName );
      }
    }

    public static void AddFontResource( string fontResourceName )
    {
      // The resource is looked up in the assembly that contains this class.
      PrivateFontManager.AddFontResource( typeof( PrivateFontManager ).Assembly, fontResourceName );
    }

    public static void AddFontResource( Assembly assembly, string fontResourceName )
    {
      if( assembly == null )
        throw new ArgumentNullException( "assembly" );

      if( fontResourceName == null )
        throw new ArgumentNullException( "fontResourceName" );

      if( fontResourceName.Length == 0 )
        throw new ArgumentException( "The name of the resource cannot be an empty string.", "fontResourceName" );

      // GetManifestResourceStream returns null when the name does not match a manifest resource
      // exactly, and the next check turns that into an ArgumentException.
      using( Stream fontStream = assembly.GetManifestResourceStream( fontResourceName ) )
      {
        if( fontStream == null )
          throw new ArgumentException( "The specified resource name was not found in the specified assembly.", "fontResourceName" );

        // Stream.Length is a long, so the size is cast to int for the buffer and the unmanaged
        // allocation.
        int fontStreamLength = ( int )fontStream.Length;

        // Read the fontstream into the byte array.
        Byte[] fontBuffer = new byte[ fontStreamLength ];
        fontStream.Read( fontBuffer, 0, fontStreamLength );

        // The following is needed to add to the Memory font 
        // with AddMemoryFont
        IntPtr ptrFont = Marshal.AllocHGlobal( fontStreamLength );
        // AddMemoryFont takes an unmanaged pointer and a length, so the bytes are copied into
        // memory from AllocHGlobal first.
        try
        {
          Marshal.Copy( fontBuffer, 0, ptrFont, fontStreamLength );
          lock( _fontCollection )
          {
            _fontCollection.AddMemoryFont( ptrFont, fontStreamLength );
          }
        }
        catch
        {
          // On success the memory stays allocated as long as the collection refers to the font.
          Marshal.FreeHGlobal( ptrFont );
          // The bare throw rethrows the original exception after the buffer is freed.
          throw;
        }
      }
    }

    /// <summary>
    /// Resolves the name against the private collection, not the installed fonts. An unknown name
    /// makes the FontFamily constructor throw an ArgumentException. The temporary FontFamily is
    /// disposed once the Font has been built from it. The other overloads below differ only in the
    /// extra Font arguments they pass on.
    /// </summary>
    public static Font CreateFont( string familyName, float emSize )
    {
      lock( _fontCollection )
      {
        using( FontFamily fontFamily = new FontFamily( familyName, _fontCollection ) )
        {
          return new Font( fontFamily, emSize );
        }
      }
    }

    public static Font CreateFont( string familyName, float emSize, FontStyle style )
    {
      lock( _fontCollection )
      {
        using( FontFamily fontFamily = new FontFamily( familyName, _fontCollection ) )
        {
          return new Font( fontFamily, emSize, style );
        }
      }
    }

    public static Font CreateFont( string familyName, float emSize, GraphicsUnit unit )
    {
      lock( _fontCollection )
      {
        using( FontFamily fontFamily = new FontFamily( familyName, _fontCollection ) )
        {
          return new Font( fontFamily, emSize, unit );
        }
      }
    }

    public static Font CreateFont( string familyName, float emSize, FontStyle style, GraphicsUnit unit )
    {
      lock( _fontCollection )
      {
        using( FontFamily fontFamily = new FontFamily( familyName, _fontCollection ) )
        {
          return new Font( fontFamily, emSize, style, unit );
        }
      }
    }

    public static Font CreateFont( string familyName, float emSize, FontStyle style, GraphicsUnit unit, byte gdiCharSet )
    {
      lock( _fontCollection )
      {
        using( FontFamily fontFamily = new FontFamily( familyName, _fontCollection ) )
        {
          return new Font( fontFamily, emSize, style, unit, gdiCharSet );
        }
      }
    }

    public static Font CreateFont( string familyName, float emSize, FontStyle style, GraphicsUnit unit, byte gdiCharSet, bool gdiVerticalFont )
    {
      lock( _fontCollection )
      {
        using( FontFamily fontFamily = new FontFamily( familyName, _fontCollection ) )
        {
          return new Font( fontFamily, emSize, style, unit, gdiCharSet, gdiVerticalFont );
        }
      }
    }


    /// <summary>
    /// Created once when the type initializes. It is both the font store and the lock object for
    /// every member.
    /// </summary>
    static PrivateFontCollection _fontCollection = new PrivateFontCollection();
  }
}
