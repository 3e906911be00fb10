/*
 * A base class for filters that replace the AdvancedFilter expression on a BindingSource whose
 * data source supports advanced filtering. A subclass supplies the filter expression and picks an
 * item to keep selected. ApplyFilter selects that item before and after swapping the filter, so
 * the current row stays current across the refilter if it is still visible. The static helpers
 * turn a selected or unselected flag into Equal or NotEqual comparisons joined by Or or And, and
 * they combine expression trees while allowing null parts. The nested BindingSourceItems walks the
 * rows outward from the current position.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.BindingSources.Filtering {
  using System;
  using System.Linq.Expressions;
  using System.Windows.Forms;
  using Syvoto.SharedLibrary.Collections;

  public abstract class BindingSourceFiltering<TSetup, TItem, TFilter> : IBindingSourceFiltering where TSetup : IBindingSourceFilteringSetup where TFilter : LambdaExpression {
    protected readonly TSetup m_FilterSetup;

    protected BindingSourceFiltering(TSetup filterSetup) => m_FilterSetup = filterSetup;

    public void ApplyFilter(BindingSource bindingSource) {
      // Data sources that do not implement IAdvancedFiltering are left untouched.
      if (bindingSource.DataSource is IAdvancedFiltering advancedFiltering) {
        var validItem = this.GetValidItem(bindingSource);
        SelectItem(bindingSource, validItem);
        advancedFiltering.AdvancedFilter = this.GetFilter();
        // Selects the item again because the position can shift when the filter removes rows; if
        // the item was filtered out, IndexOf is negative and the position stays where the binding
        // source put it.
        SelectItem(bindingSource, validItem);
      }
    }

    protected abstract TItem GetValidItem(BindingSource bindingSource);

    protected abstract TFilter GetFilter();

    /// <summary>
    /// Pairs with GetLogicOperator: selecting values A and B yields x == A Or x == B, while
    /// deselecting them yields x != A And x != B.
    /// </summary>
    protected static CompareOperator GetCompareOperator(Boolean isSelected) => isSelected ? CompareOperator.Equal : CompareOperator.NotEqual;

    protected static Expression GetCompareExpression(Expression expression1, Expression expression2, CompareOperator compareOperator) {
      switch (compareOperator) {
        case CompareOperator.Equal:
          return Expression.Equal(expression1, expression2);
        case CompareOperator.NotEqual:
          return Expression.NotEqual(expression1, expression2);
        default:
          return null;
      }
    }

    protected static LogicOperator GetLogicOperator(Boolean isSelected) => isSelected ? LogicOperator.Or : LogicOperator.And;

    /// <summary>
    /// Lets a filter be built step by step from a null start: null combined with e gives e, and
    /// only two non-null parts are joined.
    /// </summary>
    protected static Expression AddExpression(Expression expression1, Expression expression2, LogicOperator logicOperator) {
      if (expression1 == null && expression2 == null) {
        return null;
      }
      if (expression1 != null && expression2 == null) {
        return expression1;
      }
      if (expression1 == null) {
        return expression2;
      }
      switch (logicOperator) {
        case LogicOperator.And:
          return Expression.And(expression1, expression2);
        case LogicOperator.Or:
          return Expression.Or(expression1, expression2);
        default:
          return null;
      }
    }

    private static void SelectItem(BindingSource bindingSource, TItem item) {
      if (item != null) {
        var index = bindingSource.IndexOf(item);
        if (index >= 0) {
          bindingSource.Position = index;
        }
      }
    }

    /// <summary>
    /// Visits rows outward from the current position, for example in the order 2, 3, 4, 1, 0 for
    /// Count 5 and Position 2. With an empty list, the first call already returns false because the
    /// position is -1.
    /// </summary>
    protected class BindingSourceItems {
      private readonly BindingSource m_BindingSource;

      private MoveDirection m_Direction;

      private Int32 m_Position;

      public BindingSourceItems(BindingSource bindingSource) {
        m_BindingSource = bindingSource;
        m_Direction = MoveDirection.None;
        m_Position = -1;
      }

      public Boolean GetNextItem<T>(out T item) {
        item = default;
        if (this.SetNextPosition()) {
          item = (T)m_BindingSource[m_Position];
        }
        // Returns false when the position falls outside the list, and also when the row at that
        // position is null.
        return item != null;
      }

      private Boolean SetNextPosition() {
        switch (m_Direction) {
          case MoveDirection.None:
            m_Position = m_BindingSource.Position;
            // Moves forward first unless the current row is the last one, in which case the walk
            // starts backward.
            m_Direction = m_BindingSource.Position < m_BindingSource.Count - 1 ? MoveDirection.Forward : MoveDirection.Backward;
            break;
          case MoveDirection.Backward:
            if (m_Position > 0) {
              m_Position--;
            }
            else {
              // When turning around, the walk jumps to the far side of the start row, so rows
              // already visited in this sweep are not repeated.
              m_Position = m_BindingSource.Position + 1;
              m_Direction = MoveDirection.Forward;
            }
            break;
          default:
            if (m_Position < m_BindingSource.Count - 1) {
              m_Position++;
            }
            else {
              // For example, with Count 5 and Position 2, passing index 4 turns the walk to index
              // 1.
              m_Position = m_BindingSource.Position - 1;
              m_Direction = MoveDirection.Backward;
            }
            break;
        }
        return m_Position >= 0 && m_Position < m_BindingSource.Count;
      }

      private enum MoveDirection {
        None,
        Forward,
        Backward,
      }
    }

    protected enum CompareOperator {
      Equal,
      NotEqual,
    }

    protected enum LogicOperator {
      And,
      Or,
    }
  }
}
