using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls
{
  /// <summary>
  /// Customized TabPage
  /// </summary>
  public class UniLockTabPage : TabPage
  {
    /// <summary>
    /// Set the ObjectType
    /// </summary>
    private UniLockObjectType         m_ObjectType;

    /// <summary>
    /// Created in InitializeComponent and disposed with the page.
    /// </summary>
    private System.ComponentModel.IContainer components;


    #region Constructors

    /// <summary>
    /// Required default constructor for Visual Studio.
    /// </summary>
    public UniLockTabPage()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }

    /// <summary>
    /// Required constructor for Visual Studio.
    /// </summary>
    public UniLockTabPage(System.ComponentModel.IContainer container)
    {
      // This call is required by the Windows.Forms Designer.
      container.Add(this);

      InitializeComponent();
    }
    #endregion


    #region Public Properties
    /// <summary>
    /// Which object type this tab page contains.
    /// </summary>
    [Category("Behavior")]
    [Description("Which UniLockObjectType this tab page contains")]
    [DefaultValue(UniLockObjectType.Area)]
    public UniLockObjectType ObjectType
    {
      get
      {
        return              m_ObjectType;
      }

      set
      {
        // Stores the value as given; values outside the enum are not rejected.
        m_ObjectType        = value;
      }
    }
    #endregion


    #region Private Methods

    #region Dispose

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only for an explicit dispose: the component container is released, not during
      // finalization.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }

      }
      base.Dispose(disposing);
    }
    
    #endregion

    /// <summary>
    /// This method is required to open correctly in designer.
    /// Call the ControlCollection.InitializeComponents after adding all your
    /// sub-controls, so that .NET can initialize VS.NET properly.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
    #endregion
  }
}
