/*
 * Wraps another property descriptor so that the report designer shows the property under the name
 * from EndUserDisplayNameAttribute, and hides it when EndUserBrowsableAttribute says false. Every
 * value read, write, reset, serialization check and change subscription is passed straight to the
 * wrapped descriptor.
 */
using System;
using System.ComponentModel;

namespace Xceed.Grid.Reporting.Design
{
  /// <summary>
  /// A property as the end user sees it in the report designer: under its EndUserDisplayName,
  /// and hidden when it is marked EndUserBrowsable(false). Everything else is the wrapped
  /// property's.
  /// </summary>
  public class EndUserPropertyDescriptor : PropertyDescriptor
  {
    private readonly PropertyDescriptor m_descriptor;

    /// <summary>
    /// base(descriptor) copies the wrapped descriptor's name and attributes, which is where
    /// DisplayName and IsBrowsable find the end-user attributes through this.Attributes.
    /// </summary>
    public EndUserPropertyDescriptor( PropertyDescriptor descriptor )
      : base( descriptor )
    {
      m_descriptor = descriptor;
    }

    public override string DisplayName
    {
      get
      {
        EndUserDisplayNameAttribute displayName = (EndUserDisplayNameAttribute) this.Attributes[ typeof( EndUserDisplayNameAttribute ) ];
        return ( displayName != null ) ? displayName.DisplayName : m_descriptor.DisplayName;
      }
    }

    public override bool IsBrowsable
    {
      get
      {
        EndUserBrowsableAttribute browsable = (EndUserBrowsableAttribute) this.Attributes[ typeof( EndUserBrowsableAttribute ) ];
        // A property the wrapped descriptor hides stays hidden, so EndUserBrowsable(true) cannot
        // reveal it. Without the attribute, the wrapped visibility stands.
        return m_descriptor.IsBrowsable && ( ( browsable == null ) || browsable.Browsable );
      }
    }

    public override Type ComponentType { get { return m_descriptor.ComponentType; } }
    public override bool IsReadOnly { get { return m_descriptor.IsReadOnly; } }
    public override Type PropertyType { get { return m_descriptor.PropertyType; } }

    public override bool CanResetValue( object component ) { return m_descriptor.CanResetValue( component ); }
    public override object GetValue( object component ) { return m_descriptor.GetValue( component ); }
    public override void ResetValue( object component ) { m_descriptor.ResetValue( component ); }
    public override void SetValue( object component, object value ) { m_descriptor.SetValue( component, value ); }
    public override bool ShouldSerializeValue( object component ) { return m_descriptor.ShouldSerializeValue( component ); }

    public override void AddValueChanged( object component, EventHandler handler ) { m_descriptor.AddValueChanged( component, handler ); }
    public override void RemoveValueChanged( object component, EventHandler handler ) { m_descriptor.RemoveValueChanged( component, handler ); }
  }
}
