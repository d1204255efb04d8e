/*
 * Describes grid columns. An abstract base holds the name, title, widths, alignment, colors, sort
 * and visibility flags, and a ColumnType. Each subclass stands for one column kind, sets that
 * type, and adds its own data, such as an image, a Match predicate, a position or a tooltip column
 * name. The base constructor runs first and fills defaults, then each subclass constructor
 * overwrites only the fields its parameters cover. Every public property here is a getter only.
 * GridHeader reads Type to allow and track a single Order column per header.
 */
using DevAge.Drawing;
using System.Drawing;
using ContentAlignment = DevAge.Drawing.ContentAlignment;

namespace Pos.Data
{
    /// <summary>
    /// The values are explicit; no constructor here sets None, and every subclass sets its own
    /// kind.
    /// </summary>
    public enum ColumnType { None = -1, Order = 0, Cell = 1, Image = 2, MultiImage = 3, CheckBox = 4, Show = 5 }

    /// <summary>
    /// A predicate over an int that image and checkbox columns store and hand back unchanged;
    /// nothing here calls it.
    /// </summary>
    public delegate bool Match(int value);

    public abstract class GridHeaderColumn
    {
        /// <summary>
        /// The fields are protected so subclass constructors can assign them directly, since no
        /// setters exist.
        /// </summary>
        protected string _columnName;
        protected string _columnTittle;
        protected ContentAlignment _alignment;
        protected int _width;
        protected int _defaultWidth;
        protected bool _isSortable;
        protected bool _isVisible;
        protected ColumnType _type;
        protected Color _backColor;
        protected Color _foreColor;

      /// <summary>
      /// Every subclass constructor implicitly runs this first, so fields it leaves unset keep
      /// these values: width 20 from GridHeader.WIDTH, sortable, visible, Window and WindowText
      /// colors, MiddleCenter alignment, and type Cell.
      /// </summary>
      public GridHeaderColumn()
        {
            _columnName = "";
            _columnTittle = "";
            // Width and default width start equal, each subclass sets both to the same given
            // Width, and nothing in these classes changes either later.
            _width = _defaultWidth = GridHeader.WIDTH;
            _isSortable =true;
            _isVisible = true;
            _type = ColumnType.Cell;
            _backColor = SystemColors.Window;
            _foreColor = SystemColors.WindowText;
            _alignment = ContentAlignment.MiddleCenter;
        }

        public string ColumnName { get { return _columnName; } }
        public string ColumnTittle { get { return _columnTittle; } }
        public int Width { get { return _width; } }
        public int DefaultWidth { get { return _defaultWidth; } }
        public Color ForeColor { get { return _foreColor; } }
        public Color BackColor { get { return _backColor; } }
        public bool isSortable { get { return _isSortable; } }
        public bool isVisible { get { return _isVisible; } }
        public ColumnType Type { get { return _type; } }
        public ContentAlignment Alignment { get { return _alignment; } }
    }

    /// <summary>
    /// Sets type Order. Constructors without an Alignment parameter use MiddleLeft from the static
    /// field instead of the base MiddleCenter.
    /// </summary>
    public class HeaderOrderColumn : GridHeaderColumn
    {
        /// <summary>
        /// A single static value read by the three constructors that take no alignment.
        /// </summary>
        private static ContentAlignment alignment = ContentAlignment.MiddleLeft;
        
        public HeaderOrderColumn(string ColumnName, string ColumnTittle, int Width)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.Order;
            _alignment = alignment;
        }

