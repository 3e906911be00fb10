/*
 * Keeps one shared instance of each built-in theme, created on first access and stored in a static
 * LightHashtable under a private key object. Each of the four getters checks whether its key is
 * present and returns the stored theme if so. Otherwise the getter constructs the theme, stores it
 * and returns it, so later reads get that same object. The class is abstract with a private
 * constructor, so it cannot be instantiated or subclassed elsewhere, and only its static members
 * are used.
 */
using System;
using Xceed.UI.Classic;
using Xceed.Utils.Collections;

namespace Xceed.UI
{
	public abstract class ThemeCache
  {
    private ThemeCache()
    {
    }
    
		/// <summary>
		/// These plain objects serve only through reference identity as table keys, so they cannot
		/// match any other key.
		/// </summary>
		private static readonly object WindowsClassicKey = new object();
		private static readonly object WindowsXPKey = new object();
		private static readonly object WindowsXPBlueKey = new object();
		private static readonly object SystemKey = new object();
		
		private static LightHashtable m_properties = new LightHashtable();
		
		public static Theme WindowsClassic
		{
			get
			{
				if( IsPropertyDefined( WindowsClassicKey ) )
					return GetPropertyValue( WindowsClassicKey );
				// The assignment expression yields the stored value, so the new theme is cached
				// and returned in one step.
				return ( Theme )( m_properties[ WindowsClassicKey ] = new ClassicTheme() as Theme );
			}
		}
		public static Theme WindowsXP
		{
			get
			{
				if( IsPropertyDefined( WindowsXPKey ) )
					return GetPropertyValue( WindowsXPKey );
				return ( Theme )( m_properties[ WindowsXPKey ] = new Xceed.UI.Adaptive.UserPreferenceXPTheme() as Theme );
			}
		}
		public static Theme WindowsXPBlue
		{
			get
			{
				if( IsPropertyDefined( WindowsXPBlueKey ) )
					return GetPropertyValue( WindowsXPBlueKey );
				return ( Theme )( m_properties[ WindowsXPBlueKey ] = new Xceed.UI.WindowsXP.WindowsXPTheme() as Theme );
			}
		}
		public static Theme System
		{
			get
			{
				if( IsPropertyDefined( SystemKey ) )
					return GetPropertyValue( SystemKey );
				return ( Theme )( m_properties[ SystemKey ] = new Xceed.UI.Adaptive.UserPreferenceTheme() as Theme );
			}
		}
		
		private static bool IsPropertyDefined( object key )
		{
			// Looks the key up by position, where -1 means absent.
			return ! ( m_properties.IndexOf( key ) == -1 );
		}
		
		private static void RemovePropertyValue( object key )
		{
			m_properties.Remove( key );
			
			if( m_properties.Count == 0 )
				m_properties = null;
		}
		
		private static Theme GetPropertyValue( object key )
		{
			// The as-cast yields null rather than throwing when the stored value is not a Theme.
			return m_properties[ key ] as Theme;
		}
	}
}
