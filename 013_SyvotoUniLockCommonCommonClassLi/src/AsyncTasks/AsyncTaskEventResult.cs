/*
 * Wraps an AsyncTaskEventResultEnum value that says whether an event was handled. Because the
 * constructor is protected, outside code gets instances only from the Handled and Unhandled
 * properties or through subclasses. Equality compares the wrapped enum value, so two separately
 * created Handled results are equal.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.AsyncTasks {
  using System;

  public class AsyncTaskEventResult : IAsyncTaskEventResult, IEquatable<AsyncTaskEventResult> {
    protected AsyncTaskEventResult(AsyncTaskEventResultEnum result) => Result = result;

    /// <summary>
    /// Each read creates a new instance, so compare results with Equals or IsHandled rather than
    /// with ==.
    /// </summary>
    public static AsyncTaskEventResult Unhandled => new(AsyncTaskEventResultEnum.Unhandled);

    public static AsyncTaskEventResult Handled => new(AsyncTaskEventResultEnum.Handled);

    public AsyncTaskEventResultEnum Result { get; private set; }

    /// <summary>
    /// Two nulls or the same reference give true, while a null on only one side gives false.
    /// </summary>
    public static Boolean Equals(AsyncTaskEventResult res1, AsyncTaskEventResult res2) => res1 == res2 || res1 != null && res1.Equals(res2);

    public static Boolean Equals(AsyncTaskEventResult res1, AsyncTaskEventResultEnum res2) => res1 != null && res1.Equals(res2);

    public Boolean IsHandled() => Result == AsyncTaskEventResultEnum.Handled;

    public override Boolean Equals(Object obj) => this.Equals(obj as AsyncTaskEventResult);

    public Boolean Equals(AsyncTaskEventResult result) {
      if (result == null) {
        return false;
      }
      return ReferenceEquals(this, result) || this.Equals(result.Result);
    }

    public Boolean Equals(AsyncTaskEventResultEnum result) => Result == result;

    public override Int32 GetHashCode() => base.GetHashCode();
  }
}
