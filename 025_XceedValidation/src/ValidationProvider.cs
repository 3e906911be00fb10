using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.Validation
{
  /// <summary>
  /// Validates controls against the validation expressions assigned to them: on request
  /// (Validate) and, for expressions whose level is AutomaticAndManual, when the control is
  /// validating. A failed expression's message is shown next to the control.
  /// </summary>
  [ProvideProperty( "ValidationExpression", typeof( Control ) )]
  public class ValidationProvider : Component, IExtenderProvider
  {
    public ValidationProvider()
    {
      m_defaultValidationMessages = new ValidationMessages();
    }

    public ValidationProvider( IContainer container )
      : this()
    {
      if( container != null )
        container.Add( this );
    }

    /// <summary>Messages used by expressions that have no custom message of their own.</summary>
    public ValidationMessages DefaultValidationMessages
    {
      get { return m_defaultValidationMessages; }
      set { m_defaultValidationMessages = value ?? new ValidationMessages(); }
    }

    public bool CanExtend( object extendee )
    {
      return ( extendee is Control ) && !( extendee is Form );
    }

    public ValidationExpression GetValidationExpression( Control control )
    {
      return ( ValidationExpression )m_expressions[ control ];
    }

    public void SetValidationExpression( Control control, ValidationExpression expression )
    {
      if( control == null )
        throw new ArgumentNullException( "control" );

      if( m_expressions.Contains( control ) )
        control.Validating -= this.OnControlValidating;

      if( expression == null )
      {
        m_expressions.Remove( control );
        this.ErrorProvider.SetError( control, string.Empty );
        return;
      }

      m_expressions[ control ] = expression;
      control.Validating += this.OnControlValidating;
    }

    /// <summary>Validates every control that has an expression; true when all of them pass.</summary>
    public bool Validate()
    {
      bool valid = true;

      foreach( Control control in new ArrayList( m_expressions.Keys ) )
        valid &= this.Validate( control );

      return valid;
    }

    /// <summary>
    /// Evaluates the control's expression on its text. Returns true when the control has no
    /// expression, the expression does not apply to it, or the value passes.
    /// </summary>
    public bool Validate( Control control )
    {
      ValidationExpression expression = this.GetValidationExpression( control );
      string message = string.Empty;
      bool valid = true;

      if( expression != null && expression.CanEvaluate( control ) )
        valid = expression.Evaluate( this, control, control.Text, out message );

      this.ErrorProvider.SetError( control, valid ? string.Empty : ( message ?? string.Empty ) );
      return valid;
    }

    /// <summary>The .NET type that values of a validation data type are converted to.</summary>
    public static Type GetTypeFromValidationDataType( ValidationDataType dataType )
    {
      switch( dataType )
      {
        case ValidationDataType.Int32:
          return typeof( int );
        case ValidationDataType.Int64:
          return typeof( long );
        case ValidationDataType.Double:
          return typeof( double );
        case ValidationDataType.Decimal:
          return typeof( decimal );
        case ValidationDataType.Date:
          return typeof( DateTime );
        default:
          return typeof( string );
      }
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        foreach( Control control in m_expressions.Keys )
          control.Validating -= this.OnControlValidating;

        m_expressions.Clear();

        if( m_errorProvider != null )
          m_errorProvider.Dispose();
      }

      base.Dispose( disposing );
    }

    private ErrorProvider ErrorProvider
    {
      get
      {
        if( m_errorProvider == null )
          m_errorProvider = new ErrorProvider();

        return m_errorProvider;
      }
    }

    private void OnControlValidating( object sender, CancelEventArgs e )
    {
      Control control = ( Control )sender;
      ValidationExpression expression = this.GetValidationExpression( control );

      if( expression != null && expression.ValidationLevel == ValidationLevel.AutomaticAndManual && !this.Validate( control ) )
        e.Cancel = true;
    }

    private readonly Hashtable m_expressions = new Hashtable();
    private ValidationMessages m_defaultValidationMessages;
    private ErrorProvider m_errorProvider;
  }
}
