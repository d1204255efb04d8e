// Stand-in for SourceGrid's cells, cell views, the ToolTipText controller and DevAge.Drawing.ContentAlignment
// (only the members Pos uses); views draw the cells of the self-drawn Grid.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevAge.Drawing
{
    public enum ContentAlignment
    {
        TopLeft = 1, TopCenter = 2, TopRight = 4,
        MiddleLeft = 16, MiddleCenter = 32, MiddleRight = 64,
        BottomLeft = 256, BottomCenter = 512, BottomRight = 1024
    }
}

namespace SourceGrid.Cells.Virtual
{
    /// <summary>What every cell has apart from its value: the view that draws it and its editor.</summary>
    public abstract class CellVirtual
    {
        public Views.ViewBase View { get; set; }
        // The grid is display-only: no cell has an editor.
        public Editors.EditorBase Editor { get { return null; } }
    }
}

namespace SourceGrid.Cells.Editors
{
    public class EditorBase
    {
        public EditableMode EditableMode { get; set; }
    }
}

namespace SourceGrid.Cells.Controllers
{
    /// <summary>Makes the grid show the cell's ToolTipText with this title and icon when the mouse rests on it.</summary>
    public class ToolTipText
    {
        public string ToolTipTitle { get; set; }
        public ToolTipIcon ToolTipIcon { get; set; }
        public bool IsBalloon { get; set; }
    }
}

namespace SourceGrid.Cells
{
    public class Cell : Virtual.CellVirtual
    {
        public Cell() { }
        public Cell(object value) { Value = value; }
        /// <summary>The value is kept converted to the given type.</summary>
        public Cell(object value, Type type) { Value = value == null ? null : Convert.ChangeType(value, type); }

        /// <summary>The object set, returned as is; it is shown with ToString() (DBNull as "").</summary>
        public object Value { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public string ToolTipText { get; set; }
        internal Controllers.ToolTipText ToolTipController { get; private set; }

        public void AddController(Controllers.ToolTipText controller) { ToolTipController = controller; }

        internal virtual string DisplayText { get { return Value == null ? "" : Value.ToString(); } }
    }

    public class ColumnHeader : Cell
    {
        public ColumnHeader(object title) : base(title) { AutomaticSortEnabled = true; }
        /// <summary>A click on this header sorts the rows by the column (when the grid's EnableSort is on).</summary>
        public bool AutomaticSortEnabled { get; set; }
        // Columns are never resized with the mouse here.
        public bool ResizeEnabled { get; set; }
    }

    /// <summary>Check box cell: Value is the checked state (bool); the caption is its text.</summary>
    public class CheckBox : Cell
    {
        private readonly string caption;
        public CheckBox(string caption, bool checkedValue) : base(checkedValue) { this.caption = caption; }
        internal override string DisplayText { get { return caption ?? ""; } }
    }
}

namespace SourceGrid.Cells.Views
{
    using ContentAlignment = DevAge.Drawing.ContentAlignment;

    /// <summary>Look of a cell: font (null = the grid's), colours and the placement of text and image.</summary>
    public class ViewBase
    {
        public ViewBase()
        {
            ForeColor = SystemColors.WindowText;
            BackColor = SystemColors.Window;
            TextAlignment = ContentAlignment.MiddleLeft;
            ImageAlignment = ContentAlignment.MiddleLeft;
        }

        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public ContentAlignment ImageAlignment { get; set; }

        internal void Draw(Graphics g, Rectangle r, Cell cell, int row, Font gridFont)
        {
            GraphicsState state = g.Save();
            g.IntersectClip(r);
            DrawBackground(g, r, row);
            DrawContent(g, r, cell, Font ?? gridFont);
            g.Restore(state);
        }

        /// <summary>Back colour of the cell in the given grid row.</summary>
        protected internal virtual Color GetBackColor(int row) { return BackColor; }

        protected internal virtual void DrawBackground(Graphics g, Rectangle r, int row)
        {
            using (Brush b = new SolidBrush(GetBackColor(row))) g.FillRectangle(b, r);
            using (Pen p = new Pen(SystemColors.ControlLight))
            {
                g.DrawLine(p, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
                g.DrawLine(p, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
            }
        }

        protected internal virtual void DrawContent(Graphics g, Rectangle r, Cell cell, Font font)
        {
            if (cell.Image != null) g.DrawImage(cell.Image, Align(r, cell.Image.Size, ImageAlignment));
            string text = cell.DisplayText;
            if (text.Length > 0)
                TextRenderer.DrawText(g, text, font, Rectangle.Inflate(r, -2, 0), ForeColor,
                    ToFormatFlags(TextAlignment) | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        // Each alignment is one bit: 4 * (top, middle, bottom) + (left, centre, right).
        private static void Split(ContentAlignment a, out int h, out int v)
        {
            int bit = 0;
            while (bit < 10 && (1 << bit) < (int)a) bit++;
            h = Math.Min(bit % 4, 2);
            v = bit / 4;
        }

        /// <summary>Rectangle of the given size placed inside r as the alignment says.</summary>
        protected static Rectangle Align(Rectangle r, Size size, ContentAlignment a)
        {
            int h, v;
            Split(a, out h, out v);
            return new Rectangle(r.Left + 2 + h * (r.Width - size.Width - 4) / 2, r.Top + 1 + v * (r.Height - size.Height - 2) / 2, size.Width, size.Height);
        }

        protected static TextFormatFlags ToFormatFlags(ContentAlignment a)
        {
            int h, v;
            Split(a, out h, out v);
            return new[] { TextFormatFlags.Left, TextFormatFlags.HorizontalCenter, TextFormatFlags.Right }[h]
                | new[] { TextFormatFlags.Top, TextFormatFlags.VerticalCenter, TextFormatFlags.Bottom }[v];
        }
    }

    /// <summary>Raised, centred header look.</summary>
    public class ColumnHeader : ViewBase
    {
        public ColumnHeader()
        {
            BackColor = SystemColors.Control;
            ForeColor = SystemColors.ControlText;
            TextAlignment = ContentAlignment.MiddleCenter;
        }

        protected internal override void DrawBackground(Graphics g, Rectangle r, int row)
        {
            using (Brush b = new SolidBrush(GetBackColor(row))) g.FillRectangle(b, r);
            ControlPaint.DrawBorder3D(g, r, Border3DStyle.Raised);
        }
    }
}
