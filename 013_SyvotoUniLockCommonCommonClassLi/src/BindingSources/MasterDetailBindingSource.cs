/*
 * Builds a two-table DataSet joined by a named relation and exposes it through an
 * AdvancedBindingSource bound to a DataViewManager, so a grid can show master rows together with
 * their detail rows. Initialize must run first; until it does, every public row, compute and
 * update method does nothing or returns null. Rows are upserted by primary key: an existing row is
 * merged with the incoming cells and a missing row is added. After each single or batch change,
 * the table's view sorting is re-applied. Initializing and Initialized fire around every rebuild,
 * even one that throws.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.BindingSources {
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Linq;

  public class MasterDetailBindingSource {
    private DataViewManager m_DataViewManager;

    /// <summary>
    /// This gate is checked by the public methods; Initialize clears it while rebuilding and sets
    /// it again in its finally block.
    /// </summary>
    private Boolean m_Initialized;

    public MasterDetailBindingSource() => m_Initialized = false;

    public event Action Initializing;

    public event Action Initialized;

    public DataTableSetup MasterTableSetup { get; private set; }

    public DataTableSetup DetailTableSetup { get; private set; }

    public String Relation { get; private set; }

    public AdvancedBindingSource<DataRow> Source { get; private set; }

    public void Initialize(DataTableSetup masterTableSetup, DataTableSetup detailTableSetup, String relationName) {
      if (masterTableSetup == null) {
        // The arguments are checked before anything is disposed, so a bad call leaves the previous
        // data set in place.
        throw new ArgumentException(nameof(masterTableSetup));
      }
      if (detailTableSetup == null) {
        throw new ArgumentException(nameof(detailTableSetup));
      }
      if (String.IsNullOrEmpty(relationName)) {
        throw new ArgumentException(nameof(relationName));
      }
      try {
        m_Initialized = false;
        NotifyInitializing();

        // Each call rebuilds from scratch, disposing the previous DataSet and its view manager.
        if (m_DataViewManager != null) {
          m_DataViewManager.DataSet?.Dispose();
          m_DataViewManager.Dispose();
        }
        var dataSet = new DataSet();
        m_DataViewManager = new DataViewManager(dataSet);

        // Tables and the relation are created between BeginInit and EndInit, and both tables are
        // added before the relation that links their columns.
        m_DataViewManager.DataSet.BeginInit();
        this.MasterTableSetup = masterTableSetup;
        this.AddNewTable(this.MasterTableSetup);
        this.DetailTableSetup = detailTableSetup;
        this.AddNewTable(this.DetailTableSetup);
        m_DataViewManager.DataSet.Relations.Add(new DataRelation(relationName, masterTableSetup.RelationColumn, detailTableSetup.RelationColumn));
        m_DataViewManager.DataSet.EndInit();

        this.Source = new AdvancedBindingSource<DataRow>() {
          DataSource = m_DataViewManager,
          RaiseListChangedEvents = true,
        };
        // This is the navigation path to the detail rows: master table name, a dot, then the
        // relation name, so Orders with relation OrderItems gives "Orders.OrderItems".
        this.Relation = this.MasterTableSetup.Name + "." + relationName;
      }
      finally {
        m_Initialized = true;
        NotifyInitialized();
      }
    }

    public void Clear() {
      if (m_Initialized) {
        // DataSet.Clear empties the rows of both tables but keeps the schema and the relation.
        m_DataViewManager.DataSet.Clear();
      }
    }

    /// <summary>
    /// When replace is false, user-editable values already in an existing row are kept, as
    /// CopyCellValues decides.
    /// </summary>
    public void AddOrUpdateRow(DataTableSetup tableSetup, DataRowSetup dataRowSetup, Boolean replace = false) {
      if (m_Initialized) {
        this.ValidateDataTable(tableSetup);
        this.SetDataRow(tableSetup, dataRowSetup, replace);
        this.UpdateDataView(tableSetup);
      }
    }

    public void AddOrUpdateRows(DataTableSetup tableSetup, IEnumerable<DataRowSetup> dataRowSetups, Boolean replace = false) {
      if (m_Initialized) {
        this.ValidateDataTable(tableSetup);
        foreach (var dataRowSetup in dataRowSetups) {
          this.SetDataRow(tableSetup, dataRowSetup, replace);
        }
        this.UpdateDataView(tableSetup);
      }
    }

    public void RemoveRow(DataTableSetup tableSetup, PrimaryKeySetup primaryKeySetup) {
      if (m_Initialized) {
        this.ValidateDataTable(tableSetup);
        this.RemoveDataRows(tableSetup, primaryKeySetup);
        this.UpdateDataView(tableSetup);
      }
    }

    public void RemoveRows(DataTableSetup tableSetup, IEnumerable<PrimaryKeySetup> primaryKeySetups) {
      if (m_Initialized) {
        this.ValidateDataTable(tableSetup);
        foreach (var primaryKeySetup in primaryKeySetups) {
          this.RemoveDataRows(tableSetup, primaryKeySetup);
        }
        this.UpdateDataView(tableSetup);
      }
    }

    public void UpdateCell(DataTableSetup tableSetup, PrimaryKeySetup primaryKeySetup, String cellName, Object cellValue) {
      if (m_Initialized && this.FindDataRow(out var dataRow, tableSetup, primaryKeySetup)) {
        // Sets one cell directly, without the merge rule of AddOrUpdateRow and without re-applying
        // the view sort; null is stored as DBNull.Value.
        dataRow[cellName] = GetCellValue(cellValue);
      }
    }

    public Object Compute(DataTableSetup tableSetup, String expression, String filter) {
      if (m_Initialized) {
        this.ValidateDataTable(tableSetup);
        // DataTable.Compute evaluates an aggregate such as "Sum(Amount)" over the rows that match
        // the filter.
        return m_DataViewManager.DataSet.Tables[tableSetup.Name].Compute(expression, filter);
      }
      return null;
    }

    public void SuspendUpdate() {
      if (m_Initialized) {
        this.Source.SuspendUpdate();
      }
    }

    public void ResumeUpdate() {
      if (m_Initialized) {
        this.Source.ResumeUpdate();
      }
    }

    /// <summary>
    /// Snapshots the stored row as a dictionary keyed by column name, or returns an empty
    /// dictionary when there is no row.
    /// </summary>
    private static Dictionary<String, Object> CopyDataRow(DataTableSetup tableSetup, DataRow dataRow) {
      var columnNames = tableSetup.ColumnNames.ToList();
      return dataRow != null ? columnNames.ToDictionary(columnName => columnName, columnName => dataRow[columnName]) : new Dictionary<String, Object>();
    }

    /// <summary>
    /// An incoming cell overwrites the stored value when replace is true or when its column is not
    /// user-editable, including names that match no column. For example, with replace false,
    /// editable Name and non-editable Status, incoming Name and Status update only Status.
    /// </summary>
    private static void CopyCellValues(ref Dictionary<String, Object> oldCells, Dictionary<String, Object> newCells, DataTableSetup tableSetup, Boolean replace) {
      foreach (var cell in newCells) {
        var column = tableSetup.Columns.FirstOrDefault(c => c.ColumnName == cell.Key);
        var userEditable = column is { UserEditable: true };
        if (replace || !userEditable) {
          oldCells[cell.Key] = cell.Value;
        }
      }
    }

    private static void SetCellValues(ref DataRow dataRow, Dictionary<String, Object> cells) {
      foreach (var cell in cells) {
        dataRow.SetField(cell.Key, GetCellValue(cell.Value));
      }
    }

    /// <summary>
    /// DataRow fields take DBNull.Value rather than null for an empty cell.
    /// </summary>
    private static Object GetCellValue(Object cellValue) => cellValue ?? DBNull.Value;

    private void ValidateDataTable(DataTableSetup tableSetup) {
      // An unknown table name fails here with an ArgumentException instead of reaching a null
      // table.
      if (!m_DataViewManager.DataSet.Tables.Contains(tableSetup.Name)) {
        throw new ArgumentException("Table not found");
      }
    }

    private void AddNewTable(DataTableSetup tableSetup) {
      var dataTable = new DataTable(tableSetup.Name);

      foreach (var column in tableSetup.Columns) {
        dataTable.Columns.Add(column);
      }

      // The primary key must be set for Rows.Find in FindDataRow to work.
      dataTable.PrimaryKey = tableSetup.PrimaryKeyColumns;
      m_DataViewManager.DataSet.Tables.Add(dataTable);

      // The stored sort applies to views that the manager creates for this table.
      var dataViewSetting = m_DataViewManager.DataViewSettings[tableSetup.Name];
      if (dataViewSetting != null) {
        dataViewSetting.Sort = tableSetup.Sort;
      }
    }

    private void SetDataRow(DataTableSetup tableSetup, DataRowSetup dataRowSetup, Boolean replace) {
      var cells = dataRowSetup.Cells;
      // Existing values are merged in before deciding between update and add; for a new row, cells
      // pass through unchanged.
      this.GetCellValues(ref cells, tableSetup, dataRowSetup.PrimaryKeySetup, replace);
      if (this.FindDataRow(out var dataRow, tableSetup, dataRowSetup.PrimaryKeySetup)) {
        SetCellValues(ref dataRow, cells);
        // Only updated existing rows go through NotifyRowUpdated; newly added rows do not.
        this.Source.NotifyRowUpdated(dataRow);
      }
      else {
        this.AddDataRow(tableSetup, cells);
      }
    }

    private void AddDataRow(DataTableSetup tableSetup, Dictionary<String, Object> cells) {
      var dataRow = m_DataViewManager.DataSet.Tables[tableSetup.Name].NewRow();
      SetCellValues(ref dataRow, cells);
      m_DataViewManager.DataSet.Tables[tableSetup.Name].Rows.Add(dataRow);
    }

    private void RemoveDataRows(DataTableSetup tableSetup, PrimaryKeySetup primaryKeySetup) {
      if (this.FindDataRow(out var dataRow, tableSetup, primaryKeySetup)) {
        m_DataViewManager.DataSet.Tables[tableSetup.Name].Rows.Remove(dataRow);
      }
    }

    private Boolean FindDataRow(out DataRow dataRow, DataTableSetup tableSetup, PrimaryKeySetup primaryKeySetup) {
      // Rows.Find matches the key values against the primary-key columns in order, so a two-column
      // key needs a two-item PrimaryKeySetup.
      dataRow = m_DataViewManager.DataSet.Tables[tableSetup.Name].Rows.Find(primaryKeySetup.Value.ToArray());
      return dataRow != null;
    }

    private void GetCellValues(ref Dictionary<String, Object> cellValues, DataTableSetup tableSetup, PrimaryKeySetup primaryKeySetup, Boolean replace) {
      if (this.FindDataRow(out var dataRow, tableSetup, primaryKeySetup)) {
        var oldCells = CopyDataRow(tableSetup, dataRow);
        CopyCellValues(ref oldCells, cellValues, tableSetup, replace);
        // cellValues now holds every column of the stored row with the allowed incoming values
        // laid over it, so SetCellValues rewrites the whole row.
        cellValues = oldCells;
      }
    }

    private void UpdateDataView(DataTableSetup tableSetup) {
      var dataViewSetting = m_DataViewManager.DataViewSettings[tableSetup.Name];
      if (dataViewSetting != null) {
        // Switching ApplyDefaultSort off and then on re-applies the setting even when it was
        // already true, which assigning true once would not change.
        dataViewSetting.ApplyDefaultSort = false;
        dataViewSetting.ApplyDefaultSort = true;
      }
    }

    private void NotifyInitializing() => this.Initializing?.Invoke();

    private void NotifyInitialized() => this.Initialized?.Invoke();
  }
}
