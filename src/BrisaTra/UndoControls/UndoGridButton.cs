/*
 * Provides a one-level undo for a DataGridView by keeping a copy of earlier data and rebinding the
 * grid to it on click. The owner calls InitializeUndoGridButton first, then SetUndoDataSource with
 * a view of the data before each change. A click records scroll position, selected cells and
 * column widths before rebinding. The Set...Recovery methods reapply that state when the owner
 * calls them afterward. The electronicApplicationStatus given at initialization only chooses the
 * image color.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrisaTra.Properties;

namespace BrisaTra.UndoControls
{
  public class UndoGridButton : Button
  {
    private DataGridView _parentDataGridView;
    private string _frozenColumnName;
    private DataTable _undoDataTable;
    private string _electronicApplicationStatus;
    private int _firstDisplayedScrollingRowIndexBeforeUndo;
    private int _firstDisplayedScrollingColumnIndexBeforeUndo;
    private List<Point> _selectedCellsListBeforeUndo;
    private List<int> _columnsWidthListBeforeUndo;
    private IContainer components;

    public UndoGridButton()
    {
      this.InitializeComponent();
      this.BackColor = Color.White;
      this.BackgroundImage = Resources.undo_black_off;
      this.BackgroundImageLayout = ImageLayout.Zoom;
      this.Enabled = false;
    }

    protected override void OnMouseEnter(EventArgs e)
    {
    }

    protected override void OnClick(EventArgs e)
    {
      // With no snapshot held, a click only refreshes the button state.
      if (this._undoDataTable != null)
      {
        this._firstDisplayedScrollingRowIndexBeforeUndo = this._parentDataGridView.FirstDisplayedScrollingRowIndex;
        this._firstDisplayedScrollingColumnIndexBeforeUndo = this._parentDataGridView.FirstDisplayedScrollingColumnIndex;
        this._selectedCellsListBeforeUndo = new List<Point>();
        foreach (DataGridViewCell selectedCell in (BaseCollection) this._parentDataGridView.SelectedCells)
          this._selectedCellsListBeforeUndo.Add(new Point(selectedCell.ColumnIndex, selectedCell.RowIndex));
        this._columnsWidthListBeforeUndo = new List<int>();
        foreach (DataGridViewColumn column in (BaseCollection) this._parentDataGridView.Columns)
          this._columnsWidthListBeforeUndo.Add(column.Width);
        // Every column is unfrozen before rebinding and only _frozenColumnName is frozen again, so
        // the frozen state after undo depends on that name alone.
        foreach (DataGridViewColumn column in (BaseCollection) this._parentDataGridView.Columns)
          column.Frozen = false;
        this._parentDataGridView.DataSource = this._undoDataTable;
        if (!string.IsNullOrEmpty(this._frozenColumnName))
          this._parentDataGridView.Columns[this._frozenColumnName].Frozen = true;
        // Dropping the snapshot limits undo to one step; the button stays disabled until
        // SetUndoDataSource is called again.
        this._undoDataTable = null;
      }
      this.DecideEnabled();
      base.OnClick(e);
    }

    public void InitializeUndoGridButton(DataGridView grid, string frozenColumnName, string electronicApplicationStatus = "")
    {
      this._parentDataGridView = grid;
      this._frozenColumnName = frozenColumnName;
      this._undoDataTable = null;
      this._electronicApplicationStatus = electronicApplicationStatus;
      this.DecideEnabled();
    }

    public void SetUndoDataSource(DataView dataView)
    {
      this._undoDataTable = null;
      // ToTable copies the view's visible rows, in the view's order, into a new table, so later
      // edits to the bound data don't alter the snapshot. A null view just clears it.
      if (dataView != null)
        this._undoDataTable = dataView.ToTable().Copy();
      this.DecideEnabled();
    }

    public void SetGridScrollPositionRecovery()
    {
      // The grid reports -1 for these indexes when it shows nothing, and negative values are not
      // assigned; before any click both fields are still 0.
      if (0 > this._firstDisplayedScrollingRowIndexBeforeUndo || 0 > this._firstDisplayedScrollingColumnIndexBeforeUndo)
        return;
      this._parentDataGridView.FirstDisplayedScrollingRowIndex = this._firstDisplayedScrollingRowIndexBeforeUndo;
      this._parentDataGridView.FirstDisplayedScrollingColumnIndex = this._firstDisplayedScrollingColumnIndexBeforeUndo;
    }

    public void SetGridSelectionCellsRecovery()
    {
      if (this._selectedCellsListBeforeUndo == null)
        return;
      // Positions outside the current grid are skipped: a cell recorded at column 5 is ignored on
      // a grid that now has 4 columns. The existing selection is not cleared first, so restored
      // cells add to it.
      foreach (Point selectedCellsListBeforeUndo in this._selectedCellsListBeforeUndo)
        if (selectedCellsListBeforeUndo.X < this._parentDataGridView.ColumnCount && selectedCellsListBeforeUndo.Y < this._parentDataGridView.RowCount)
          this._parentDataGridView[selectedCellsListBeforeUndo.X, selectedCellsListBeforeUndo.Y].Selected = true;
    }

    public void SetGridSelectionRowRecovery()
    {
      if (this._selectedCellsListBeforeUndo == null)
        return;
      // Uses the first recorded cell's row; with an empty list FirstOrDefault returns (0, 0), so
      // row 0 is selected.
      Point point = this._selectedCellsListBeforeUndo.FirstOrDefault<Point>();
      this._parentDataGridView.ClearSelection();
      this._parentDataGridView.Rows[point.Y].Selected = true;
    }

    public void SetGridColumnsWidthRecovery()
    {
      // Widths are reapplied by position only when the column count is unchanged, since a
      // different count means the indexes no longer line up.
      if (this._columnsWidthListBeforeUndo == null || this._parentDataGridView.Columns.Count != this._columnsWidthListBeforeUndo.Count)
        return;
      for (int index = 0; index < this._columnsWidthListBeforeUndo.Count; ++index)
        this._parentDataGridView.Columns[index].Width = this._columnsWidthListBeforeUndo[index];
    }

    private void DecideEnabled()
    {
      this.Enabled = this._undoDataTable != null;
      string electronicApplicationStatus = this._electronicApplicationStatus;

      // "Y" gives blue images, "N" gives pink, and any other value, including null, gives black.
      if (electronicApplicationStatus != null)
      {
        if (electronicApplicationStatus == "Y")
        {
          this.BackgroundImage = !this.Enabled ? Resources.undo_blue_off : Resources.undo_blue_on;
          return;
        }
        if (electronicApplicationStatus == "N")
        {
          this.BackgroundImage = !this.Enabled ? Resources.undo_pink_off : Resources.undo_pink_on;
          return;
        }
      }

      this.BackgroundImage = !this.Enabled ? Resources.undo_black_off : Resources.undo_black_on;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
  }
}
