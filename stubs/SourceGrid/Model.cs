// Stand-in for SourceGrid's rows, columns and selection objects (Grid.Rows, Grid.Columns, Grid.Selection, RangeRegion).
using System;
using System.Collections.Generic;
using SourceGrid.Cells;

namespace SourceGrid
{
    public class GridRows
    {
        private readonly Grid grid;
        internal GridRows(Grid grid) { this.grid = grid; }

        public int Count { get { return grid.cells.Count; } }

        public int GetHeight(int row) { return grid.DefaultHeight; }

        /// <summary>Inserts an empty row at index; later rows and the selection move down.</summary>
        public void Insert(int index)
        {
            grid.cells.Insert(index, new Cell[grid.ColumnsCount]);
            if (grid.Selection.row >= index) grid.Selection.row++;
            grid.RowsChanged();
        }

        public void Remove(int index)
        {
            grid.cells.RemoveAt(index);
            GridSelection s = grid.Selection;
            if (s.row == index) s.row = -1;
            else if (s.row > index) s.row--;
            grid.RowsChanged();
        }

        public void Clear()
        {
            grid.cells.Clear();
            grid.Selection.row = -1;
            grid.RowsChanged();
        }
    }

    public class GridColumn
    {
        private readonly Grid grid;
        private int width = 50;
        private bool visible = true;
        internal GridColumn(Grid grid) { this.grid = grid; }

        public int Width { get { return width; } set { width = value; grid.Invalidate(); } }
        /// <summary>A hidden column keeps its index and cells; it is only not drawn.</summary>
        public bool Visible { get { return visible; } set { visible = value; grid.Invalidate(); } }
        public AutoSizeMode AutoSizeMode { get; set; }
    }

    public class GridColumns
    {
        private readonly Grid grid;
        internal readonly List<GridColumn> list = new List<GridColumn>();
        internal GridColumns(Grid grid) { this.grid = grid; }

        public GridColumn this[int index] { get { return list[index]; } }

        internal void SetCount(int count)
        {
            if (count == list.Count) return;
            while (list.Count < count) list.Add(new GridColumn(grid));
            if (list.Count > count) list.RemoveRange(count, list.Count - count);
            for (int r = 0; r < grid.cells.Count; r++)
            {
                Cell[] row = grid.cells[r];
                Array.Resize(ref row, count);
                grid.cells[r] = row;
            }
            grid.Invalidate();
        }
    }

    /// <summary>Single whole-row selection; row is the selected grid row (-1 = none).</summary>
    public class GridSelection
    {
        private readonly Grid grid;
        internal int row = -1;
        internal GridSelection(Grid grid) { this.grid = grid; }

        // Only single selection is supported.
        public bool EnableMultiSelection { get; set; }

        /// <summary>Raised when the user moves the focused row with the mouse or the arrow keys.</summary>
        public event RowEventHandler FocusRowEntered;

        internal void OnFocusRowEntered(int r)
        {
            if (FocusRowEntered != null) FocusRowEntered(grid, new RowEventArgs(r));
        }

        public RangeRegion GetSelectionRegion() { return new RangeRegion(row < 0 ? new Range[0] : new[] { new Range(new Position(row)) }); }

        public void SelectRow(int r, bool select)
        {
            if (select) row = r;
            else if (row == r) row = -1;
            grid.Invalidate();
        }
    }

    public class Position
    {
        public Position(int row) { Row = row; }
        public int Row { get; private set; }
    }

    public class Range
    {
        public Range(Position start) { Start = start; }
        public Position Start { get; private set; }
    }

    public class RangeRegion
    {
        private readonly Range[] ranges;
        public RangeRegion(Range[] ranges) { this.ranges = ranges; }
        public int Count { get { return ranges.Length; } }
        public Range this[int index] { get { return ranges[index]; } }
    }
}