        public HeaderOrderColumn(string ColumnName, string ColumnTittle, int Width, bool Visible)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.Order;
            _isVisible = Visible;
            _alignment = alignment;
        }

        public HeaderOrderColumn(string ColumnName, string ColumnTittle, int Width, Color BackColor)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.Order;
            _backColor = BackColor;
            _alignment = alignment;
        }

        public HeaderOrderColumn(string ColumnName, string ColumnTittle, int Width, Color BackColor, ContentAlignment Alignment)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.Order;
            _backColor = BackColor;
            _alignment = Alignment;
        }

        /// <summary>
        /// Colors come foreground first, then background, the reverse of the matching
        /// HeaderCellColumn and HeaderShowColumn forms; both are Color, so a swapped call still
        /// compiles.
        /// </summary>
        public HeaderOrderColumn(string ColumnName, string ColumnTittle, int Width, Color ForeColor, Color BackColor, ContentAlignment Alignment, bool Sortable)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.Order;
            _isSortable = Sortable;
            _foreColor = ForeColor;
            _backColor = BackColor;
            _alignment = Alignment;
        }

    }

    /// <summary>
    /// Sets type Cell and keeps the base MiddleCenter alignment unless an overload with Alignment
    /// is used.
    /// </summary>
    public class HeaderCellColumn : GridHeaderColumn
    {
        public HeaderCellColumn(string ColumnName, string ColumnTittle, int Width)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.Cell;
        }

        public HeaderCellColumn(string ColumnName, string ColumnTittle, int Width, bool Visible)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.Cell;
            _isVisible = Visible;
        }
        
        public HeaderCellColumn(string ColumnName, string ColumnTittle, int Width, Color BackColor)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.Cell;
            _backColor = BackColor;
        }

        public HeaderCellColumn(string ColumnName, string ColumnTittle, int Width, ContentAlignment Alignment)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.Cell;
            _alignment = Alignment;
        }
                
        public HeaderCellColumn(string ColumnName, string ColumnTittle, int Width, Color BackColor, ContentAlignment Alignment)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.Cell;
            _alignment = Alignment;
            _backColor = BackColor;
        }

        /// <summary>
        /// Takes background before foreground, unlike the full HeaderOrderColumn constructor.
        /// </summary>
        public HeaderCellColumn(string ColumnName, string ColumnTittle, int Width, Color BackColor, Color ForeColor, ContentAlignment Alignment, bool Sortable)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.Cell;
            _isSortable = Sortable;
            _alignment = Alignment;
            _foreColor = ForeColor;
            _backColor = BackColor;
        }
    }

    /// <summary>
    /// Sets type Show and stores an integer Position exactly as passed, with no range check.
    /// </summary>
    public class HeaderShowColumn : GridHeaderColumn
    {
        private int _position;

        public int Position { get { return _position; } }

        public HeaderShowColumn(string ColumnName, string ColumnTittle, int Width, int position) 
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _position = position;
            _type = ColumnType.Show;
        }

        public HeaderShowColumn(string ColumnName, string ColumnTittle, int Width, int position, Color BackColor)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.Show;
            _backColor = BackColor;
            _position = position;
        }

        public HeaderShowColumn(string ColumnName, string ColumnTittle, int Width, int position, ContentAlignment Alignment)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.Show;
            _alignment = Alignment;
            _position = position;
        }

        public HeaderShowColumn(string ColumnName, string ColumnTittle, int Width, int position, Color BackColor, ContentAlignment Alignment)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.Show;
            _alignment = Alignment;
            _backColor = BackColor;
            _position = position;
        }

        /// <summary>
        /// Takes background before foreground, the same order as HeaderCellColumn.
        /// </summary>
        public HeaderShowColumn(string ColumnName, string ColumnTittle, int Width, int position, Color BackColor, Color ForeColor, ContentAlignment Alignment, bool Sortable)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.Show;
            _isSortable = Sortable;
            _alignment = Alignment;
            _foreColor = ForeColor;
            _backColor = BackColor;
            _position = position;
        }
    }
        
    /// <summary>
    /// Sets type Image and keeps the image, the Match predicate exposed as toDraw, and tooltip text
    /// that is empty unless an overload with toolTipText is used.
    /// </summary>
    public class HeaderImageColumn : GridHeaderColumn
    {
        private cImage _image;
        private Match _match;
        private string _toolTipText;

        public cImage Image { get { return _image; } }
        public Match toDraw { get { return _match; } }
        public string ToolTipText { get { return _toolTipText; } }

        public HeaderImageColumn(string ColumnName, string ColumnTittle, int Width, cImage Image,Match match) 
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _toolTipText = "";
            _defaultWidth = _width = Width;
            _image = Image;
            _type = ColumnType.Image;
            _match = match;
        }

        /// <summary>
        /// This overload leaves the tooltip empty; to set both a back color and a tooltip, use the
        /// overload that takes BackColor and toolTipText.
        /// </summary>
        public HeaderImageColumn(string ColumnName, string ColumnTittle, int Width, cImage Image, Match match, Color BackColor)
        {
            _columnName = ColumnName;
            _columnTittle = ColumnTittle;
            _toolTipText = "";
            _defaultWidth = _width = Width;
            _image = Image;
            _backColor = BackColor;
            _type = ColumnType.Image;
            _match = match;
        }

        public HeaderImageColumn(string ColumnName, string ColumnTittle, int Width, cImage Image, Match match, string toolTipText)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _toolTipText = toolTipText;
            _defaultWidth = _width = Width;
            _image = Image;
            _type = ColumnType.Image;
            _match = match;
        }

        public HeaderImageColumn(string ColumnName, string ColumnTittle, int Width, cImage Image, Match match, Color BackColor, string toolTipText)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _toolTipText = toolTipText;
            _defaultWidth = _width = Width;
            _image = Image;
            _type = ColumnType.Image;
            _match = match;
            _backColor = BackColor;
        }
    }

    /// <summary>
    /// Sets type CheckBox and stores the Match predicate, exposed as SetChecked, with no null
    /// check.
    /// </summary>
    public class HeaderCheckBoxColumn : GridHeaderColumn
    {
        private Match _match;

        public Match SetChecked { get { return _match; } }

        public HeaderCheckBoxColumn(string ColumnName, string ColumnTittle, int Width,Match match) 
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.CheckBox;
            _match = match;
        }

        public HeaderCheckBoxColumn(string ColumnName, string ColumnTittle, int Width, Match match , Color BackColor)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.CheckBox;
            _match = match;
            _backColor = BackColor;
        }        
    }

    /// <summary>
    /// Sets type MultiImage. ToolTipColumnName holds a column name string, empty when not given,
    /// and nothing here checks that it names a column in any header.
    /// </summary>
    public class HeaderMultiImageColumn : GridHeaderColumn
    {
        private string _toolTipColumnName;

        public string ToolTipColumnName { get { return _toolTipColumnName; } }

        public HeaderMultiImageColumn(string ColumnName, string ColumnTittle, int Width) 
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _toolTipColumnName = "";
            _defaultWidth = _width = Width;
            _type = ColumnType.MultiImage;
        }

                public HeaderMultiImageColumn(string ColumnName, string ColumnTittle, int Width,Color BackColor) 
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _toolTipColumnName = "";
            _defaultWidth = _width = Width;
            _backColor = BackColor;
            _type = ColumnType.MultiImage;
        }

        public HeaderMultiImageColumn(string ColumnName, string ColumnTittle, int Width, string ToolTipColumnName)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _toolTipColumnName = ToolTipColumnName;
            _defaultWidth = _width = Width;
            _type = ColumnType.MultiImage;
        }

        public HeaderMultiImageColumn(string ColumnName, string ColumnTittle, int Width, Color BackColor, string ToolTipColumnName)
        {
            _columnTittle = ColumnTittle;
            _columnName = ColumnName;
            _toolTipColumnName = ToolTipColumnName;
            _defaultWidth = _width = Width;
            _backColor = BackColor;
            _type = ColumnType.MultiImage;
        }  
    }
}
