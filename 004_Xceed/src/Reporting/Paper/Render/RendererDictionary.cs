/*
 * Maps each Element to its ElementRenderer and keeps the Environment given at construction.
 * Callers register a handler against one element. Whenever a value is stored through the indexer,
 * DictionaryBase calls OnSetComplete, which notifies only the handlers whose filter equals that
 * key.
 */
using System;
using System.Collections;

namespace Xceed.Reporting.Paper.Render
{
	internal class RendererDictionary : DictionaryBase
	{
		public RendererDictionary( Environment environment )
		{
			this.m_environment = environment;
		}

		public ElementRenderer this [ Element key ]
		{
			get
			{
				// A null or unknown key yields null rather than an exception, so callers test the
				// result instead of calling Contains first.
				if( key == null )
					return ( null );
				else
				{
					if( this.Dictionary.Contains( key ) )
						return ( (ElementRenderer) this.Dictionary[ key ] );
					else
						return ( null );
				}
			}
			set
			{
				// Storing through Dictionary rather than InnerHashtable is what makes
				// DictionaryBase call OnSetComplete.
				this.Dictionary[ key ] = value;
			}
		}

		protected override void OnSetComplete( object key, object oldValue, object newValue )
		{
			base.OnSetComplete( key, oldValue, newValue );

			// oldValue is null when the key was new. Handlers must not add or remove registrations
			// while this loop runs, because changing the list breaks the enumerator.
			foreach( FilteredHandler handler in this.m_rendererChanged )
			{
				if( key.Equals( handler.Filter ) )
				{
					handler.Handler.RendererChanged( this, (Element)key, (ElementRenderer)oldValue, (ElementRenderer)newValue );
				}
			}
		}

		public void AddRenderedChangedHandler( Element key, IRendererChangedEventHandler handler )
		{
			// Duplicates are not checked, so registering the same element and handler twice gives
			// two notifications per change.
			this.m_rendererChanged.Add( new FilteredHandler( key, handler ) );
		}

		public void RemoveRendererChangedHandler( Element key, IRendererChangedEventHandler handler )
		{
			this.m_rendererChanged.Remove( key, handler );
		}

		public Environment	Environment
		{
			get
			{
				return ( this.m_environment );
			}
		}

		public interface IRendererChangedEventHandler
		{
			void RendererChanged( RendererDictionary sender, Element key, ElementRenderer oldRenderer, ElementRenderer	newRenderer );
		}

		protected class FilteredHandler
		{
			public FilteredHandler( Element filter, IRendererChangedEventHandler handler )
			{
				this.Filter		= filter;
				this.Handler	= handler;
			}

			public	Element							Filter;
			public	IRendererChangedEventHandler	Handler;
		}

		protected class FilteredHandlerCollection : CollectionBase
		{
			public int Add( FilteredHandler item )
			{
				return( this.List.Add( item ) );
			}

			public int Add( Element filter, IRendererChangedEventHandler handler )
			{
				return( this.List.Add( new FilteredHandler( filter, handler ) ) );
			}

			public void Remove( FilteredHandler item )
			{
				this.InnerList.Remove( item );
			}

			public void Remove( Element filter, IRendererChangedEventHandler handler )
			{
				FilteredHandler item;
				int index;

				// Scanning from the end removes only the most recent matching registration. When
				// nothing matches, index ends at -1 and nothing is removed.
				for( index = ( this.InnerList.Count - 1 ); index >= 0; index-- )
				{
					item = (FilteredHandler) this.InnerList[ index ];
					if( ( item.Filter.Equals( filter ) ) && ( item.Handler.Equals( handler ) ) )
						break;
				}

				if( index >= 0 )
					this.InnerList.RemoveAt( index );
			}
		}

		protected RendererDictionary.FilteredHandlerCollection m_rendererChanged = new RendererDictionary.FilteredHandlerCollection();

		private Environment		m_environment;
	}
}
