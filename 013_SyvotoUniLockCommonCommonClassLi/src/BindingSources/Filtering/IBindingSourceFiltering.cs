namespace Syvoto.UniLock.Common.CommonClassLib.BindingSources.Filtering {
  using System.Windows.Forms;

  /// <summary>
  /// A filter that can be put on a binding source.
  /// </summary>
  public interface IBindingSourceFiltering {
    void ApplyFilter(BindingSource bindingSource);
  }

  /// <summary>
  /// The user's choices a filter is built from.
  /// </summary>
  public interface IBindingSourceFilteringSetup {
  }
}
