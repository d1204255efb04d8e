namespace Pos.Data
{
    using System.Drawing;
    using System.Windows.Forms;
    using SourceGrid.Cells;
    using ContentAlignment = DevAge.Drawing.ContentAlignment;

    /// <summary>
    /// Cell view whose back colour alternates by grid row: odd rows (the first data row is grid
    /// row 1) take the first colour, even rows the second.
    /// </summary>
    public class CellBackColorAlternate : SourceGrid.Cells.Views.ViewBase
    {
        private Color _firstColor;
        private Color _secondColor;

        public CellBackColorAlternate(Color FirstColor, Color SecondColor)
        {
            this._firstColor = FirstColor;
            this._secondColor = SecondColor;
        }

        protected override Color GetBackColor(int row)
        {
            return row % 2 == 1 ? this._firstColor : this._secondColor;
        }
    }

    /// <summary>
    /// Alternating view for check-box cells: draws the box, checked when the cell value is true,
    /// placed by CheckBoxAlignment.
    /// </summary>
    public class CheckBoxBackColorAlternate : CellBackColorAlternate
    {
        public CheckBoxBackColorAlternate(Color FirstColor, Color SecondColor) : base(FirstColor, SecondColor)
        {
            this.CheckBoxAlignment = ContentAlignment.MiddleCenter;
        }

        public ContentAlignment CheckBoxAlignment { get; set; }

        protected override void DrawContent(Graphics g, Rectangle r, Cell cell, Font font)
        {
            bool isChecked = cell.Value is bool && (bool)cell.Value;
            ControlPaint.DrawCheckBox(g, Align(r, new Size(13, 13), this.CheckBoxAlignment), isChecked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
            base.DrawContent(g, r, cell, font);
        }
    }
}
