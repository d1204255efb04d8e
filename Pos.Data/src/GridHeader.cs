/*
 * Holds the ordered column list for a grid header, together with a font, fore and back colors and
 * a tooltip flag. It also records the position of at most one Order column and keeps that position
 * current as columns are added or inserted. Columns are looked up by position or by name, and a
 * miss returns null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevAge.Drawing;

namespace Pos.Data
{
    public class GridHeader
    {
        /// <summary>
        /// WIDTH also gives every column its starting width in the GridHeaderColumn constructor,
        /// before a subclass overwrites it.
        /// </summary>
        public const int WIDTH = 20;
        public const int HEIGHT = 20;
        /// <summary>
        /// This is one static Font object, shared by every header built with the parameterless
        /// constructor until Font is set.
        /// </summary>
        public static readonly Font DefaultFont = new Font("Microsoft Sans serif", 8.0f, FontStyle.Regular);

        private bool _toolTip;
        /// <summary>
        /// Holds the index of the Order-type column in _columns, or -1 when there is none;
        /// AddColumn and InsertColumn keep it current.
        /// </summary>
        private int _orderIndex;
        private Font _font;
        private Color _foreColor;
        private Color _backColor;
        private List<GridHeaderColumn> _columns;

        public GridHeader()
        {
            _columns = new List<GridHeaderColumn>();
            _font=DefaultFont;
            _orderIndex = -1;
            _backColor = SystemColors.Window;
            _foreColor = SystemColors.WindowText;
            _toolTip = false;
        }

        /// <summary>
        /// The Order index is the list count before the add, so with two columns present a new
        /// Order column gets index 2. A second Order column throws ArgumentException before the
        /// list is touched.
        /// </summary>
        public void AddColumn(GridHeaderColumn column)
        {
            if (column.Type == ColumnType.Order)
            {
                if (_orderIndex != -1)
                    throw new ArgumentException("Kolona sa rednim brojem već postoji!");
                else
                    _orderIndex = _columns.Count;
            }

            _columns.Add(column);
        }
        
        /// <summary>
        /// For an Order column, the stored index is the insert position itself; a second Order
        /// column throws before anything changes.
        /// </summary>
        public void InsertColumn(GridHeaderColumn column, int index)
        {
            if (column.Type == ColumnType.Order)
            {
                if (_orderIndex != -1)
                    throw new ArgumentException("Kolona sa rednim brojem već postoji!");
                else
                    _orderIndex = index;
            }

            // With the Order column at 2, inserting a cell at 1 or 2 moves it to 3, and inserting
            // at 3 leaves it at 2. With no Order column, -1 is never >= a valid index, so it stays
            // -1.
            _columns.Insert(index, column);
            // A column inserted at or before the row-number column moves it one place right.
            if (column.Type != ColumnType.Order && _orderIndex >= index)
                _orderIndex++;
        }

        /// <summary>
        /// The new header gets the same List instance, not a copy, so column changes made through
        /// either header show in both.
        /// </summary>
        private GridHeader CopyTo()
        {
            return new GridHeader() { _columns=this._columns, _font=this._font, _orderIndex=this._orderIndex, _toolTip=this._toolTip, _foreColor=this._foreColor, _backColor=this._backColor};
        }

        

        /// <summary>
        /// Returns the live list; adding through it skips the single-Order check and does not
        /// update OrderIndex.
        /// </summary>
        public List<GridHeaderColumn> Columns
        {
            get { return _columns; }
        }

        public GridHeaderColumn this[int ColumnIndex]
        {
            get
            {
                // An index below 0 or at or past Count gives null rather than an exception.
                if (ColumnIndex < 0 || ColumnIndex > (_columns.Count - 1))
                    return null;
                return _columns[ColumnIndex];
            }
        }

        public GridHeaderColumn this[string ColumnName]
        {
            get
            {
                // Find returns the first column whose name matches exactly (a case-sensitive,
                // ordinal match), or null; with duplicate names, the columns after the first are
                // unreachable by name.
                return _columns.Find(delegate(GridHeaderColumn Name)
                {
                    return Name.ColumnName.Equals(ColumnName);
                });
            }
        }

        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        public int ColumnCount
        {
            get { return _columns.Count; }
        }

        /// <summary>
        /// A value of -1 means no Order column has been added.
        /// </summary>
        public int OrderIndex
        {
            get { return _orderIndex; }
        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        public bool ToolTip
        {
            get { return _toolTip; }
            set { _toolTip = value; }
        }
    }
}
